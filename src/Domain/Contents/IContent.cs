using dalrimex.Core.Interfaces.Entity;
using dalrimex.Document.Core.Domain.Documents;

namespace dalrimex.Document.Core.Domain.Contents {

    /// <summary>
    /// Represent a subpart of a document. It's what is dynamically integrated inside the document, like 
    /// an image or a dynamic text.
    /// </summary>
    public interface IContent : IAuditable {

        /// <summary>
        /// The content Id.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The operation Id.
        /// </summary>
        public Guid? OperationId { get; set; }

        /// <summary>
        /// The mail Id.
        /// This content can be used for fixed content like a banner in a mail.
        /// </summary>
        public Guid? DocumentId { get; set; }

        /// <summary>
        /// If true, this a reserved content that can be usable everywhere and cannot be deleted.
        /// </summary>
        public bool IsSystem { get; set; }
        
        /// <summary>
        /// The content name path.
        /// It define a level path. This path will be used to display it in a tree view.
        /// </summary>
        /// <example>editorFonts.title.serif</example>
        public string Name { get; set; }

        /// <summary>
        /// The label of the content.
        /// </summary>
        public string? Label { get; set; }

        /// <summary>
        /// The catagory in which content is stored for a more efficient search.
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// A small description of the content.
        /// </summary>
        public string? Description { get; set; }

        /// <summary>
        /// The body of content.
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// The table associated with this content.
        /// <see cref="Documents.Target"/>
        /// </summary>
        public Target? Target { get; set; }

        /// <summary>
        /// If true, this content cannot be deleted if it is associated to a document.
        /// </summary>
        public bool IsKeyword { get; set; }
    }
}
