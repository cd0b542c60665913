using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Services.Parser;

namespace SolroFen.Features.Intellisense
{
    /// <summary>
    /// Joins the designer part (ColumnsOrganizerForm.cs) with its caller, IntellisenseService: the
    /// controls the designer creates, the model's tables and select list bound to its grids, and
    /// the two results the service reads. The editing handlers (ColumnsOrganizerForm.2.cs) call
    /// obfuscated methods that no file holds, so they stay out of the build and the grids are
    /// shown as bound.
    /// </summary>
    public partial class ColumnsOrganizerForm
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel_Middle;
        private TableLayoutPanel tableLayoutPanel_UserInputs;
        private TextBox textBox_Filter;
        private Label label_Filter;
        private Button button_Save;
        private Label label_MiddleHeader;
        private DataGridView dataGridView_Middle;
        private DataGridViewTextBoxColumn column_MiddleName;
        private BindingSource bindingSource_Middle;
        private FlowLayoutPanel flowLayoutPanel_Messages;
        private Button button_Middle;
        private DataGridView dataGridView_Left;
        private DataGridViewCheckBoxColumn column_LeftCheck;
        private DataGridViewTextBoxColumn column_LeftName;
        private DataGridViewCheckBoxColumn column_LeftOption;
        private BindingSource bindingSource_Left;
        private TableLayoutPanel tableLayoutPanel_Left;
        private Label label_LeftHeader;
        private TableLayoutPanel tableLayoutPanel_Right;
        private Label label_RightHeader;
        private DataGridView dataGridView_Right;
        private DataGridViewTextBoxColumn column_RightName;
        private BindingSource bindingSource_Right;
        private FlowLayoutPanel flowLayoutPanel_Right;
        private Button button_Right;
        private TableLayoutPanel tableLayoutPanel_Bottom;
        private Button button_OK;
        private Button button_Cancel;
        private CheckBox checkBox_Option;
        private FlowLayoutPanel flowLayoutPanel_Left;
        private Button button_Left;
        private SizeF AutoScaleDimensions;
        private Size ClientSize;
        private Padding Margin;
        private Size MinimumSize;

        public ColumnsOrganizerForm(ColumnsOrganizerModel model)
        {
            InitializeComponent();
            bindingSource_Left.DataSource = model.Tables.Select(it => new TableModel(it)).ToList();
            bindingSource_Right.DataSource = model.QuerySpecification.GetObjectProperty(ModelCode.SelectList)
                .GetObjectCollectionProperty(ModelCode.ChildCompartments).Select(it => it.Sql).ToList();
        }

        /// <summary>
        /// The output columns, in the order of the right grid, as the new select list.
        /// </summary>
        public string OutputColumnsText => string.Join(", ", bindingSource_Right.List.Cast<string>());

        /// <summary>
        /// Whether the query is formatted after the select list is replaced.
        /// </summary>
        public bool Format => checkBox_Option.Checked;

        /// <summary>
        /// The save button's image is not in the tree: a blank one of its size.
        /// </summary>
        private static Image GetSaveButtonImage()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Hidden string (obfuscator's table); the stand-in gives a placeholder made from the id.
        /// </summary>
        private static string GetString(int id)
        {
            return TvuJTn1lOliRmB13sq.swaOlMX9j2hE9qv5kK.OcjH1LwbVng(id);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }
    }
}
