/*
 * Maps a document entity to the document.Document table in two steps. Configure names the table
 * and ConfigureEntity describes the key and columns, so a subclass can swap the table and reuse
 * the columns.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Document.Core.Domain.Documents;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Document.Core.Persistence
{
    public abstract class DocumentConfiguration<TDocument>
        : IEntityTypeConfiguration<TDocument>
        where TDocument : class, IDocument
    {
        public virtual void Configure(EntityTypeBuilder<TDocument> builder)
        {
            builder.ToTable(Table.Name, Table.Schema);

            ConfigureEntity(builder);
        }

        protected void ConfigureEntity(EntityTypeBuilder<TDocument> builder)
        {
            builder.HasKey(t => t.Id);

            // Id defaults to uuid_generate_v4() on the server, so an insert that leaves it at its
            // default value gets a generated key.
            builder
                .Property(t => t.Id)
                .HasDefaultValueSql("uuid_generate_v4()")
                .HasColumnName(Columns.Id)
                .IsRequired();

            builder
                .Property(t => t.OperationId)
                .HasColumnName(Columns.OperationId)
                .IsRequired();

            builder
                .Property(t => t.LayoutId)
                .HasColumnName(Columns.LayoutId);

            builder
                .Property(t => t.Name)
                .HasColumnName(Columns.Name)
                .IsRequired();

            builder
                .Property(t => t.Description)
                .HasColumnName(Columns.Description);

            // Target is converted to text and, unlike on Content, marked required.
            builder
                .Property(t => t.Target)
                .HasColumnName(Columns.Target)
                .HasConversion<string>()
                .IsRequired();

            // Format and Type get no conversion, so they use whatever mapping the provider has for
            // their types, such as the PostgreSQL enums that MapDocumentEnums registers.
            builder
                .Property(t => t.Format)
                .HasColumnName(Columns.Format)
                .IsRequired();

            builder
                .Property(t => t.Type)
                .HasColumnName(Columns.Type)
                .IsRequired();

            // Configuration is stored as jsonb, so PostgreSQL rejects malformed JSON on write and
            // allows JSON operators in queries.
            builder
                .Property(t => t.Configuration)
                .HasColumnName(Columns.Configuration)
                .HasColumnType("jsonb");

            builder.AddAuditableProperties();
        }

        internal struct Table
        {
            public const string Schema = "document";
            public const string Name = "Document";
        }

        /// <summary>
        /// Column names mirror the property names; changing a constant renames the column in the EF
        /// model and needs a matching migration.
        /// </summary>
        internal struct Columns
        {
            public const string Id = "Id";
            public const string OperationId = "OperationId";
            public const string LayoutId = "LayoutId";
            public const string Name = "Name";
            public const string Description = "Description";
            public const string Target = "Target";
            public const string Format = "Format";
            public const string Type = "Type";
            public const string Configuration = "Configuration";
        }
    }
}
