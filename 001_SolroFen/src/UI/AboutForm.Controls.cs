using System;
using System.ComponentModel;
using System.Windows.Forms;
using NLog;
using SolroFen.Common.Services.Licensing;
using SolroFen.Logging;
using SolroFen.Security;
using SolroFen.Services.Licensing;

namespace SolroFen.UI
{
    /// <summary>
    /// The part of the About dialog that neither other part holds: the Designer's controls, the
    /// names AboutForm.cs gives some of them, the state shown, the callbacks of the licensing
    /// calls and the buttons' wiring. The Designer's names do not say which button runs which
    /// action, so the buttons follow AboutForm.cs's order: the registration button activates,
    /// the action buttons deactivate, check for a prolongation and apply a pasted key, and the
    /// three link rows are the support forum, registration and renew pages.
    /// </summary>
    public partial class AboutForm
    {
        private static readonly Logger Logger = AddinLogManager.GetCurrentClassLogger();

        private const string ActionFailedMessage = "An action of the About dialog failed: {0}";

        private readonly LicensingService JEWehgfegC = new LicensingService();

        private IContainer components;

        private UserInfo tLoebE6wSq;

        // An activation, a deactivation or a prolongation check is under way.
        private bool P77eOEo7dT, LsTefjbLnn, USve6Mn0uY;

        private GroupBox pageGroupBox, actionGroupBox, statusGroupBox;
        private Panel pagePanel, actionPanel1, actionPanel2, actionPanel3, actionPanel4, actionPanel5, titlePanel, contentPanel;
        private TableLayoutPanel pageLayout, registrationLayout, detailsLayout, modeLayout, actionLayout, footerLayout, mainLayout, headerLayout, statusLayout, keyLayout;
        private FlowLayoutPanel pagesFlowPanel, statusFlowPanel;
        private CheckBox optionCheckBox;
        private RadioButton firstModeRadioButton, secondModeRadioButton, page1RadioButton, page2RadioButton, page3RadioButton;
        private Label detailsLabel1, detailsLabel2, modeLabel, actionLabel1, actionLabel5, actionLabel6, footerLabel, messageLabel, hintLabel,
            statusDetailsLabel, infoLabel, titleLabel, subtitleLabel, statusCaptionLabel, statusValueLabel, keyLabel;
        private TextBox detailsTextBox1, detailsTextBox2, detailsTextBox3, modeTextBox, actionTextBox6, keyTextBox;
        private LinkLabel actionLinkLabel1, actionLinkLabel3, actionLinkLabel5, footerLinkLabel;
        private Button registerButton, actionButton1, actionButton2, actionButton3, actionButton4, actionButton5, actionButton6,
            keyButton, ButtonOK, footerButton, navigationButton;
        private PictureBox logoPictureBox;

        private CheckBox v3IeqE83y6 => optionCheckBox;
        private RadioButton XwWeTQ2dTh => secondModeRadioButton;
        private TextBox L27eQfKpu0 => modeTextBox;
        private TextBox KPYeSRckUC => detailsTextBox1;
        private TextBox o5de0u8oR1 => detailsTextBox2;
        private TextBox Ym3entU0J8 => detailsTextBox3;
        private TextBox ccOdfFLuia => actionTextBox6;

        /// <summary>
        /// Shows the licence state the controller computed from its stores and this device's id.
        /// </summary>
        public AboutForm()
        {
            InitializeComponent();
            statusValueLabel.Text = LicenseController.Instance.GetCurrentStateMessage();
            keyTextBox.Text = HardwareKey2015.Generate().ToString();

            registerButton.Click += (sender, e) => OnActivate();
            actionButton2.Click += (sender, e) => OnDeactivate();
            actionButton4.Click += (sender, e) => ShowMoreInfo();
            actionButton6.Click += (sender, e) => ApplyManualActivationKey();
            actionLinkLabel1.LinkClicked += (sender, e) => OpenSupportForum();
            actionButton1.Click += (sender, e) => CopySupportForumUrl();
            actionLinkLabel3.LinkClicked += (sender, e) => OpenRegistrationPage();
            actionButton3.Click += (sender, e) => CopyRegistrationUrl();
            actionLinkLabel5.LinkClicked += (sender, e) => OpenRenewPage();
            actionButton5.Click += (sender, e) => CopyRenewUrl();
            keyButton.Click += (sender, e) => ShowHardwareKeyTrace();
            footerButton.Click += (sender, e) => ToggleDebugReporting();

            LoadLicenseInfo();
            EnableDisableControls();
        }

        private void EnableDisableControls()
        {
            bool idle = !(P77eOEo7dT || LsTefjbLnn || USve6Mn0uY);
            registerButton.Enabled = actionButton6.Enabled = idle;
            actionButton2.Enabled = actionButton4.Enabled = idle && JEWehgfegC.LicenseKey != null;
        }

        private void OnActivationSucceeded()
        {
            P77eOEo7dT = false;
            LoadLicenseInfo();
            ShowStatus("The product has been activated.");
            EnableDisableControls();
        }

        private void OnActivationFailed(Exception ex)
        {
            P77eOEo7dT = false;
            LogAndShowException(ex);
            EnableDisableControls();
        }

        private void OnDeactivationCompleted(Exception ex)
        {
            LsTefjbLnn = false;
            OnCallCompleted(ex);
        }

        private void OnProlongationChecked(Exception ex)
        {
            USve6Mn0uY = false;
            OnCallCompleted(ex);
        }

        private void OnCallCompleted(Exception ex)
        {
            if (ex == null)
            {
                LoadLicenseInfo();
            }
            else
            {
                LogAndShowException(ex);
            }
            EnableDisableControls();
        }

        private void FileLoadErrorWrapper(Exception ex)
        {
            LogAndShowException(ex);
        }
    }
}
