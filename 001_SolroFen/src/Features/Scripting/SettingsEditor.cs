/*
 * Shows a settings page for script file-name patterns and SMO scripting options, reading the
 * shared settings singleton into two text boxes, a checkbox and a property grid. Save copies the
 * edited values back; Activate does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SolroFen.Settings;
using SolroFen.Smo;
using SolroFen.Utils;

namespace SolroFen.Features.Scripting;

[SettingsEditor("Scripting objects", new string[] { "object", "script", "generate", "filename", "caption", "tab" })]
[ToolboxItem(false)]
public class SettingsEditor : UserControl, ISettingsEditor
{
    public SettingsEditor(IServiceProvider serviceProvider)
    {
        InitializeComponent();

        // The grid edits a new SmoScriptingOptions built from the stored custom options; Save
        // later stores this same grid object.
        propertyGrid.SelectedObject = new SmoScriptingOptions(SolroFenSettings.Instance.ScripterOptions.CustomOptions);
        checkCustomOptions.Checked = SolroFenSettings.Instance.ScripterOptions.UseCustomOptions;
        textFilePattern.Text = SolroFenSettings.Instance.ScriptFileNameSettings.Pattern;
        textSchemaPattern.Text = SolroFenSettings.Instance.ScriptFileNameSettings.SchemaPattern;

        // Binding keeps the grid's Enabled equal to the checkbox, so the grid is greyed out while
        // custom options are off.
        propertyGrid.DataBindings.Add("Enabled", checkCustomOptions, "Checked");

        // Matches "$(" plus non-")" characters and an optional ")", such as "$(...)" in the label
        // text.
        linkScriptSymbols.ManageLinks(new("\\$\\([^)]+\\)?"), LinkLabelExtensions.CopyLinkToClipboard);
        // Matches braces holding digits or hyphens, such as "{0-9}".
        linkReplCharacters.ManageLinks(new("\\{[0-9\\-]+\\}"), LinkLabelExtensions.CopyLinkToClipboard);
    }

    public void Activate()
    {
    }

    public void Save()
    {
        SolroFenSettings.Instance.ScriptFileNameSettings.Pattern = textFilePattern.Text;
        SolroFenSettings.Instance.ScriptFileNameSettings.SchemaPattern = textSchemaPattern.Text;
        SolroFenSettings.Instance.ScripterOptions.UseCustomOptions = checkCustomOptions.Checked;
        // The cast holds because the constructor set SelectedObject to a SmoScriptingOptions.
        SolroFenSettings.Instance.ScripterOptions.CustomOptions = (SmoScriptingOptions)propertyGrid.SelectedObject;
    }

    protected override void Dispose(bool disposing)
    {
        // The null check is needed because InitializeComponent never assigns components.
        if (disposing)
            components?.Dispose();

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsEditor));
        groupBox1 = new GroupBox();
        labelSchemaPattern = new Label();
        textFilePattern = new TextBox();
        textSchemaPattern = new TextBox();
        checkCustomOptions = new CheckBox();
        labelGeneral = new Label();
        propertyGrid = new PropertyGrid();
        linkScriptSymbols = new LinkLabel();
        linkReplCharacters = new LinkLabel();
        groupBox1.SuspendLayout();
        SuspendLayout();

        groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        groupBox1.Controls.Add(linkReplCharacters);
        groupBox1.Controls.Add(linkScriptSymbols);
        groupBox1.Controls.Add(labelSchemaPattern);
        groupBox1.Controls.Add(textFilePattern);
        groupBox1.Controls.Add(textSchemaPattern);
        groupBox1.Location = new Point(0, 0);
        groupBox1.Margin = new Padding(4, 4, 4, 4);
        groupBox1.Name = "groupBox1";
        groupBox1.Padding = new Padding(4, 4, 4, 4);
        groupBox1.Size = new Size(835, 148);
        groupBox1.TabIndex = 0;
        groupBox1.TabStop = false;
        groupBox1.Text = "Script file names";

        labelSchemaPattern.AutoSize = true;
        labelSchemaPattern.Location = new Point(8, 20);
        labelSchemaPattern.Margin = new Padding(4, 0, 4, 0);
        labelSchemaPattern.Name = "labelSchemaPattern";
        labelSchemaPattern.Size = new Size(330, 17);
        labelSchemaPattern.TabIndex = 0;
        labelSchemaPattern.Text = "File name pattern:";

        textFilePattern.Location = new Point(12, 61);
        textFilePattern.Margin = new Padding(4, 4, 4, 4);
        textFilePattern.Name = "textFilePattern";
        textFilePattern.Size = new Size(427, 22);
        textFilePattern.TabIndex = 1;

        textSchemaPattern.Location = new Point(51, 113);
        textSchemaPattern.Margin = new Padding(4, 4, 4, 4);
        textSchemaPattern.Name = "textSchemaPattern";
        textSchemaPattern.Size = new Size(388, 22);
        textSchemaPattern.TabIndex = 1;

        checkCustomOptions.AutoSize = true;
        checkCustomOptions.Location = new Point(4, 155);
        checkCustomOptions.Margin = new Padding(4, 4, 4, 4);
        checkCustomOptions.Name = "checkCustomOptions";
        checkCustomOptions.Size = new Size(159, 21);
        checkCustomOptions.TabIndex = 1;
        checkCustomOptions.Text = "Use custom options";
        checkCustomOptions.UseVisualStyleBackColor = true;

        labelGeneral.AutoSize = true;
        labelGeneral.Location = new Point(27, 180);
        labelGeneral.Margin = new Padding(4, 0, 4, 0);
        labelGeneral.Name = "labelGeneral";
        labelGeneral.Size = new Size(582, 68);
        labelGeneral.TabIndex = 2;
        labelGeneral.Text = resources.GetString("labelGeneral.Text");

        propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        propertyGrid.Location = new Point(31, 247);
        propertyGrid.Margin = new Padding(4, 4, 4, 4);
        propertyGrid.Name = "propertyGrid";
        propertyGrid.Size = new Size(804, 337);
        propertyGrid.TabIndex = 4;

        linkScriptSymbols.AutoSize = true;
        linkScriptSymbols.Location = new Point(9, 38);
        linkScriptSymbols.Name = "linkScriptSymbols";
        linkScriptSymbols.Size = new Size(596, 17);
        linkScriptSymbols.TabIndex = 2;
        linkScriptSymbols.TabStop = true;
        linkScriptSymbols.Text = "Symbols: $(...)";

        linkReplCharacters.AutoSize = true;
        linkReplCharacters.Location = new Point(48, 91);
        linkReplCharacters.Name = "linkReplCharacters";
        linkReplCharacters.Size = new Size(394, 17);
        linkReplCharacters.TabIndex = 2;
        linkReplCharacters.TabStop = true;
        linkReplCharacters.Text = "Replacement characters: {0-9}";

        AutoScaleDimensions = new SizeF(8f, 16f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(groupBox1);
        Controls.Add(checkCustomOptions);
        Controls.Add(labelGeneral);
        Controls.Add(propertyGrid);
        Margin = new Padding(4, 4, 4, 4);
        Name = "SettingsEditor";
        Size = new Size(835, 585);
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private IContainer components;
    private GroupBox groupBox1;
    private TextBox textFilePattern;
    private TextBox textSchemaPattern;
    private Label labelSchemaPattern;
    private CheckBox checkCustomOptions;
    private Label labelGeneral;
    private PropertyGrid propertyGrid;
    private LinkLabel linkReplCharacters;
    private LinkLabel linkScriptSymbols;
}
