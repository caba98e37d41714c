namespace GalroTia.DataProvider
{
    /// <summary>
    /// Attributes of document category.
    /// </summary>
    public sealed class Category
    {
        /// <summary>
        /// Unique id of category associated with project.
        /// </summary>
        public int CategoryID;

        /// <summary>
        /// Title of category.
        /// </summary>
        public string Name;

        /// <summary>
        /// Detailed info on category as text.
        /// </summary>
        public string Description;

        /// <summary>
        /// For internal use only.
        /// </summary>
        public string SpecialInfo;

        /// <summary>
        /// Standard constructor of category info array.
        /// </summary>
        public Category()
        {
            // Zero id and empty strings give a new category a defined state, so Name, Description
            // and SpecialInfo are never null until a caller assigns them.
            this.CategoryID = 0;
            this.Name = "";
            this.Description = "";
            this.SpecialInfo = "";
        }
    }
}
