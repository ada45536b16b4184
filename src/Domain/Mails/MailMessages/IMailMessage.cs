using dalrimex.Core.Interfaces.Entity;
using dalrimex.Document.Core.Domain.Documents;
using dalrimex.Document.Core.Domain.Mails.MailTemplates;

namespace dalrimex.Document.Core.Domain.Mails.MailMessages {

    /// <summary>
    /// Represents a mail message.
    /// </summary>
    public interface IMailMessage : IExternalReference, IAuditable {

        /// <summary>
        /// The message Id <see cref="Guid"/>.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The operation Id <see cref="Guid"/>.
        /// </summary>
        public Guid OperationId { get; set; }

        /// <summary>
        /// The mail template Id <see cref="IMailTemplate"/>.
        /// </summary>
        public Guid? MailTemplateId { get; set; }

        /// <summary>
        /// The mail status.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// The mail target <see cref="Target"/>.
        /// </summary>
        public Target Target { get; set; }

        /// <summary>
        /// The email of the sender.
        /// </summary>
        public string From { get; set; }

        /// <summary>
        /// The recipients emails.
        /// </summary>
        public string To { get; set; }

        /// <summary>
        /// Recipients copied emails.
        /// </summary>
        public string? Cc { get; set; }

        /// <summary>
        /// Recipients blind copied emails.
        /// </summary>
        public string? Bcc { get; set; }

        /// <summary>
        /// The mail subject.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// The mail html body.
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// The mail sending date.
        /// </summary>
        public DateTime SendingDate { get; set; }

        /// <summary>
        /// The contact Id.
        /// </summary>
        public Guid? ContactId { get; set; }

        /// <summary>
        /// The participant Id.
        /// </summary>
        public Guid? ParticipantId { get; set; }
    }
}
