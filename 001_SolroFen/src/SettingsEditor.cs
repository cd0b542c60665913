/*
 * Shows a modal WinForms dialog that edits a caller-owned SolroFenSettings object across four
 * tabs: a property grid over the whole object, a grid of token and replacement pairs, a sessions
 * editor, and a host of option pages. The replacements grid works on a BindingList copy of
 * settings.AutoReplacements, so import, export, copy and OK each write that list back into the
 * settings array before they read or save it. Import merges another settings file into the live
 * object, asking the user about each conflicting shortcut or replacement, then rebinds the grid
 * and refreshes the property grid. Export writes named sections to a chosen file, and OK saves the
 * option pages and commits the grid. The constructor builds every control through
 * InitializeComplexComponents before it wires any data to them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SolroFen
{
    /// <summary>
    /// Only the replacements grid and the option pages wait for OK. The property grid, the sessions
    /// editor and import change settings as soon as they act, and no Cancel handler undoes those
    /// changes.
    /// </summary>
    public class SettingsEditor : Form
    {
        /// <summary>
        /// The object passed to the constructor. It is never replaced; only its members are read
        /// and changed.
        /// </summary>
        private readonly SolroFenSettings settings;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonImportSettings;
        private System.Windows.Forms.Button buttonExportSettings;
        private System.Windows.Forms.LinkLabel linkLabelDefaultPath;
        private System.Windows.Forms.Label labelSettingsFile;
        private System.Windows.Forms.TabControl tabControlSettings;
        private System.Windows.Forms.TabPage tabPageReplacements;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelReplacements;
        private System.Windows.Forms.DataGridView replacementsDataGridEditor;
        private System.Windows.Forms.Button buttonCopyReplacements;
        private System.Windows.Forms.TabPage tabPageGeneral;
        /// <summary>
        /// Bound to the settings object itself. ImportSettings clears and resets its SelectedObject
        /// so the grid shows merged values.
        /// </summary>
        public System.Windows.Forms.PropertyGrid m_propGridOriginal;
        private System.Windows.Forms.Label labelReplacementsHint;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnToken;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnReplacement;
        /// <summary>
        /// A tab page despite its name. The constructor fills it with a sessions editor docked to
        /// fill it.
        /// </summary>
        private System.Windows.Forms.TabPage sessionGrid;
        /// <summary>
        /// Created in its initializer, unlike the other pages, so it already exists when
        /// InitializeComplexComponents adds it to the tab control as the fourth tab.
        /// </summary>
        private System.Windows.Forms.TabPage tabPagePages = new System.Windows.Forms.TabPage( "Options" );
        /// <summary>
        /// Fills the Options tab. The constructor gives it the startup argument and an optional
        /// page type, and ButtonOk_Clicked tells it to save.
        /// </summary>
        private readonly Settings.SettingsPagesHost pagesHost = new Settings.SettingsPagesHost { Dock = System.Windows.Forms.DockStyle.Fill };

        /// <summary>
        /// editorType is optional. When it is given, the dialog opens on the Options tab with that
        /// page selected. Without it, the first tab opens.
        /// </summary>
        public SettingsEditor( SolroFenSettings settings, Type editorType = null, object startupArgument = null )
        {
            this.settings = settings;
            // Must run first. Every control field used below is null until this call creates it.
            InitializeComplexComponents();
            this.Icon = Properties.Resources.Rocket;

            // The grid writes property edits straight into settings, with no copy in between.
            m_propGridOriginal.SelectedObject = settings;

            // The link and its label are shown only when the default settings file exists.
            // Otherwise both are hidden, leaving the bottom row of the main table empty.
            if( File.Exists( SolroFenSettings.DefaultSettingsPath ) )
            {
                linkLabelDefaultPath.Text = SolroFenSettings.DefaultSettingsPath;
                // The click handler is attached only in this branch, so a hidden link never has
                // one. Each click starts a new Notepad process on the file.
                linkLabelDefaultPath.LinkClicked += ( ( _e, _m ) => System.Diagnostics.Process.Start( "notepad.exe", SolroFenSettings.DefaultSettingsPath ) );
            }
            else
            {
                labelSettingsFile.Visible = false;
                linkLabelDefaultPath.Visible = false;
            }

            buttonImportSettings.Click += ButtonImportSettings_Clicked;
            buttonExportSettings.Click += ButtonExportSettings_Clicked;

            // The sessions editor fills its tab and gets settings.Sessions directly. It is not
            // rebuilt after import, so sessions an import adds show when the dialog opens again.
            sessionGrid.Controls.Add( new Ssms.Sessions.UI.SessionsEditor( settings.Sessions ) { Dock = DockStyle.Fill } );

            // The grid edits a list copied from the settings array. Rows the user adds or deletes
            // reach settings.AutoReplacements only when this BindingList is converted back with
            // ToArray.
            replacementsDataGridEditor.DataSource = new System.ComponentModel.BindingList<AutoReplacementDef>( settings.AutoReplacements.ToList() );

            // The settings pages have their own tab; a named page is shown first, with its startup argument.
            tabPagePages.Controls.Add( pagesHost );
            // The argument is passed on even when editorType is null and no page is preselected.
            pagesHost.StartupArgument = startupArgument;
            if( editorType != null )
            {
                tabControlSettings.SelectedTab = tabPagePages;
                pagesHost.Select( editorType );
            }
        }

        /// <summary>
        /// Returns with nothing changed if the file dialog is not confirmed or if Fabricate returns
        /// null. Otherwise it merges shortcuts, replacements, connections and sessions into
        /// settings, in that order.
        /// </summary>
        private void ImportSettings()
        {
            string importFilePath;
            using( var ofd = new OpenFileDialog() )
            {
                ofd.Filter = "SolroFen Settings (*.solrofen)|*.solrofen";
                ofd.RestoreDirectory = true;

                var result = ofd.ShowDialog();
                if( result != DialogResult.OK )
                    return;

                importFilePath = ofd.FileName;
            }

            // On a null result, a message is shown and the method returns before anything is
            // merged.
            var importedSettings = SolroFenSettings.Fabricate( importFilePath, false );
            if( importedSettings == null )
            {
                MessageBox.Show( string.Format( "", importFilePath ), "" );
                return;
            }

            // Shortcuts are matched on their Shortcut value. An unmatched shortcut is appended. A
            // matched one with the same GetStrongText is skipped. A matched one with different
            // text opens an OverrideOptionForm showing both texts. For example, an existing key
            // with text A and an imported one with text B open the form, and Cancel keeps A.
            foreach( var s in importedSettings.Shortcuts )
            {
                var importedShortcut = s;
                var shortcut = settings.Shortcuts.FirstOrDefault( item => ( item.Shortcut == importedShortcut.Shortcut ) );
                if( shortcut == null )
                {
                    // Shortcuts is an array, so each addition builds a new one. Because the lookup
                    // above reads the current array, a second imported entry with the same key
                    // matches the one just added. It then takes the compare-and-ask path instead
                    // of being added twice.
                    settings.Shortcuts = settings.Shortcuts.Concat( new[] { importedShortcut } ).ToArray();
                    continue;
                }

                string shortcutText = shortcut.GetStrongText();
                string importedShortcutText = s.GetStrongText();
                var doCustomize = ( shortcutText != importedShortcutText );

                if( !doCustomize )
                    continue;// with the next shortcut

                var frm = new SolroFen.Settings.OverrideOptionForm( "Shortcut:" + shortcut.Shortcut.ToString(),
                                                                     shortcutText,
                                                                     importedShortcutText );

                using( frm )
                {
                    // Only OK copies the imported shortcut into the existing object through
                    // Assign. Any other result leaves it unchanged.
                    if( frm.ShowDialog() == DialogResult.OK )
                        shortcut.Assign( s );
                }
            }

            // The grid list is written back before merging, so rows the user added or deleted in
            // this session are kept and the token lookup below sees them.
            this.settings.AutoReplacements = ( replacementsDataGridEditor.DataSource as System.ComponentModel.BindingList<AutoReplacementDef> ).ToArray();

            // Replacements are matched on Token. An unmatched replacement is appended, an
            // identical Replacement string is skipped, and a different one asks the user. As with
            // shortcuts, a token repeated in the imported file matches the copy appended just
            // before it.
            foreach( var t in importedSettings.AutoReplacements )
            {
                var importedAutoReplacement = t;

                var replacement = this.settings.AutoReplacements.FirstOrDefault(
                    ( item ) => ( item.Token == importedAutoReplacement.Token ) );

                if( replacement == null )
                {
                    settings.AutoReplacements = this.settings.AutoReplacements.Concat( new[] { importedAutoReplacement } ).ToArray();
                    continue;
                }

                // This is an ordinal, case-sensitive string comparison, so "select" and "SELECT"
                // count as different and open the form.
                var isSame = ( replacement.Replacement == importedAutoReplacement.Replacement );
                if( isSame )
                    continue;

                var frm = new SolroFen.Settings.OverrideOptionForm( "Replacement:" + replacement.Token,
                                                                     replacement.Replacement,
                                                                     importedAutoReplacement.Replacement );

                using( frm )
                {
                    // On OK, the matched object in the settings array gets the imported
                    // Replacement string.
                    if( frm.ShowDialog() == DialogResult.OK )
                        replacement.Replacement = importedAutoReplacement.Replacement;
                }
            }
            // Rebinding with a fresh list from the merged array makes added tokens and changed
            // replacements appear in the grid.
            replacementsDataGridEditor.DataSource = new System.ComponentModel.BindingList<AutoReplacementDef>( settings.AutoReplacements.ToList() );

            // A connection is added only when no existing connection is equal under
            // ConnectionEqualityComparer. Existing entries are never changed, and the user is not
            // asked. PreferredConnections is added to in place, unlike the array properties above.
            foreach( var c in importedSettings.PreferredConnections )
            {
                var importedConnectionSetting = c;

                if( this.settings.PreferredConnections.Any( connectionSetting => new SolroFen.Connections.ConnectionEqualityComparer().Equals( connectionSetting.ConnectionInfo, importedConnectionSetting.ConnectionInfo ) ) )
                    continue;

                this.settings.PreferredConnections.Add( importedConnectionSetting );
            }

            // Sessions are added when none of the same name is there.
            foreach( var session in importedSettings.Sessions.Where( it => settings.Sessions.All( s => s.Name != it.Name ) ) )
                settings.Sessions.Add( session );

            // Setting SelectedObject to null and then back makes the property grid rebuild its
            // rows from the merged settings.
            var selectedObject = this.m_propGridOriginal.SelectedObject;
            this.m_propGridOriginal.SelectedObject = null;
            this.m_propGridOriginal.SelectedObject = selectedObject;

            // Shown after every import that gets this far, even one that changed no shortcut.
            MessageBox.Show( "We recommend a restart of SSMS to be certain the new shortcuts are in effect.",
                             "Shortcuts overriden" );
        }

        /// <summary>
        /// Returns with nothing written if the save dialog is not confirmed or if the user declines
        /// the JSON warning. Otherwise it calls Save with the chosen path and a list of property
        /// names.
        /// </summary>
        private void ExportSettings()
        {
            string exportFilePath;
            using( var sfd = new SaveFileDialog() )
            {
                // The extension of the chosen file, not the selected filter index, decides below
                // which sections are written.
                sfd.Filter = "SolroFen Settings (*.solrofen)|*.solrofen|Settings (*.json)|*.json";

                sfd.RestoreDirectory = true;
                var result = sfd.ShowDialog();
                if( result != DialogResult.OK )
                    return;

                exportFilePath = sfd.FileName;
            }

            // Written back before the JSON prompt, so grid edits reach settings even when the user
            // then declines the export.
            this.settings.AutoReplacements = (replacementsDataGridEditor.DataSource as System.ComponentModel.BindingList<AutoReplacementDef>).ToArray();

            // The order matters. The JSON path keeps only the first name, so AutoReplacements must
            // stay at index 0.
            string[] exportFilter = new string[4];
            exportFilter[0] = nameof( SolroFenSettings.AutoReplacements );
            exportFilter[1] = nameof( SolroFenSettings.Shortcuts );
            exportFilter[2] = nameof( SolroFenSettings.PreferredConnections );
            exportFilter[3] = nameof( SolroFenSettings.Sessions );

            // exportSections names the properties Save copies. JSON keeps the replacements only,
            // once the user agrees to lose the rest.
            IEnumerable<string> exportSections = exportFilter;

            // The extension is compared case-insensitively, so "out.JSON" also takes this path.
            // Any other extension exports all four sections.
            if( string.Equals( Path.GetExtension( exportFilePath ), ".json", StringComparison.OrdinalIgnoreCase ) )
            {
                if( MessageBox.Show( "Exporting settings in JSON loses shortcuts, connections, and sessions.\r\n\r\nDo you want to continue?",
                                     "Export to JSON",
                                     MessageBoxButtons.YesNo ) != DialogResult.Yes )
                    return;
                // Leaves only AutoReplacements, the first of the four names.
                exportSections = exportSections.Take( 1 );
            }

            this.settings.Save( exportFilePath, exportSections );

            MessageBox.Show( "", "" );
        }

        /// <summary>
        /// Writes the grid back into settings and copies each replacement to the clipboard as one
        /// line of token, a tab, then the replacement, ending in CRLF. For example, token "sel"
        /// with replacement "SELECT" becomes "sel\tSELECT\r\n".
        /// </summary>
        private void ButtonCopyReplacements_Clicked( object sender, EventArgs e )
        {
            var txt = "";

            this.settings.AutoReplacements = ( replacementsDataGridEditor.DataSource as System.ComponentModel.BindingList<AutoReplacementDef> ).ToArray();

            // A replacement that itself contains line breaks keeps them, so one entry can span
            // several lines in the copied text.
            this.settings.AutoReplacements.ToList().ForEach( item => txt = txt + string.Format( "{0}\t{1}\r\n", item.Token, item.Replacement ) );

            // Clipboard.SetText rejects an empty string, so an empty list leaves the clipboard as
            // it was. The message below is shown either way.
            if( !string.IsNullOrEmpty( txt ) )
                Clipboard.SetText( txt );

            MessageBox.Show( "", "" );
        }

        /// <summary>
        /// Both grid columns are text box columns, so the editing control is a
        /// DataGridViewTextBoxEditingControl. Turning on Multiline and AcceptsReturn lets Enter
        /// insert a line break in the cell instead of ending the edit.
        /// </summary>
        private void ReplacementsDataGridEditor_EditingControlShowing( object sender, DataGridViewEditingControlShowingEventArgs e )
        {
            ( e.Control as DataGridViewTextBoxEditingControl ).Multiline = true;
            ( e.Control as DataGridViewTextBoxEditingControl ).AcceptsReturn = true;
        }

        /// <summary>
        /// The OK button's DialogResult closes the dialog after this handler returns. The option
        /// pages are saved first, then the grid list replaces settings.AutoReplacements.
        /// </summary>
        private void ButtonOk_Clicked( object sender, EventArgs e )
        {
            pagesHost.Save();
            this.settings.AutoReplacements = ( replacementsDataGridEditor.DataSource as System.ComponentModel.BindingList<AutoReplacementDef> ).ToArray();
        }

        private void ButtonImportSettings_Clicked( object sender, EventArgs e )
        {
            ImportSettings();
        }

        private void ButtonExportSettings_Clicked( object sender, EventArgs e )
        {
            ExportSettings();
        }

        /// <summary>
        /// Disposes the components container when it was created, then lets the base form dispose
        /// its controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
                components.Dispose();

            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates every control, then suspends layout while setting their properties and resumes
        /// it at the end. The tab pages, grid and table panels are filled in here. The sessions
        /// editor and options host are added later by the constructor.
        /// </summary>
        private void InitializeComplexComponents()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonImportSettings = new System.Windows.Forms.Button();
            this.buttonExportSettings = new System.Windows.Forms.Button();
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.m_propGridOriginal = new System.Windows.Forms.PropertyGrid();
            this.tabPageReplacements = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelReplacements = new System.Windows.Forms.TableLayoutPanel();
            this.replacementsDataGridEditor = new System.Windows.Forms.DataGridView();
            this.columnToken = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnReplacement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonCopyReplacements = new System.Windows.Forms.Button();
            this.labelReplacementsHint = new System.Windows.Forms.Label();
            this.sessionGrid = new System.Windows.Forms.TabPage();
            this.linkLabelDefaultPath = new System.Windows.Forms.LinkLabel();
            this.labelSettingsFile = new System.Windows.Forms.Label();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tabControlSettings.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageReplacements.SuspendLayout();
            this.tableLayoutPanelReplacements.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.replacementsDataGridEditor ) ).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 5;
            // The four fixed columns take 80 + 80 + 92 + 80 = 332 px. At the 792 px client width,
            // the percent column takes the remaining 460 px. Import and Export sit in columns 0
            // and 1, and OK and Cancel sit in columns 3 and 4.
            this.tableLayoutPanelMain.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 80F ) );
            this.tableLayoutPanelMain.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 80F ) );
            this.tableLayoutPanelMain.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutPanelMain.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 92F ) );
            this.tableLayoutPanelMain.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 80F ) );
            this.tableLayoutPanelMain.Controls.Add( this.buttonOk, 3, 1 );
            this.tableLayoutPanelMain.Controls.Add( this.buttonCancel, 4, 1 );
            this.tableLayoutPanelMain.Controls.Add( this.buttonImportSettings, 0, 1 );
            this.tableLayoutPanelMain.Controls.Add( this.buttonExportSettings, 1, 1 );
            this.tableLayoutPanelMain.Controls.Add( this.tabControlSettings, 0, 0 );
            this.tableLayoutPanelMain.Controls.Add( this.linkLabelDefaultPath, 2, 2 );
            this.tableLayoutPanelMain.Controls.Add( this.labelSettingsFile, 0, 2 );
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point( 0, 0 );
            this.tableLayoutPanelMain.Name = "";
            this.tableLayoutPanelMain.RowCount = 3;
            // The tab control's row fills whatever the 30 px button row and the 20 px path row
            // leave. At 492 px client height, that is 442 px.
            this.tableLayoutPanelMain.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutPanelMain.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 30F ) );
            this.tableLayoutPanelMain.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            this.tableLayoutPanelMain.Size = new System.Drawing.Size( 792, 492 );
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right ) ) );
            // Clicking this button ends the modal dialog with OK, and Cancel likewise ends it with
            // Cancel. AcceptButton, set further down, also maps Enter to this button.
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point( 623, 445 );
            this.buttonOk.Name = "";
            this.buttonOk.Size = new System.Drawing.Size( 86, 23 );
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler( this.ButtonOk_Clicked );
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point( 715, 445 );
            this.buttonCancel.Name = "";
            this.buttonCancel.Size = new System.Drawing.Size( 74, 23 );
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonImportSettings
            // 
            this.buttonImportSettings.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonImportSettings.Location = new System.Drawing.Point( 3, 445 );
            this.buttonImportSettings.Name = "";
            this.buttonImportSettings.Size = new System.Drawing.Size( 74, 23 );
            this.buttonImportSettings.TabIndex = 1;
            this.buttonImportSettings.Text = "";
            this.buttonImportSettings.UseVisualStyleBackColor = true;
            // 
            // buttonExportSettings
            // 
            this.buttonExportSettings.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonExportSettings.Location = new System.Drawing.Point( 83, 445 );
            this.buttonExportSettings.Name = "";
            this.buttonExportSettings.Size = new System.Drawing.Size( 74, 23 );
            this.buttonExportSettings.TabIndex = 1;
            this.buttonExportSettings.Text = "";
            this.buttonExportSettings.UseVisualStyleBackColor = true;
            // 
            // tabControlSettings
            // 
            this.tableLayoutPanelMain.SetColumnSpan( this.tabControlSettings, 5 );
            this.tabControlSettings.Controls.Add( this.tabPageGeneral );
            this.tabControlSettings.Controls.Add( this.tabPageReplacements );
            this.tabControlSettings.Controls.Add( this.sessionGrid );
            this.tabControlSettings.Controls.Add( this.tabPagePages );
            this.tabControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSettings.Location = new System.Drawing.Point( 3, 3 );
            this.tabControlSettings.Name = "";
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size( 786, 436 );
            this.tabControlSettings.TabIndex = 3;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add( this.m_propGridOriginal );
            this.tabPageGeneral.Location = new System.Drawing.Point( 4, 22 );
            this.tabPageGeneral.Name = "";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageGeneral.Size = new System.Drawing.Size( 778, 410 );
            this.tabPageGeneral.TabIndex = 4;
            this.tabPageGeneral.Text = "";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // m_propGridOriginal
            // 
            this.m_propGridOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_propGridOriginal.Location = new System.Drawing.Point( 3, 3 );
            this.m_propGridOriginal.Name = "";
            this.m_propGridOriginal.Size = new System.Drawing.Size( 772, 404 );
            this.m_propGridOriginal.TabIndex = 1;
            // The toolbar is hidden, so the category and sort buttons are not shown.
            this.m_propGridOriginal.ToolbarVisible = false;
            // 
            // tabPageReplacements
            // 
            this.tabPageReplacements.Controls.Add( this.tableLayoutPanelReplacements );
            this.tabPageReplacements.Location = new System.Drawing.Point( 4, 22 );
            this.tabPageReplacements.Name = "";
            this.tabPageReplacements.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageReplacements.Size = new System.Drawing.Size( 778, 410 );
            this.tabPageReplacements.TabIndex = 1;
            this.tabPageReplacements.Text = "";
            this.tabPageReplacements.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelReplacements
            // 
            this.tableLayoutPanelReplacements.ColumnCount = 2;
            // Two equal columns over a tall row and a short one. The grid spans both columns on
            // top, with the copy button on the left and the hint label on the right below it.
            this.tableLayoutPanelReplacements.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
            this.tableLayoutPanelReplacements.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
            this.tableLayoutPanelReplacements.Controls.Add( this.replacementsDataGridEditor, 0, 0 );
            this.tableLayoutPanelReplacements.Controls.Add( this.buttonCopyReplacements, 0, 1 );
            this.tableLayoutPanelReplacements.Controls.Add( this.labelReplacementsHint, 1, 1 );
            this.tableLayoutPanelReplacements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelReplacements.Location = new System.Drawing.Point( 3, 3 );
            this.tableLayoutPanelReplacements.Name = "";
            this.tableLayoutPanelReplacements.RowCount = 2;
            this.tableLayoutPanelReplacements.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 90.87719F ) );
            this.tableLayoutPanelReplacements.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 9.122807F ) );
            this.tableLayoutPanelReplacements.Size = new System.Drawing.Size( 772, 404 );
            this.tableLayoutPanelReplacements.TabIndex = 1;
            // 
            // replacementsDataGridEditor
            // 
            this.replacementsDataGridEditor.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.replacementsDataGridEditor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.replacementsDataGridEditor.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.columnToken,
            this.columnReplacement} );
            this.tableLayoutPanelReplacements.SetColumnSpan( this.replacementsDataGridEditor, 2 );
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font( "", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.replacementsDataGridEditor.DefaultCellStyle = dataGridViewCellStyle1;
            this.replacementsDataGridEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.replacementsDataGridEditor.Location = new System.Drawing.Point( 3, 3 );
            this.replacementsDataGridEditor.Name = "";
            this.replacementsDataGridEditor.Size = new System.Drawing.Size( 766, 361 );
            this.replacementsDataGridEditor.TabIndex = 0;
            this.replacementsDataGridEditor.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler( this.ReplacementsDataGridEditor_EditingControlShowing );
            // 
            // columnToken
            // 
            this.columnToken.DataPropertyName = "";
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.columnToken.DefaultCellStyle = dataGridViewCellStyle2;
            this.columnToken.HeaderText = "";
            // Both columns have a minimum width. The replacement column starts at 400 px, wider
            // than the token column.
            this.columnToken.MinimumWidth = 100;
            this.columnToken.Name = "";
            // 
            // columnReplacement
            // 
            this.columnReplacement.DataPropertyName = "";
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.columnReplacement.DefaultCellStyle = dataGridViewCellStyle3;
            this.columnReplacement.HeaderText = "";
            this.columnReplacement.MinimumWidth = 150;
            this.columnReplacement.Name = "";
            this.columnReplacement.Width = 400;
            // 
            // buttonCopyReplacements
            // 
            this.buttonCopyReplacements.Location = new System.Drawing.Point( 3, 370 );
            this.buttonCopyReplacements.Name = "";
            this.buttonCopyReplacements.Size = new System.Drawing.Size( 212, 21 );
            this.buttonCopyReplacements.TabIndex = 1;
            this.buttonCopyReplacements.Text = "";
            this.buttonCopyReplacements.UseVisualStyleBackColor = true;
            this.buttonCopyReplacements.Click += new System.EventHandler( this.ButtonCopyReplacements_Clicked );
            // 
            // labelReplacementsHint
            // 
            this.labelReplacementsHint.AutoSize = true;
            this.labelReplacementsHint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelReplacementsHint.Font = new System.Drawing.Font( "", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelReplacementsHint.Location = new System.Drawing.Point( 389, 367 );
            this.labelReplacementsHint.Name = "";
            this.labelReplacementsHint.Size = new System.Drawing.Size( 380, 37 );
            this.labelReplacementsHint.TabIndex = 2;
            this.labelReplacementsHint.Text = "";
            this.labelReplacementsHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sessionGrid
            // 
            this.sessionGrid.Location = new System.Drawing.Point( 4, 22 );
            this.sessionGrid.Name = "";
            this.sessionGrid.Padding = new System.Windows.Forms.Padding( 3 );
            this.sessionGrid.Size = new System.Drawing.Size( 778, 410 );
            this.sessionGrid.TabIndex = 5;
            this.sessionGrid.Text = "";
            this.sessionGrid.UseVisualStyleBackColor = true;
            // 
            // linkLabelDefaultPath
            // 
            this.linkLabelDefaultPath.AutoSize = true;
            // Spans columns 2 to 4, next to the label that spans columns 0 and 1.
            this.tableLayoutPanelMain.SetColumnSpan( this.linkLabelDefaultPath, 3 );
            this.linkLabelDefaultPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabelDefaultPath.Location = new System.Drawing.Point( 163, 472 );
            this.linkLabelDefaultPath.Name = "";
            this.linkLabelDefaultPath.Size = new System.Drawing.Size( 626, 20 );
            this.linkLabelDefaultPath.TabIndex = 4;
            this.linkLabelDefaultPath.TabStop = true;
            this.linkLabelDefaultPath.Text = "";
            this.linkLabelDefaultPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSettingsFile
            // 
            this.labelSettingsFile.AutoSize = true;
            this.tableLayoutPanelMain.SetColumnSpan( this.labelSettingsFile, 2 );
            this.labelSettingsFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSettingsFile.Font = new System.Drawing.Font( "", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelSettingsFile.Location = new System.Drawing.Point( 3, 472 );
            this.labelSettingsFile.Name = "";
            this.labelSettingsFile.Size = new System.Drawing.Size( 154, 20 );
            this.labelSettingsFile.TabIndex = 5;
            this.labelSettingsFile.Text = "";
            this.labelSettingsFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SettingsEditor
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 792, 492 );
            this.Controls.Add( this.tableLayoutPanelMain );
            // Keeps the window from being resized below 800 by 500.
            this.MinimumSize = new System.Drawing.Size( 800, 500 );
            this.Name = "";
            // Kept out of the taskbar and centred on the parent window when shown as a dialog.
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            // Layout is resumed without an immediate pass, then laid out once after all properties
            // are set.
            this.tableLayoutPanelMain.ResumeLayout( false );
            this.tableLayoutPanelMain.PerformLayout();
            this.tabControlSettings.ResumeLayout( false );
            this.tabPageGeneral.ResumeLayout( false );
            this.tabPageReplacements.ResumeLayout( false );
            this.tableLayoutPanelReplacements.ResumeLayout( false );
            this.tableLayoutPanelReplacements.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.replacementsDataGridEditor ) ).EndInit();
            this.ResumeLayout( false );
        }
    }
}
