/*
 * Defines the EF Core context over the ten example entities, with two static factories that
 * callers use in order. CreateDataSource builds an Npgsql data source with the document enums
 * registered. CreateOptions then binds the context to that same source and maps the same enums in
 * the EF model. OnModelCreating enables the uuid-ossp extension and applies one configuration per
 * entity. Because the enums are registered on the source as well, plain Npgsql commands can read
 * them too, as Program.cs does.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace dalrimex.Document.Core.Example {

    /// <summary>
    /// The caller's context: the ten tables of the schema "document".
    /// </summary>
    public class DocumentDbContext(DbContextOptions<DocumentDbContext> options) : DbContext(options) {

        /// <summary>
        /// Each set is obtained from Set&lt;T&gt;() on every access rather than stored, so the
        /// properties need no setter.
        /// </summary>
        public DbSet<Content> Contents => Set<Content>();
        public DbSet<Document> Documents => Set<Document>();
        public DbSet<Layout> Layouts => Set<Layout>();
        public DbSet<MailMessage> MailMessages => Set<MailMessage>();
        public DbSet<MailProvider> MailProviders => Set<MailProvider>();
        public DbSet<MailSender> MailSenders => Set<MailSender>();
        public DbSet<MailTemplate> MailTemplates => Set<MailTemplate>();
        public DbSet<MailTracking> MailTrackings => Set<MailTracking>();
        public DbSet<MailWhitelist> MailWhitelists => Set<MailWhitelist>();
        public DbSet<Quarantine> Quarantines => Set<Quarantine>();

        /// <summary>
        /// A data source that carries the document enums on the wire.
        /// </summary>
        public static NpgsqlDataSource CreateDataSource(string connectionString) {
            var builder = new NpgsqlDataSourceBuilder(connectionString);
            // Runs before Build, because the type mappings are taken from the builder when the
            // data source is built.
            builder.RegisterDocumentEnums();
            return builder.Build();
        }

        /// <summary>
        /// The options on that data source, with the same enums in the EF model.
        /// </summary>
        public static DbContextOptions<DocumentDbContext> CreateOptions(NpgsqlDataSource dataSource) =>
            new DbContextOptionsBuilder<DocumentDbContext>()
                .UseNpgsql(dataSource, o => o.MapDocumentEnums())
                .Options;

        protected override void OnModelCreating(ModelBuilder modelBuilder) {
            // The Id defaults call uuid_generate_v4().
            modelBuilder.HasPostgresExtension("uuid-ossp");
            // One configuration per DbSet above; an entity left out would fall back to EF
            // conventions alone.
            modelBuilder.ApplyConfiguration(new ContentConfiguration());
            modelBuilder.ApplyConfiguration(new DocumentConfiguration());
            modelBuilder.ApplyConfiguration(new LayoutConfiguration());
            modelBuilder.ApplyConfiguration(new MailMessageConfiguration());
            modelBuilder.ApplyConfiguration(new MailProviderConfiguration());
            modelBuilder.ApplyConfiguration(new MailSenderConfiguration());
            modelBuilder.ApplyConfiguration(new MailTemplateConfiguration());
            modelBuilder.ApplyConfiguration(new MailTrackingConfiguration());
            modelBuilder.ApplyConfiguration(new MailWhitelistConfiguration());
            modelBuilder.ApplyConfiguration(new QuarantineConfiguration());
        }
    }
}
