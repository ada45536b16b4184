namespace dalrimex.Document.Core.Domain.Documents {

    /// <summary>
    /// The document type available.
    /// </summary>
    public enum DocumentType {

        /// <summary>
        /// A document based on some configuration parameters.
        /// </summary>
        Custom,

        /// <summary>
        /// A document based on a programme.
        /// </summary>
        ProgrammeExport
    }
}
