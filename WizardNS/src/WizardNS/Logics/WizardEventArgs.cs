/*
 * Carries the wizard outcome to WizardFinish and WizardCancel handlers; its values are captured at
 * construction and are read-only afterwards.
 */
using System;
using System.Collections.Generic;

namespace WizardNS.Logics
{
    public class WizardEventArgs : EventArgs
    {
        string nameDb;
        List<WizardCategory> listCategories;
        TYPE_WIZARD typeWizard;
        bool isShowWizard;
        /// <summary>
        /// Used on cancel; nameDatabase and Categories stay null.
        /// </summary>
        public WizardEventArgs(TYPE_WIZARD typeWizard_, bool isShowWizard_)
        {
            typeWizard = typeWizard_;
            isShowWizard = isShowWizard_;
        }
        public WizardEventArgs(WizardInfo info)
        {
            nameDb = info.DatabaseName;
            // Stores the list reference returned by info.Categories; no copy is made here.
            listCategories = info.Categories;
            typeWizard = info.typeWizard;
            isShowWizard = info.IsShowWizard;
        }
        public string nameDatabase { get { return nameDb; } }
        public bool IsShowWizard { get { return isShowWizard; } }
        public List<WizardCategory> Categories { get { return listCategories; } }
        public TYPE_WIZARD TypeWizard { get { return typeWizard; } }
    }
}
