using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Document.Core.Domain.Mails.MailTrackings {

    /// <summary>
    /// Represents a mail tracking.
    /// </summary>
    public interface IMailTracking : IAuditable {

        /// <summary>
        /// The mail tracking Id.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The mail message Id.
        /// </summary>
        public Guid MailMessageId { get; set; }

        /// <summary>
        /// The mail tracking status.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// The mail tracking details.
        /// </summary>
        public string Details { get; set; }
    }
}
