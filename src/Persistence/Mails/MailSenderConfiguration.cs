/*
 * Maps a mail sender entity type onto the "MailSender" table in the "document" schema for Entity
 * Framework Core. Configure names the table first and then calls ConfigureEntity, which declares
 * the key, a composite unique index, column names, required flags and lengths, and finally applies
 * AddAuditableProperties. A derived class supplies the concrete sender type, and an override of
 * Configure must still call ConfigureEntity to keep these mappings.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;
using dalrimex.Document.Core.Domain.Mails.MailSenders;
using dalrimex.Core.Extensions.Persistence;


namespace dalrimex.Document.Core.Persistence.Mails;

/// <summary>
/// Abstract and generic so that each derived configuration binds its own concrete sender type,
/// while the IMailSender constraint lets the property lambdas below read the shared members.
/// </summary>
public abstract class MailSenderConfiguration<TMailSender> : IEntityTypeConfiguration<TMailSender> where TMailSender : class, IMailSender
{
    /// <summary>
    /// Table and column names are kept as constants so that code inside the assembly can refer to
    /// the same identifiers the mapping uses.
    /// </summary>
    internal struct Table
    {
        public const string Schema = "document";
        public const string Name = "MailSender";
    }

    internal struct Columns
    {
        public const string Id = "Id";
        public const string MailProviderId = "MailProviderId";
        public const string ClientId = "ClientId";
        public const string OperationId = "OperationId";
        public const string PlatformModuleVersionId = "PlatformModuleVersionId";
        public const string MailTemplateId = "MailTemplateId";
        public const string Email = "Email";
        public const string Name = "Name";
    }

    /// <summary>
    /// Virtual so a subclass can extend the mapping, but the table must be named before
    /// ConfigureEntity adds the columns to it.
    /// </summary>
    public virtual void Configure(EntityTypeBuilder<TMailSender> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }


    protected void ConfigureEntity(EntityTypeBuilder<TMailSender> builder)
    {
        builder.HasKey(t => t.Id);

        // One sender per client, event, module version and template combination; inserting a
        // second row with the same four values fails with a unique violation, nulls counting as equal.
        builder.HasIndex(t => new
        {
            t.ClientId,
            t.OperationId,
            t.PlatformModuleVersionId,
            t.MailTemplateId
        }).IsUnique().AreNullsDistinct(false);

        // Id is filled by the database through uuid_generate_v4(), a PostgreSQL function from the
        // uuid-ossp extension, so an insert that leaves Id unset needs that extension installed.
        builder
          .Property(t => t.Id)
          .HasColumnName(Columns.Id)
          .IsRequired()
          .HasDefaultValueSql("uuid_generate_v4()");

        builder.Property(t => t.MailProviderId)
          .HasColumnName(Columns.MailProviderId)
          .IsRequired();

        builder.Property(t => t.ClientId)
          .HasColumnName(Columns.ClientId)
          .IsRequired();

        // These three keys are not marked required, so their nullability follows the CLR property
        // types, and their nulls are compared as equal by the unique index above.
        builder.Property(t => t.OperationId)
          .HasColumnName(Columns.OperationId);

        builder.Property(t => t.PlatformModuleVersionId)
          .HasColumnName(Columns.PlatformModuleVersionId);

        builder.Property(t => t.MailTemplateId)
          .HasColumnName(Columns.MailTemplateId);

        // Email must be present and at most 256 characters long, while Name is optional and capped
        // at 30.
        builder.Property(t => t.Email)
          .HasColumnName(Columns.Email)
          .IsRequired()
          .HasMaxLength(256);

        builder.Property(t => t.Name)
          .HasColumnName(Columns.Name)
          .HasMaxLength(30);

        builder.AddAuditableProperties();
    }
}
