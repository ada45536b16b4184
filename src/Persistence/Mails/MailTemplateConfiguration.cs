/*
 * Maps a mail template entity type onto the "MailTemplate" table in the "document" schema for
 * Entity Framework Core. Configure names the table and then calls ConfigureEntity, which sets the
 * generated key, column names, required flags, length limits and a database default for Type, and
 * then applies AddAuditableProperties.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;
using dalrimex.Document.Core.Domain.Mails.MailTemplates;
using dalrimex.Core.Extensions.Persistence;

namespace dalrimex.Document.Core.Persistence.Mails;

public abstract class MailTemplateConfiguration<TMailTemplate> : IEntityTypeConfiguration<TMailTemplate> where TMailTemplate : class, IMailTemplate
{
    internal struct Table
    {
        public const string Schema = "document";
        public const string Name = "MailTemplate";
    }

    internal struct Columns
    {
        public const string Id = "Id";
        public const string OperationId = "OperationId";
        public const string DocumentId = "DocumentId";
        public const string Type = "Type";
        public const string Name = "Name";
        public const string Description = "Description";
        public const string Cc = "Cc";
        public const string Bcc = "Bcc";
        public const string Subject = "Subject";
    }

    public virtual void Configure(EntityTypeBuilder<TMailTemplate> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }


    protected void ConfigureEntity(EntityTypeBuilder<TMailTemplate> builder)
    {
        builder.HasKey(t => t.Id);

        // As with the other mail tables, the key is generated by the PostgreSQL uuid_generate_v4()
        // function when an insert does not supply one.
        builder
          .Property(t => t.Id)
          .HasColumnName(Columns.Id)
          .IsRequired()
          .HasDefaultValueSql("uuid_generate_v4()");

        // OperationId may be left unset, while every template row must carry a DocumentId.
        builder.Property(t => t.OperationId)
          .HasColumnName(Columns.OperationId);

        builder.Property(t => t.DocumentId)
          .HasColumnName(Columns.DocumentId)
          .IsRequired();

        // When Type holds its CLR default value, EF Core leaves the column out of the INSERT, so
        // the database default MailTemplateType.Custom is stored.
        builder.Property(t => t.Type)
          .HasColumnName(Columns.Type)
          .IsRequired()
          .HasDefaultValue(MailTemplateType.Custom);

        // Name is required and at most 50 characters, and Description is optional and at most 250.
        builder.Property(t => t.Name)
          .HasColumnName(Columns.Name)
          .IsRequired()
          .HasMaxLength(50);

        builder.Property(t => t.Description)
          .HasColumnName(Columns.Description)
          .HasMaxLength(250);

        // Cc and Bcc are each a single optional text column of at most 512 characters, so all
        // recipients must fit within that length.
        builder.Property(t => t.Cc)
          .HasColumnName(Columns.Cc)
          .HasMaxLength(512);

        builder.Property(t => t.Bcc)
          .HasColumnName(Columns.Bcc)
          .HasMaxLength(512);

        // Subject is required and limited to 100 characters.
        builder.Property(t => t.Subject)
          .HasColumnName(Columns.Subject)
          .IsRequired()
          .HasMaxLength(100);

        builder.AddAuditableProperties();
    }
}
