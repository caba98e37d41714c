namespace WizardNS
{
    /// <summary>
    /// What a page asked for when it closed; WizardClass reads it after a Retry result.
    /// </summary>
    public enum WIZARD_ACTION
    {
        WA_NONE,
        WA_NEXT,
        WA_PREV,
        WA_CANCEL,
        WA_FINISH
    }
}
