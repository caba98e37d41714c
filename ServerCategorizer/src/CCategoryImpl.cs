/*
 * Wraps a data-provider Category record as a remotable ICategory. Reads and writes of the name and
 * description go straight through to the wrapped record. The implicit conversion hands back that
 * same record, so the wrapper can be passed where a Category is expected.
 */
using System;
using GalroTia.DataProvider;
using ServerInterface;

namespace ServerCategorizer
{
    public class CCategoryImpl : MarshalByRefObject, ICategory
    {
        Category categoryBase;

        public int ident
        {
            get { return categoryBase.CategoryID; }
        }

        public string name
        {
            get { return categoryBase.Name; }
            set { categoryBase.Name = value; }
        }

        public string description
        {
            get { return categoryBase.Description; }
            set { categoryBase.Description = value; }
        }

        /// <summary>
        /// CategoryID is not set here, so ident returns whatever a new Category holds by default.
        /// </summary>
        public CCategoryImpl(string name, string description, string specialInfo)
        {
            this.categoryBase = new Category();
            this.categoryBase.Name = name;
            this.categoryBase.Description = description;
            this.categoryBase.SpecialInfo = specialInfo;
        }

        internal CCategoryImpl(GalroTia.DataProvider.Category category)
        {
            this.categoryBase = category;
        }

        public static implicit operator GalroTia.DataProvider.Category(CCategoryImpl obj)
        {
            return obj.categoryBase;
        }
    }
    
}
