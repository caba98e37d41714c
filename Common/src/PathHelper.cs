/*
 * Cleans path text with one regex built lazily from the platform's invalid path and file-name
 * characters, minus the backslash so directory separators survive. Each matched character is
 * replaced by '_' or removed. The lock makes concurrent first calls build the regex only once.
 */
using System.IO;
using System.Text.RegularExpressions;

namespace Common {
    public static class PathHelper {
        private static object _lock = new object();
        private static Regex _regexInvalidPath;

        private static Regex RegexInvalidpath {
            get {
                lock (_lock) {
                    if (_regexInvalidPath == null) {
                        var invalidChars = new string(Path.GetInvalidPathChars()) + new string(Path.GetInvalidFileNameChars());
                        // Removing the backslash keeps "a\b" intact, while '/' and ':' still
                        // match, so "a/b:c" becomes "a_b_c".
                        invalidChars = invalidChars.Replace(@"\", "");
                        invalidChars = string.Format("[{0}]", Regex.Escape(invalidChars));
                        _regexInvalidPath = new Regex(invalidChars);
                    }
                    return _regexInvalidPath;
                }
            }
        }

        public static string AddCurrentDir(string dir) {
            return Path.Combine(Directory.GetCurrentDirectory(), dir);
        }

        public static string TrimBadPathChars(string path) {
            return TrimBadPathChars(path, false);
        }

        public static string TrimBadPathChars(string path, bool removeChars) {
            // With removeChars true, "a?b" gives "ab"; otherwise it gives "a_b".
            var replaceChar = (removeChars) ? "" : "_";
            return RegexInvalidpath.Replace(path, replaceChar);
        }
    }
}
