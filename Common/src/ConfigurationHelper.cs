/*
 * Resolves the application's folders: a fixed subfolder of the user's local application data, and
 * three paths read from appSettings, each cleaned by PathHelper and then placed under the
 * process's current directory.
 */
using System;
using System.Configuration;
using System.IO;

namespace Common {
    public static class ConfigurationHelper {
        public static string GetAppFolder() {
            var appFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            appFolder = Path.Combine(appFolder, @"GalroTia\CategorizerDb");
            return appFolder;
        }

        public static string LicensePath {
            get {
                // Since ':' is replaced with '_', a setting of "C:\Lic" becomes "C_\Lic" under the
                // current directory; a missing key gives null, which Regex.Replace rejects with an
                // exception.
                return AddCurrentDir(PathHelper.TrimBadPathChars(ConfigurationManager.AppSettings["LicensePath"]));
            }
        }

        public static string LdbPath {
            get {
                return AddCurrentDir(PathHelper.TrimBadPathChars(ConfigurationManager.AppSettings["LDBPath"]));
            }
        }

        public static string PluginsPath {
            get {
                return AddCurrentDir(PathHelper.TrimBadPathChars(ConfigurationManager.AppSettings["PluginsPath"]));
            }
        }

        private static string AddCurrentDir(string dir) {
            return Path.Combine(Directory.GetCurrentDirectory(), dir);
        }
    }
}
