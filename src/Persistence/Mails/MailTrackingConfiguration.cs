/*
 * Maps a mail tracking entity type onto the "MailTracking" table in the "document" schema for
 * Entity Framework Core. Configure names the table and then calls ConfigureEntity, which sets a
 * database-generated key, a required MailMessageId and Status, an optional Details column, and
 * then applies AddAuditableProperties.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;
using dalrimex.Document.Core.Domain.Mails.MailTrackings;
using dalrimex.Core.Extensions.Persistence;

namespace dalrimex.Document.Core.Persistence.Mails;

public abstract class MailTrackingConfiguration<TMailTracking> : IEntityTypeConfiguration<TMailTracking> where TMailTracking : class, IMailTracking
{
    internal struct Table
    {
        public const string Schema = "document";
        public const string Name = "MailTracking";
    }

    internal struct Columns
    {
        public const string Id = "Id";
        public const string MailMessageId = "MailMessageId";
        public const string Status = "Status";
        public const string Details = "Details";
    }

    public virtual void Configure(EntityTypeBuilder<TMailTracking> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }


    protected void ConfigureEntity(EntityTypeBuilder<TMailTracking> builder)
    {
        builder.HasKey(t => t.Id);

        // The key defaults to PostgreSQL's uuid_generate_v4() whenever an insert leaves it unset.
        builder
          .Property(t => t.Id)
          .HasColumnName(Columns.Id)
          .IsRequired()
          .HasDefaultValueSql("uuid_generate_v4()");

        // Each tracking row must reference a message by MailMessageId, and this configuration
        // declares no index or uniqueness on that column.
        builder.Property(t => t.MailMessageId)
          .HasColumnName(Columns.MailMessageId)
          .IsRequired();

        // Status is stored as text of at most 30 characters, while Details is optional and limited
        // to 250.
        builder.Property(t => t.Status)
          .HasColumnName(Columns.Status)
          .IsRequired()
          .HasMaxLength(30);

        builder.Property(t => t.Details)
          .HasColumnName(Columns.Details)
          .HasMaxLength(250);

        builder.AddAuditableProperties();
    }
}
