/*
 * Drives a modal multi-page wizard. Start builds five page forms that share one WizardInfo and
 * runs either the add-database path or the first-run path, depending on the wizard type. Each page
 * is shown with ShowDialog. A page that closes with Retry is replaced by the next or previous page
 * according to its action, and the new page takes over the old one's screen position. When the
 * loop ends, an OK result raises WizardFinish with the collected info, and any other result raises
 * WizardCancel with only the type and show flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using WizardNS;
using WizardNS.Controls;
using WizardNS.Logics;
using System.Runtime.Remoting;
using System.Net.Sockets;
using WizardNS.Properties;

namespace ClientCategorizer
{
    public class WizardClass
    {
        // Delegate declaration.
        public delegate void delegateFinish(WizardEventArgs e);
        public delegate void delegateCancel();
        // Event declaration.
        public event delegateFinish WizardCancel;
        public event delegateFinish WizardFinish;

        /// <summary>
        /// The single state object handed to every page; WizardFinish reads the name and categories
        /// back from it.
        /// </summary>
        WizardInfo info;
        WizardStep01 step01;
        WizardStep02 step02;
        WizardStep03 step03;
        WizardStep04 step04;
        WizardStep05 step05;
        /// <summary>
        /// Passed to step 2 so it can reject a project name that already exists; it may be null, in
        /// which case step 2 skips that check.
        /// </summary>
        delegateCheckProject FuncCheckNameProject = null;

        public WizardClass(TYPE_WIZARD type, bool isShowProperty, delegateCheckProject funcCheckNameProject) 

        {
            info = new WizardInfo(type, isShowProperty);
            FuncCheckNameProject = funcCheckNameProject;
        }
        public void Start()
        {
            PagesCreate();
            // Pages are built before the try; from here on the finally disposes all five forms,
            // whichever path ran or threw.
            try
            {
                switch (info.typeWizard)
                {
                    case TYPE_WIZARD.TW_ADDDB:
                        DatabaseCreate();
                        break;
                    case TYPE_WIZARD.TW_FIRSTRUN:
                        ProcessFirstRun();
                        break;
                    // Any other wizard type builds and disposes the pages without showing any of
                    // them.
                    default:
                        break;
                }
            }
            finally
            {
                PagesDelete();
            }
        }
        private void PagesCreate()
        {
            step01 = new WizardStep01(info);
            // The add-database path uses the subclass whose first button cancels instead of going
            // back, because step 1 is not shown on that path.
            if (info.typeWizard == TYPE_WIZARD.TW_ADDDB)
                step02 = new WizardStep02Database(info,FuncCheckNameProject);
            else 
                step02 = new WizardStep02(info,FuncCheckNameProject);
            step03 = new WizardStep03(info);
            step04 = new WizardStep04(info);
            step05 = new WizardStep05(info);
        }
        private void PagesDelete()
        {
            step01.Dispose();
            step02.Dispose();
            step03.Dispose();
            step04.Dispose();
            step05.Dispose();
        }
        /// <summary>
        /// Первый запуск - нет проектов
        /// </summary>
        private void ProcessFirstRun()
        {
            RunShowingErrors(step01);
        }
        /// <summary>
        /// Добавление БД не первый запуск
        /// </summary>
        private void DatabaseCreate()
        {
            // Добавляем БД на первом шаге
            step02.StartPosition = FormStartPosition.CenterParent;
            // Step 2 is the first page shown here, so its Back button is relabelled Cancel; in
            // WizardStep02Database that button closes the form with Cancel.
            step02.BackNavigationButton.Visible = true;
            step02.BackNavigationButton.Text = "Cancel";
            step02.CloseOnClick = true;

            Point p1, p2, p3;

            // All three positions are captured before any button moves, so the moves below swap
            // places without reading an already moved button. With the base layout at X 260, 357
            // and 454, button 1 (now Cancel) moves to 454, Next moves to 260, and button 3, which
            // is both Cancel and Finish, moves to 357.
            p1 = new Point(step02.NextNavigationButton.Location.X, step02.NextNavigationButton.Location.Y);
            p2 = new Point(step02.BackNavigationButton.Location.X, step02.BackNavigationButton.Location.Y);
            p3 = new Point(step02.FinishNavigationButton.Location.X, step02.FinishNavigationButton.Location.Y);

            step02.BackNavigationButton.Location = p3;
            step02.NextNavigationButton.Location = p2;
            step02.CancelNavigationButton.Location = p1;

            RunShowingErrors(step02);
        }
        /// <summary>
        /// Remoting and socket errors propagate to the caller. Any other exception is shown in a
        /// message box and swallowed, so the caller returns normally.
        /// </summary>
        private void RunShowingErrors(WizardBase step)
        {
            try
            {
                RunInner(step);
            }
            catch (RemotingException )
            {
                throw;
            }
            catch (SocketException)
            {
                throw;                
            }
            catch (Exception )
            {
                MessageBox.Show("Error occur while running Wizard. Try again.", "Wizard error");
            }
        }
        private void RunInner(WizardBase step)
        {
            // ShowDialog blocks until the page sets its DialogResult; Retry means a navigation
            // request, with the direction held in step.action.
            DialogResult ret = step.ShowDialog();
            // From here on, step 2 is placed manually at the Location copied from the page it
            // replaces, instead of being centred.
            step02.StartPosition = FormStartPosition.Manual; // столяется если отменить закрытие по кнопке Cancel
            while (ret == DialogResult.Retry)
            {
                // The forward order is 1→2→3→4→5, and Next on step 5 goes back to step 3.
                // WizardStep02Database also matches the WizardStep02 test.
                if (step.action == WizardNS.WIZARD_ACTION.WA_NEXT)
                {
                    if (step is WizardStep01)
                    {
                        step02.Location = step01.Location;
                        step = step02;
                    }
                    else if (step is WizardStep02)
                    {
                        step03.Location = step02.Location;
                        step = step03;
                    }
                    else if (step is WizardStep03)
                    {
                        step04.Location = step03.Location;
                        step = step04;
                    }
                    else if (step is WizardStep04)
                    {
                        step05.Location = step04.Location;
                        step = step05;
                    }
                    else if (step is WizardStep05)
                    {
                        // назад к создание категорий
                        step03.Location = step05.Location;
                        step = step03;
                    }
                    else return;
                }
                else
                {
                    // Any action other than WA_NEXT moves back one page; going back from step 1
                    // reaches the return below and ends without raising an event.
                    if (step is WizardStep02)
                    {
                        step01.Location = step02.Location;
                        step = step01;
                    }
                    else if (step is WizardStep03)
                    {
                        step02.Location = step03.Location;
                        step = step02;
                    }
                    else if (step is WizardStep04)
                    {
                        step03.Location = step04.Location;
                        step = step03;
                    }
                    else if (step is WizardStep05)
                    {
                        step04.Location = step05.Location;
                        step = step04;
                    }
                    else return;
                }
                ret = step.ShowDialog();
            }
            // Cancel, Escape and every other non-OK result end up here; for example, Cancel on the
            // first page shown raises WizardCancel without a single loop pass.
            if (ret == DialogResult.OK)
            {
                WizardFinish(new WizardEventArgs(info));
            }
            else
            {
                // This constructor leaves the name and the categories null.
                WizardCancel(new WizardEventArgs(info.typeWizard, info.IsShowWizard));
            }
        }

    }
}
