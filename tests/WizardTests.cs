/*
 * Tests drive the wizard through a script of steps run by Ui, where each step acts on one page
 * type, in order. Run builds a WizardClass, starts it and keeps the event args from Finish or
 * Cancel. Only Finish sets the finished flag. EnterProjectName covers page 2 and Category covers
 * pages 3 to 5, and the tests chain them into one script. Each test then checks the captured args
 * and the messages collected by ui.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClientCategorizer;
using WizardNS;
using WizardNS.Controls;
using WizardNS.Logics;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the real wizard pages through WizardClass, page by page.
    /// </summary>
    [Collection("WinForms")]
    public class WizardTests
    {
        /// <summary>
        /// Passed to AddFiles only as paths; AssertCategory expects them back in this exact order,
        /// DocA then DocB.
        /// </summary>
        static readonly string DocA = "/tmp/wizard-model-a.txt";
        static readonly string DocB = "/tmp/wizard-model-b.txt";

        /// <summary>
        /// xUnit creates a new class instance for each test, so ui and finished start fresh every
        /// time.
        /// </summary>
        readonly Ui ui = new Ui();
        bool finished;

        WizardEventArgs Run(TYPE_WIZARD type, params Ui.Step[] script)
        {
            // Stays null if the script ends without either event firing.
            WizardEventArgs result = null;
            ui.Run(() =>
            {
                // The name check reports only "Existing" as taken, which the third InlineData row
                // relies on.
                WizardClass wizard = new WizardClass(type, true, name => name == "Existing");
                wizard.WizardFinish += e => { result = e; finished = true; };
                // Cancel stores the args but leaves finished false, which is how the tests tell a
                // cancel from a finish.
                wizard.WizardCancel += e => { result = e; };
                wizard.Start();
            }, script);
            return result;
        }

        // As a user does: type into the box, then leave it for Next (the binding writes on leave).
        internal static Ui.Step EnterProjectName(string name)
        {
            return Ui.On<WizardStep02>(page =>
            {
                TextBox box = Ui.Find<TextBox>(page, "m_nameDB");
                box.Focus();
                box.Text = name;
                page.NextNavigationButton.Focus();
                page.NextNavigationButton.PerformClick();
            });
        }

        /// <summary>
        /// One category with its model documents, then Finish.
        /// </summary>
        internal static Ui.Step[] Category(string name, string description, params string[] documents)
        {
            // These three steps must run in this order because each one targets the page the
            // previous Next leads to.
            return new[]
            {
                Ui.On<WizardStep03>(page =>
                {
                    Ui.Find<TextBox>(page, "m_nameCategory").Text = name;
                    Ui.Find<TextBox>(page, "m_description").Text = description;
                    page.NextNavigationButton.PerformClick();
                }),
                Ui.On<WizardStep04>(page =>
                {
                    // The documents go in in the order given, which is the order AssertCategory
                    // compares against.
                    page.AddFiles(documents);
                    page.NextNavigationButton.PerformClick();
                }),
                Ui.On<WizardStep05>(page => page.FinishNavigationButton.PerformClick()),
            };
        }

        static Ui.Step[] OneCategory()
        {
            return Category("Football", "Matches and clubs", DocA, DocB);
        }

        static void AssertCategory(WizardEventArgs e)
        {
            WizardCategory category = Assert.Single(e.Categories);
            Assert.Equal("Football", category.Name);
            Assert.Equal("Matches and clubs", category.Description);
            Assert.Equal(new[] { DocA, DocB }, category.ModelDocuments);
        }

        /// <summary>
        /// Each name is repeated repeat times: "a" × 80 gives an 80-character name expected to be
        /// rejected as too long, while "bad*name" once is rejected for its '*'.
        /// </summary>
        [Theory]
        [InlineData("bad*name", 1, "Symbol {*} is unvalid")]
        [InlineData("a", 80, "Project name is too long")]
        [InlineData("Existing", 1, "already exists")]
        public void AddProject_BadNameKeepsPage_CancelEndsWizard(string name, int repeat, string expected)
        {
            bool cancelLabelled = false;
            // ui.Message() sits between the rejected Next and the next page step, and the test
            // expects exactly one message to be recorded.
            WizardEventArgs e = Run(TYPE_WIZARD.TW_ADDDB,
                EnterProjectName(string.Concat(Enumerable.Repeat(name, repeat))),
                ui.Message(),
                Ui.On<WizardStep02>(page =>
                {
                    // Still step 2; in add-project mode Back is the Cancel button.
                    Button back = page.BackNavigationButton;
                    cancelLabelled = back.Visible && back.Text == "Cancel";
                    back.PerformClick();
                }));

            Assert.Contains(expected, Assert.Single(ui.Messages));
            Assert.True(cancelLabelled);
            Assert.False(finished);
            Assert.NotNull(e);
            // Cancelling leaves nameDatabase null even though a name was typed.
            Assert.Null(e.nameDatabase);
        }

        [Fact]
        public void AddProject_FinishCarriesNameAndCategory()
        {
            List<Ui.Step> script = new List<Ui.Step> { EnterProjectName("Sport news") };
            script.AddRange(OneCategory());
            // Started as COMMON, yet the finished args are expected to report TW_ADDDB.
            WizardEventArgs e = Run(TYPE_WIZARD.COMMON, script.ToArray());

            Assert.True(finished);
            Assert.Empty(ui.Messages);
            Assert.Equal(TYPE_WIZARD.TW_ADDDB, e.TypeWizard);
            Assert.Equal("Sport news", e.nameDatabase);
            AssertCategory(e);
        }

        [Fact]
        public void FirstRun_StartsOnWelcomePage_AndKeepsShowChoice()
        {
            List<Ui.Step> script = new List<Ui.Step>
            {
                Ui.On<WizardStep01>(page =>
                {
                    // Unchecking this box is expected to come back as IsShowWizard false.
                    Ui.Find<CheckBox>(page, "m_showWizard").Checked = false;
                    page.NextNavigationButton.PerformClick();
                }),
                EnterProjectName("First project"),
            };
            script.AddRange(OneCategory());
            // A BEGINNER start is expected to open on WizardStep01 and finish reporting
            // TW_FIRSTRUN.
            WizardEventArgs e = Run(TYPE_WIZARD.BEGINNER, script.ToArray());

            Assert.True(finished);
            Assert.Equal(TYPE_WIZARD.TW_FIRSTRUN, e.TypeWizard);
            Assert.False(e.IsShowWizard);
            Assert.Equal("First project", e.nameDatabase);
            AssertCategory(e);
        }
    }
}
