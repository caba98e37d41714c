/*
 * Reports the progress of a long operation either in a small modeless window owned by the main
 * form or in the main form's status bar, and lets the user move between the two. Nothing is shown
 * until SetMode is called; the caller then reports work through OnNewDocumentInQueue, NextDocument
 * and IndicateFinish, and ends with Close, after which every public method does nothing. The
 * Cancel and Background buttons ask the caller through the two delegates, and the indicator
 * changes state only when the delegate returns true. Clicking the status-bar progress bar brings
 * the window back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClientCategorizer
{
    /// <summary>
    /// Shows the progress of a background operation, either in a small modeless window owned by
    /// the main form or in the main form's status bar.
    /// </summary>
    public class CIndicateBkgrOperation
    {
        private readonly MainForm form;
        /// <summary>
        /// Returns true when the caller accepts the cancel request; only then does the indicator
        /// switch to its cancelling state.
        /// </summary>
        private readonly Func<bool> cancel;
        /// <summary>
        /// Returns true when the caller agrees to go to the background; only then does the
        /// indicator move to the status bar.
        /// </summary>
        private readonly Func<bool> toBackground;
        private CDlgIndicate dlg;
        private MODE_INDICATE mode;
        /// <summary>
        /// Tracks whether OnStatusBarClick is attached to the status bar, so the handler is added
        /// once on entering status-bar mode and removed once on leaving it.
        /// </summary>
        private bool isStatusBarUsed;
        private bool isClosed;
        private bool isCancelling;
        private int countTotal;
        private int countDone;
        private string nameCurrent;

        public CIndicateBkgrOperation(
            MainForm form, int count, Func<bool> cancel, Func<bool> toBackground, string firstName)
        {
            this.form = form;
            this.cancel = cancel;
            this.toBackground = toBackground;
            // A negative count becomes 0, so the first NextDocument cannot report progress past an
            // empty total.
            countTotal = Math.Max(count, 0);
            countDone = 0;
            nameCurrent = firstName ?? "";
            // The mode starts as dialog, but no window exists yet, so UpdateView does nothing
            // until SetMode creates one.
            mode = MODE_INDICATE.dialog;
        }

        protected virtual string Title
        {
            get { return "Processing documents"; }
        }

        public void SetMode(MODE_INDICATE modeNew)
        {
            if (isClosed)
            {
                return;
            }
            mode = modeNew;
            if (mode == MODE_INDICATE.dialog)
            {
                StatusBarHide();
                DialogShow();
            }
            else
            {
                if (dlg != null)
                {
                    // The window is hidden, not disposed, so DialogShow can show the same window
                    // again with its progress intact.
                    dlg.Hide();
                }
                // If the main form is already disposed, the mode stays statusBar, but nothing is
                // drawn.
                if (form.IsDisposed)
                {
                    return;
                }
                if (!isStatusBarUsed)
                {
                    // Mono raises Click on the hosted ProgressBar, not on the ToolStripProgressBar
                    // the form listens to; under .NET both come, and showing twice does no harm.
                    form.progressInStatus.ProgressBar.Click += OnStatusBarClick;
                }
                isStatusBarUsed = true;
                form.labelProcessBar.Visible = true;
                form.progressInStatus.Visible = true;
            }
            UpdateView();
        }

        /// <summary>
        /// More steps joined the operation.
        /// </summary>
        public void OnNewDocumentInQueue(int count)
        {
            if (isClosed || count <= 0)
            {
                return;
            }
            countTotal += count;
            UpdateView();
        }

        public void NextDocument(string name)
        {
            NextDocument(name, 1);
        }

        /// <summary>
        /// count steps are done; name is the item now being processed.
        /// </summary>
        public void NextDocument(string name, int count)
        {
            if (isClosed)
            {
                return;
            }
            // Progress is clamped to the total: with a total of 10, 9 done and count 3, countDone
            // becomes min(12, 10) = 10; a negative count adds nothing.
            countDone = Math.Min(countDone + Math.Max(count, 0), countTotal);
            // A null name keeps the previous name shown.
            if (name != null)
            {
                nameCurrent = name;
            }
            UpdateView();
        }

        public void IndicateFinish()
        {
            if (isClosed)
            {
                return;
            }
            countDone = countTotal;
            // An empty name makes the text read "Finishing...".
            nameCurrent = "";
            UpdateView();
        }

        public void Close()
        {
            if (isClosed)
            {
                return;
            }
            isClosed = true;
            if (dlg != null)
            {
                // CloseIndicator sets the flag that lets the window pass its own closing guard.
                dlg.CloseIndicator();
                dlg = null;
            }
            StatusBarHide();
        }

        private void DialogShow()
        {
            // A window that was disposed is replaced, and the button handlers are attached once
            // for each new window.
            if (dlg == null || dlg.IsDisposed)
            {
                dlg = new CDlgIndicate(Title);
                dlg.ButtonCancel.Click += OnCancelClick;
                dlg.ButtonBackground.Click += OnBackgroundClick;
            }
            if (!dlg.Visible)
            {
                // The window uses manual placement, so it is centred over the form before it is
                // shown.
                dlg.PlaceOver(form);
                if (form != null && !form.IsDisposed)
                {
                    dlg.Show(form);
                }
                else
                {
                    dlg.Show();
                }
            }
            dlg.Activate();
        }

        private void StatusBarHide()
        {
            if (!isStatusBarUsed)
            {
                return;
            }
            isStatusBarUsed = false;
            if (form.IsDisposed)
            {
                return;
            }
            // Detaching here matches the single attach in SetMode, so the next switch to the
            // status bar attaches only one handler.
            form.progressInStatus.ProgressBar.Click -= OnStatusBarClick;
            form.progressInStatus.Value = 0;
            form.progressInStatus.Visible = false;
            form.labelProcessBar.Visible = false;
        }

        private string TextProcessing
        {
            get
            {
                if (isCancelling)
                {
                    return "Cancelling...";
                }
                return string.IsNullOrEmpty(nameCurrent) ? "Finishing..." : "Processing: " + nameCurrent;
            }
        }

        private void UpdateView()
        {
            if (mode == MODE_INDICATE.dialog)
            {
                if (dlg != null)
                {
                    dlg.SetProgress(countTotal, countDone, TextProcessing);
                }
                return;
            }
            if (form.IsDisposed)
            {
                return;
            }
            // A maximum of at least 1 keeps an empty operation valid: with a total of 0 the bar
            // gets a maximum of 1 and a value of 0.
            form.progressInStatus.Maximum = Math.Max(countTotal, 1);
            // The value is clamped because ProgressBar rejects a value above its Maximum.
            form.progressInStatus.Value = Math.Min(countDone, form.progressInStatus.Maximum);
            form.progressInStatus.ToolTipText = TextProcessing + " (click to show)";
            form.labelProcessBar.Text = Title + ":";
            form.labelProcessBar.ToolTipText = TextProcessing;
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            if (isClosed || cancel == null)
            {
                return;
            }
            if (!cancel())
            {
                return;
            }
            // From now on the text reads "Cancelling...", and both buttons are disabled so the
            // request cannot be repeated or sent to the background.
            isCancelling = true;
            if (dlg != null)
            {
                dlg.ButtonCancel.Enabled = false;
                dlg.ButtonBackground.Enabled = false;
            }
            UpdateView();
        }

        private void OnStatusBarClick(object sender, EventArgs e)
        {
            // Only a click made in status-bar mode reopens the window.
            if (!isClosed && mode == MODE_INDICATE.statusBar)
            {
                SetMode(MODE_INDICATE.dialog);
            }
        }

        private void OnBackgroundClick(object sender, EventArgs e)
        {
            if (isClosed || toBackground == null)
            {
                return;
            }
            if (toBackground())
            {
                SetMode(MODE_INDICATE.statusBar);
            }
        }

        /// <summary>
        /// The progress window; it closes only through CloseIndicator. Closing it by hand sends the
        /// operation to the background, as the Background button does.
        /// </summary>
        private class CDlgIndicate : Form
        {
            private readonly Label labelName;
            private readonly ProgressBar progressBar;
            /// <summary>
            /// Set only by CloseIndicator; without it a user close is turned into a background
            /// request.
            /// </summary>
            private bool isCloseAllowed;

            public readonly Button ButtonCancel;
            public readonly Button ButtonBackground;

            public CDlgIndicate(string title)
            {
                Text = title;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                ControlBox = false;
                MaximizeBox = false;
                MinimizeBox = false;
                ShowIcon = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                ClientSize = new Size(380, 104);

                labelName = new Label();
                labelName.AutoSize = false;
                labelName.AutoEllipsis = true;
                labelName.Location = new Point(12, 12);
                labelName.Size = new Size(356, 18);

                progressBar = new ProgressBar();
                progressBar.Location = new Point(12, 36);
                progressBar.Size = new Size(356, 20);
                progressBar.Minimum = 0;

                ButtonBackground = new Button();
                ButtonBackground.Text = "Background";
                ButtonBackground.Location = new Point(182, 68);
                ButtonBackground.Size = new Size(90, 25);

                ButtonCancel = new Button();
                ButtonCancel.Text = "Cancel";
                ButtonCancel.Location = new Point(278, 68);
                ButtonCancel.Size = new Size(90, 25);

                Controls.Add(labelName);
                Controls.Add(progressBar);
                Controls.Add(ButtonBackground);
                Controls.Add(ButtonCancel);
            }

            public void SetProgress(int countTotal, int countDone, string text)
            {
                // Same clamping as the status-bar path in UpdateView: at least 1 for the maximum,
                // and the value never above it.
                progressBar.Maximum = Math.Max(countTotal, 1);
                progressBar.Value = Math.Min(countDone, progressBar.Maximum);
                labelName.Text = text;
            }

            public void PlaceOver(Form owner)
            {
                if (owner == null || owner.IsDisposed)
                {
                    // Without an owner, the window centres itself on the screen instead.
                    StartPosition = FormStartPosition.CenterScreen;
                    return;
                }
                Rectangle bounds = owner.Bounds;
                // Centres over the owner: an owner at (100, 50) sized 800x600 and a window of
                // 400x150 give (100 + 200, 50 + 225) = (300, 275).
                Location = new Point(
                    bounds.Left + (bounds.Width - Width) / 2,
                    bounds.Top + (bounds.Height - Height) / 2);
            }

            public void CloseIndicator()
            {
                isCloseAllowed = true;
                Close();
                // Disposing makes IsDisposed true, so a later DialogShow would build a new window
                // instead of reusing this one.
                Dispose();
            }

            protected override void OnFormClosing(FormClosingEventArgs e)
            {
                // Only closes started by the user are redirected; closes started by the program or
                // by shutdown go ahead normally.
                if (!isCloseAllowed && e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    // Acts as the Background button does, so the window stays open unless the
                    // caller's toBackground returns true.
                    ButtonBackground.PerformClick();
                    return;
                }
                base.OnFormClosing(e);
            }
        }
    }

    /// <summary>
    /// The indicator of adding categories and model documents.
    /// </summary>
    public class CIndicateModelDoc : CIndicateBkgrOperation
    {
        public CIndicateModelDoc(
            MainForm form, int count, Func<bool> cancel, Func<bool> toBackground, string firstName)
            : base(form, count, cancel, toBackground, firstName)
        {
        }

        /// <summary>
        /// Replaces the base title in the window caption and the status-bar label.
        /// </summary>
        protected override string Title
        {
            get { return "Adding model documents"; }
        }
    }
}
