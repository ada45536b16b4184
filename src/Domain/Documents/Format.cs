namespace dalrimex.Document.Core.Domain.Documents {

    /// <summary>
    /// The document format like Mail, Html, Pdf, Word.
    /// </summary>
    public enum Format {
        /// <summary>
        /// Values follow declaration order, starting at Mail = 0.
        /// </summary>
        Mail,
        Html,
        Pdf,
        Word
    }
}
