using System;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Forms;
using ClientCategorizer.LoggerNs;
using ServerInterface;

namespace ClientCategorizer
{
    static class Program
    {
        internal static MainForm pMainFrm;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += OnThreadException;
            pMainFrm = new MainForm();
            Application.Run(pMainFrm);
        }

        /// <summary>
        /// A lost service goes to the reconnection, an error of the service is told, anything
        /// else is logged and told. Once the main window has closed (a refused key closes it),
        /// nothing is told any more, so the program ends.
        /// </summary>
        static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            if (pMainFrm.IsDisposed)
                return;
            if (e.Exception is RemotingException || e.Exception is SocketException)
            {
                pMainFrm.OnConnectionLost();
                return;
            }
            ExceptionServer exServer = e.Exception as ExceptionServer;
            if (exServer != null)
            {
                pMainFrm.OnServerException(exServer);
                return;
            }
            Logs.AddErrorLog(e.Exception.ToString());
            gl.MessageShow(e.Exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
