/*
 * Wraps a data-provider Project as a remotable IProject. Its display name, and ToString, come from
 * the record, while ident and path are visible only inside this assembly. A category list is
 * created lazily through GetColCategory, and the implicit conversion returns the wrapped Project
 * record.
 */
using System;
using System.Collections.Generic;
using GalroTia.DataProvider;
using ServerInterface;

namespace ServerCategorizer
{
    public class CProjectImpl : MarshalByRefObject, IProject
    {
        private Project projectBase;
        /// <summary>
        /// Stays null until GetColCategory first runs, so no list is allocated for a project that
        /// never receives a category.
        /// </summary>
        private List<ICategory> colCategory = null;

        internal int ident
        {
            get { return projectBase.ProjectID; }
        }

        public string name
        {
            get 
            {
                return projectBase.Name;
            }
        }

        internal string path
        {
            get 
            {
                return projectBase.Path;
            }
        }

        internal CProjectImpl(GalroTia.DataProvider.Project project)
		{
            this.projectBase = project;
		}
		public CProjectImpl(string name, string path)
		{
            this.projectBase = new Project();
            this.projectBase.Name = name;
            this.projectBase.Path = path;
		}
        
        public override string ToString()
        {
            return this.name;
        }

        public static implicit operator Project(CProjectImpl obj)
        {
            return obj.projectBase;
        }

        private List<ICategory> GetColCategory()
        {
            if (colCategory == null)
                colCategory = new List<ICategory>();

            return colCategory;
        }

        /// <summary>
        /// Goes through GetColCategory so that the list exists before the add.
        /// </summary>
        private void CategoryAdd(ICategory category)
        {
            List<ICategory> col = GetColCategory();
            col.Add(category);
        }
    }
}
