using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClientCategorizer;
using WizardNS;
using WizardNS.Controls;
using WizardNS.Logics;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the real wizard pages: WizardClass.Start() runs on its own UI thread, and a timer
    /// on that thread acts on each page (or message box) as it comes up, in script order.
    /// </summary>
    [Collection("WinForms")]
    public class WizardTests
    {
        class Step
        {
            public Type Page;
            public Action<Form> Act;
            public Step(Type page, Action<Form> act) { Page = page; Act = act; }
        }

        // Mono's MessageBox window; its text is the private field msgbox_text.
        static readonly Type MsgBox = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
        static readonly string DocA = "/tmp/wizard-model-a.txt";
        static readonly string DocB = "/tmp/wizard-model-b.txt";

        List<string> messages = new List<string>();
        bool finished;

        WizardEventArgs Run(TYPE_WIZARD type, params Step[] script)
        {
            WizardEventArgs result = null;
            Exception error = null;
            Queue<Step> queue = new Queue<Step>(script);
            Thread thread = new Thread(() =>
            {
                try
                {
                    WizardClass wizard = new WizardClass(type, true, name => name == "Existing");
                    wizard.WizardFinish += e => { result = e; finished = true; };
                    wizard.WizardCancel += e => { result = e; };
                    using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
                    {
                        timer.Interval = 100;
                        timer.Tick += (s, e) =>
                        {
                            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(
                                f => f.Visible && (f is WizardBase || f.GetType() == MsgBox));
                            if (top == null || queue.Count == 0 || !queue.Peek().Page.IsInstanceOfType(top)) return;
                            Step step = queue.Dequeue();
                            // Acted on outside Tick: a click may open a modal message box.
                            top.BeginInvoke((MethodInvoker)(() => step.Act(top)));
                        };
                        timer.Start();
                        wizard.Start();
                    }
                }
                catch (Exception ex) { error = ex; }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the wizard did not end; next step: " +
                (queue.Count > 0 ? queue.Peek().Page.Name : "none"));
            Assert.Null(error);
            Assert.Empty(queue);
            return result;
        }

        static T Find<T>(Form page, string name) where T : Control
        {
            return (T)page.Controls.Find(name, true).Single();
        }

        // As a user does: type into the box, then leave it for Next (the binding writes on leave).
        static Step EnterProjectName(string name)
        {
            return new Step(typeof(WizardStep02), page =>
            {
                TextBox box = Find<TextBox>(page, "m_nameDB");
                box.Focus();
                box.Text = name;
                WizardBase wizard = (WizardBase)page;
                wizard.NextNavigationButton.Focus();
                wizard.NextNavigationButton.PerformClick();
            });
        }

        Step CloseMessage()
        {
            return new Step(MsgBox, box =>
            {
                messages.Add((string)MsgBox.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            });
        }

        static Step[] OneCategory()
        {
            return new[]
            {
                new Step(typeof(WizardStep03), page =>
                {
                    Find<TextBox>(page, "m_nameCategory").Text = "Football";
                    Find<TextBox>(page, "m_description").Text = "Matches and clubs";
                    ((WizardBase)page).NextNavigationButton.PerformClick();
                }),
                new Step(typeof(WizardStep04), page =>
                {
                    ((WizardStep04)page).AddFiles(new[] { DocA, DocB });
                    ((WizardBase)page).NextNavigationButton.PerformClick();
                }),
                new Step(typeof(WizardStep05), page => ((WizardBase)page).FinishNavigationButton.PerformClick()),
            };
        }

        static void AssertCategory(WizardEventArgs e)
        {
            WizardCategory category = Assert.Single(e.Categories);
            Assert.Equal("Football", category.Name);
            Assert.Equal("Matches and clubs", category.Description);
            Assert.Equal(new[] { DocA, DocB }, category.ModelDocuments);
        }

        [Theory]
        [InlineData("bad*name", 1, "Symbol {*} is unvalid")]
        [InlineData("a", 80, "Project name is too long")]
        [InlineData("Existing", 1, "already exists")]
        public void AddProject_BadNameKeepsPage_CancelEndsWizard(string name, int repeat, string expected)
        {
            bool cancelLabelled = false;
            WizardEventArgs e = Run(TYPE_WIZARD.TW_ADDDB,
                EnterProjectName(string.Concat(Enumerable.Repeat(name, repeat))),
                CloseMessage(),
                new Step(typeof(WizardStep02), page =>
                {
                    // Still step 2; in add-project mode Back is the Cancel button.
                    Button back = ((WizardBase)page).BackNavigationButton;
                    cancelLabelled = back.Visible && back.Text == "Cancel";
                    back.PerformClick();
                }));

            Assert.Contains(expected, Assert.Single(messages));
            Assert.True(cancelLabelled);
            Assert.False(finished);
            Assert.NotNull(e);
            Assert.Null(e.nameDatabase);
        }

        [Fact]
        public void AddProject_FinishCarriesNameAndCategory()
        {
            List<Step> script = new List<Step> { EnterProjectName("Sport news") };
            script.AddRange(OneCategory());
            WizardEventArgs e = Run(TYPE_WIZARD.COMMON, script.ToArray());

            Assert.True(finished);
            Assert.Empty(messages);
            Assert.Equal(TYPE_WIZARD.TW_ADDDB, e.TypeWizard);
            Assert.Equal("Sport news", e.nameDatabase);
            AssertCategory(e);
        }

        [Fact]
        public void FirstRun_StartsOnWelcomePage_AndKeepsShowChoice()
        {
            List<Step> script = new List<Step>
            {
                new Step(typeof(WizardStep01), page =>
                {
                    Find<CheckBox>(page, "m_showWizard").Checked = false;
                    ((WizardBase)page).NextNavigationButton.PerformClick();
                }),
                EnterProjectName("First project"),
            };
            script.AddRange(OneCategory());
            WizardEventArgs e = Run(TYPE_WIZARD.BEGINNER, script.ToArray());

            Assert.True(finished);
            Assert.Equal(TYPE_WIZARD.TW_FIRSTRUN, e.TypeWizard);
            Assert.False(e.IsShowWizard);
            Assert.Equal("First project", e.nameDatabase);
            AssertCategory(e);
        }
    }
}
