/*
 * Defines the plain entity classes the example persists. Each implements one domain interface from
 * the library and inherits the four audit properties from Auditable. They hold no logic: mapping,
 * defaults and constraints come from the configurations applied in DocumentDbContext. Required
 * strings start as empty strings so a new instance holds no null there, while the nullable Guid
 * and string properties are the columns the tests read back as null when left unset.
 */
using dalrimex.Document.Core.Domain.Contents;
using dalrimex.Document.Core.Domain.Documents;
using dalrimex.Document.Core.Domain.Layouts;
using dalrimex.Document.Core.Domain.Mails.MailMessages;
using dalrimex.Document.Core.Domain.Mails.MailProviders;
using dalrimex.Document.Core.Domain.Mails.MailSenders;
using dalrimex.Document.Core.Domain.Mails.MailTemplates;
using dalrimex.Document.Core.Domain.Mails.MailTrackings;
using dalrimex.Document.Core.Domain.Mails.MailWhitelists;
using dalrimex.Document.Core.Domain.Mails.Quarantines;

namespace dalrimex.Document.Core.Example {

    /// <summary>
    /// The caller's own entity classes, one for each domain interface.
    /// </summary>
    public abstract class Auditable {
        /// <summary>
        /// CreatedAt stays at DateTime's default here; the Content test expects the database to
        /// fill it on insert.
        /// </summary>
        public DateTime CreatedAt { get; set; }
        public string? CreatedBy { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public string? UpdatedBy { get; set; }
    }

    public class Content : Auditable, IContent {
        /// <summary>
        /// Id is never set by the example; after SaveChanges it holds the database-generated value,
        /// which Program.cs copies into the next entity.
        /// </summary>
        public Guid Id { get; set; }
        public Guid? OperationId { get; set; }
        public Guid? DocumentId { get; set; }
        public bool IsSystem { get; set; }
        public string Name { get; set; } = "";
        public string? Label { get; set; }
        public string Category { get; set; } = "";
        public string? Description { get; set; }
        public string Body { get; set; } = "";
        /// <summary>
        /// Only Content has a nullable Target, which reads back as null when unset; Document and
        /// MailMessage hold the enum's default value instead.
        /// </summary>
        public Target? Target { get; set; }
        public bool IsKeyword { get; set; }
    }

    public class Document : Auditable, IDocument {
        public Guid Id { get; set; }
        public Guid OperationId { get; set; }
        public Guid? LayoutId { get; set; }
        public string Name { get; set; } = "";
        public string? Description { get; set; }
        public Target Target { get; set; }
        public Format Format { get; set; }
        public DocumentType Type { get; set; }
        /// <summary>
        /// Starts as an empty JSON object because the column accepts only JSON; the Document test
        /// expects non-JSON text to be refused.
        /// </summary>
        public string Configuration { get; set; } = "{}";
    }

    public class Layout : Auditable, ILayout {
        public Guid Id { get; set; }
        /// <summary>
        /// Both ids are required, but the Layout test saves random Guids here, so no matching
        /// Client or Content row is needed.
        /// </summary>
        public Guid ClientId { get; set; }
        public Guid? OperationId { get; set; }
        public Guid ContentId { get; set; }
        public string Name { get; set; } = "";
        public string? Description { get; set; }
    }

    public class MailMessage : Auditable, IMailMessage {
        public Guid Id { get; set; }
        public Guid OperationId { get; set; }
        public Guid? MailTemplateId { get; set; }
        /// <summary>
        /// Status is free text, not an enum, and the tests put no length limit on it for messages.
        /// </summary>
        public string Status { get; set; } = "";
        public Target Target { get; set; }
        public string From { get; set; } = "";
        public string To { get; set; } = "";
        public string? Cc { get; set; }
        public string? Bcc { get; set; }
        public string Subject { get; set; } = "";
        public string Body { get; set; } = "";
        public DateTime SendingDate { get; set; }
        public Guid? ContactId { get; set; }
        public Guid? ParticipantId { get; set; }
        /// <summary>
        /// Has the shape of IExternalReference's property; the example stores an outside id such as
        /// provider-42 in it.
        /// </summary>
        public string? ExternalReference { get; set; }
    }

    public class MailProvider : Auditable, IMailProvider {
        public Guid Id { get; set; }
        public Guid? ClientId { get; set; }
        public Guid? OperationId { get; set; }
        public string Name { get; set; } = "";
        /// <summary>
        /// Both keys are required columns and are refused when null.
        /// </summary>
        public string PublicKey { get; set; } = "";
        public string PrivateKey { get; set; } = "";
    }

    public class MailSender : Auditable, IMailSender {
        public Guid Id { get; set; }
        public Guid MailProviderId { get; set; }
        public Guid ClientId { get; set; }
        public Guid? OperationId { get; set; }
        /// <summary>
        /// Together with ClientId, these three nullable ids form the unique key the sender test
        /// checks, which also allows only one sender per client with all three null.
        /// </summary>
        public Guid? PlatformModuleVersionId { get; set; }
        public Guid? MailTemplateId { get; set; }
        /// <summary>
        /// Nullable in C#, but the tests expect a null Email to be refused and limit it to 256
        /// characters, and Name to 30.
        /// </summary>
        public string? Email { get; set; }
        public string? Name { get; set; }
    }

    public class MailTemplate : Auditable, IMailTemplate {
        public Guid Id { get; set; }
        public Guid OperationId { get; set; }
        public Guid DocumentId { get; set; }
        /// <summary>
        /// When a row is inserted without a Type, it reads back as Custom, as the MailTemplate test
        /// checks through plain SQL.
        /// </summary>
        public MailTemplateType Type { get; set; }
        public string Name { get; set; } = "";
        /// <summary>
        /// Required, unlike Cc and Bcc, and limited to 250 characters in the tests.
        /// </summary>
        public string Description { get; set; } = "";
        public string? Cc { get; set; }
        public string? Bcc { get; set; }
        public string Subject { get; set; } = "";
    }

    public class MailTracking : Auditable, IMailTracking {
        public Guid Id { get; set; }
        /// <summary>
        /// Several tracking rows may share one MailMessageId.
        /// </summary>
        public Guid MailMessageId { get; set; }
        public string Status { get; set; } = "";
        public string Details { get; set; } = "";
    }

    public class MailWhitelist : Auditable, IMailWhitelist {
        public Guid Id { get; set; }
        public Guid MailProviderId { get; set; }
        public string Label { get; set; } = "";
        /// <summary>
        /// EmailPattern is unique only within one MailProviderId: the same pattern under another
        /// provider is accepted.
        /// </summary>
        public string EmailPattern { get; set; } = "";
        public bool IsCompleteEmail { get; set; }
    }

    public class Quarantine : Auditable, IQuarantine {
        public Guid Id { get; set; }
        public Guid ClientId { get; set; }
        /// <summary>
        /// ClientId and Email are not unique together: the same pair can be saved twice.
        /// </summary>
        public string Email { get; set; } = "";
    }
}
