// Stand-in for the maker's linguistic SDK (GalroTia.Renlatec), which can't be had: a linguistic
// database that is a folder of stop words, a plug-in folder naming the file types it reads, and an
// indexer that splits a document's text into words.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace GalroTia.Renlatec
{
    public enum ELDBLoadFlags
    {
        FLAG8_LOAD_ALL = 8
    }

    /// <summary>
    /// The linguistic database: stop words from pathLdb/stopwords.txt, and the file types that a
    /// "&lt;type&gt;.filter" file in the plug-in folder names.
    /// </summary>
    public class LDB : IDisposable
    {
        internal readonly HashSet<string> StopWords;
        internal readonly HashSet<string> Types = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public LDB(string pathLdb, string pathPlugins, ELDBLoadFlags flags)
        {
            if (!Directory.Exists(pathLdb))
                throw new FileNotFoundException("Linguistic database not found", pathLdb);
            if (!Directory.Exists(pathPlugins))
                throw new FileNotFoundException("Plug-in folder not found", pathPlugins);
            string fileStopWords = Path.Combine(pathLdb, "stopwords.txt");
            if (!File.Exists(fileStopWords))
                throw new FileLoadException("Linguistic database is incomplete", fileStopWords);
            StopWords = new HashSet<string>(Indexer.Split(File.ReadAllText(fileStopWords)));
            foreach (string filter in Directory.GetFiles(pathPlugins, "*.filter"))
                Types.Add(Path.GetFileNameWithoutExtension(filter));
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Where the licence library hands its licence text; the stand-in needs none.
    /// </summary>
    public static class License
    {
        internal static string Buffer;

        public static void SetBuffer(string buffer)
        {
            Buffer = buffer;
        }
    }

    /// <summary>
    /// Reads a document of a type the database's plug-ins know and counts its words.
    /// </summary>
    public class Indexer
    {
        private readonly LDB ldb;

        public Indexer(LDB ldb_)
        {
            ldb = ldb_;
        }

        internal static IEnumerable<string> Split(string text)
        {
            foreach (Match word in Regex.Matches(text.ToLowerInvariant(), @"\w+"))
                yield return word.Value;
        }

        public unsafe Dictionary<string, int> IndexFile(string path)
        {
            string type = Path.GetExtension(path).TrimStart('.');
            if (!ldb.Types.Contains(type))
                throw RenlatecException.Create("No plug-in reads this type of file: " + path, 0x14000010);
            string text;
            try
            {
                text = File.ReadAllText(path);
            }
            catch (Exception ex)
            {
                throw RenlatecException.Create(ex.Message, 0x14000011);
            }
            var words = new Dictionary<string, int>();
            foreach (string word in Split(text))
            {
                if (ldb.StopWords.Contains(word))
                    continue;
                int count;
                words.TryGetValue(word, out count);
                words[word] = count + 1;
            }
            return words;
        }
    }

    public unsafe interface IIndex : IDisposable
    {
        void* GetIndex();
    }

    public unsafe interface ICategoryDB
    {
        void* GetGategoryDB();
    }

    public class CategoryProximity
    {
        public int CategoryID;
        public double Proximity;
    }

    /// <summary>
    /// An error of the SDK, raised from its native part with the source place and a code.
    /// </summary>
    public class RenlatecException : Exception
    {
        private readonly string message;

        public unsafe RenlatecException(sbyte* file, int line, sbyte* message_, int code)
        {
            message = new string(message_);
            ErrorCode = code;
        }

        public override string Message
        {
            get { return message; }
        }

        public int ErrorCode { get; private set; }

        internal static unsafe RenlatecException Create(string message, int code)
        {
            IntPtr text = Marshal.StringToHGlobalAnsi(message);
            try
            {
                return new RenlatecException(null, 0, (sbyte*)text, code);
            }
            finally
            {
                Marshal.FreeHGlobal(text);
            }
        }
    }

    public class RenlatecLicenseException : RenlatecException
    {
        public unsafe RenlatecLicenseException(sbyte* file, int line, sbyte* message, int code)
            : base(file, line, message, code)
        { }
    }
}
