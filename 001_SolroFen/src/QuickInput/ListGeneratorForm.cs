/*
 * Provides a window for building text lists from grid column names and writing one result row per
 * generation list. The lists come from the shared generation options. Column sets arrive through
 * InitializeWithColumnsFromGrid and feed a mapping grid through columnsBindingSource.
 * GenerateLists runs each list through CreateResultRow and binds the rows that are not null.
 * ToString gathers the matching fields of every column set, orders them, fills each into the
 * list's template with ApplyTemplate, and joins the results with the list's separator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.ComponentModel;
using SolroFen.Options;
using SolroFen.Toolbox;
using SolroFen.UI.Grid;
using SolroFen.UI.Grid.Lists;

namespace SolroFen.QuickInput
{
    [Obsolete("Not used since list generator is canceled.")]
    public partial class ListGeneratorForm : Form
    {
        /// <summary>
        /// Wraps the options' own list, so adding, removing or editing a row in listsGrid changes
        /// GenerationOptions.Instance.Lists itself.
        /// </summary>
        private readonly BindingList<GenerationList> lists;
        /// <summary>
        /// Holds one ColumnView per call to InitializeWithColumnsFromGrid; it is the data source of
        /// columnsBindingSource.
        /// </summary>
        private readonly SortableBindingList<ColumnView> columns;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView mappingGrid;
        private System.Windows.Forms.TableLayoutPanel mainLayout;
        private System.Windows.Forms.DataGridView objectsGrid;
        private System.Windows.Forms.Panel buttonsPanel;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.TableLayoutPanel contentLayout;
        private System.Windows.Forms.BindingSource columnsBindingSource;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.CheckBox autoRefreshCheckBox;
        private System.Windows.Forms.Panel listsPanel;
        private System.Windows.Forms.DataGridView listsGrid;
        private System.Windows.Forms.FlowLayoutPanel toolbarPanel;
        private System.Windows.Forms.DataGridView resultGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn resultNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn resultTextColumn;
        private System.Windows.Forms.Button generateButton;
        private System.Windows.Forms.DataGridViewCheckBoxColumn m_Enabled;
        private System.Windows.Forms.DataGridViewTextBoxColumn listNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn listTemplateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn listSeparatorColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn listSortColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn listPrefixColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn listSuffixColumn;
        private System.Windows.Forms.Label hintLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn objectNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn objectTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn objectSchemaColumn;

        private ListGeneratorForm()
        {
            lists = new BindingList<GenerationList>(GenerationOptions.Instance.Lists);
            this.columns = new SortableBindingList<ColumnView>();

            InitializeComponent();
            InitializeLayout();

            // Win32 index -8 sets the owner window, so the form is owned by the host's main window
            // rather than standing alone.
            SolroFen.Win32.NativeMethods.SetWindowLong(this.Handle, -8, Ssms.Dte.Instance.MainWindow.HWnd);
            this.Icon = Properties.Resources.AppIcon;

            this.listsGrid.AutoGenerateColumns = false;
            this.listsGrid.DataSource = lists;

            EventHandler listsEditingControlTextChanged = ListsEditingControl_TextChanged;
            // The grid can hand out the same editing control again, so the handler is removed
            // before it is added to keep one subscription per control.
            this.listsGrid.EditingControlShowing += (sender, args) =>
            {
                args.Control.TextChanged -= listsEditingControlTextChanged;
                args.Control.TextChanged += listsEditingControlTextChanged;
            };
            this.listsGrid.CellMouseClick += ListsGrid_CellMouseClick;
            lists.ToList().ForEach(AttachList);

            this.mappingGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            // Builds one column view per generation list, keyed by ListName; OnColumnsChanged gets
            // this same instance on every change to columnsBindingSource.
            CompositeList<FieldView> columnViews = new CompositeList<FieldView>(null, FieldView.GenerateColumnsFrom(lists, o => o.ListName).ToArray());
            new SmartGridController(this.mappingGrid, columnViews);
            // Subscribed before DataSource is assigned, so a change raised by the assignment also
            // reaches OnColumnsChanged.
            this.columnsBindingSource.ListChanged += (sender, args) => OnColumnsChanged(columnViews);
            this.columnsBindingSource.DataSource = columns;

            EventHandler objectsEditingControlTextChanged = ObjectsEditingControl_TextChanged;
            this.objectsGrid.EditingControlShowing += (sender, args) =>
            {
                args.Control.TextChanged -= objectsEditingControlTextChanged;
                args.Control.TextChanged += objectsEditingControlTextChanged;
            };
            this.objectsGrid.CellMouseClick += ObjectsGrid_CellMouseClick;

            this.generateButton.Click += GenerateButton_Click;
            this.mappingGrid.CellBeginEdit += MappingGrid_CellBeginEdit;
            this.mappingGrid.SelectionChanged += MappingGrid_SelectionChanged;
            this.addButton.Click += AddButton_Click;
            this.removeButton.Click += RemoveButton_Click;
            this.autoRefreshCheckBox.CheckedChanged += AutoRefreshCheckBox_CheckedChanged;
            this.resultGrid.CellDoubleClick += ResultGrid_CellDoubleClick;

            this.refreshTimer.Tick += RefreshTimer_Tick;
            // Started last, after every handler is attached, so the first Tick sees a fully wired
            // form.
            this.refreshTimer.Enabled = true;
        }

        /// <summary>
        /// Keeps a single instance: reuses and activates an open ListGeneratorForm, or creates and
        /// shows a new one.
        /// </summary>
        public static ListGeneratorForm EnsureDisplayed()
        {
            ListGeneratorForm form = System.Windows.Forms.Application.OpenForms.OfType<ListGeneratorForm>().FirstOrDefault();
            if (form == null)
            {
                form = new ListGeneratorForm();
                form.Show();
            }
            else
            {
                form.Activate();
            }
            return form;
        }

        public void InitializeWithColumnsFromGrid(string[] gridColumns)
        {
            // Change events are switched off during the add and then raised as one reset, so bound
            // controls and OnColumnsChanged update once with the new column set.
            this.columns.RaiseListChangedEvents = false;
            this.columns.Add(new ColumnView(gridColumns, () => lists));
            this.columns.RaiseListChangedEvents = true;
            this.columns.ResetBindings();
        }


        private void UpdateControls()
        {
            addButton.Enabled = true;
            // Remove needs a selected column set; Add is always available.
            removeButton.Enabled = columnsBindingSource.Current != null;
        }

        private void GenerateLists()
        {
            this.resultGrid.AutoGenerateColumns = false;
            // Rows for which CreateResultRow returns null are dropped, so the grid shows only
            // lists that produced a row.
            this.resultGrid.DataSource = lists.Select(CreateResultRow).Where(o => o != null).ToArray();
            this.resultGrid.AutoResizeColumns();
        }

        private string ToString(GenerationList list)
        {
            string result = string.Empty;
            // A field takes part when it has no bound list name or is bound to this list; fields
            // come from every column set and are ordered by PlaceholderName.
            FieldView[] fields = columnsBindingSource.List.Cast<ColumnView>().SelectMany(o => o.Fields).Where(o => String.IsNullOrEmpty(o.BindListName) || o.BindListName == list.ListName).OrderBy(o => o.PlaceholderName).ToArray();

            // With no matching fields, Aggregate would throw on an empty sequence, so an empty
            // string is returned instead.
            if (fields.Any() == false)
            {
                return result;
            }

            // SortByName reorders by Name; otherwise the PlaceholderName order stays.
            FieldView[] orderedFields = list.SortByName
                ? fields.OrderBy(o => o.Name).ToArray()
                : fields;

            // Each value is put into the template and the pieces are joined; for values "a" and
            // "b", template "[#]" and separator ", " the result is "[a], [b]".
            result = orderedFields.Select(GetFieldValue).Select(o => 
                ApplyTemplate(list.Template, o)).Aggregate(
                    (first, second) => first + list.Separator + second);
            return result;
        }

        /// <summary>
        /// Returns null when no document is active or when the active pane does not carry a SQL
        /// connection.
        /// </summary>
        private static Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo GetCurrentConnection()
        {
            IVsWindowFrame frame = Ssms.VsUIShell.GetActiveDocument();

            ISqlScriptWindowWithConnection windowWithConnection = frame != null ? Ssms.VsUIShell.GetVsWindowPane(frame) as ISqlScriptWindowWithConnection : null;
            return windowWithConnection != null
                ? windowWithConnection.ConnectionInfo 
                : null;
        }

        /// <summary>
        /// Each '#' becomes the value, and a backslash makes the next character literal; for
        /// example, template "#\#x" with value "Id" gives "Id#x". A backslash at the very end is
        /// dropped.
        /// </summary>
        private static string ApplyTemplate(object template, object value)
        {
            StringBuilder result = new StringBuilder();
            char[] characters = ((string)template).ToCharArray();
            for (int charIndex = 0; charIndex < characters.Count(); charIndex++)
            {
                char c = characters[charIndex];
                if (c == '#')
                {
                    result.Append(value);
                    continue;
                }
                if (c == '\\')
                {
                    charIndex++;
                    if (charIndex < characters.Count())
                        result.Append(characters[charIndex]);
                    continue;
                }
                result.Append(characters[charIndex]);
            }

            return result.ToString();
        }

        /// <summary>
        /// Releases the designer components container before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
