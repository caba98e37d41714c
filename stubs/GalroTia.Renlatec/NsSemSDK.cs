// Stand-in for the native engine of the linguistic SDK (NsSemSDK), which can't be had. Each
// manager is an unmanaged struct holding a handle to a managed object; projects, categories and
// model documents are kept in the database file the caller names, and a category's proximity to a
// document comes from the word frequencies of its model documents.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using GalroTia.Renlatec;

namespace NsSemSDK
{
    /// <summary>
    /// A row of a database: a project (Name, Text = folder), a category (Name, Text = description)
    /// or a model document (Parent = its category, Name = path, Words).
    /// </summary>
    [Serializable]
    public class Item
    {
        public int ID;
        public int Parent;
        public bool IsDocument;
        public string Name;
        public string Text;
        public string Info;
        public Dictionary<string, int> Words;
    }

    [Serializable]
    class Rows
    {
        public int LastID;
        public List<Item> Items = new List<Item>();
    }

    /// <summary>
    /// A database file, read when opened and written whole after every change; a missing or empty
    /// file is a new database.
    /// </summary>
    class Database
    {
        const int ERROR_ACCESS = 0x14000020;
        const int ERROR_DISK_FULL = 0x14000018;
        internal const int ERROR_IO = 0x14000001;

        readonly string path;
        internal Rows rows;

        internal Database(string path_)
        {
            path = path_;
            Guard(() =>
            {
                if (File.Exists(path) && new FileInfo(path).Length > 0)
                    using (FileStream stream = File.OpenRead(path))
                        rows = (Rows)new BinaryFormatter().Deserialize(stream);
                else
                {
                    rows = new Rows();
                    Save();
                }
            });
        }

        internal void Save()
        {
            Guard(() =>
            {
                using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                    new BinaryFormatter().Serialize(stream, rows);
            });
        }

        internal int Add(Item item)
        {
            item.ID = ++rows.LastID;
            rows.Items.Add(item);
            Save();
            return item.ID;
        }

        internal Item Find(int id, bool isDocument)
        {
            Item item = rows.Items.Find(i => i.ID == id && i.IsDocument == isDocument);
            if (item == null)
                throw RenlatecException.Create("No such item: " + id, ERROR_IO);
            return item;
        }

        internal List<Item> Select(Func<Item, bool> filter)
        {
            return rows.Items.Where(filter).ToList();
        }

