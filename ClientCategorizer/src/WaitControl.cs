/*
 * Shows a message over a running bar on a form while the caller waits. The constructor builds the
 * panel once, and the same instance can be attached, moved and detached repeatedly. AddToForm
 * attaches the panel to one form at a time, tracked in formHost, and re-centres it whenever that
 * form resizes. RemoveFromForm detaches it and drops the Resize handler. Both methods move
 * themselves onto the form's thread when called from elsewhere.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WaitControlNS
{
    /// <summary>
    /// A panel with a message and a running bar, shown in the middle of a form while the form
    /// waits for something (the service connecting, the modules loading).
    /// </summary>
    public class WaitControl
    {
        private readonly Panel panel;
        private readonly Label labelMessage;
        private readonly ProgressBar progressBar;
        private Form formHost;

        public WaitControl()
        {
            panel = new Panel();
            // The label spans x 10 to 288 and the bar x 30 to 268, so both sit centred in the
            // 300-wide panel.
            panel.Size = new Size(300, 84);
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.BackColor = SystemColors.Window;

            labelMessage = new Label();
            labelMessage.AutoSize = false;
            labelMessage.AutoEllipsis = true;
            labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            labelMessage.Location = new Point(10, 14);
            labelMessage.Size = new Size(278, 22);

            progressBar = new ProgressBar();
            // Marquee style takes no value and runs until the panel is removed.
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.MarqueeAnimationSpeed = 40;
            progressBar.Location = new Point(30, 46);
            progressBar.Size = new Size(238, 16);

            panel.Controls.Add(labelMessage);
            panel.Controls.Add(progressBar);
        }

        public string Message
        {
            get { return labelMessage.Text; }
            set { labelMessage.Text = value; }
        }

        /// <summary>
        /// Shows the panel over the middle of the form's client area.
        /// </summary>
        public void AddToForm(Form form)
        {
            if (form == null)
            {
                return;
            }
            // The connection may report from a worker thread; the panel belongs to the form's thread.
            if (form.InvokeRequired)
            {
                // Invoke blocks the calling thread until the form's thread has run this method.
                form.Invoke(new Action<Form>(AddToForm), form);
                return;
            }
            // Moving to another form first detaches from the old one, which also removes its
            // Resize handler.
            if (formHost != null && formHost != form)
            {
                RemoveFromForm();
            }
            formHost = form;
            // The Contains check keeps a repeated call on the same form from subscribing to Resize
            // twice.
            if (!form.Controls.Contains(panel))
            {
                form.Controls.Add(panel);
                form.Resize += OnHostResize;
            }
            CenterInHost();
            panel.Visible = true;
            panel.BringToFront();
            // Refresh paints at once, so the panel shows even if the form's thread stays busy
            // right after.
            panel.Refresh();
        }

        public void RemoveFromForm()
        {
            Form form = formHost;
            if (form == null)
            {
                return;
            }
            if (form.InvokeRequired)
            {
                form.Invoke(new Action(RemoveFromForm));
                return;
            }
            form.Resize -= OnHostResize;
            form.Controls.Remove(panel);
            formHost = null;
        }

        private void OnHostResize(object sender, EventArgs e)
        {
            CenterInHost();
        }

        private void CenterInHost()
        {
            if (formHost == null)
            {
                return;
            }
            Size client = formHost.ClientSize;
            // A client area of 800×600 puts the panel at (250, 258); a client area smaller than
            // the panel pins that side to 0.
            panel.Location = new Point(
                Math.Max(0, (client.Width - panel.Width) / 2),
                Math.Max(0, (client.Height - panel.Height) / 2));
        }
    }
}
