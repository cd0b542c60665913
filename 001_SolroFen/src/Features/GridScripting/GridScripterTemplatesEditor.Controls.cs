/*
 * A settings page that lists the stored scripter templates in a grid bound to a table of names and
 * template objects, and edits the clicked template in a property grid. Activate fills the table
 * from GridScriptingService and selects the template named by PersistState. Add and Remove change
 * the table, and Remove also sets the template aside. Save then hands both the remaining and the
 * removed templates back to the service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Settings;

namespace SolroFen.Features.GridScripting
{
    /// <summary>
    /// The part of the templates page that GridScripterTemplatesEditor.cs does not hold: the
    /// template list (templatesGrid, bound to a table so it sorts by the name column nameColumn),
    /// a property grid for the clicked template (ShowCurrentTemplate), adding and removing templates,
    /// and Activate/Save through GridScriptingService. PersistState names the template the page
    /// opens on: the template of the startup options its host hands it.
    /// </summary>
    [SettingsEditor("Grid Scripter Templates", "grid", "script", "template", "results")]
    public partial class GridScripterTemplatesEditor
    {
        /// <summary>
        /// Each row holds a template's name for display and the template object itself, which is
        /// matched by reference elsewhere.
        /// </summary>
        private readonly DataTable templates = new DataTable();
        /// <summary>
        /// Removed templates are kept until Save, which deletes the files of the stored ones.
        /// </summary>
        private readonly List<PersistGridScripterTemplate> removed = new List<PersistGridScripterTemplate>();
        private readonly DataGridView templatesGrid = new DataGridView
        {
            Dock = DockStyle.Left, Width = 220, AutoGenerateColumns = false, ReadOnly = true, AllowUserToAddRows = false,
            RowHeadersVisible = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };
        private readonly DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn
        {
            HeaderText = "Template", DataPropertyName = "Name", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
        };
        private readonly PropertyGrid propertyGrid = new PropertyGrid { Dock = DockStyle.Fill };

        public GridScripterTemplatesEditor(IServiceProvider serviceProvider = null)
        {
            // Null unless the provider hands over startup options of this page's type; in that
            // case the page opens on the template with that name.
            PersistState = ((serviceProvider as ISettingsEditorStartupArgument)?.StartupArgument as GridScripterTemplatesEditorStartupOptions)?.TemplateName;
            templates.Columns.Add("Name", typeof(string));
            templates.Columns.Add("Template", typeof(PersistGridScripterTemplate));
            templatesGrid.Columns.Add(nameColumn);
            templatesGrid.Click += DataGridView_Click;
            templatesGrid.SelectionChanged += DataGridView_Click;
            templatesGrid.DataBindingComplete += DataGridView_DataBindingComplete;
            // Any property edit copies the template's name back into its row, so a renamed
            // template shows its new name in the list.
            propertyGrid.PropertyValueChanged += (sender, e) => RefreshName();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.Add(new Button { Text = "Add", AutoSize = true });
            buttons.Controls.Add(new Button { Text = "Remove", AutoSize = true });
            buttons.Controls[0].Click += (sender, e) => Add(new PersistGridScripterTemplate { Name = "New Template" });
            buttons.Controls[1].Click += (sender, e) => Remove();
            // The Fill control is added first: docking works in reverse order, so the bottom
            // buttons and the left list take their space before the property grid fills the rest.
            Controls.Add(propertyGrid);
            Controls.Add(templatesGrid);
            Controls.Add(buttons);
        }

        public string PersistState { get; set; }

        public void Activate()
        {
            foreach (var template in GridScriptingService.Instance.LoadTemplates())
                templates.Rows.Add(template.Name, template);
            templatesGrid.DataSource = templates;
            // Cells[0] is the name column; when no row matches, the grid keeps its default current
            // row.
            var start = templatesGrid.Rows.Cast<DataGridViewRow>().FirstOrDefault(it => (string)it.Cells[0].Value == PersistState);
            if (start != null)
                templatesGrid.CurrentCell = start.Cells[0];
            ShowCurrentTemplate();
        }

        public void Save()
        {
            GridScriptingService.Instance.SaveTemplates(templates.Rows.Cast<DataRow>().Select(it => (PersistGridScripterTemplate)it["Template"]), removed);
        }

        private PersistGridScripterTemplate Current
        {
            get
            {
                var row = templatesGrid.CurrentRow != null ? templatesGrid.CurrentRow.DataBoundItem as DataRowView : null;
                // Null when the grid has no current row, as after the last template is removed.
                return row != null ? (PersistGridScripterTemplate)row["Template"] : null;
            }
        }

        /// <summary>
        /// Shows the current template in the property grid.
        /// </summary>
        private void ShowCurrentTemplate()
        {
            propertyGrid.SelectedObject = Current;
        }

        private void Add(PersistGridScripterTemplate template)
        {
            templates.Rows.Add(template.Name, template);
            // The new row is found by the template object, not by its name, so a second "New
            // Template" is still told apart; Last picks the row just added.
            templatesGrid.CurrentCell = templatesGrid.Rows.Cast<DataGridViewRow>().Last(it => ((DataRowView)it.DataBoundItem)["Template"] == template).Cells[0];
            ShowCurrentTemplate();
        }

        private void Remove()
        {
            var current = Current;
            if (current == null)
                return;
            removed.Add(current);
            templates.Rows.Cast<DataRow>().First(it => it["Template"] == current).Delete();
            // AcceptChanges drops the deleted row from the table. Left in the Deleted state it
            // would stay in Rows, and reading its Template column in Save or Current would throw.
            templates.AcceptChanges();
            ShowCurrentTemplate();
        }

        private void RefreshName()
        {
            var row = templatesGrid.CurrentRow != null ? templatesGrid.CurrentRow.DataBoundItem as DataRowView : null;
            if (row != null)
                row["Name"] = ((PersistGridScripterTemplate)row["Template"]).Name;
        }
    }
}
