// Stands in for the maker's core package (dalrimex.Core), which no registry serves.
using System.Text;
using dalrimex.Core.Interfaces.Entity;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Core.Extensions.Persistence {

    public static class Extensions {

        /// <summary>
        /// Maps the shared audit columns; CreatedAt is filled by the database when the row is
        /// saved without it.
        /// </summary>
        public static void AddAuditableProperties<T>(this EntityTypeBuilder<T> builder)
            where T : class, IAuditable {
            builder.Property(t => t.CreatedAt)
                .HasColumnName(nameof(IAuditable.CreatedAt))
                .HasDefaultValueSql("now()")
                .IsRequired();
            builder.Property(t => t.CreatedBy).HasColumnName(nameof(IAuditable.CreatedBy));
            builder.Property(t => t.UpdatedAt).HasColumnName(nameof(IAuditable.UpdatedAt));
            builder.Property(t => t.UpdatedBy).HasColumnName(nameof(IAuditable.UpdatedBy));
        }

        /// <summary>
        /// "DocumentType" gives "document_type": an underscore where a lower-case letter or digit
        /// meets an upper-case letter, then all in lower case.
        /// </summary>
        public static string ToSnakeCase(this string value) {
            var result = new StringBuilder(value.Length + 8);
            for (var i = 0; i < value.Length; i++) {
                if (i > 0 && char.IsUpper(value[i])
                    && (char.IsLower(value[i - 1]) || char.IsDigit(value[i - 1]))) {
                    result.Append('_');
                }
                result.Append(char.ToLowerInvariant(value[i]));
            }
            return result.ToString();
        }
    }
}
