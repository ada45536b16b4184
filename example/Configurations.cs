/*
 * Closes each generic entity configuration from the persistence library over the example's own
 * entity class, so DocumentDbContext can apply them with plain new and no type arguments. None
 * adds or overrides a mapping, so the table, column, key and index rules all come from the generic
 * base classes.
 */
using dalrimex.Document.Core.Persistence;
using dalrimex.Document.Core.Persistence.Mails;

namespace dalrimex.Document.Core.Example {

    /// <summary>
    /// One configuration for each abstract one of the library, overriding nothing.
    /// </summary>
    public class ContentConfiguration : ContentConfiguration<Content> { }

    public class DocumentConfiguration : DocumentConfiguration<Document> { }

    public class LayoutConfiguration : LayoutConfiguration<Layout> { }

    /// <summary>
    /// The mail configurations come from the Mails namespace of the persistence library, and the
    /// rest from its root namespace.
    /// </summary>
    public class MailMessageConfiguration : MailMessageConfiguration<MailMessage> { }

    public class MailProviderConfiguration : MailProviderConfiguration<MailProvider> { }

    public class MailSenderConfiguration : MailSenderConfiguration<MailSender> { }

    public class MailTemplateConfiguration : MailTemplateConfiguration<MailTemplate> { }

    public class MailTrackingConfiguration : MailTrackingConfiguration<MailTracking> { }

    public class MailWhitelistConfiguration : MailWhitelistConfiguration<MailWhitelist> { }

    public class QuarantineConfiguration : QuarantineConfiguration<Quarantine> { }
}
