namespace dalrimex.Document.Core.Configuration {

    /// <summary>
    /// Constants for the document module.
    /// </summary>
    public static class Constants {

        /// <summary>
        /// Constants related to Postgres.
        /// </summary>
        public static class Postgres {

            /// <summary>
            /// The Postgres default schema.
            /// </summary>
            public const string Schema = "document";
        }
    }
}
