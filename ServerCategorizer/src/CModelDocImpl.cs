/*
 * Presents an IndexDocumentInfo record as a remotable IModelDoc. The wrapper adds a category id
 * and a display name that it keeps itself, outside the record. Both constructors derive name from
 * the file-name part of the path, so a path ending in "docs\report.txt" gives "report.txt". The
 * implicit conversion returns the wrapped record.
 */
using System;
using GalroTia.DataProvider;
using ServerInterface;
using System.IO;

namespace ServerCategorizer
{
    public class CModelDocImpl : MarshalByRefObject, IModelDoc
    {
        IndexDocumentInfo documentBase;
        
        /// <summary>
        /// Held only by the wrapper, so converting to IndexDocumentInfo does not carry it along.
        /// </summary>
        public int idCategory { get; set; }

        public int ident
        {
            get { return documentBase.DocumentID; }
        }

        public string path
        {
            get { return documentBase.Path; }
        }
        public string name { get; set; }

        public string info
        {
            get { return documentBase.SpecialInfo; }
            set { documentBase.SpecialInfo = value; }
        }

        public CModelDocImpl(IndexDocumentInfo docModel, int idCategory_)
        {
            this.documentBase = docModel;
            this.idCategory = idCategory_;
            this.name = Path.GetFileName(docModel.Path);
        }

        public CModelDocImpl(string path, int idCategory_)
        {
            this.documentBase = new IndexDocumentInfo();
            this.documentBase.Path = path;
            // SpecialInfo is set to an empty string, so info starts empty for a document created
            // from a path.
            this.documentBase.SpecialInfo = "";
            this.idCategory = idCategory_;
            this.name = Path.GetFileName(path);
        }

        public static implicit operator IndexDocumentInfo(CModelDocImpl docModel)
        {
            return docModel.documentBase;
        }
    }
}
