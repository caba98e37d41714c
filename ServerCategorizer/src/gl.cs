using System.Configuration;
using System.IO;
using System.Xml;
using Common;

namespace ServerCategorizer
{
    /// <summary>
    /// The service's folders and port, from its configuration.
    /// </summary>
    static class gl
    {
        private const string KEY_PORT = "PortTCP";

        /// <summary>
        /// The folder of the projects' databases, created when missing.
        /// </summary>
        internal static string pathDatabase
        {
            get { return Directory.CreateDirectory(ConfigurationHelper.GetAppFolder()).FullName; }
        }

        internal static string pathLdb
        {
            get { return ConfigurationHelper.LdbPath; }
        }

        internal static string pathPlugins
        {
            get { return ConfigurationHelper.PluginsPath; }
        }

        /// <summary>
        /// The port of the service, written into the service's configuration.
        /// </summary>
        internal static int portTCP
        {
            get { return int.Parse(ConfigurationManager.AppSettings[KEY_PORT]); }
            set { SetPort(typeof(gl).Assembly.Location, value); }
        }

        /// <summary>
        /// The port the client calls, written into the configuration of the client beside the
        /// service.
        /// </summary>
        internal static int portTCP_Client
        {
            set { SetPort(Path.Combine(Path.GetDirectoryName(typeof(gl).Assembly.Location), "RenlatecCategorizer.exe"), value); }
        }

        private static void SetPort(string pathProgram, int port)
        {
            string pathConfig = pathProgram + ".config";
            XmlDocument config = new XmlDocument();
            config.Load(pathConfig);
            XmlElement setting = (XmlElement)config.SelectSingleNode("/configuration/appSettings/add[@key='" + KEY_PORT + "']");
            setting.SetAttribute("value", port.ToString());
            config.Save(pathConfig);
        }
    }
}
