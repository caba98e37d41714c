using System;
using System.Collections.Generic;
using ServerInterface;

namespace ClientCategorizer
{
    /// <summary>
    /// The client's side of a category of the service: it reads through to the service's object
    /// and keeps the category's model documents, read from the service once.
    /// </summary>
    public class CCategory : ICategory
    {
        private readonly ICategory serverPart;
        private List<IModelDoc> colModelDoc;

        public CCategory(ICategory category)
        {
            serverPart = category;
        }

        public ICategory GetServerPart()
        {
            return serverPart;
        }

        public int ident
        {
            get { return serverPart.ident; }
        }

        public string name
        {
            get { return serverPart.name; }
            set { serverPart.name = value; }
        }

        public string description
        {
            get { return serverPart.description; }
            set { serverPart.description = value; }
        }

        public bool isLoadedDocuments
        {
            get { return colModelDoc != null; }
        }

        public List<IModelDoc> GetColModelDoc()
        {
            if (colModelDoc == null)
                colModelDoc = gl.server.ReadColModelDoc(ident) ?? new List<IModelDoc>();
            return colModelDoc;
        }

        /// <summary>
        /// Documents not read yet come with the first read, so only a loaded list takes one it
        /// doesn't hold yet.
        /// </summary>
        public void ModelDocAdd(IModelDoc docModel)
        {
            if (isLoadedDocuments && !colModelDoc.Exists(doc => doc.ident == docModel.ident))
                colModelDoc.Add(docModel);
        }

        public void ModelDocRemove(IModelDoc docModel)
        {
            if (isLoadedDocuments)
                colModelDoc.Remove(docModel);
        }

        public int CountDocuments
        {
            get { return GetColModelDoc().Count; }
        }
    }
}
