/*
 * Maps a mail message entity type onto the document.MailMessage table for Entity Framework Core,
 * setting its key, column names and which columns are required. Configure places the entity in its
 * table and then hands off to ConfigureEntity, which holds every property mapping. A derived
 * configuration that overrides Configure can therefore still reuse the column mapping by calling
 * ConfigureEntity. Table and Columns keep each name as a constant, so every mapping uses one
 * spelling.
 */
using dalrimex.Document.Core.Domain.Mails.MailMessages;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using dalrimex.Core.Extensions.Persistence;

namespace dalrimex.Document.Core.Persistence.Mails;

/// <summary>
/// Being abstract and generic over IMailMessage, it maps nothing on its own; a concrete subclass
/// closes TMailMessage for one entity type.
/// </summary>
public abstract class MailMessageConfiguration<TMailMessage>
    : IEntityTypeConfiguration<TMailMessage>
    where TMailMessage : class, IMailMessage
{
    /// <summary>
    /// An override that replaces this method must still call ConfigureEntity, or the entity falls
    /// back to convention-based mapping for its key and columns.
    /// </summary>
    public virtual void Configure(EntityTypeBuilder<TMailMessage> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        
        ConfigureEntity(builder);
    }
    
    protected void ConfigureEntity(EntityTypeBuilder<TMailMessage> builder)
    {
        builder.HasKey(t => t.Id);

        builder.Property(t => t.Id)
            .HasColumnName(Columns.Id)
            .HasDefaultValueSql("uuid_generate_v4()")
            .IsRequired();
        
        builder.Property(t => t.OperationId)
            .HasColumnName(Columns.OperationId)
            .IsRequired();
        
        // MailTemplateId, Cc, Bcc, ContactId, ParticipantId and ExternalReference have no
        // IsRequired, so their nullability follows their property types.
        builder.Property(t => t.MailTemplateId)
            .HasColumnName(Columns.MailTemplateId);
        
        builder.Property(t => t.Status)
            .HasColumnName(Columns.Status)
            .IsRequired();
        
        builder.Property(t => t.Target)
            .HasColumnName(Columns.Target)
            .IsRequired()
            .HasConversion<string>();
        
        builder.Property(t => t.From)
            .HasColumnName(Columns.From)
            .IsRequired();
        
        builder.Property(t => t.To)
            .HasColumnName(Columns.To)
            .IsRequired();
        
        builder.Property(t => t.Cc)
            .HasColumnName(Columns.Cc);
        
        builder.Property(t => t.Bcc)
            .HasColumnName(Columns.Bcc);
        
        builder.Property(t => t.Subject)
            .HasColumnName(Columns.Subject)
            .IsRequired();
        
        builder.Property(t => t.Body)
            .HasColumnName(Columns.Body)
            .IsRequired();
        
        builder.Property(t => t.SendingDate)
            .HasColumnName(Columns.SendingDate)
            .IsRequired();

        builder.Property(t => t.ContactId)
            .HasColumnName(Columns.ContactId);
        
        builder.Property(t => t.ParticipantId)
            .HasColumnName(Columns.ParticipantId);
        
        builder.Property(t => t.ExternalReference)
            .HasColumnName(Columns.ExternalReference);

        builder.AddAuditableProperties();
    }

    internal struct Table
    {
        public const string Schema = "document";
        public const string Name = "MailMessage";
    }

    /// <summary>
    /// Column names equal the property names one to one; changing a constant renames the column and
    /// needs a matching migration.
    /// </summary>
    internal struct Columns
    {
        public const string Id = "Id";
        public const string OperationId = "OperationId";
        public const string MailTemplateId = "MailTemplateId";
        public const string Status = "Status";
        public const string Target = "Target";
        public const string From = "From";
        public const string To = "To";
        public const string Cc = "Cc";
        public const string Bcc = "Bcc";
        public const string Subject = "Subject";
        public const string Body = "Body";
        public const string SendingDate = "SendingDate";
        public const string ContactId = "ContactId";
        public const string ParticipantId = "ParticipantId";
        public const string ExternalReference = "ExternalReference";
    }
}
