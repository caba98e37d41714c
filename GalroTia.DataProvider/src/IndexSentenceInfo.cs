namespace GalroTia.DataProvider
{
    /// <summary>
    /// Linguistic metrics given sentence is contained.
    /// </summary>
    public sealed class IndexSentenceInfo 
    {
        /// <summary>
        /// Unique document attribute.
        /// </summary>
        public int DocumentID;

        /// <summary>
        /// Unique in document sentence attribute.
        /// </summary>
        public int SentenceID;

        /// <summary>
        /// Text of sentence.
        /// </summary>
        public string Text;

        /// <summary>
        /// Path of document contained sentence.
        /// </summary>
        public string DocPath;

        /// <summary>
        /// Standard constructor of sentence info structure.
        /// </summary>
        public IndexSentenceInfo()
        {
            // Both ids start at zero and both strings empty, so a sentence record that is not yet
            // filled has no null Text or DocPath.
            this.DocumentID = 0;
            this.SentenceID = 0;
            this.Text = "";
            this.DocPath = "";
        }
    }
} // namespace GalroTia.DataProvider
