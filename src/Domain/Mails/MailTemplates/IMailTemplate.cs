using dalrimex.Core.Interfaces.Entity;
using dalrimex.Document.Core.Domain.Documents;

namespace dalrimex.Document.Core.Domain.Mails.MailTemplates {

    /// <summary>
    /// Represents a mail template.
    /// </summary>
    public interface IMailTemplate : IAuditable {

        /// <summary>
        /// The mail template Id.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The operation Id.
        /// </summary>
        public Guid OperationId { get; set; }

        /// <summary>
        /// The document Id.
        /// </summary>
        public Guid DocumentId { get; set; }

        /// <summary>
        /// The mail template type.
        /// </summary>
        public MailTemplateType Type { get; set; }

        /// <summary>
        /// The mail template name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The mail template description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The mail template Cc address.
        /// </summary>
        public string? Cc { get; set; }

        /// <summary>
        /// The mail template Bcc address.
        /// </summary>
        public string? Bcc { get; set; }

        /// <summary>
        /// The mail template Subject.
        /// </summary>
        public string Subject { get; set; }
    }

    /// <summary>
    /// Mail template type.
    /// </summary>
    public enum MailTemplateType {
        /// <summary>
        /// Values follow declaration order, with Custom = 0 as the default of any unset field.
        /// MailEvent.Sent carries this type, so reordering or inserting members changes the meaning
        /// of stored or published integer values; append new types at the end.
        /// </summary>
        Custom,
        ParticipantAccepted,
        ParticipantDeclined,
        FacultyAllAnswered,
        FacultyInvitation,
    }
}
