using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClientCategorizer
{
    /// <summary>
    /// Tells that a file is already in the results: Skip (AR_NO), Skip All (AR_KEIN) or
    /// Cancel (AR_CANCEL).
    /// </summary>
    public partial class CDlgFileDuplicate : CDlgResizableLabel
    {
        public CDlgFileDuplicate(string text)
        {
            InitializeComponent();
            action = ACTION_RESULT_COPY.AR_CANCEL;
            pictureBoxIcon.Image = SystemIcons.Information.ToBitmap();
            SetMessageStyles();
            InitializeLabelText(labelMessage, text ?? "");
        }

        /// <summary>
        /// The button pressed; AR_CANCEL when the window is closed otherwise.
        /// </summary>
        public ACTION_RESULT_COPY action { get; private set; }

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
