/*
 * Settings editor control with two check boxes for object locating: the constructor loads both
 * from the shared settings instance, and Save writes them back to it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SolroFen.Settings;

namespace SolroFen.Features.Locating
{
    [ToolboxItem(false)]
    [SolroFen.Settings.SettingsEditor("Locate objects", new string[] { "locate", "object", "explorer", "focus", "expand" })]
    public partial class SettingsEditor : UserControl, ISettingsEditor
    {
        public SettingsEditor(IServiceProvider serviceProvider)
        {
            // The check boxes are created here, so this call must run before their Checked values
            // are set.
            InitializeComponent();

            chkAutoFocus.Checked = SolroFenSettings.Instance.FocusObjectExplorerAfterObjectLocate;
            chkAutoExpand.Checked = SolroFenSettings.Instance.ExpandOnLocate;
        }

        public void Activate()
        {
        }

        // Changes to the check boxes reach the settings only through this call.
        public void Save()
        {
            SolroFenSettings.Instance.FocusObjectExplorerAfterObjectLocate = chkAutoFocus.Checked;
            SolroFenSettings.Instance.ExpandOnLocate = chkAutoExpand.Checked;
        }
    }
}