        /// <summary>
        /// File errors become the SDK's codes: no permission, no disk space, any other.
        /// </summary>
        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (UnauthorizedAccessException ex)
            {
                throw RenlatecException.Create(ex.Message, ERROR_ACCESS);
            }
            catch (IOException ex)
            {
                int code = ex.HResult & 0xFFFF;
                bool isDiskFull = code == 39 || code == 112;
                throw RenlatecException.Create(ex.Message, isDiskFull ? ERROR_DISK_FULL : ERROR_IO);
            }
        }
    }

    static unsafe class Handle
    {
        internal static T* Create<T>(object target) where T : unmanaged
        {
            IntPtr* pointer = (IntPtr*)Marshal.AllocHGlobal(sizeof(IntPtr));
            *pointer = GCHandle.ToIntPtr(GCHandle.Alloc(target));
            return (T*)pointer;
        }

        internal static object Target(IntPtr handle)
        {
            return GCHandle.FromIntPtr(handle).Target;
        }

        internal static void Release(void* pointer)
        {
            GCHandle.FromIntPtr(*(IntPtr*)pointer).Free();
            Marshal.FreeHGlobal((IntPtr)pointer);
        }
    }

    public unsafe struct IProjectManager
    {
        private IntPtr handle;

        private Database db
        {
            get { return (Database)Handle.Target(handle); }
        }

        public static IProjectManager* Create(string driverName, string path)
        {
            return Handle.Create<IProjectManager>(new Database(path));
        }

        public static void Release(IProjectManager* manager)
        {
            Handle.Release(manager);
        }

        public int AddProject(string name, string path)
        {
            return db.Add(new Item { Name = name, Text = path });
        }

        public void RemoveProject(int id)
        {
            db.rows.Items.Remove(db.Find(id, false));
            db.Save();
        }

        public List<Item> GetProjects()
        {
            return db.Select(i => true);
        }
    }

    public unsafe struct ICategoryManager
    {
        private IntPtr handle;

        private Database db
        {
            get { return (Database)Handle.Target(handle); }
        }

        public static ICategoryManager* Create(string path)
        {
            return Handle.Create<ICategoryManager>(new Database(path));
        }

        public static void Release(ICategoryManager* manager)
        {
            Handle.Release(manager);
        }

        public int AddCategory(string name, string description, string info)
        {
            return db.Add(new Item { Name = name, Text = description, Info = info });
        }

        public void UpdateCategory(int id, string name, string description, string info)
        {
            Item category = db.Find(id, false);
            category.Name = name;
            category.Text = description;
            category.Info = info;
            db.Save();
        }

        /// <summary>
        /// The category goes with its model documents.
        /// </summary>
        public void RemoveCategory(int id)
        {
            db.rows.Items.Remove(db.Find(id, false));
            db.rows.Items.RemoveAll(i => i.IsDocument && i.Parent == id);
            db.Save();
        }

        public List<Item> GetCategories()
        {
            return db.Select(i => !i.IsDocument);
        }

        /// <summary>
        /// The index of the model documents, kept in the same database.
        /// </summary>
        public IIndexManager* CreateIndex()
        {
            return Handle.Create<IIndexManager>(db);
        }
    }

    public unsafe struct IIndexManager
    {
        private IntPtr handle;

        private Database db
        {
            get { return (Database)Handle.Target(handle); }
        }

        public static void Release(IIndexManager* manager)
        {
            Handle.Release(manager);
        }

        public int AddDocument(int idCategory, string path, string info, Dictionary<string, int> words)
        {
            db.Find(idCategory, false);
            return db.Add(new Item { IsDocument = true, Parent = idCategory, Name = path, Info = info, Words = words });
        }

        public void RemoveDocument(int id, int idCategory)
        {
            db.rows.Items.Remove(Document(id, idCategory));
            db.Save();
        }

        public void MoveDocument(int id, int idCategory, int idCategoryNew)
        {
            db.Find(idCategoryNew, false);
            Document(id, idCategory).Parent = idCategoryNew;
            db.Save();
        }

        public List<Item> GetDocuments(int idCategory)
        {
            return db.Select(i => i.IsDocument && i.Parent == idCategory);
        }

        private Item Document(int id, int idCategory)
        {
            Item document = db.Find(id, true);
            if (document.Parent != idCategory)
                throw RenlatecException.Create("The document is not in category " + idCategory, Database.ERROR_IO);
            return document;
        }
    }

    /// <summary>
    /// Scores a document against each category: the highest cosine similarity, in percent, of its
    /// word frequencies to those of one of the category's model documents.
    /// </summary>
    public unsafe struct ICategorizer
    {
        private IntPtr handle;

        public static ICategorizer* Create(ICategoryManager* categories)
        {
            return Handle.Create<ICategorizer>(Handle.Target(*(IntPtr*)categories));
        }

        public static void Release(ICategorizer* categorizer)
        {
            Handle.Release(categorizer);
        }

        public List<CategoryProximity> Categorize(Dictionary<string, int> words)
        {
            Database db = (Database)Handle.Target(handle);
            var result = new List<CategoryProximity>();
            foreach (Item category in db.Select(i => !i.IsDocument))
            {
                List<Item> documents = db.Select(i => i.IsDocument && i.Parent == category.ID);
                if (documents.Count == 0)
                    continue;
                double best = documents.Max(d => Cosine(words, d.Words));
                result.Add(new CategoryProximity { CategoryID = category.ID, Proximity = Math.Round(100 * best, 1) });
            }
            return result;
        }

        static double Cosine(Dictionary<string, int> a, Dictionary<string, int> b)
        {
            double dot = 0;
            foreach (var word in a)
            {
                int count;
                if (b.TryGetValue(word.Key, out count))
                    dot += (double)word.Value * count;
            }
            double norm = Math.Sqrt(a.Values.Sum(v => (double)v * v) * b.Values.Sum(v => (double)v * v));
            return norm == 0 ? 0 : dot / norm;
        }
    }
}
