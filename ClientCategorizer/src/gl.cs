/*
 * Holds what the client's forms share. The service connection sits in one static field for every
 * caller. The limits, the extension filter and the port are read again on each access rather than
 * cached, and every message box gets the same caption.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;
using Common;

namespace ClientCategorizer
{
    /// <summary>
    /// What the whole client shares: the connection to the service, its settings and messages.
    /// </summary>
    static class gl
    {
        internal static CategorizerClient server;

        internal static int MAX_CATEGORY_COUNT { get { return FileLogger.MAX_CATEGORY_COUNT; } }
        internal static int MAX_DOCUMENT_COUNT { get { return FileLogger.MAX_DOCUMENT_COUNT; } }

        internal static string ExtensionsFilter
        {
            get { return ConfigurationManager.AppSettings["ExtensionsFilter"]; }
        }

        internal static int portTCP
        {
            // int.Parse throws when the key is missing or is not a number.
            get { return int.Parse(ConfigurationManager.AppSettings["PortTCP"]); }
        }

        internal static DialogResult MessageShow(string text)
        {
            return MessageShow(text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        internal static DialogResult MessageShow(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, Properties.Resources.msgCaption, buttons, icon);
        }

        /// <summary>
        /// Without DEBUG defined, calls to this method and the evaluation of their argument are
        /// left out entirely.
        /// </summary>
        [Conditional("DEBUG")]
        internal static void Assert(bool condition)
        {
            Debug.Assert(condition);
        }
    }
}
