using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClientCategorizer
{
    /// <summary>
    /// Tells that the connection to the service is lost: Reconnect returns DialogResult.OK,
    /// Cancel (or closing the window) DialogResult.Cancel.
    /// </summary>
    public partial class CDlgConnectionLost : CDlgResizableLabel
    {
        public CDlgConnectionLost()
        {
            InitializeComponent();
            pictureBoxIcon.Image = SystemIcons.Warning.ToBitmap();
            SetMessageStyles();
            InitializeLabelText(
                labelMessage,
                "The connection to the Renlatec Categorizer service is lost.\n" +
                "Press Reconnect to connect to the service again, or Cancel to go on without it."
            );
        }

    }
}
