using System.Collections.Generic;

namespace ClientCategorizer
{
    /// <summary>
    /// A file on disk: its name and its full path.
    /// </summary>
    public class CFileGeneral
    {
        public CFileGeneral(string path)
        {
            Path = path;
            Name = System.IO.Path.GetFileName(path);
        }

        public string Name { get; private set; }

        public string Path { get; private set; }
    }

    /// <summary>
    /// The file of one row of the results view.
    /// </summary>
    public class CFileViewResults : CFileGeneral
    {
        public CFileViewResults(string path)
            : base(path)
        {
        }
    }

    /// <summary>
    /// A category of the results with the files grouped to it, waiting to be copied or moved.
    /// The copying thread takes the files while the UI thread peeks at the next one, hence the lock.
    /// </summary>
    public class CCategoryResult
    {
        private readonly Queue<CFileGeneral> queueFiles = new Queue<CFileGeneral>();
        private readonly object lockQueue = new object();

        public CCategoryResult(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public void AddFile(CFileGeneral file)
        {
            lock (lockQueue)
            {
                queueFiles.Enqueue(file);
            }
        }

        public int CountFiles
        {
            get
            {
                lock (lockQueue)
                {
                    return queueFiles.Count;
                }
            }
        }

        /// <summary>
        /// The next file, or null when none is left.
        /// </summary>
        public CFileGeneral PeekFile()
        {
            lock (lockQueue)
            {
                return queueFiles.Count > 0 ? queueFiles.Peek() : null;
            }
        }

        public CFileGeneral DequeueFile()
        {
            lock (lockQueue)
            {
                return queueFiles.Count > 0 ? queueFiles.Dequeue() : null;
            }
        }
    }

    /// <summary>
    /// The data of a drag from the results view: the files of the selected rows.
    /// </summary>
    public class CDataDragList
    {
        private readonly List<CFileViewResults> colFiles;

        public CDataDragList(IEnumerable<CFileViewResults> files)
        {
            colFiles = new List<CFileViewResults>(files);
        }

        public List<CFileViewResults> GetListFiles()
        {
            return new List<CFileViewResults>(colFiles);
        }
    }

    /// <summary>
    /// The user's standing answer for each kind of copying problem; AR_NONE means "ask".
    /// </summary>
    public class CActionResultCopy
    {
        private readonly Dictionary<THREAD_RESULT_COPY, ACTION_RESULT_COPY> colAction =
            new Dictionary<THREAD_RESULT_COPY, ACTION_RESULT_COPY>();
        private readonly object lockAction = new object();

        public ACTION_RESULT_COPY this[THREAD_RESULT_COPY state]
        {
            get
            {
                lock (lockAction)
                {
                    ACTION_RESULT_COPY action;
                    return colAction.TryGetValue(state, out action) ? action : ACTION_RESULT_COPY.AR_NONE;
                }
            }
            set
            {
                lock (lockAction)
                {
                    colAction[state] = value;
                }
            }
        }

        public void SetStateInitial()
        {
            lock (lockAction)
            {
                colAction.Clear();
            }
        }
    }
}
