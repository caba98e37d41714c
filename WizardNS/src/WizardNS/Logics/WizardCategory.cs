using System;
using System.Collections.Generic;

namespace WizardNS.Logics
{
    /// <summary>
    /// A category entered in the wizard: its name, description and the paths of its model documents.
    /// </summary>
    public class WizardCategory
    {
        List<string> modelDocuments = new List<string>();

        public WizardCategory()
        {
            Name = string.Empty;
            Description = string.Empty;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Full paths of the model documents.
        /// </summary>
        public List<string> ModelDocuments { get { return modelDocuments; } }
        public int ident { get; set; }
    }
}
