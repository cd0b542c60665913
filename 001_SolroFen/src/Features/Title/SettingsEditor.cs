/*
 * Lets the user edit the SSMS window caption settings: a custom-caption switch and five text
 * patterns. The constructor copies the current SsmsTitleSettings into the controls and binds every
 * pattern label, help link and text box to the checkbox, so those fields are disabled while custom
 * captions are off. Editing changes only the controls. Save builds a fresh settings object from
 * them and assigns it to SolroFenSettings.Instance. InitializeComponent creates the layout and
 * must run before any control field is used.
 */
namespace SolroFen.Features.Title
{
	using System;
	using System.ComponentModel;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using System.Drawing;

	using SolroFen.Settings;
	using SolroFen.Ssms.Title;
	using SolroFen.Utils;

	/// <summary>Settings editor for the SSMS window caption.</summary>
	[ToolboxItem( false )]
	[SettingsEditor( "SSMS caption", "ssms", "title", "caption", "custom" )]
	public class SettingsEditor : UserControl, ISettingsEditor
	{
		/// <summary>
		/// Dispose disposes this only when it is non-null; InitializeComponent here does not create
		/// it.
		/// </summary>
		private IContainer components;
		private CheckBox useCustomTitleCheckBox;
		private Label windowTitlePatternLabel;
		private TextBox windowTitlePatternTextBox;
		private TextBox projectPatternTextBox;
		private Label projectPatternLabel;
		private Label connectionPatternLabel;
		private TextBox connectionPatternTextBox;
		private Label solutionPatternLabel;
		private TextBox solutionPatternTextBox;
		private Label noDocumentsPatternLabel;
		private TextBox noDocumentsPatternTextBox;
		private LinkLabel windowTitlePatternHelpLinkLabel;
		private LinkLabel noDocumentsPatternHelpLinkLabel;
		private LinkLabel solutionPatternHelpLinkLabel;
		private LinkLabel projectPatternHelpLinkLabel;
		private LinkLabel connectionPatternHelpLinkLabel;
		/// <summary>
		/// A one-column grid of 16 auto-sized rows holding the checkbox and then, for each pattern,
		/// its label, help link and text box in that order. The last row is set to 100 percent, so
		/// it takes up any spare height.
		/// </summary>
		private TableLayoutPanel tableLayoutPanel;

