namespace GalroTia.DataProvider
{
    /// <summary>
    /// Attributes of project.
    /// </summary>
    public sealed class Project
    {
        /// <summary>
        /// Unique project id.
        /// </summary>
        public int ProjectID;

        /// <summary>
        /// Project title.
        /// </summary>
        public string Name;

        /// <summary>
        /// Optional project directory.
        /// </summary>
        public string Path;

        /// <summary>
        /// Standard constructor of project attribute structure.
        /// </summary>
        public Project()
        {
            // Zero id and empty strings leave no null fields; an empty Path stands for a project
            // with no directory.
            this.ProjectID = 0;
            this.Name = "";
            this.Path = "";
        }
    }
}
