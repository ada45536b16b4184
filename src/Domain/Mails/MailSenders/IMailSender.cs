using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Document.Core.Domain.Mails.MailSenders {

    /// <summary>
    /// Represents a mail sender.
    /// </summary>
    public interface IMailSender : IAuditable {

        /// <summary>
        /// The mail sender Id <see cref="Guid"/>.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The mail provider Id <see cref="Guid"/>.
        /// </summary>
        public Guid MailProviderId { get; set; }

        /// <summary>
        /// The client Id <see cref="Guid"/>.
        /// </summary>
        public Guid ClientId { get; set; }

        /// <summary>
        /// The operation Id <see cref="Guid"/>.
        /// </summary>
        public Guid? OperationId { get; set; }

        /// <summary>
        /// The platform module version Id <see cref="Guid"/>.
        /// </summary>
        public Guid? PlatformModuleVersionId { get; set; }

        /// <summary>
        /// The mail template Id <see cref="Guid"/>.
        /// </summary>
        public Guid? MailTemplateId { get; set; }

        /// <summary>
        /// The sender email.
        /// </summary>
        public string? Email { get; set; }

        /// <summary>
        /// The sender name.
        /// </summary>
        public string? Name { get; set; }
    }
}
