using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Document.Core.Domain.Mails.MailProviders {

    /// <summary>
    /// Represents a mail provider.
    /// </summary>
    public interface IMailProvider : IAuditable {

        /// <summary>
        /// The mail provider Id <see cref="Guid"/>.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The client Id <see cref="Guid"/>.
        /// </summary>
        public Guid? ClientId { get; set; }

        /// <summary>
        /// The operation Id <see cref="Guid"/>.
        /// </summary>
        public Guid? OperationId { get; set; }

        /// <summary>
        /// The mail provider name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The mail provider public key.
        /// </summary>
        public string PublicKey { get; set; }

        /// <summary>
        /// The mail provider private key.
        /// </summary>
        public string PrivateKey { get; set; }
    }
}
