/*
 * Maps a layout entity to the document.Layout table. Configure chooses the table and
 * ConfigureEntity sets the key and columns, so a subclass can reuse the column mapping under
 * another table.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Document.Core.Domain.Layouts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Document.Core.Persistence
{
    public abstract class LayoutConfiguration<TLayout>
        : IEntityTypeConfiguration<TLayout>
        where TLayout : class, ILayout
    {
        public virtual void Configure(EntityTypeBuilder<TLayout> builder)
        {
            builder.ToTable(Table.Name, Table.Schema);

            ConfigureEntity(builder);
        }

        protected void ConfigureEntity(EntityTypeBuilder<TLayout> builder)
        {
            builder.HasKey(t => t.Id);

            // Id is generated by uuid_generate_v4() in PostgreSQL when the insert does not supply
            // it.
            builder
                .Property(t => t.Id)
                .HasDefaultValueSql("uuid_generate_v4()")
                .HasColumnName(Columns.Id)
                .IsRequired();

            // ClientId and ContentId are marked required while OperationId is left to its property
            // type, so every stored layout carries a client and a content value.
            builder
                .Property(t => t.ClientId)
                .HasColumnName(Columns.ClientId)
                .IsRequired();

            builder
                .Property(t => t.OperationId)
                .HasColumnName(Columns.OperationId);

            builder
                .Property(t => t.ContentId)
                .HasColumnName(Columns.ContentId)
                .IsRequired();

            builder
                .Property(t => t.Name)
                .HasColumnName(Columns.Name)
                .IsRequired();

            builder
                .Property(t => t.Description)
                .HasColumnName(Columns.Description);

            builder.AddAuditableProperties();
        }

        internal struct Table
        {
            public const string Schema = "document";
            public const string Name = "Layout";
        }

        /// <summary>
        /// Column names mirror the property names; changing a constant renames the column in the EF
        /// model and needs a matching migration.
        /// </summary>
        internal struct Columns
        {
            public const string Id = "Id";
            public const string ClientId = "ClientId";
            public const string OperationId = "OperationId";
            public const string ContentId = "ContentId";
            public const string Name = "Name";
            public const string Description = "Description";
        }
    }
}
