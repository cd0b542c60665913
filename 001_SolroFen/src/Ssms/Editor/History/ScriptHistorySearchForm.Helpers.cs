/*
 * Gathers one-statement pass-through methods that the rest of the ScriptHistorySearchForm partial
 * class can call instead of touching members directly. They fall into three groups: setters that
 * copy search choices into a ScriptHictorySearchSettings object, calls to the static
 * ScriptHistorySearchWorker to abort a search or read its progress, and thin wrappers over Windows
 * Forms members for layout, dialogs, tab controls, timers and key or mouse events. No method holds
 * state or checks its arguments, and every body is a single statement. Null arguments and
 * out-of-range values therefore reach the underlying member unchanged. All but the private
 * DisposeBase are static.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using NLog;
using SolroFen.Data;
using SolroFen.Utils;
using Timer = System.Windows.Forms.Timer;
using SolroFen.Settings;

namespace SolroFen.Ssms.Editor.History
{
    #region Class: ScriptHistorySearchForm

    /// <summary>
    /// ScriptHistorySearchForm
    /// </summary>
    public partial class ScriptHistorySearchForm : Form
    {
        /// <summary>
        /// Assigns with no validation, as do the other settings setters below, so the settings hold
        /// whatever combination of size and date values the caller passes.
        /// </summary>
        internal static void SetSearchMethod(ScriptHictorySearchSettings settings, SearchMethod value)
        {
            settings.SearchMethod = value;
        }

        internal static void SetRecentFilePathPatterns(ScriptHictorySearchSettings settings, string[] patterns)
        {
            settings.RecentFilePathPatterns = patterns;
        }

        internal static void SetFilePathSearchMethod(ScriptHictorySearchSettings settings, SearchMethod value)
        {
            settings.FilePathSearchMethod = value;
        }

        internal static void SetDateRange(ScriptHictorySearchSettings settings, DateRange dateRange)
        {
            settings.DateRange = dateRange;
        }

        internal static void SetTargetFiles(ScriptHictorySearchSettings settings, TargetFiles value)
        {
            settings.TargetFiles = value;
        }

        internal static void SetMinSizeSpecified(ScriptHictorySearchSettings settings, bool value)
        {
            settings.MinSizeSpecified = value;
        }

        /// <summary>
        /// Because the Value setter rejects anything outside the range, the returned number lies
        /// between the control's Minimum and Maximum.
        /// </summary>
        internal static decimal GetNumericValue(NumericUpDown numericUpDown)
        {
            return numericUpDown.Value;
        }

        /// <summary>
        /// Convert.ToInt64 rounds a decimal to the nearest integer, with ties going to the even
        /// neighbour: 1.5 becomes 2, 2.5 also becomes 2, and 3.7 becomes 4. A value beyond the long
        /// range throws OverflowException instead of wrapping.
        /// </summary>
        internal static long ToInt64(decimal value)
        {
            return Convert.ToInt64(value);
        }

        internal static void SetMinSize(ScriptHictorySearchSettings settings, long value)
        {
            settings.MinSize = value;
        }

        internal static void SetMaxSizeSpecified(ScriptHictorySearchSettings settings, bool value)
        {
            settings.MaxSizeSpecified = value;
        }

        internal static void SetMaxSize(ScriptHictorySearchSettings settings, long value)
        {
            settings.MaxSize = value;
        }

        internal static string AddSubTitle(string title, string subTitle)
        {
            return StringUtils.AddSubTitle(title, subTitle);
        }

        /// <summary>
        /// The Timer alias names the Windows Forms timer, whose Tick runs on the UI thread's
        /// message loop, so its handler may touch controls directly.
        /// </summary>
        internal static void StartTimer(Timer timer)
        {
            timer.Start();
        }

        /// <summary>
        /// Decimal multiplication throws OverflowException when the product leaves the decimal
        /// range rather than losing high digits; for example 1.5 times 1024 gives exactly 1536.0.
        /// </summary>
        internal static decimal Multiply(decimal left, decimal right)
        {
            return left * right;
        }

        internal static void AbortSearchWorker()
        {
            ScriptHistorySearchWorker.Abort();
        }

        /// <summary>
        /// With AutoCheck on, checking one radio button clears the others in the same parent
        /// container, so setting a single button to true is enough to change the selected option.
        /// </summary>
        internal static void SetRadioChecked(RadioButton radioButton, bool isChecked)
        {
            radioButton.Checked = isChecked;
        }

        internal static void SetDateRangeType(DateRange dateRange, DateRangeType value)
        {
            dateRange.Type = value;
        }

        internal static DateTime GetPickerValue(DateTimePicker picker)
        {
            return picker.Value;
        }

        internal static DateRangeType GetDateRangeType(DateRange dateRange)
        {
            return dateRange.Type;
        }

        /// <summary>
        /// DateTimePicker rejects values outside its MinDate and MaxDate with
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetPickerValue(DateTimePicker picker, DateTime value)
        {
            picker.Value = value;
        }

        internal static ToolStripItemCollection GetToolStripItems(ToolStrip toolStrip)
        {
            return toolStrip.Items;
        }

        /// <summary>
        /// The click handler is attached as the item is created, and the returned item lets the
        /// caller set further properties.
        /// </summary>
        internal static ToolStripItem AddToolStripItem(ToolStripItemCollection items, string text, Image image, EventHandler onClick)
        {
            return items.Add(text, image, onClick);
        }

        /// <summary>
        /// Subscribing with += adds to any existing handlers, so passing the same handler twice
        /// makes it run twice on each opening.
        /// </summary>
        internal static void AddOpeningHandler(ToolStripDropDown dropDown, CancelEventHandler handler)
        {
            dropDown.Opening += handler;
        }

        /// <summary>
        /// A null argument throws NullReferenceException here.
        /// </summary>
        internal static void DisposeObject(IDisposable disposable)
        {
            disposable.Dispose();
        }

        /// <summary>
        /// base.Dispose reaches the Form implementation directly, skipping any Dispose override
        /// declared in this class, so calling it from such an override does not recurse.
        /// </summary>
        private void DisposeBase(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout calls nest, and layout resumes only once every suspend has been matched by
        /// a ResumeLayout on the same control.
        /// </summary>
        internal static void SuspendControlLayout(Control control)
        {
            control.SuspendLayout();
        }

        /// <summary>
        /// BeginInit must be matched by EndInit on the same component; a NumericUpDown, for one,
        /// defers checking Value against Minimum and Maximum until EndInit.
        /// </summary>
        internal static void BeginInit(ISupportInitialize component)
        {
            component.BeginInit();
        }

        internal static void SuspendContainerLayout(Control control)
        {
            control.SuspendLayout();
        }

        internal static void SetTabAppearance(TabControl tabControl, TabAppearance appearance)
        {
            tabControl.Appearance = appearance;
        }

        internal static Control.ControlCollection GetControls(Control control)
        {
            return control.Controls;
        }

        internal static void AddControl(Control.ControlCollection controls, Control control)
        {
            controls.Add(control);
        }

        /// <summary>
        /// Dock and Anchor exclude each other: setting Dock to anything but None clears the
        /// anchoring, and setting Anchor resets Dock to None.
        /// </summary>
        internal static void SetDock(Control control, DockStyle dock)
        {
            control.Dock = dock;
        }

        internal static void SetLocation(Control control, Point location)
        {
            control.Location = location;
        }

        internal static void SetMultiline(TabControl tabControl, bool multiline)
        {
            tabControl.Multiline = multiline;
        }

        internal static void SetName(Control control, string name)
        {
            control.Name = name;
        }

        /// <summary>
        /// Valid indexes run from -1, meaning no selected tab, to TabCount minus 1.
        /// </summary>
        internal static void SetSelectedIndex(TabControl tabControl, int index)
        {
            tabControl.SelectedIndex = index;
        }

        internal static void SetSize(Control control, Size size)
        {
            control.Size = size;
        }

        internal static void SetTabIndex(Control control, int tabIndex)
        {
            control.TabIndex = tabIndex;
        }

        internal static void SetTabPageLocation(TabPage tabPage, Point location)
        {
            tabPage.Location = location;
        }

        internal static void SetTabPageTabIndex(TabPage tabPage, int tabIndex)
        {
            tabPage.TabIndex = tabIndex;
        }

        internal static void SetAnchor(Control control, AnchorStyles anchor)
        {
            control.Anchor = anchor;
        }

        internal static void SetGroupBoxTabStop(GroupBox groupBox, bool tabStop)
        {
            groupBox.TabStop = tabStop;
        }

        internal static void SetAutoSize(Control control, bool autoSize)
        {
            control.AutoSize = autoSize;
        }

        internal static void SetUseVisualStyleBackColor(ButtonBase button, bool value)
        {
            button.UseVisualStyleBackColor = value;
        }

        internal static void SetIncrement(NumericUpDown numericUpDown, decimal increment)
        {
            numericUpDown.Increment = increment;
        }

        /// <summary>
        /// Order matters with NumericUpDown ranges: lowering Maximum below Minimum also lowers
        /// Minimum, raising Minimum above Maximum also raises Maximum, and the current Value is
        /// pulled into the new range.
        /// </summary>
        internal static void SetMaximum(NumericUpDown numericUpDown, decimal maximum)
        {
            numericUpDown.Maximum = maximum;
        }

        internal static void SetMinimum(NumericUpDown numericUpDown, decimal minimum)
        {
            numericUpDown.Minimum = minimum;
        }

        internal static void SetTextAlign(UpDownBase upDown, HorizontalAlignment alignment)
        {
            upDown.TextAlign = alignment;
        }

        /// <summary>
        /// The setter throws ArgumentOutOfRangeException for a value outside Minimum and Maximum,
        /// so callers set the range first.
        /// </summary>
        internal static void SetNumericValue(NumericUpDown numericUpDown, decimal value)
        {
            numericUpDown.Value = value;
        }

        internal static void SetReadOnly(TextBoxBase textBox, bool readOnly)
        {
            textBox.ReadOnly = readOnly;
        }

        internal static void SetRadioTabStop(RadioButton radioButton, bool tabStop)
        {
            radioButton.TabStop = tabStop;
        }

        /// <summary>
        /// CustomFormat takes effect only while Format is DateTimePickerFormat.Custom.
        /// </summary>
        internal static void SetCustomFormat(DateTimePicker picker, string format)
        {
            picker.CustomFormat = format;
        }

        internal static void SetPickerFormat(DateTimePicker picker, DateTimePickerFormat format)
        {
            picker.Format = format;
        }

        internal static void SetMargin(Control control, Padding margin)
        {
            control.Margin = margin;
        }

        internal static void SetFlowDirection(FlowLayoutPanel panel, FlowDirection direction)
        {
            panel.FlowDirection = direction;
        }

        /// <summary>
        /// With an AutoScaleMode set, the form scales its controls by the ratio of the current font
        /// or DPI size to these dimensions.
        /// </summary>
        internal static void SetAutoScaleDimensions(ContainerControl container, SizeF dimensions)
        {
            container.AutoScaleDimensions = dimensions;
        }

        internal static void SetAutoScaleMode(ContainerControl container, AutoScaleMode mode)
        {
            container.AutoScaleMode = mode;
        }

        /// <summary>
        /// ClientSize excludes the border and title bar, so the outer form ends up larger than this
        /// size.
        /// </summary>
        internal static void SetClientSize(Form form, Size size)
        {
            form.ClientSize = size;
        }

        internal static Control.ControlCollection GetFormControls(Control control)
        {
            return control.Controls;
        }

        internal static void SetMaximizeBox(Form form, bool value)
        {
            form.MaximizeBox = value;
        }

        internal static void SetMinimizeBox(Form form, bool value)
        {
            form.MinimizeBox = value;
        }

        internal static void SetMinimumSize(Control control, Size size)
        {
            control.MinimumSize = size;
        }

        internal static void SetFormName(Control control, string name)
        {
            control.Name = name;
        }

        internal static void SetShowInTaskbar(Form form, bool value)
        {
            form.ShowInTaskbar = value;
        }

        /// <summary>
        /// Passing true lays out pending changes at once; false leaves them until PerformLayout or
        /// the next layout pass.
        /// </summary>
        internal static void ResumeContainerLayout(Control control, bool performLayout)
        {
            control.ResumeLayout(performLayout);
        }

        internal static void PerformContainerLayout(Control control)
        {
            control.PerformLayout();
        }

        internal static void EndInit(ISupportInitialize component)
        {
            component.EndInit();
        }

        internal static void ResumeControlLayout(Control control, bool performLayout)
        {
            control.ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(Control control)
        {
            control.PerformLayout();
        }

        /// <summary>
        /// KeyCode carries the key without modifier flags, so Ctrl+F reports Keys.F; the Control
        /// and Shift helpers below read the modifiers separately.
        /// </summary>
        internal static Keys GetKeyCode(KeyEventArgs e)
        {
            return e.KeyCode;
        }

        internal static void CloseForm(Form form)
        {
            form.Close();
        }

        internal static bool IsControlPressed(KeyEventArgs e)
        {
            return e.Control;
        }

        internal static bool IsShiftPressed(KeyEventArgs e)
        {
            return e.Shift;
        }

        /// <summary>
        /// GC.Collect forces a blocking collection of every generation, pausing the calling thread
        /// while it runs.
        /// </summary>
        internal static void CollectGarbage()
        {
            GC.Collect();
        }

        /// <summary>
        /// In a ToolStripDropDown Opening handler, setting Cancel to true keeps the drop-down from
        /// appearing.
        /// </summary>
        internal static void SetCancel(CancelEventArgs e, bool cancel)
        {
            e.Cancel = cancel;
        }

        internal static void HideControl(Control control)
        {
            control.Hide();
        }

        internal static int GetSearchProgress()
        {
            return ScriptHistorySearchWorker.Progress;
        }

        /// <summary>
        /// The single argument fills the {0} placeholder; a format that refers to {1} or higher
        /// throws FormatException, and a null format throws ArgumentNullException.
        /// </summary>
        internal static string FormatText(string format, object arg)
        {
            return string.Format(format, arg);
        }

        internal static void SetSelectedPath(FolderBrowserDialog dialog, string path)
        {
            dialog.SelectedPath = path;
        }

        internal static void SetShowNewFolderButton(FolderBrowserDialog dialog, bool value)
        {
            dialog.ShowNewFolderButton = value;
        }

        internal static void SetDescription(FolderBrowserDialog dialog, string description)
        {
            dialog.Description = description;
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes; the chosen folder can then be read with
        /// GetSelectedPath when the result is OK.
        /// </summary>
        internal static DialogResult ShowCommonDialog(CommonDialog dialog)
        {
            return dialog.ShowDialog();
        }

        internal static string GetSelectedPath(FolderBrowserDialog dialog)
        {
            return dialog.SelectedPath;
        }

        internal static string GetEditorHistoryPath(SolroFenSettings settings)
        {
            return settings.EditorHistoryPath;
        }

        /// <summary>
        /// Replaces each %NAME% with that environment variable's value, so %TEMP%\x becomes the
        /// temp folder followed by \x; names that are not defined stay in the text unchanged.
        /// </summary>
        internal static string ExpandVariables(string path)
        {
            return Environment.ExpandEnvironmentVariables(path);
        }

        internal static TabPage GetTabPage(TabControlEventArgs e)
        {
            return e.TabPage;
        }

        /// <summary>
        /// BeginInvoke queues the delegate on the control's UI thread and returns without waiting;
        /// it throws InvalidOperationException if no window handle exists to marshal through.
        /// </summary>
        internal static IAsyncResult BeginInvokeOn(Control control, Delegate method)
        {
            return control.BeginInvoke(method);
        }

        internal static MouseButtons GetMouseButton(MouseEventArgs e)
        {
            return e.Button;
        }

        /// <summary>
        /// GetTabRect throws ArgumentOutOfRangeException outside 0 to TabCount minus 1; the
        /// rectangle is in the tab control's client coordinates, matching a MouseEventArgs location
        /// raised by that same control.
        /// </summary>
        internal static Rectangle GetTabRectangle(TabControl tabControl, int index)
        {
            return tabControl.GetTabRect(index);
        }

        internal static Point GetMouseLocation(MouseEventArgs e)
        {
            return e.Location;
        }

        internal static int GetTabCount(TabControl tabControl)
        {
            return tabControl.TabCount;
        }

        /// <summary>
        /// The position is in the given control's client coordinates, not screen coordinates.
        /// </summary>
        internal static void ShowDropDown(ToolStripDropDown dropDown, Control control, Point position)
        {
            dropDown.Show(control, position);
        }

        internal static bool IsControlVisible(Control control)
        {
            return control.Visible;
        }

        internal static void SetSelectedTab(TabControl tabControl, TabPage tabPage)
        {
            tabControl.SelectedTab = tabPage;
        }

        /// <summary>
        /// Focus returns false when the control cannot take focus, for example while hidden or
        /// disabled.
        /// </summary>
        internal static bool FocusControl(Control control)
        {
            return control.Focus();
        }

        /// <summary>
        /// Selects the text in the combo box's edit portion, so the next keystroke replaces it.
        /// </summary>
        internal static void SelectAllText(ComboBox comboBox)
        {
            comboBox.SelectAll();
        }

        internal static decimal GetNumericMinimum(NumericUpDown numericUpDown)
        {
            return numericUpDown.Minimum;
        }
    }

    #endregion


}
