/*
 * Maps a mail whitelist entity onto the "MailWhitelist" table in the "document" schema with Entity
 * Framework Core. Configure sets the table and then calls ConfigureEntity, which declares the key,
 * a unique index, column names, required flags and the audit columns. Table and column names come
 * from the nested constant structs. The class is abstract and generic, so a subclass supplies the
 * concrete entity type.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Document.Core.Domain.Mails.MailWhitelists;

namespace dalrimex.Document.Core.Persistence.Mails {

    /// <summary>
    /// Configure the <see cref="IMailWhitelist"/> entity to be mapped
    /// to the database using Entity Framework.
    /// </summary>
    public abstract class MailWhitelistConfiguration<TMailWhitelist> : 
        IEntityTypeConfiguration<TMailWhitelist>
        where TMailWhitelist : class, IMailWhitelist {
        
        #region IEntityTypeConfiguration<TMailWhitelist> Members
        /// <summary>
        /// Overrides should still call this base method, because the table mapping and every column
        /// mapping are set up from here.
        /// </summary>
        public virtual void Configure(EntityTypeBuilder<TMailWhitelist> builder) {
            // Table.
            builder.ToTable(Table.Name, Table.Schema);
            // Entity.
            ConfigureEntity(builder);
        }

        /// <summary>
        /// Configures the entity.
        /// </summary>
        /// <param name="builder"><see cref="EntityTypeBuilder" /> for this entity type.</param>
        protected void ConfigureEntity(EntityTypeBuilder<TMailWhitelist> builder) {
            builder.HasKey(t => t.Id);
            // The pair must be unique. A pattern may appear only once for a given provider, but
            // the same pattern can appear again under a different provider.
            builder.HasIndex(t => new { t.MailProviderId, t.EmailPattern }).IsUnique();
            // uuid_generate_v4() is a PostgreSQL function, so the database fills in Id when an
            // insert leaves it out.
            builder.Property(t => t.Id)
                .HasColumnName(Columns.Id)
                .HasDefaultValueSql("uuid_generate_v4()")
                .IsRequired();
            builder.Property(t => t.MailProviderId)
                .HasColumnName(Columns.MailProviderId)
                .IsRequired();
            // Label is not marked required, so whether it accepts null follows from its property
            // type.
            builder.Property(t => t.Label).HasColumnName(Columns.Label);
            builder.Property(t => t.EmailPattern)
                .HasColumnName(Columns.EmailPattern)
                .IsRequired();
            builder.Property(t => t.IsCompleteEmail)
                .HasColumnName(Columns.IsCompleteEmail)
                .IsRequired();
            builder.AddAuditableProperties();
        }
        #endregion

        /// <summary>
        /// The columns used for this entity.
        /// </summary>
        internal struct Columns {

            public const string Id = "Id";
            public const string MailProviderId = "MailProviderId";
            public const string Label = "Label";
            public const string EmailPattern = "EmailPattern";
            public const string IsCompleteEmail = "IsCompleteEmail";
        }
        
        /// <summary>
        /// The table used for this entity.
        /// </summary>
        internal struct Table {

            public const string Name = "MailWhitelist";
            /// <summary>
            /// This holds the same text as Constants.Postgres.Schema but is a separate literal, so
            /// changing one does not change the other.
            /// </summary>
            public const string Schema = "document";
        }
    }
}
