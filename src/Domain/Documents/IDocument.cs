using dalrimex.Core.Interfaces.Entity;
using dalrimex.Document.Core.Domain.Layouts;

namespace dalrimex.Document.Core.Domain.Documents {

    /// <summary>
    /// A document is a base entity to represent a mail, a report, a pdf.
    /// </summary>
    public interface IDocument : IAuditable {

        /// <summary>
        /// The document Id <see cref="Guid"/>.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The operation Id <see cref="Guid"/>.
        /// </summary>
        public Guid OperationId { get; set; }

        /// <summary>
        /// The layout Id in which the document will be embedded. <see cref="ILayout"/>.
        /// </summary>
        public Guid? LayoutId { get; set; }

        /// <summary>
        /// The document name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// A description of the document.
        /// </summary>
        public string? Description { get; set; }

        /// <summary>
        /// The document target <see cref="Target"/>.
        /// </summary>
        public Target Target { get; set; }

        /// <summary>
        /// The document format <see cref="Format"/>.
        /// </summary>
        public Format Format { get; set; }

        /// <summary>
        /// The document type <see cref="DocumentType"/>.
        /// </summary>
        public DocumentType Type { get; set; }

        /// <summary>
        /// Depending the type, a json parameter.
        /// </summary>
        public string Configuration { get; set; }
    }
}
