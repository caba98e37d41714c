using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClientCategorizer
{
    /// <summary>
    /// Tells that a file or folder of the results could not be copied: Retry (AR_RETRY),
    /// Skip (AR_NO), Skip All (AR_KEIN) or Cancel (AR_CANCEL).
    /// </summary>
    public partial class CDlgFileCopyError : CDlgResizableLabel
    {
        public CDlgFileCopyError(string message)
        {
            InitializeComponent();
            action = ACTION_RESULT_COPY.AR_CANCEL;
            pictureBoxIcon.Image = SystemIcons.Error.ToBitmap();
            SetMessageStyles();
            InitializeLabelText(labelMessage, message ?? "");
        }

        /// <summary>
        /// The button pressed; AR_CANCEL when the window is closed otherwise.
        /// </summary>
        public ACTION_RESULT_COPY action { get; private set; }

        private void buttonRetry_Click(object sender, EventArgs e)
        {
            action = ACTION_RESULT_COPY.AR_RETRY;
        }

        private void buttonSkip_Click(object sender, EventArgs e)
        {
            action = ACTION_RESULT_COPY.AR_NO;
        }

        private void buttonSkipAll_Click(object sender, EventArgs e)
        {
            action = ACTION_RESULT_COPY.AR_KEIN;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            action = ACTION_RESULT_COPY.AR_CANCEL;
        }
    }
}
