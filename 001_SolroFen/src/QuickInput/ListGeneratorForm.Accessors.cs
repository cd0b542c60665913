/*
 * Static helpers on the partial ListGeneratorForm, each of which takes its target as a plain
 * object, casts it to one WinForms or application type, and reads, writes or calls exactly one
 * member. Because arguments arrive untyped, a wrong argument type fails only at run time with
 * InvalidCastException, and a null target passes the cast and then throws NullReferenceException
 * on member access. The helpers keep no state and do not call one another, so a caller must pair
 * them: a getter such as GetColumns or GetTableRowStyles yields a collection that only the
 * matching add helper can use. Roughly, the helpers cover layout setup, then the EndInit,
 * ResumeLayout and PerformLayout finish, then grid, dialog and binding work at run time. Each
 * method is marked NoInlining, so the JIT never folds it into its caller.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolroFen.QuickInput
{
    public partial class ListGeneratorForm :  Form
    {
        /// <summary>
        /// When true, the grid shows the extra new row at the bottom, and that row has no bound
        /// item until the user commits it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToAddRows(object target, bool value)
        {
            ((DataGridView)target).AllowUserToAddRows = value;
        }

        /// <summary>
        /// Controls whether the Delete key removes the selected rows. Rows can still be removed in
        /// code, for example through a BindingSource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToDeleteRows(object target, bool value)
        {
            ((DataGridView)target).AllowUserToDeleteRows = value;
        }

        /// <summary>
        /// Turns off or allows dragging row borders to change row height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToResizeRows(object target, bool value)
        {
            ((DataGridView)target).AllowUserToResizeRows = value;
        }

        /// <summary>
        /// Reads SystemColors.Window at each call, so the value follows the current system color
        /// scheme rather than a fixed color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWindowColor()
        {
            return SystemColors.Window;
        }

        /// <summary>
        /// BackgroundColor fills only the grid area that no cells cover, such as the space below
        /// the last row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackgroundColor(object target, Color value)
        {
            ((DataGridView)target).BackgroundColor = value;
        }

        /// <summary>
        /// The size mode decides whether header height is fixed, user-resizable or fitted to the
        /// header content.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnHeadersHeightSizeMode(object target, DataGridViewColumnHeadersHeightSizeMode value)
        {
            ((DataGridView)target).ColumnHeadersHeightSizeMode = value;
        }

        /// <summary>
        /// Returns the DataGridViewColumnCollection typed as object. AddColumnRange and AddColumn
        /// cast it back, so only their output should be passed to them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumns(object target)
        {
            return ((DataGridView)target).Columns;
        }

        /// <summary>
        /// The value must really be a DataGridViewColumn[]; an object[] holding columns still fails
        /// the cast, because array covariance does not convert downward.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddColumnRange(object target, object value)
        {
            ((DataGridViewColumnCollection)target).AddRange((DataGridViewColumn[])value);
        }

        /// <summary>
        /// Like the other cell style setters, this only changes the style object; it takes effect
        /// once the style is assigned through SetGridDefaultCellStyle or SetBandDefaultCellStyle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleAlignment(object target, DataGridViewContentAlignment value)
        {
            ((DataGridViewCellStyle)target).Alignment = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleBackColor(object target, Color value)
        {
            ((DataGridViewCellStyle)target).BackColor = value;
        }

        /// <summary>
        /// Passes id through unchanged and returns the result as object, so callers that need text
        /// must cast it to string themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringById(int id)
        {
            return plSWX11tDssEN3Z9nX.BgUuQ6yxdlHgajZSRV.G2Vlo2tDfvS(id);
        }

        /// <summary>
        /// The value must be a Font or null; a null font makes the style inherit the font from the
        /// next style level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleFont(object target, object value)
        {
            ((DataGridViewCellStyle)target).Font = (Font)value;
        }

        /// <summary>
        /// Read at call time, like GetWindowColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetControlTextColor()
        {
            return SystemColors.ControlText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleForeColor(object target, Color value)
        {
            ((DataGridViewCellStyle)target).ForeColor = value;
        }

        /// <summary>
        /// Returns a fixed named color, so it does not follow the system theme.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetMoccasinColor()
        {
            return Color.Moccasin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleSelectionBackColor(object target, Color value)
        {
            ((DataGridViewCellStyle)target).SelectionBackColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleSelectionForeColor(object target, Color value)
        {
            ((DataGridViewCellStyle)target).SelectionForeColor = value;
        }

        /// <summary>
        /// DataGridViewTriState.True wraps long text onto several lines within a cell, and NotSet
        /// inherits the setting from the enclosing style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleWrapMode(object target, DataGridViewTriState value)
        {
            ((DataGridViewCellStyle)target).WrapMode = value;
        }

        /// <summary>
        /// The grid's DefaultCellStyle is the base for every cell; a band style set through
        /// SetBandDefaultCellStyle overrides it for one row or column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridDefaultCellStyle(object target, object value)
        {
            ((DataGridView)target).DefaultCellStyle = (DataGridViewCellStyle)value;
        }

        /// <summary>
        /// With DockStyle.Fill the parent's layout decides position and size, so any Location or
        /// Size set here is overridden at the next layout pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDock(object target, DockStyle value)
        {
            ((Control)target).Dock = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLocation(object target, Point value)
        {
            ((Control)target).Location = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMultiSelect(object target, bool value)
        {
            ((DataGridView)target).MultiSelect = value;
        }

        /// <summary>
        /// Identical in body to SetFormName; value must be a string or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object target, object value)
        {
            ((Control)target).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowHeadersVisible(object target, bool value)
        {
            ((DataGridView)target).RowHeadersVisible = value;
        }

        /// <summary>
        /// Selection mode and MultiSelect act together, for example FullRowSelect with MultiSelect
        /// false lets the user select one whole row at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectionMode(object target, DataGridViewSelectionMode value)
        {
            ((DataGridView)target).SelectionMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object target, Size value)
        {
            ((Control)target).Size = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabIndex(object target, int value)
        {
            ((Control)target).TabIndex = value;
        }

        /// <summary>
        /// With DataGridViewAutoSizeColumnMode.Fill, the column shares leftover width with other
        /// fill columns in proportion to FillWeight.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnAutoSizeMode(object target, DataGridViewAutoSizeColumnMode value)
        {
            ((DataGridViewColumn)target).AutoSizeMode = value;
        }

        /// <summary>
        /// The name must match a public property of the bound item type, or the column stays empty.
        /// GetColumnDataPropertyName reads the same value back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnDataPropertyName(object target, object value)
        {
            ((DataGridViewColumn)target).DataPropertyName = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnHeaderText(object target, object value)
        {
            ((DataGridViewColumn)target).HeaderText = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnName(object target, object value)
        {
            ((DataGridViewColumn)target).Name = (string)value;
        }

        /// <summary>
        /// Sets the number of layout columns; column styles are added separately through
        /// GetTableColumnStyles and AddTableColumnStyle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTableColumnCount(object target, int value)
        {
            ((TableLayoutPanel)target).ColumnCount = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableColumnStyles(object target)
        {
            return ((TableLayoutPanel)target).ColumnStyles;
        }

        /// <summary>
        /// Returns the zero-based index that the added style got in the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddTableColumnStyle(object target, object value)
        {
            return ((TableLayoutColumnStyleCollection)target).Add((ColumnStyle)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableControls(object target)
        {
            return ((TableLayoutPanel)target).Controls;
        }

        /// <summary>
        /// Places the control in a zero-based cell of the panel; for example column 1, row 0 is the
        /// second cell of the first row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTableControl(object target, object control, int column, int row)
        {
            ((TableLayoutControlCollection)target).Add((Control)control, column, row);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTableRowCount(object target, int value)
        {
            ((TableLayoutPanel)target).RowCount = value;
        }

        /// <summary>
        /// Paired with AddTableRowStyle in the same way as the column style helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableRowStyles(object target)
        {
            return ((TableLayoutPanel)target).RowStyles;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddTableRowStyle(object target, object value)
        {
            return ((TableLayoutRowStyleCollection)target).Add((RowStyle)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnHeadersVisible(object target, bool value)
        {
            ((DataGridView)target).ColumnHeadersVisible = value;
        }

        /// <summary>
        /// DataGridViewBand is the base of both DataGridViewRow and DataGridViewColumn, so this
        /// helper, like the other band helpers, accepts either.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandResizable(object target, DataGridViewTriState value)
        {
            ((DataGridViewBand)target).Resizable = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnWidth(object target, int value)
        {
            ((DataGridViewColumn)target).Width = value;
        }

        /// <summary>
        /// A band style overrides the grid default for that single row or column only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandDefaultCellStyle(object target, object value)
        {
            ((DataGridViewBand)target).DefaultCellStyle = (DataGridViewCellStyle)value;
        }

        /// <summary>
        /// A read-only band refuses editing for all its cells, whatever the grid's own ReadOnly
        /// setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandReadOnly(object target, bool value)
        {
            ((DataGridViewBand)target).ReadOnly = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlAutoSize(object target, bool value)
        {
            ((Control)target).AutoSize = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object target, object value)
        {
            ((Control)target).Font = (Font)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object target, object value)
        {
            ((Control)target).Text = (string)value;
        }

        /// <summary>
        /// Anchoring keeps the chosen edges at a fixed distance from the parent's edges when the
        /// parent resizes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAnchor(object target, AnchorStyles value)
        {
            ((Control)target).Anchor = value;
        }

        /// <summary>
        /// Setting Checked also updates CheckState, and the reverse holds for SetCheckState, so
        /// only the last value written counts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChecked(object target, bool value)
        {
            ((CheckBox)target).Checked = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckState(object target, CheckState value)
        {
            ((CheckBox)target).CheckState = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object target, bool value)
        {
            ((ButtonBase)target).UseVisualStyleBackColor = value;
        }

        /// <summary>
        /// Same body as GetFormControls; the result is a Control.ControlCollection for AddControl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlControls(object target)
        {
            return ((Control)target).Controls;
        }

        /// <summary>
        /// Adding a control that already has another parent moves it to this parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(object target, object value)
        {
            ((Control.ControlCollection)target).Add((Control)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFlatStyle(object target, FlatStyle value)
        {
            ((ButtonBase)target).FlatStyle = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMargin(object target, Padding value)
        {
            ((Control)target).Margin = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlMaximumSize(object target, Size value)
        {
            ((Control)target).MaximumSize = value;
        }

        /// <summary>
        /// FillWeight counts only relative to other fill columns: with weights 100 and 300 and 400
        /// pixels to fill, the columns get about 100 and 300 pixels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnFillWeight(object target, float value)
        {
            ((DataGridViewColumn)target).FillWeight = value;
        }

        /// <summary>
        /// The form's scale factor comes from dividing the current font or DPI dimensions by these
        /// design-time dimensions, once AutoScaleMode is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object target, SizeF value)
        {
            ((ContainerControl)target).AutoScaleDimensions = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContainerAutoScaleMode(object target, AutoScaleMode value)
        {
            ((ContainerControl)target).AutoScaleMode = value;
        }

        /// <summary>
        /// AutoSizeMode has an effect only when the form's AutoSize is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormAutoSizeMode(object target, AutoSizeMode value)
        {
            ((Form)target).AutoSizeMode = value;
        }

        /// <summary>
        /// ClientSize excludes the border and title bar, so the outer window ends up larger than
        /// this value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormClientSize(object target, Size value)
        {
            ((Form)target).ClientSize = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormControls(object target)
        {
            return ((Control)target).Controls;
        }

        /// <summary>
        /// Sizable border styles let the user resize the form, within the MinimumSize and
        /// MaximumSize limits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object target, FormBorderStyle value)
        {
            ((Form)target).FormBorderStyle = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlMinimumSize(object target, Size value)
        {
            ((Control)target).MinimumSize = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormName(object target, object value)
        {
            ((Control)target).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlPadding(object target, Padding value)
        {
            ((Control)target).Padding = value;
        }

        /// <summary>
        /// With false, the form opens without its own taskbar button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(object target, bool value)
        {
            ((Form)target).ShowInTaskbar = value;
        }

        /// <summary>
        /// StartPosition applies only when it is set before the form is first shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartPosition(object target, FormStartPosition value)
        {
            ((Form)target).StartPosition = value;
        }

        /// <summary>
        /// Ends the batch that a BeginInit call on the same ISupportInitialize object opened. The
        /// grid applies its deferred settings here, so this must come after all grid property
        /// setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitialization(object target)
        {
            ((System.ComponentModel.ISupportInitialize)target).EndInit();
        }

        /// <summary>
        /// With false, layout resumes without an immediate pass; PerformControlLayout then runs the
        /// pass explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object target, bool value)
        {
            ((Control)target).ResumeLayout(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object target)
        {
            ((Control)target).PerformLayout();
        }

        /// <summary>
        /// Same call as ResumeControlLayout, used for the form itself once its child controls are
        /// complete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object target, bool value)
        {
            ((Control)target).ResumeLayout(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object target)
        {
            ((Control)target).PerformLayout();
        }

        /// <summary>
        /// Returns null when the grid has no current cell, for example when it has no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentCell(object target)
        {
            return ((DataGridView)target).CurrentCell;
        }

        /// <summary>
        /// OwningColumn lets the caller find which column, and therefore which data property, the
        /// current cell belongs to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOwningColumn(object target)
        {
            return ((DataGridViewCell)target).OwningColumn;
        }

        /// <summary>
        /// Null when no row is current; callers must check before passing it to GetDataBoundItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentRow(object target)
        {
            return ((DataGridView)target).CurrentRow;
        }

        /// <summary>
        /// DataBoundItem is null for the new row and for rows of an unbound grid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataBoundItem(object target)
        {
            return ((DataGridViewRow)target).DataBoundItem;
        }

        /// <summary>
        /// Non-null only while a cell is in edit mode, for example the text box of a text cell
        /// during typing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEditingControl(object target)
        {
            return ((DataGridView)target).EditingControl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlText(object target)
        {
            return ((Control)target).Text;
        }

        /// <summary>
        /// Stores the string as given; a null value stays null and is not turned into an empty
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemPattern(object target, object value)
        {
            ((GenerationList)target).ItemPattern = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSeparator(object target, object value)
        {
            ((GenerationList)target).Separator = (string)value;
        }

        /// <summary>
        /// The argument says whether to select all cell content. The result is false when the grid
        /// cannot enter edit mode, for example because the cell is read-only or there is no current
        /// cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool BeginGridEdit(object target, bool value)
        {
            return ((DataGridView)target).BeginEdit(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListName(object target)
        {
            return ((GenerationList)target).Name;
        }

        /// <summary>
        /// String concatenation treats null as empty, so "list" + null gives "list" and null + null
        /// gives "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            return (string)first + (string)second;
        }

        /// <summary>
        /// Returns the index of the new column; unlike AddColumnRange, it takes a single column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddColumn(object target, object value)
        {
            return ((DataGridViewColumnCollection)target).Add((DataGridViewColumn)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAlias(object target, object value)
        {
            ((nJt3LuvUUlk71w9HWr)target).Alias = (string)value;
        }

        /// <summary>
        /// Visible reads false whenever an ancestor is hidden, even if this control's own flag is
        /// true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsControlVisible(object target)
        {
            return ((Control)target).Visible;
        }

        /// <summary>
        /// Comes from DataGridViewCellCancelEventArgs, which also carries the Cancel flag that
        /// SetCancel sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCancelEventRowIndex(object target)
        {
            return ((DataGridViewCellCancelEventArgs)target).RowIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCancelEventColumnIndex(object target)
        {
            return ((DataGridViewCellCancelEventArgs)target).ColumnIndex;
        }

        /// <summary>
        /// A band that belongs to no grid reports Index -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBandIndex(object target)
        {
            return ((DataGridViewBand)target).Index;
        }

        /// <summary>
        /// Setting Cancel to true in a cancel event such as CellBeginEdit stops the pending action,
        /// so the cell does not enter edit mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancel(object target, bool value)
        {
            ((System.ComponentModel.CancelEventArgs)target).Cancel = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnDataPropertyName(object target)
        {
            return ((DataGridViewColumn)target).DataPropertyName;
        }

        /// <summary>
        /// An empty prefix always matches, while a null target or prefix throws instead of
        /// returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringStartsWith(object target, object value, StringComparison comparison)
        {
            return ((string)target).StartsWith((string)value, comparison);
        }

        /// <summary>
        /// True after the user has changed the current cell without committing; pairing this with
        /// CommitGridEdit pushes a checkbox change into the cell at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsGridCurrentCellDirty(object target)
        {
            return ((DataGridView)target).IsCurrentCellDirty;
        }

        /// <summary>
        /// Writes the editing control's value into the cell under the given error contexts; it
        /// returns false when the value cannot be committed, for example when parsing fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CommitGridEdit(object target, DataGridViewDataErrorContexts value)
        {
            return ((DataGridView)target).CommitEdit(value);
        }

        /// <summary>
        /// Calls waGhU80RJv with no arguments and returns its result unchanged, as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedInstance()
        {
            return waGhU80RJv();
        }

        /// <summary>
        /// Blocks until the dialog closes, then returns how it closed; callers read GetFinderObject
        /// only afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object target)
        {
            return ((Form)target).ShowDialog();
        }

        /// <summary>
        /// Reads the finder form's Object property as is, so it may be null if the dialog was
        /// cancelled without a choice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFinderObject(object target)
        {
            return ((ObjectFinderForm)target).Object;
        }

        /// <summary>
        /// Returns the index of the added item; a bound grid gains a matching row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToBindingSource(object target, object value)
        {
            return ((BindingSource)target).Add(value);
        }

        /// <summary>
        /// Removes the item at the BindingSource's current position, which follows the grid's
        /// current row when the grid is bound to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveCurrentFromBindingSource(object target)
        {
            ((BindingSource)target).RemoveCurrent();
        }

        /// <summary>
        /// ColumnIndex is -1 when the event came from a row header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellEventColumnIndex(object target)
        {
            return ((DataGridViewCellEventArgs)target).ColumnIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object target)
        {
            return ((DataGridView)target).Rows;
        }

        /// <summary>
        /// RowIndex is -1 for column header cells, and GetRowAt must not receive that value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellEventRowIndex(object target)
        {
            return ((DataGridViewCellEventArgs)target).RowIndex;
        }

        /// <summary>
        /// An index outside the collection throws ArgumentOutOfRangeException. Reading a row
        /// through the indexer also unshares it, so the returned row can be changed safely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object target, int index)
        {
            return ((DataGridViewRowCollection)target)[index];
        }

        /// <summary>
        /// Returns the row's DataGridViewCellCollection typed as object; callers index into it to
        /// reach one cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCells(object target)
        {
            return ((DataGridViewRow)target).Cells;
        }
    }
}
