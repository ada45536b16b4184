namespace dalrimex.Document.Core.Domain.Documents {

    /// <summary>
    /// A document target.
    /// </summary>
    /// <remarks>
    /// This list has been established based on overlooking the most frequently used templates.
    /// </remarks>
    public enum Target {
        /// <summary>
        /// Values follow declaration order from Client = 0; inserting a member shifts later values
        /// if they are stored as integers.
        /// </summary>
        Client,
        Event,
        Contact,
        Participant,
        Faculty,
        Chair,
        Speaker,
        Session,
        Presentation,
        Room,
        Tag,
        ProgrammeExportHeader,
        ProgrammeExportFooter
    }
}
