/*
 * Maps a content entity to the document.Content table. Configure picks the table, then
 * ConfigureEntity sets the key, column names and constraints from the nested constant structs.
 * ConfigureEntity is protected and kept separate, so a subclass that overrides Configure can point
 * at another table and still reuse the column mapping.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Document.Core.Domain.Contents;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Document.Core.Persistence
{
    public abstract class ContentConfiguration<TContent>
        : IEntityTypeConfiguration<TContent>
        where TContent : class, IContent
    {
        public virtual void Configure(EntityTypeBuilder<TContent> builder)
        {
            // Table.Schema is fixed to "document" and does not follow the schema argument of the
            // enum mapping extensions.
            builder.ToTable(Table.Name, Table.Schema);

            ConfigureEntity(builder);
        }

        protected void ConfigureEntity(EntityTypeBuilder<TContent> builder)
        {
            builder.HasKey(t => t.Id);

            // The server fills Id through uuid_generate_v4(), which comes from the PostgreSQL
            // uuid-ossp extension, so that extension must be installed in the database before rows
            // are inserted.
            builder
                .Property(t => t.Id)
                .HasDefaultValueSql("uuid_generate_v4()")
                .HasColumnName(Columns.Id)
                .IsRequired();

            // OperationId and DocumentId get no IsRequired call, so whether they may be null
            // follows their CLR property types.
            builder
                .Property(t => t.OperationId)
                .HasColumnName(Columns.OperationId);

            builder
                .Property(t => t.DocumentId)
                .HasColumnName(Columns.DocumentId);

            builder
                .Property(t => t.IsSystem)
                .HasColumnName(Columns.IsSystem)
                .IsRequired();

            builder
                .Property(t => t.Name)
                .HasColumnName(Columns.Name)
                .IsRequired();

            builder
                .Property(t => t.Label)
                .HasColumnName(Columns.Label);

            builder
                .Property(t => t.Category)
                .HasColumnName(Columns.Category);

            builder
                .Property(t => t.Description)
                .HasColumnName(Columns.Description);

            builder
                .Property(t => t.Body)
                .HasColumnName(Columns.Body)
                .IsRequired();

            // Target is stored as text through the string conversion rather than as a mapped enum
            // type, so existing rows depend on the string form of each value.
            builder
                .Property(t => t.Target)
                .HasColumnName(Columns.Target)
                .HasConversion<string>();

            builder
                .Property(t => t.IsKeyword)
                .HasColumnName(Columns.IsKeyword)
                .IsRequired();

            builder.AddAuditableProperties();
        }

        /// <summary>
        /// Table and column names are string constants shared by Configure and ConfigureEntity; the
        /// column names keep their casing and are not snake-cased like the enum type names.
        /// </summary>
        internal struct Table
        {
            public const string Schema = "document";
            public const string Name = "Content";
        }

        internal struct Columns
        {
            public const string Id = "Id";
            public const string OperationId = "OperationId";
            public const string DocumentId = "DocumentId";
            public const string IsSystem = "IsSystem";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string Category = "Category";
            public const string Description = "Description";
            public const string Body = "Body";
            public const string Target = "Target";
            public const string IsKeyword = "IsKeyword";
        }
    }
}
