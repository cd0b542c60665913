namespace SolroFen.Resources
{
    /// <summary>
    /// The designer texts of the alert tip control: its control names and the placeholder text
    /// that the tip's own text replaces.
    /// </summary>
    public static class Res
    {
        public const string uiAlertTipControlName = "AlertTipControl";
        public const string uiAlertTipPanelName = "panel";
        public const string uiAlertTipLabelName = "labelText";
        public const string uiAlertTipLabelText = "Alert";
    }
}
