using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ClientCategorizer
{
    /// <summary>
    /// The product's name, its version and whether the service is connected.
    /// </summary>
    public partial class About : Form
    {
        private const string BROWSER_DEFAULT = "xdg-open";

        public About(bool isConnected)
        {
            InitializeComponent();
            labelVersion.Text = string.Format(
                "Version {0}", Assembly.GetExecutingAssembly().GetName().Version
            );
            labelService.Text = isConnected ?
                "The Renlatec Categorizer service is connected." :
                "The Renlatec Categorizer service is not connected.";
        }

        /// <summary>
        /// The program of the default browser: on Windows the quoted program of
        /// HKEY_CLASSES_ROOT\http\shell\open\command; where the registry gives nothing (as under
        /// Mono on Linux), "xdg-open".
        /// </summary>
        public static string GetDefaultBrowserPath()
        {
            string path = null;
            try
            {
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command", false))
                {
                    if (key != null)
                    {
                        path = ProgramOfCommand(key.GetValue(null) as string);
                    }
                }
            }
            catch (Exception)
            {
                // No registry, or no right to read it: fall back to the default below.
                path = null;
            }
            if (string.IsNullOrEmpty(path))
            {
                return BROWSER_DEFAULT;
            }
            return path;
        }

        /// <summary>
        /// The program of a command line: the text between the first pair of quotes, or for an
        /// unquoted command the text up to ".exe" or else the first blank.
        /// </summary>
        private static string ProgramOfCommand(string command)
        {
            if (string.IsNullOrEmpty(command))
            {
                return null;
            }
            command = command.Trim();
            if (command.StartsWith("\""))
            {
                int end = command.IndexOf('"', 1);
                if (end < 0)
                {
                    return command.Substring(1).Trim();
                }
                return command.Substring(1, end - 1).Trim();
            }
            int exe = command.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            if (exe >= 0)
            {
                return command.Substring(0, exe + 4);
            }
            int blank = command.IndexOf(' ');
            return blank < 0 ? command : command.Substring(0, blank);
        }
    }
}
