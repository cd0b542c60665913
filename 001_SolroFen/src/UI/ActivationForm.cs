/*
 * Windows Forms dialog that shows the current licensing state and lets the user activate with a
 * key plus first name, last name and email. The constructor fills the device ID and user info and
 * prefills the user fields from the stored activation, and the Load handler then calls
 * RefreshState. RefreshState reads the LicenseController singleton to pick between the activation
 * group box and the enter-key panel. Activating parses the key, builds an ActivationInfo, and only
 * an Applicable result is stored back into the controller before the display is refreshed. Two
 * Ctrl+Shift shortcuts copy trace text for the activation or the hardware key to the clipboard.
 */
#region Using directives

using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;

using System;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Diagnostics;

using SolroFen.Common.Security;
using SolroFen.Security;
#endregion


namespace SolroFen.UI
{
	public class ActivationForm : Form
	{
		private IContainer components;
		private Label stateLabel;
		private GroupBox stateGroupBox;
		private GroupBox activationGroupBox;
		private Label firstNameLabel;
		private TextBox lastNameTextBox;
		private TextBox firstNameTextBox;
		private Label lastNameLabel;
		private TextBox keyTextBox;
		private TextBox emailTextBox;
		private Label keyLabel;
		private Label emailLabel;
		private Button closeButton;
		private Button copyDeviceIdButton;
		private Button activateButton;
		private Label instructionsLabel;
		private LinkLabel websiteLinkLabel;
		private Label deviceIdLabel;
		private TextBox deviceIdTextBox;
		private Label noteLabel;
		private Label versionLabel;
		private Label licenseInfoLabel;
		private TableLayoutPanel bottomPanel;
		private LinkLabel purchaseLinkLabel;
		private PictureBox logoPictureBox;
		private Label footerLabel;
		private Button enterKeyButton;
		private FlowLayoutPanel enterKeyPanel;
		private Label userInfoLabel;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ActivationForm()
		{
			// Every control is created inside InitializeComponent, so it must run before any
			// subscription or Text assignment below, or those lines would dereference null fields.
			InitializeComponent();
			Icon = Properties.Resources.ProductIcon;
			websiteLinkLabel.LinkClicked += websiteLinkLabel_LinkClicked;
			purchaseLinkLabel.LinkClicked += purchaseLinkLabel_LinkClicked;
			// Computed once here; CopyDeviceId calls HardwareKey.Generate again instead of reading
			// this text box.
			deviceIdTextBox.Text = HardwareKey.Generate().ToString();
			userInfoLabel.Text = GetUserInfo();
			copyDeviceIdButton.Click += copyDeviceIdButton_Click;
			activateButton.Click += activateButton_Click;
			enterKeyButton.Click += enterKeyButton_Click;

			Version version = Assembly.GetExecutingAssembly().GetName().Version;
			// Build is treated as a day count from 1 January 2000, so Build 365 yields 31 December
			// 2000, because 2000 has 366 days.
			versionLabel.Text = string.Format("", version, new DateTime(2000, 1, 1).AddDays(version.Build));

			Load += ActivationForm_Load;
			// KeyPreview makes the form receive key presses before the focused text box does,
			// which the Ctrl+Shift shortcuts in ActivationForm_KeyDown rely on.
			KeyPreview = true;
			KeyDown += ActivationForm_KeyDown;

			// Prefills only when some edition is set; with the default edition the fields stay
			// blank.
			if (LicenseController.Instance.ProductEdition != default(ProductEdition))
			{
				ActivationInfo info = LicenseController.Instance.ActivationInfo;
				firstNameTextBox.Text = info.UserFirstName;
				lastNameTextBox.Text = info.UserLastName;
				emailTextBox.Text = info.UserEmail;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshState()
		{
			LicenseController controller = LicenseController.Instance;

			stateGroupBox.Visible = true;
			stateLabel.Text = controller.GetCurrentStateMessage();
			// Only the Trial edition shows the entry fields directly; any other edition shows the
			// enter-key panel, whose button reveals them.
			activationGroupBox.Visible = controller.ProductEdition == ProductEdition.Trial;
			enterKeyPanel.Visible = !activationGroupBox.Visible;

			// The default edition has no stored activation, so the license summary is cleared
			// instead of reading ActivationInfo.
			if (controller.ProductEdition == default(ProductEdition))
			{
				licenseInfoLabel.Text = string.Empty;
			}
			else
			{
				ActivationInfo info = controller.ActivationInfo;
				licenseInfoLabel.Text = string.Format("", new object[] { info.UserFirstName, info.UserLastName, info.UserEmail, info.ActivationKey });
			}

			// Only Professional changes the button text; other editions keep the text set in
			// InitializeComponent.
			if (controller.ProductEdition == ProductEdition.Professional)
			{
				enterKeyButton.Text = "";
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyActivation()
		{
			try
			{
				ActivationKey key;
				try
				{
					// Any parse failure is swapped for an exception with a fixed message, so the
					// user never sees the parser's own text.
					key = ActivationKey.FromString(keyTextBox.Text);
				}
				catch
				{
					throw new Exception("");
				}

				// The key is checked against the entered name and email together, and its
				// Applicability decides the outcome.
				ActivationInfo info = ActivationInfo.Create(key, firstNameTextBox.Text, lastNameTextBox.Text, emailTextBox.Text);
				// Only Applicable changes state. An applicability value not listed here falls through
				// with no message and nothing stored.
				switch (info.Applicability)
				{
					case ActivationApplicability.Applicable:
						// The info is stored before RefreshState runs, so the refresh already
						// reads the new edition and hides the fields if it is no longer Trial.
						LicenseController.Instance.ActivationInfo = info;
						RefreshState();
						break;
					case ActivationApplicability.WrongMajor:
						throw new Exception("");
					case ActivationApplicability.AlienUserMachineToken:
						throw new Exception("");
					case ActivationApplicability.WrongUserInfo:
						throw new Exception("");
				}
			}
			catch (Exception ex)
			{
				// Every failure from parsing or from a rejected applicability ends here as a
				// single message box, and nothing is stored.
				MessageBox.Show(ex.Message, "");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void OpenWebsite()
		{
			Process.Start("http://www.solrofen.example");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CopyDeviceId()
		{
			Clipboard.SetText(HardwareKey.Generate().ToString());
			// The tip has a close button, and 4000 is passed to PlaceTip alongside it.
			TipsController.Instance.PlaceTip(new Tip("Device ID has been copied into the clipboard." + "\n" + "Please provide copied value to the SSMS Boost representative.", TipKind.Info) { CloseButton = true }, 4000);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetUserInfo()
		{
			string machineName = HardwareKey.GetMachineName();
			string userInfo = machineName + "" + HardwareKey.GetUserName();
			string domainName = HardwareKey.GetUserDomainName();
			// The domain is prefixed only when it differs from the machine name, so an account
			// that is local to the machine shows only the machine name and user name.
			if (domainName != machineName)
			{
				userInfo = domainName + "" + userInfo;
			}
			return "" + userInfo;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivationForm));
			stateGroupBox = new GroupBox();
			stateLabel = new Label();
			activationGroupBox = new GroupBox();
			userInfoLabel = new Label();
			noteLabel = new Label();
			deviceIdTextBox = new TextBox();
			deviceIdLabel = new Label();
			activateButton = new Button();
			copyDeviceIdButton = new Button();
			websiteLinkLabel = new LinkLabel();
			instructionsLabel = new Label();
			keyTextBox = new TextBox();
			emailTextBox = new TextBox();
			lastNameTextBox = new TextBox();
			firstNameTextBox = new TextBox();
			keyLabel = new Label();
			emailLabel = new Label();
			lastNameLabel = new Label();
			firstNameLabel = new Label();
			closeButton = new Button();
			licenseInfoLabel = new Label();
			versionLabel = new Label();
			bottomPanel = new TableLayoutPanel();
			logoPictureBox = new PictureBox();
			purchaseLinkLabel = new LinkLabel();
			footerLabel = new Label();
			enterKeyButton = new Button();
			enterKeyPanel = new FlowLayoutPanel();
			stateGroupBox.SuspendLayout();
			activationGroupBox.SuspendLayout();
			bottomPanel.SuspendLayout();
			((ISupportInitialize)logoPictureBox).BeginInit();
			enterKeyPanel.SuspendLayout();
			SuspendLayout();
			// 
			// stateGroupBox
			// 
			stateGroupBox.Controls.Add(stateLabel);
			stateGroupBox.Dock = DockStyle.Top;
			stateGroupBox.Location = new Point(4, 4);
			stateGroupBox.Name = "stateGroupBox";
			stateGroupBox.Size = new Size(686, 63);
			stateGroupBox.TabIndex = 0;
			stateGroupBox.TabStop = false;
			// 
			// stateLabel
			// 
			stateLabel.AutoSize = true;
			stateLabel.Location = new Point(6, 16);
			stateLabel.MaximumSize = new Size(600, 0);
			stateLabel.MinimumSize = new Size(600, 0);
			stateLabel.Name = "stateLabel";
			stateLabel.Size = new Size(600, 13);
			stateLabel.TabIndex = 0;
			stateLabel.Text = "";
			// 
			// activationGroupBox
			// 
			activationGroupBox.Controls.Add(userInfoLabel);
			activationGroupBox.Controls.Add(noteLabel);
			activationGroupBox.Controls.Add(deviceIdTextBox);
			activationGroupBox.Controls.Add(deviceIdLabel);
			activationGroupBox.Controls.Add(activateButton);
			activationGroupBox.Controls.Add(copyDeviceIdButton);
			activationGroupBox.Controls.Add(websiteLinkLabel);
			activationGroupBox.Controls.Add(instructionsLabel);
			activationGroupBox.Controls.Add(keyTextBox);
			activationGroupBox.Controls.Add(emailTextBox);
			activationGroupBox.Controls.Add(lastNameTextBox);
			activationGroupBox.Controls.Add(firstNameTextBox);
			activationGroupBox.Controls.Add(keyLabel);
			activationGroupBox.Controls.Add(emailLabel);
			activationGroupBox.Controls.Add(lastNameLabel);
			activationGroupBox.Controls.Add(firstNameLabel);
			activationGroupBox.Dock = DockStyle.Top;
			activationGroupBox.Location = new Point(4, 67);
			activationGroupBox.Name = "activationGroupBox";
			activationGroupBox.Size = new Size(686, 314);
			activationGroupBox.TabIndex = 2;
			activationGroupBox.TabStop = false;
			activationGroupBox.Text = "";
			// 
			// userInfoLabel
			// 
			userInfoLabel.AutoSize = true;
			userInfoLabel.Location = new Point(37, 121);
			userInfoLabel.Name = "userInfoLabel";
			userInfoLabel.Size = new Size(42, 13);
			userInfoLabel.TabIndex = 15;
			userInfoLabel.Text = "";
			// 
			// noteLabel
			// 
			noteLabel.AutoSize = true;
			noteLabel.Location = new Point(8, 143);
			noteLabel.Name = "noteLabel";
			noteLabel.Size = new Size(594, 13);
			noteLabel.TabIndex = 4;
			noteLabel.Text = "";
			// 
			// deviceIdTextBox
			// 
			deviceIdTextBox.Location = new Point(40, 98);
			deviceIdTextBox.Name = "deviceIdTextBox";
			deviceIdTextBox.ReadOnly = true;
			deviceIdTextBox.Size = new Size(458, 20);
			deviceIdTextBox.TabIndex = 2;
			deviceIdTextBox.Text = "";
			deviceIdTextBox.TextAlign = HorizontalAlignment.Center;
			// 
			// deviceIdLabel
			// 
			deviceIdLabel.AutoSize = true;
			deviceIdLabel.Location = new Point(8, 81);
			deviceIdLabel.Name = "deviceIdLabel";
			deviceIdLabel.Size = new Size(523, 13);
			deviceIdLabel.TabIndex = 1;
			deviceIdLabel.Text = "";
			// 
			// activateButton
			// 
			activateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			activateButton.Location = new Point(558, 211);
			activateButton.Name = "activateButton";
			activateButton.Size = new Size(75, 20);
			activateButton.TabIndex = 13;
			activateButton.Text = "";
			activateButton.UseVisualStyleBackColor = true;
			// 
			// copyDeviceIdButton
			// 
			copyDeviceIdButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			copyDeviceIdButton.Location = new Point(504, 96);
			copyDeviceIdButton.Name = "copyDeviceIdButton";
			copyDeviceIdButton.Size = new Size(129, 22);
			copyDeviceIdButton.TabIndex = 3;
			copyDeviceIdButton.Text = "";
			copyDeviceIdButton.UseVisualStyleBackColor = true;
			// 
			// websiteLinkLabel
			// 
			websiteLinkLabel.AutoSize = true;
			websiteLinkLabel.LinkArea = new LinkArea(9, 17);
			websiteLinkLabel.Location = new Point(10, 16);
			websiteLinkLabel.Name = "websiteLinkLabel";
			websiteLinkLabel.Size = new Size(648, 55);
			websiteLinkLabel.TabIndex = 0;
			websiteLinkLabel.TabStop = true;
			websiteLinkLabel.Text = resources.GetString("websiteLinkLabel.Text");
			websiteLinkLabel.UseCompatibleTextRendering = true;
			// 
			// instructionsLabel
			// 
			instructionsLabel.AutoSize = true;
			instructionsLabel.Location = new Point(8, 239);
			instructionsLabel.Name = "instructionsLabel";
			instructionsLabel.Size = new Size(669, 65);
			instructionsLabel.TabIndex = 14;
			instructionsLabel.Text = resources.GetString("instructionsLabel.Text");
			// 
			// keyTextBox
			// 
			keyTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			keyTextBox.Location = new Point(100, 211);
			keyTextBox.Name = "keyTextBox";
			keyTextBox.Size = new Size(452, 20);
			keyTextBox.TabIndex = 12;
			// 
			// emailTextBox
			// 
			emailTextBox.Location = new Point(100, 185);
			emailTextBox.Name = "emailTextBox";
			emailTextBox.Size = new Size(452, 20);
			emailTextBox.TabIndex = 10;
			// 
			// lastNameTextBox
			// 
			lastNameTextBox.Location = new Point(330, 159);
			lastNameTextBox.Name = "lastNameTextBox";
			lastNameTextBox.Size = new Size(222, 20);
			lastNameTextBox.TabIndex = 8;
			// 
			// firstNameTextBox
			// 
			firstNameTextBox.Location = new Point(100, 159);
			firstNameTextBox.Name = "firstNameTextBox";
			firstNameTextBox.Size = new Size(160, 20);
			firstNameTextBox.TabIndex = 6;
			// 
			// keyLabel
			// 
			keyLabel.AutoSize = true;
			keyLabel.Location = new Point(18, 214);
			keyLabel.Name = "keyLabel";
			keyLabel.Size = new Size(74, 13);
			keyLabel.TabIndex = 11;
			keyLabel.Text = "";
			// 
			// emailLabel
			// 
			emailLabel.AutoSize = true;
			emailLabel.Location = new Point(37, 188);
			emailLabel.Name = "emailLabel";
			emailLabel.Size = new Size(57, 13);
			emailLabel.TabIndex = 9;
			emailLabel.Text = "";
			// 
			// lastNameLabel
			// 
			lastNameLabel.AutoSize = true;
			lastNameLabel.Location = new Point(266, 162);
			lastNameLabel.Name = "lastNameLabel";
			lastNameLabel.Size = new Size(58, 13);
			lastNameLabel.TabIndex = 7;
			lastNameLabel.Text = "";
			// 
			// firstNameLabel
			// 
			firstNameLabel.AutoSize = true;
			firstNameLabel.Location = new Point(37, 162);
			firstNameLabel.Name = "firstNameLabel";
			firstNameLabel.Size = new Size(57, 13);
			firstNameLabel.TabIndex = 5;
			firstNameLabel.Text = "";
			// 
			// closeButton
			// 
			closeButton.Anchor = AnchorStyles.Right;
			closeButton.DialogResult = DialogResult.Cancel;
			closeButton.Location = new Point(602, 96);
			closeButton.Name = "closeButton";
			closeButton.Size = new Size(81, 22);
			closeButton.TabIndex = 3;
			closeButton.Text = "";
			closeButton.UseVisualStyleBackColor = true;
			// 
			// licenseInfoLabel
			// 
			licenseInfoLabel.AutoSize = true;
			bottomPanel.SetColumnSpan(licenseInfoLabel, 3);
			licenseInfoLabel.Dock = DockStyle.Fill;
			licenseInfoLabel.Location = new Point(111, 0);
			licenseInfoLabel.MinimumSize = new Size(300, 0);
			licenseInfoLabel.Name = "licenseInfoLabel";
			licenseInfoLabel.Padding = new Padding(2, 4, 2, 2);
			licenseInfoLabel.Size = new Size(572, 55);
			licenseInfoLabel.TabIndex = 0;
			licenseInfoLabel.Text = "";
			// 
			// versionLabel
			// 
			versionLabel.Anchor = AnchorStyles.Left;
			versionLabel.AutoSize = true;
			versionLabel.Location = new Point(111, 58);
			versionLabel.MaximumSize = new Size(300, 0);
			versionLabel.MinimumSize = new Size(300, 0);
			versionLabel.Name = "versionLabel";
			versionLabel.Size = new Size(300, 30);
			versionLabel.TabIndex = 1;
			versionLabel.Text = "";
			versionLabel.UseCompatibleTextRendering = true;
			// 
			// bottomPanel
			// 
			bottomPanel.ColumnCount = 4;
			bottomPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			bottomPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 345F));
			bottomPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 134F));
			bottomPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 99F));
			bottomPanel.Controls.Add(licenseInfoLabel, 1, 0);
			bottomPanel.Controls.Add(logoPictureBox, 0, 0);
			bottomPanel.Controls.Add(versionLabel, 1, 1);
			bottomPanel.Controls.Add(closeButton, 3, 2);
			bottomPanel.Controls.Add(purchaseLinkLabel, 1, 2);
			bottomPanel.Controls.Add(footerLabel, 2, 2);
			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Location = new Point(4, 405);
			bottomPanel.Name = "bottomPanel";
			bottomPanel.RowCount = 3;
			bottomPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			bottomPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
			bottomPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			bottomPanel.Size = new Size(686, 122);
			bottomPanel.TabIndex = 4;
			// 
			// logoPictureBox
			// 
			logoPictureBox.Dock = DockStyle.Fill;
			logoPictureBox.ErrorImage = null;
			logoPictureBox.Image = Properties.Resources.ProductLogo;
			logoPictureBox.InitialImage = null;
			logoPictureBox.Location = new Point(3, 3);
			logoPictureBox.Name = "logoPictureBox";
			bottomPanel.SetRowSpan(logoPictureBox, 3);
			logoPictureBox.Size = new Size(102, 116);
			logoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			logoPictureBox.TabIndex = 2;
			logoPictureBox.TabStop = false;
			// 
			// purchaseLinkLabel
			// 
			purchaseLinkLabel.Anchor = AnchorStyles.Left;
			purchaseLinkLabel.AutoSize = true;
			purchaseLinkLabel.LinkArea = new LinkArea(35, 17);
			purchaseLinkLabel.Location = new Point(110, 98);
			purchaseLinkLabel.Margin = new Padding(2, 0, 0, 0);
			purchaseLinkLabel.Name = "purchaseLinkLabel";
			purchaseLinkLabel.Size = new Size(312, 17);
			purchaseLinkLabel.TabIndex = 2;
			purchaseLinkLabel.TabStop = true;
			purchaseLinkLabel.Text = "";
			purchaseLinkLabel.UseCompatibleTextRendering = true;
			// 
			// footerLabel
			// 
			footerLabel.Anchor = AnchorStyles.Left;
			footerLabel.AutoSize = true;
			footerLabel.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			footerLabel.Location = new Point(456, 100);
			footerLabel.Name = "footerLabel";
			footerLabel.Size = new Size(125, 13);
			footerLabel.TabIndex = 4;
			footerLabel.Text = "";
			// 
			// enterKeyButton
			// 
			enterKeyButton.Location = new Point(3, 3);
			enterKeyButton.Name = "enterKeyButton";
			enterKeyButton.Size = new Size(200, 23);
			enterKeyButton.TabIndex = 0;
			enterKeyButton.Text = "";
			enterKeyButton.UseVisualStyleBackColor = true;
			// 
			// enterKeyPanel
			// 
			enterKeyPanel.Controls.Add(enterKeyButton);
			enterKeyPanel.Dock = DockStyle.Top;
			enterKeyPanel.Location = new Point(4, 381);
			enterKeyPanel.Name = "enterKeyPanel";
			enterKeyPanel.Size = new Size(686, 29);
			enterKeyPanel.TabIndex = 5;
			// 
			// ActivationForm
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			CancelButton = closeButton;
			ClientSize = new Size(694, 531);
			Controls.Add(enterKeyPanel);
			Controls.Add(activationGroupBox);
			Controls.Add(stateGroupBox);
			Controls.Add(bottomPanel);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new Size(700, 39);
			Name = "ActivationForm";
			Padding = new Padding(4);
			StartPosition = FormStartPosition.CenterParent;
			Text = "";
			stateGroupBox.ResumeLayout(false);
			stateGroupBox.PerformLayout();
			activationGroupBox.ResumeLayout(false);
			activationGroupBox.PerformLayout();
			bottomPanel.ResumeLayout(false);
			bottomPanel.PerformLayout();
			((ISupportInitialize)logoPictureBox).EndInit();
			enterKeyPanel.ResumeLayout(false);
			ResumeLayout(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void activateButton_Click(object sender, EventArgs e)
		{
			ApplyActivation();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void enterKeyButton_Click(object sender, EventArgs e)
		{
			// Only reveals the entry fields; the license state is unchanged until activation
			// succeeds.
			activationGroupBox.Visible = true;
			enterKeyPanel.Visible = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void websiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			OpenWebsite();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void purchaseLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			OpenWebsite();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void copyDeviceIdButton_Click(object sender, EventArgs e)
		{
			CopyDeviceId();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ActivationForm_Load(object sender, EventArgs e)
		{
			RefreshState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ActivationForm_KeyDown(object sender, KeyEventArgs e)
		{
			// Builds the same ActivationInfo as ApplyActivation but never stores it; it only
			// copies its Trace output, and any failure gives a single error box.
			if (e.Control && e.Shift && e.KeyCode == Keys.A)
			{
				try
				{
					var ak = ActivationKey.FromString(keyTextBox.Text);
					var act = ActivationInfo.Create(ak, firstNameTextBox.Text, lastNameTextBox.Text, emailTextBox.Text);

					Clipboard.SetText(act.Trace());
					MessageBox.Show("Success");
				}
				catch
				{
					MessageBox.Show("Error while verifying activation info for " + keyTextBox.Text);
				}
				// Returning here skips the Ctrl+Shift+H check.
				return;
			}

			if (e.Control && e.Shift && e.KeyCode == Keys.H)
			{
				Clipboard.SetText(HardwareKey.Generate().Trace());
				MessageBox.Show("");
				return;
			}
		}
	}
}