		/// <summary>Takes IServiceProvider param to match VS requirements.</summary>
		public SettingsEditor( IServiceProvider serviceProvider )
		{
			// Creates every control; all control fields are null until this runs, so it must come
			// before the assignments below.
			InitializeComponent();

			SsmsTitleSettings settings = SolroFenSettings.Instance.SsmsTitleSettings;

			this.useCustomTitleCheckBox.Checked = settings.UseCustomTitle;
			this.windowTitlePatternTextBox.Text = settings.SSMSWindowTitleCustomPattern;
			// Each binding makes the control's Enabled property follow the checkbox's Checked
			// property, so toggling the box enables or disables all fifteen pattern controls
			// together.
			this.windowTitlePatternLabel.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );
			this.windowTitlePatternHelpLinkLabel.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );
			this.windowTitlePatternTextBox.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );
			this.noDocumentsPatternTextBox.Text = settings.SSMSWindowTitleCustomNoDocumentsPattern;
			this.noDocumentsPatternLabel.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );
			this.noDocumentsPatternHelpLinkLabel.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );
			this.noDocumentsPatternTextBox.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );
			this.solutionPatternTextBox.Text = settings.SolutionPattern;
			this.solutionPatternLabel.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );
			this.solutionPatternHelpLinkLabel.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );
			this.solutionPatternTextBox.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );
			this.projectPatternTextBox.Text = settings.ProjectPattern;
			this.projectPatternLabel.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );
			this.projectPatternHelpLinkLabel.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );
			this.projectPatternTextBox.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );
			this.connectionPatternTextBox.Text = settings.ConnectionPattern;
			this.connectionPatternLabel.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );
			this.connectionPatternHelpLinkLabel.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );
			this.connectionPatternTextBox.DataBindings.Add( "Enabled", this.useCustomTitleCheckBox, "Checked" );

			// The two caption help labels get the HTTP-or-HTTPS pattern, and the solution, project
			// and connection labels get the drive-path pattern. Each uses CopyLinkToClipboard as
			// its handler.
			this.windowTitlePatternHelpLinkLabel.ManageLinks( new Regex( ApplicationRegExConstants.HttpOrHttpsLinks )              , LinkLabelExtensions.CopyLinkToClipboard );
			this.noDocumentsPatternHelpLinkLabel.ManageLinks( new Regex( ApplicationRegExConstants.HttpOrHttpsLinks )              , LinkLabelExtensions.CopyLinkToClipboard );
			this.solutionPatternHelpLinkLabel.ManageLinks( new Regex( ApplicationRegExConstants.FileOrFolderStartingFromDrive ), LinkLabelExtensions.CopyLinkToClipboard );
			this.projectPatternHelpLinkLabel.ManageLinks( new Regex( ApplicationRegExConstants.FileOrFolderStartingFromDrive ), LinkLabelExtensions.CopyLinkToClipboard );
			this.connectionPatternHelpLinkLabel.ManageLinks( new Regex( ApplicationRegExConstants.FileOrFolderStartingFromDrive ), LinkLabelExtensions.CopyLinkToClipboard );
		}

		/// <summary>
		/// Does nothing, so the controls keep the values read in the constructor even if the
		/// settings change later.
		/// </summary>
		public void Activate()
		{
		}

		/// <summary>Applies the edited values to the settings.</summary>
		public void Save()
		{
			SolroFenSettings settings = SolroFenSettings.Instance;

			// A new settings object replaces the old one whole; the disconnected-document pattern,
			// which only the property grid edits, is carried over.
			SsmsTitleSettings sqlEvaluatorSettings = new SsmsTitleSettings();
			sqlEvaluatorSettings.NoConnectionTitlePattern = settings.SsmsTitleSettings.NoConnectionTitlePattern;
			// Text is copied as typed, with no checks, so an empty box becomes an empty pattern.
			sqlEvaluatorSettings.UseCustomTitle = this.useCustomTitleCheckBox.Checked;
			sqlEvaluatorSettings.SSMSWindowTitleCustomPattern    = this.windowTitlePatternTextBox.Text;
			sqlEvaluatorSettings.SSMSWindowTitleCustomNoDocumentsPattern = this.noDocumentsPatternTextBox.Text;
			sqlEvaluatorSettings.SolutionPattern                      = this.solutionPatternTextBox.Text;
			sqlEvaluatorSettings.ProjectPattern                       = this.projectPatternTextBox.Text;
			sqlEvaluatorSettings.ConnectionPattern                    = this.connectionPatternTextBox.Text;

			// Only the Instance reference is updated here. Writing it to storage is left to
			// SolroFenSettings.
			settings.SsmsTitleSettings = sqlEvaluatorSettings;
		}

		protected override void Dispose( bool disposing )
		{
			// Managed resources are released only on an explicit Dispose, not from a finalizer.
			// The base call then disposes the child controls.
			if ( disposing && ( this.components != null ) )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Layout is suspended on the panel and the control until every property is set, so it runs
		/// once at the end rather than after each change. Only the window-caption help text is read
		/// from the resource file.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager( typeof( SettingsEditor ) );
			this.useCustomTitleCheckBox = new CheckBox();
			this.windowTitlePatternLabel = new Label();
			this.windowTitlePatternTextBox = new TextBox();
			this.projectPatternTextBox = new TextBox();
			this.projectPatternLabel = new Label();
			this.connectionPatternLabel = new Label();
			this.connectionPatternTextBox = new TextBox();
			this.solutionPatternLabel = new Label();
			this.solutionPatternTextBox = new TextBox();
			this.noDocumentsPatternLabel = new Label();
			this.noDocumentsPatternTextBox = new TextBox();
			this.windowTitlePatternHelpLinkLabel = new LinkLabel();
			this.noDocumentsPatternHelpLinkLabel = new LinkLabel();
			this.solutionPatternHelpLinkLabel = new LinkLabel();
			this.projectPatternHelpLinkLabel = new LinkLabel();
			this.connectionPatternHelpLinkLabel = new LinkLabel();
			this.tableLayoutPanel = new TableLayoutPanel();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// useCustomTitleCheckBox
			//
			this.useCustomTitleCheckBox.AutoSize = true;
			this.useCustomTitleCheckBox.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 204 ) ) );
			this.useCustomTitleCheckBox.Location = new Point( 4, 4 );
			this.useCustomTitleCheckBox.Margin = new Padding( 4 );
			this.useCustomTitleCheckBox.Name = "useCustomTitleCheckBox";
			this.useCustomTitleCheckBox.Size = new Size( 459, 21 );
			this.useCustomTitleCheckBox.TabIndex = 0;
			this.useCustomTitleCheckBox.Text = "Use custom SSMS window caption";
			this.useCustomTitleCheckBox.UseVisualStyleBackColor = true;
			//
			// windowTitlePatternLabel
			//
			this.windowTitlePatternLabel.AutoSize = true;
			this.windowTitlePatternLabel.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 204 ) ) );
			this.windowTitlePatternLabel.Location = new Point( 22, 37 );
			this.windowTitlePatternLabel.Margin = new Padding( 22, 8, 0, 0 );
			this.windowTitlePatternLabel.Name = "windowTitlePatternLabel";
			this.windowTitlePatternLabel.Size = new Size( 324, 17 );
			this.windowTitlePatternLabel.TabIndex = 1;
			this.windowTitlePatternLabel.Text = "Caption pattern:";
			//
			// windowTitlePatternTextBox
			//
			this.windowTitlePatternTextBox.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
			this.windowTitlePatternTextBox.Location = new Point( 22, 109 );
			this.windowTitlePatternTextBox.Margin = new Padding( 22, 2, 4, 4 );
			this.windowTitlePatternTextBox.Name = "windowTitlePatternTextBox";
			this.windowTitlePatternTextBox.Size = new Size( 781, 22 );
			this.windowTitlePatternTextBox.TabIndex = 3;
			//
			// projectPatternTextBox
			//
			this.projectPatternTextBox.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
			this.projectPatternTextBox.Location = new Point( 22, 359 );
			this.projectPatternTextBox.Margin = new Padding( 22, 2, 4, 4 );
			this.projectPatternTextBox.Name = "projectPatternTextBox";
			this.projectPatternTextBox.Size = new Size( 781, 22 );
			this.projectPatternTextBox.TabIndex = 12;
			//
			// projectPatternLabel
			//
			this.projectPatternLabel.AutoSize = true;
			this.projectPatternLabel.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 204 ) ) );
			this.projectPatternLabel.Location = new Point( 22, 304 );
			this.projectPatternLabel.Margin = new Padding( 22, 8, 0, 0 );
			this.projectPatternLabel.Name = "projectPatternLabel";
			this.projectPatternLabel.Size = new Size( 160, 17 );
			this.projectPatternLabel.TabIndex = 10;
			this.projectPatternLabel.Text = "Project pattern:";
			//
			// connectionPatternLabel
			//
			this.connectionPatternLabel.AutoSize = true;
			this.connectionPatternLabel.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 204 ) ) );
			this.connectionPatternLabel.Location = new Point( 22, 393 );
			this.connectionPatternLabel.Margin = new Padding( 22, 8, 0, 0 );
			this.connectionPatternLabel.Name = "connectionPatternLabel";
			this.connectionPatternLabel.Size = new Size( 190, 17 );
			this.connectionPatternLabel.TabIndex = 13;
			this.connectionPatternLabel.Text = "Connection pattern:";
			//
			// connectionPatternTextBox
			//
			this.connectionPatternTextBox.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
			this.connectionPatternTextBox.Location = new Point( 22, 448 );
			this.connectionPatternTextBox.Margin = new Padding( 22, 2, 4, 4 );
			this.connectionPatternTextBox.Name = "connectionPatternTextBox";
			this.connectionPatternTextBox.Size = new Size( 781, 22 );
			this.connectionPatternTextBox.TabIndex = 15;
			//
			// solutionPatternLabel
			//
			this.solutionPatternLabel.AutoSize = true;
			this.solutionPatternLabel.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 204 ) ) );
			this.solutionPatternLabel.Location = new Point( 22, 215 );
			this.solutionPatternLabel.Margin = new Padding( 22, 8, 0, 0 );
			this.solutionPatternLabel.Name = "solutionPatternLabel";
			this.solutionPatternLabel.Size = new Size( 168, 17 );
			this.solutionPatternLabel.TabIndex = 7;
			this.solutionPatternLabel.Text = "Solution pattern:";
			//
			// solutionPatternTextBox
			//
			this.solutionPatternTextBox.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
			this.solutionPatternTextBox.Location = new Point( 22, 270 );
			this.solutionPatternTextBox.Margin = new Padding( 22, 2, 4, 4 );
			this.solutionPatternTextBox.Name = "solutionPatternTextBox";
			this.solutionPatternTextBox.Size = new Size( 781, 22 );
			this.solutionPatternTextBox.TabIndex = 9;
			//
			// noDocumentsPatternLabel
			//
			this.noDocumentsPatternLabel.AutoSize = true;
			this.noDocumentsPatternLabel.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 204 ) ) );
			this.noDocumentsPatternLabel.Location = new Point( 22, 143 );
			this.noDocumentsPatternLabel.Margin = new Padding( 22, 8, 0, 0 );
			this.noDocumentsPatternLabel.Name = "noDocumentsPatternLabel";
			this.noDocumentsPatternLabel.Size = new Size( 324, 17 );
			this.noDocumentsPatternLabel.TabIndex = 4;
			this.noDocumentsPatternLabel.Text = "Caption pattern without documents:";
			//
			// noDocumentsPatternTextBox
			//
			this.noDocumentsPatternTextBox.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
			this.noDocumentsPatternTextBox.Location = new Point( 22, 181 );
			this.noDocumentsPatternTextBox.Margin = new Padding( 22, 2, 4, 4 );
			this.noDocumentsPatternTextBox.Name = "noDocumentsPatternTextBox";
			this.noDocumentsPatternTextBox.Size = new Size( 781, 22 );
			this.noDocumentsPatternTextBox.TabIndex = 6;
			//
			// windowTitlePatternHelpLinkLabel
			//
			this.windowTitlePatternHelpLinkLabel.AutoSize = true;
			this.windowTitlePatternHelpLinkLabel.Location = new Point( 22, 56 );
			this.windowTitlePatternHelpLinkLabel.Margin = new Padding( 22, 2, 0, 0 );
			this.windowTitlePatternHelpLinkLabel.Name = "windowTitlePatternHelpLinkLabel";
			this.windowTitlePatternHelpLinkLabel.Size = new Size( 469, 51 );
			this.windowTitlePatternHelpLinkLabel.TabIndex = 2;
			this.windowTitlePatternHelpLinkLabel.TabStop = true;
			this.windowTitlePatternHelpLinkLabel.Text = resources.GetString( "windowTitlePatternHelpLinkLabel.Text" );
			//
			// noDocumentsPatternHelpLinkLabel
			//
			this.noDocumentsPatternHelpLinkLabel.AutoSize = true;
			this.noDocumentsPatternHelpLinkLabel.Location = new Point( 22, 162 );
			this.noDocumentsPatternHelpLinkLabel.Margin = new Padding( 22, 2, 0, 0 );
			this.noDocumentsPatternHelpLinkLabel.Name = "noDocumentsPatternHelpLinkLabel";
			this.noDocumentsPatternHelpLinkLabel.Size = new Size( 404, 17 );
			this.noDocumentsPatternHelpLinkLabel.TabIndex = 5;
			this.noDocumentsPatternHelpLinkLabel.TabStop = true;
			this.noDocumentsPatternHelpLinkLabel.Text = "Used when no document is open.";
			//
			// solutionPatternHelpLinkLabel
			//
			this.solutionPatternHelpLinkLabel.AutoSize = true;
			this.solutionPatternHelpLinkLabel.Location = new Point( 22, 234 );
			this.solutionPatternHelpLinkLabel.Margin = new Padding( 22, 2, 0, 0 );
			this.solutionPatternHelpLinkLabel.Name = "solutionPatternHelpLinkLabel";
			this.solutionPatternHelpLinkLabel.Size = new Size( 378, 34 );
			this.solutionPatternHelpLinkLabel.TabIndex = 8;
			this.solutionPatternHelpLinkLabel.TabStop = true;
			this.solutionPatternHelpLinkLabel.Text = "Used for the solution part of the caption.";
			//
			// projectPatternHelpLinkLabel
			//
			this.projectPatternHelpLinkLabel.AutoSize = true;
			this.projectPatternHelpLinkLabel.Location = new Point( 22, 323 );
			this.projectPatternHelpLinkLabel.Margin = new Padding( 22, 2, 0, 0 );
			this.projectPatternHelpLinkLabel.Name = "projectPatternHelpLinkLabel";
			this.projectPatternHelpLinkLabel.Size = new Size( 372, 34 );
			this.projectPatternHelpLinkLabel.TabIndex = 11;
			this.projectPatternHelpLinkLabel.TabStop = true;
			this.projectPatternHelpLinkLabel.Text = "Used for the project part of the caption.";
			//
			// connectionPatternHelpLinkLabel
			//
			this.connectionPatternHelpLinkLabel.AutoSize = true;
			this.connectionPatternHelpLinkLabel.Location = new Point( 22, 412 );
			this.connectionPatternHelpLinkLabel.Margin = new Padding( 22, 2, 0, 0 );
			this.connectionPatternHelpLinkLabel.Name = "connectionPatternHelpLinkLabel";
			this.connectionPatternHelpLinkLabel.Size = new Size( 424, 34 );
			this.connectionPatternHelpLinkLabel.TabIndex = 14;
			this.connectionPatternHelpLinkLabel.TabStop = true;
			this.connectionPatternHelpLinkLabel.Text = "Used for the connection part of the caption.";
			//
			// tableLayoutPanel
			//
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
			this.tableLayoutPanel.Controls.Add( this.useCustomTitleCheckBox, 0, 0 );
			this.tableLayoutPanel.Controls.Add( this.windowTitlePatternLabel, 0, 1 );
			this.tableLayoutPanel.Controls.Add( this.windowTitlePatternHelpLinkLabel, 0, 2 );
			this.tableLayoutPanel.Controls.Add( this.windowTitlePatternTextBox, 0, 3 );
			this.tableLayoutPanel.Controls.Add( this.noDocumentsPatternLabel, 0, 4 );
			this.tableLayoutPanel.Controls.Add( this.noDocumentsPatternHelpLinkLabel, 0, 5 );
			this.tableLayoutPanel.Controls.Add( this.noDocumentsPatternTextBox, 0, 6 );
			this.tableLayoutPanel.Controls.Add( this.solutionPatternLabel, 0, 7 );
			this.tableLayoutPanel.Controls.Add( this.solutionPatternHelpLinkLabel, 0, 8 );
			this.tableLayoutPanel.Controls.Add( this.solutionPatternTextBox, 0, 9 );
			this.tableLayoutPanel.Controls.Add( this.projectPatternLabel, 0, 10 );
			this.tableLayoutPanel.Controls.Add( this.projectPatternHelpLinkLabel, 0, 11 );
			this.tableLayoutPanel.Controls.Add( this.projectPatternTextBox, 0, 12 );
			this.tableLayoutPanel.Controls.Add( this.connectionPatternLabel, 0, 13 );
			this.tableLayoutPanel.Controls.Add( this.connectionPatternHelpLinkLabel, 0, 14 );
			this.tableLayoutPanel.Controls.Add( this.connectionPatternTextBox, 0, 15 );
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Location = new Point( 0, 0 );
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 16;
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
			this.tableLayoutPanel.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
			this.tableLayoutPanel.Size = new Size( 807, 552 );
			this.tableLayoutPanel.TabIndex = 0;
			//
			// SettingsEditor
			//
			this.AutoScaleDimensions = new SizeF( 8F, 16F );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( this.tableLayoutPanel );
			this.Margin = new Padding( 4 );
			this.Name = "SettingsEditor";
			this.Size = new Size( 807, 552 );
			this.tableLayoutPanel.ResumeLayout( false );
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout( false );
		}
	}
}
