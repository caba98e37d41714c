/*
 * Plain serializable carriers passed over remoting between client and service, with public fields
 * and no checks. CategoryInfo brings its model documents along in a private list. ExceptionServer
 * carries its error code across the boundary through its own serialization pair.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ServerInterface
{
    [Serializable]
    public class ModelDocInfo
    {
        public string path;
        public int idCategory;

        public ModelDocInfo(string path_, int idCategory_)
        {
            path = path_;
            idCategory = idCategory_;
        }
    }

    /// <summary>
    /// A category to write, with the model documents to add to it once it exists.
    /// </summary>
    [Serializable]
    public class CategoryInfo
    {
        public string name;
        public string description;
        public string specialInfo;
        /// <summary>
        /// Starts empty. GetColModelDoc returns this same list, so callers' changes show up in it
        /// and in CountModelDoc.
        /// </summary>
        private List<ModelDocInfo> colModelDoc = new List<ModelDocInfo>();

        public CategoryInfo(string name_, string description_, string specialInfo_)
        {
            name = name_;
            description = description_;
            specialInfo = specialInfo_;
        }

        public void ModelDocAdd(IEnumerable<ModelDocInfo> col)
        {
            // Appends in order without removing duplicates; a null collection throws.
            colModelDoc.AddRange(col);
        }

        public List<ModelDocInfo> GetColModelDoc()
        {
            return colModelDoc;
        }

        public int CountModelDoc
        {
            get { return colModelDoc.Count; }
        }
    }

    [Serializable]
    public class FilePathInfo
    {
        public string Path;

        public FilePathInfo(string path)
        {
            Path = path;
        }
    }

    [Serializable]
    public class ProximityInfo
    {
        public int idCategory;
        public double proximity;

        public ProximityInfo(int idCategory_, double proximity_)
        {
            idCategory = idCategory_;
            proximity = proximity_;
        }
    }

    /// <summary>
    /// A categorized file with its proximity to each category.
    /// </summary>
    [Serializable]
    public class FileCategorizedInfo
    {
        public FilePathInfo infoFile;
        /// <summary>
        /// The list is kept as given, not copied.
        /// </summary>
        public List<ProximityInfo> colProximity;

        public FileCategorizedInfo(FilePathInfo infoFile_, List<ProximityInfo> colProximity_)
        {
            infoFile = infoFile_;
            colProximity = colProximity_;
        }
    }

    /// <summary>
    /// An error of the service that reaches the client over remoting with its code.
    /// </summary>
    [Serializable]
    public class ExceptionServer : Exception
    {
        public int codeError;

        public ExceptionServer(string message, int code) : base(message)
        {
            codeError = code;
        }

        /// <summary>
        /// The constructor used on deserialization; it reads the key GetObjectData wrote, so both
        /// names must stay equal.
        /// </summary>
        protected ExceptionServer(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            codeError = info.GetInt32("codeError");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first, keeping the message and the rest of the exception's
            // state.
            base.GetObjectData(info, context);
            info.AddValue("codeError", codeError);
        }
    }
}
