using System;
using System.Windows.Forms;

namespace ClientCategorizer
{
    /// <summary>
    /// The program's settings: the categorization threshold, in percent.
    /// </summary>
    public partial class DlgSettings : Form
    {
        public DlgSettings(int threshold)
        {
            InitializeComponent();
            Threshold = threshold;
        }

        /// <summary>
        /// The categorization threshold, 0..100 %; a value out of the range is brought into it.
        /// </summary>
        public int Threshold
        {
            get
            {
                return (int)numericThreshold.Value;
            }
            set
            {
                decimal threshold = value;
                threshold = Math.Max(numericThreshold.Minimum, Math.Min(numericThreshold.Maximum, threshold));
                numericThreshold.Value = threshold;
            }
        }
    }
}
