using System.Windows.Forms;
using ClientCategorizer.Properties;
using ServerInterface;

namespace ClientCategorizer
{
    /// <summary>
    /// The client's side of the licence, as the service reports it.
    /// </summary>
    static class Protection
    {
        internal static bool isRegistered;

        /// <summary>
        /// More copies running than the licence allows stop the program; an expired trial is
        /// told and the program goes on.
        /// </summary>
        internal static bool IsAppMayRun(ProtectionInfo info)
        {
            if (info.isAnotherCopy && info.copiesRunning > info.copiesAllowed)
            {
                gl.MessageShow(string.Format(Resources.tmplCopyLimit, info.copiesAllowed, info.copiesRunning),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (info.isExpired)
                gl.MessageShow(Resources.msgTrialOver, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

        /// <summary>
        /// True only when the service installed the key entered.
        /// </summary>
        internal static bool ShowEnterKeyDialog()
        {
            using (CDlgEnterKey dlg = new CDlgEnterKey())
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;
                if (!gl.server.InstallKey(dlg.UserName, dlg.Key))
                {
                    gl.MessageShow(Resources.msgKeyRefused, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            isRegistered = true;
            gl.MessageShow(Resources.msgKeyInstalled);
            return true;
        }

        /// <summary>
        /// Tells what the licence forbids and offers the key entry; true only when a key got
        /// installed.
        /// </summary>
        internal static bool MessageGuald(string message, string caption)
        {
            DialogResult res = MessageBox.Show(message + "\n" + Resources.msgEnterKey, caption,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            return res == DialogResult.Yes && ShowEnterKeyDialog();
        }
    }
}
