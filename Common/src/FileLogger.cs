using System;
using System.Windows.Forms;
using System.IO;

namespace Common {
    public static class FileLogger {
        private static object lockObj = new object();

        public static int MAX_CATEGORY_COUNT = 30; //максимальное к-во категорий
        public static int MAX_DOCUMENT_COUNT = 300; //максимальное к-во документов

        public static int SYMBOLS_CATEGORY_NAME = 60; //максимальное к-во символов в имени категории
        private static char[] symbols = { '[', '-', '`', '=', '\\', '~', '!', '@', '#', '$', '%', '^', '&', '*', '(', ')', '_', '+', '|', ';', ':', '\'', '"', '.', '>', ',', '<', '/', '?', '{', '}', '[', ']' };

        /// <summary>
        /// Returns true on the first forbidden symbol and stores its position in index; otherwise
        /// index is set to -1. A null name throws.
        /// </summary>
        public static bool IsEscapeCharPresent(string nameDatabase, ref int index) {
            if ((index = nameDatabase.IndexOfAny(symbols)) == -1)
                return false;
            return true;
        }

        /// <summary>
        /// Получить папку для сохранения лога
        /// </summary>
        private static string GetAppFolder() {
            var appFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            appFolder = Path.Combine(appFolder, "GalroTia");
            return appFolder;
        }

        public static void Error(string message) {
            // The lock keeps concurrent callers in this process from opening the same log file
            // together.
            lock (lockObj) {
                var appFolder = GetAppFolder();
                Directory.CreateDirectory(appFolder);
                // Gives "...\GalroTia\Log"; the ".txt" extension is appended when the file is
                // opened.
                var nameFile = appFolder + @"\Log";
                var sw = OpenStreamWriter(nameFile);
                if (sw == null)
                    return;
                try {
                    sw.WriteLine(message);
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
                finally {
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Opens in append mode. If an existing file cannot be opened, it retries with "1" added
        /// each time: Log.txt, then Log1.txt, then Log11.txt, and so on, until one opens; a file
        /// that cannot be made gives null.
        /// </summary>
        private static StreamWriter OpenStreamWriter(string nameFile) {
            StreamWriter sw;
            try {
                sw = new StreamWriter(nameFile + ".txt", true);
            }
            catch (Exception) {
                if (!File.Exists(nameFile + ".txt"))
                    return null;
                nameFile += "1";
                return OpenStreamWriter(nameFile);
            }
            return sw;
        }
    }
}
