using System;

namespace WizardNS.Controls.Helpers
{
    /// <summary>
    /// The navigation buttons a page shows (WizardBase.UsedNavigationButtons). Cancel and Finish
    /// share one button.
    /// </summary>
    [Flags]
    public enum UsedNavigationButtonsEnum
    {
        Back = 1,
        Next = 2,
        Cancel = 4,
        Finish = 8
    }
}
