namespace GalroTia.DataProvider
{
    /// <summary>
    /// Attributes of document saved to index database for info retrieval.
    /// </summary>
    public sealed class IndexDocumentInfo
    {
        /// <summary>
        /// Unique identifier of document.
        /// </summary>
        public int DocumentID;

        /// <summary>
        /// Path of document file.
        /// </summary>
        public string Path;

        /// <summary>
        /// Full text of document.
        /// </summary>
        public string Text;

        /// <summary>
        /// For internal use only.
        /// </summary>
        public string SpecialInfo;

        /// <summary>
        /// Standard constructor of document info structure.
        /// </summary>
        public IndexDocumentInfo()
        {
            // Fields start as zero and empty strings rather than null, so code reading Path, Text
            // or SpecialInfo before filling them gets empty text instead of a null reference.
            this.DocumentID = 0;
            this.Path = "";
            this.Text = "";
            this.SpecialInfo = "";
        }
    }
} // namespace GalroTia.DataProvider
