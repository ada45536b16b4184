using dalrimex.Document.Core.Domain.Documents;
using dalrimex.Document.Core.Domain.Mails.MailTemplates;

namespace dalrimex.Document.Core.Bus.Commands.Mails {

    /// <summary>
    /// Document Module
    /// Mail commands
    /// </summary>
    public static class MailCommand {

        /// <summary>
        /// Send an email
        /// </summary>
        /// <param name="ClientId">Target client <see cref="Guid"/>.</param>
        /// <param name="OperationId">Target operation <see cref="Guid"/>.</param>
        /// <param name="EntityId">Target entity <see cref="Guid"/>.</param>
        /// <param name="ExcludeAlreadyMailed">
        /// if true, email will be sent to contacts that have not yet received the mailing type.
        /// </param>
        public abstract record Send {

            /// <summary>
            /// The base record is abstract, so only SendById or SendByType can be sent; all four
            /// values are mutable and default to Guid.Empty and false when not set.
            /// </summary>
            public Guid ClientId { get; set; }

            public Guid OperationId { get; set; }

            public Guid EntityId { get; set; }

            /// <summary>
            /// When true, contacts that already got this mailing type are skipped; when false,
            /// everyone is mailed again.
            /// </summary>
            public bool ExcludeAlreadyMailed { get; set; }
        }

        /// <summary>
        /// Send an email by an email template Id.
        /// </summary>
        /// <param name="ClientId"><see cref="Send"/>.</param>
        /// <param name="OperationId"><see cref="Send"/>.</param>
        /// <param name="EntityId"><see cref="Send"/>.</param>
        /// <param name="ExcludeAlreadyMailed"><see cref="Send"/>.</param>
        /// <param name="MailTemplateId">The mail template <see cref="Guid"/>.</param>
        /// <param name="Target">The mail target <see cref="Target"/>.</param>
        public sealed record SendById : Send {
            /// <summary>
            /// An unset value stays Guid.Empty, which no template created with a generated Id will
            /// match.
            /// </summary>
            public Guid MailTemplateId { get; set; }

            /// <summary>
            /// Defaults to Client, the first Target member, if the sender leaves it unset.
            /// </summary>
            public Target Target { get; set; }
        }

        /// <summary>
        /// Send an email by an email type.
        /// </summary>
        /// <param name="ClientId"><see cref="Send"/>.</param>
        /// <param name="OperationId"><see cref="Send"/>.</param>
        /// <param name="EntityId"><see cref="Send"/>.</param>
        /// <param name="ExcludeAlreadyMailed"><see cref="Send"/>.</param>
        /// <param name="MailTemplateType">The mail template type <see cref="MailTemplateType"/>.</param>
        public sealed record SendByType : Send {
            /// <summary>
            /// Defaults to Custom when unset, since Custom is the first member.
            /// </summary>
            public MailTemplateType MailTemplateType { get; set; }
        }
    }
}
