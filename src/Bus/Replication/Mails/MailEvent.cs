using dalrimex.Document.Core.Domain.Mails.MailTemplates;

namespace dalrimex.Document.Core.Bus.Replication.Mails {

    /// <summary>
    /// Replication Mail Events.
    /// </summary>
    public static class MailEvent {

        /// <summary>
        /// Indicates that a mail was sent.
        /// </summary>
        /// <param name="MailTemplateType">The mail template type <see cref="MailTemplateType"/>.</param>
        /// <param name="OperationId">The operation Id <see cref="Guid"/>.</param>
        public sealed record Sent(
            MailTemplateType MailTemplateType, 
            Guid OperationId,
            Guid EntityId
        );
    }
}
