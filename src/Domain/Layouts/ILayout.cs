using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Document.Core.Domain.Layouts {

    /// <summary>
    /// A response model to represent a Layout.
    /// </summary>
    public interface ILayout : IAuditable {

        /// <summary>
        /// The layout Id <see cref="Guid"/>.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The client Id <see cref="Guid"/>.
        /// </summary>
        public Guid ClientId { get; set; }

        /// <summary>
        /// The operation Id <see cref="Guid"/>.
        /// </summary>
        public Guid? OperationId { get; set; }

        /// <summary>
        /// The content Id <see cref="IContent"/>.
        /// </summary>
        public Guid ContentId { get; set; }

        /// <summary>
        /// The layout name.
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// A description of the layout.
        /// </summary>
        public string? Description { get; set; }
    }
}
