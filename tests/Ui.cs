using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs a piece of the program's UI on a thread of its own, and acts on each window as it
    /// comes up, in script order, the way a user would.
    /// </summary>
    class Ui
    {
        public class Step
        {
            public Func<Form, bool> When;
            public Action<Form> Act;
        }

        // Mono's MessageBox window; its text and buttons are private fields.
        static readonly Type MsgBox = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);

        public readonly List<string> Messages = new List<string>();

        public static Step On<T>(Action<T> act) where T : Form
        {
            return new Step { When = form => form is T, Act = form => act((T)form) };
        }

        public static Step On<T>(Func<T, bool> when, Action<T> act) where T : Form
        {
            return new Step { When = form => form is T && when((T)form), Act = form => act((T)form) };
        }

        /// <summary>
        /// Reads a message box and answers it with the button of that text.
        /// </summary>
        public Step Message(string answer = "OK")
        {
            return new Step
            {
                When = form => form.GetType() == MsgBox,
                Act = box =>
                {
                    Messages.Add((string)Field(box, "msgbox_text"));
                    ((Button[])Field(box, "buttons")).First(button => button != null && button.Text.Replace("&", "") == answer).PerformClick();
                }
            };
        }

        public static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        // One UI thread for every run: Mono's Windows Forms posts events to the first thread that
        // showed a window, so later runs must use that thread too.
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static Control anchor;

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                anchor = new Control();
                anchor.CreateControl();
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs start on the UI thread until it returns, acting on the topmost window each time it
        /// fits the next step; every step must have been taken.
        /// </summary>
        public void Run(Action start, params Step[] script)
        {
            Exception error = null;
            ManualResetEvent ended = new ManualResetEvent(false);
            Queue<Step> queue = new Queue<Step>(script);
            work.Add(() =>
            {
                try
                {
                    using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
                    {
                        timer.Interval = 100;
                        timer.Tick += (s, e) =>
                        {
                            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible && form.Enabled);
                            if (top == null || queue.Count == 0 || !queue.Peek().When(top))
                                return;
                            Step step = queue.Dequeue();
                            // Acted on outside Tick, as the message loop would: an action may open a
                            // modal window, and what it throws goes to the program's handler.
                            top.BeginInvoke((MethodInvoker)(() =>
                            {
                                try { step.Act(top); }
                                catch (Exception ex) { Application.OnThreadException(ex); }
                            }));
                        };
                        timer.Start();
                        start();
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                ended.Set();
            });
            bool isEnded = ended.WaitOne(TimeSpan.FromSeconds(60));
            if (!isEnded)
            {
                anchor.BeginInvoke((MethodInvoker)(() =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        form.Dispose();
                }));
                ended.WaitOne(TimeSpan.FromSeconds(10));
            }
            Assert.Null(error);
            Assert.True(isEnded, "the window did not close; steps left: " + queue.Count + "; messages: " + string.Join(" | ", Messages));
            Assert.Empty(queue);
        }
    }
}
