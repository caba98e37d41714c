using System.Windows.Forms;
using System.Drawing;
using ClientCategorizer.Properties;

namespace ClientCategorizer
{
    public class CDlgResizableLabel : Form
    {
        protected int widthLabelMax = 400;
        protected void InitializeLabelText(Label label, string text)
        {   
            //  Super-Duper simple - Slightly crude - but  it works !

            MinimumSize = new Size(Size.Width, Size.Height);    //  Set the right margine for Form.
            // Together with GrowAndShrink, the form can never be smaller than MinimumSize, so the
            // designed size acts as a floor.
            AutoSize = true;    
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // This keeps a 10 pixel right margin when AutoSize grows the form to the label's edge.
            Padding = new Padding(Padding.Left, Padding.Top, 10, Padding.Bottom);
            
            label.AutoSize = true;

            label.Anchor = AnchorStyles.Top | AnchorStyles.Left;



            // Height 0 leaves the label's height unlimited, so text wider than widthLabelMax wraps
            // onto new lines instead of widening the label.
            label.MaximumSize = new System.Drawing.Size(widthLabelMax, 0);

            //  CALCULATE DIFFERENCE, when text goes empty and when it's full.
            label.Text = "";        //  empty  .............................(current preferred height for empty string)
            // Measuring the empty text first means that only the extra height from the wrapped
            // lines is added, not the single line the designer layout already holds.
            int currPreferredHeightEmpty = label.PreferredHeight;
            label.Text = text;          //  full  ................................(current preferred height for full string)
            int currPreferredHeightFull = label.PreferredHeight;

            // If the text fits on one line the difference is zero and MinimumSize keeps its
            // designed height; for example, 15 empty against 45 full adds 30 pixels.
            if (currPreferredHeightFull > currPreferredHeightEmpty)     //  IN CASE, TEXT HEIGHT IS BIGGER ?
            {   //  THEN INCREASE HEIGHT OF FORM,
                MinimumSize = new Size(MinimumSize.Width,        //  keep width intact
                                       MinimumSize.Height + (currPreferredHeightFull - currPreferredHeightEmpty));
            }

            // this solution is only promissing if the form has a minimum width size !
            //   * important  *  Otherwise it will set the width equal to a longest phrase,
            //   * imoportant  * even if the linefeed was added in appropriate place.
            //   * important  * So it's not a perfect solution, but certainly a lucky one :)
            // (In CATEGORIZER we always have a minimum width, so it will grow with longest message text !!!)
            FitLabelHeight(label);
        }

        /// <summary>
        /// Mono's Label.PreferredHeight leaves out the lines that word wrap adds, so the label may
        /// clip them: give the label and the form that height. (On Windows nothing changes.)
        /// </summary>
        private void FitLabelHeight(Label label)
        {
            int height = label.GetPreferredSize(new Size(label.MaximumSize.Width, 0)).Height;
            if (height > label.Height)
            {
                MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height + height - label.Height);
                label.MinimumSize = new Size(0, height);
            }
        }

        /// <summary>
        /// Mono lets an AutoSize form shrink below its MinimumSize, which would pull the buttons
        /// up over the text; keep MinimumSize as the floor, as Windows does.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, System.Math.Max(width, MinimumSize.Width),
                System.Math.Max(height, MinimumSize.Height), specified);
        }

        /// <summary>
        /// Standard modal style for message boxes.
        /// </summary>
        protected void SetMessageStyles()
        {
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // The caption comes from the resource msgCaption, so every message dialog shares the
            // same title.
            this.Text = Resources.msgCaption;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }
          
    }     //  endOf_CdlgResizableLabel
}
