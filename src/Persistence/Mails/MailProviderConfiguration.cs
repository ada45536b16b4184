/*
 * Maps a mail provider entity type onto the document.MailProvider table in the same way as the
 * mail message mapping. Configure sets the table, ConfigureEntity maps the key and columns, and
 * Table and Columns hold the names. ClientId and OperationId are optional, while both key columns
 * must hold a value.
 */
using dalrimex.Document.Core.Domain.Mails.MailProviders;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using dalrimex.Core.Extensions.Persistence;

namespace dalrimex.Document.Core.Persistence.Mails;

public abstract class MailProviderConfiguration<TMailProvider>
    : IEntityTypeConfiguration<TMailProvider>
    where TMailProvider : class, IMailProvider
{
    /// <summary>
    /// An override that skips ConfigureEntity leaves these properties to convention-based column
    /// mapping.
    /// </summary>
    public virtual void Configure(EntityTypeBuilder<TMailProvider> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        
        ConfigureEntity(builder);
    }
    
    protected void ConfigureEntity(EntityTypeBuilder<TMailProvider> builder)
    {
        builder.HasKey(t => t.Id);

        builder.Property(t => t.Id)
            .HasColumnName(Columns.Id)
            .HasDefaultValueSql("uuid_generate_v4()")
            .IsRequired();
        
        builder.Property(t => t.ClientId)
            .HasColumnName(Columns.ClientId);
        
        builder.Property(t => t.OperationId)
            .HasColumnName(Columns.OperationId);
        
        // IsRequired makes both key columns NOT NULL, so saving a provider with either key null
        // fails in the database.
        builder.Property(t => t.PublicKey)
            .HasColumnName(Columns.PublicKey)
            .IsRequired();
        
        builder.Property(t => t.PrivateKey)
            .HasColumnName(Columns.PrivateKey)
            .IsRequired();

        builder.AddAuditableProperties();
    }

    internal struct Table
    {
        public const string Schema = "document";
        public const string Name = "MailProvider";
    }

    internal struct Columns
    {
        public const string Id = "Id";
        public const string ClientId = "ClientId";
        public const string OperationId = "OperationId";
        public const string Name = "Name";
        public const string PublicKey = "PublicKey";
        public const string PrivateKey = "PrivateKey";
    }
}
