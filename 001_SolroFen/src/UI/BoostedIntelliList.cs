/*
 * Shows a tool-window list whose grid is filtered by the text the user types in the host's editor,
 * while a thread keyboard hook reroutes keystrokes to the form. The constructor stores the form in
 * the static ActiveKeyCapturingFormInstance so the static hook callback can forward each key press
 * and release to it with SendMessage. The form's KeyDown handler then decides, through
 * KeystrokeProcessed, whether the editor still receives the key. KeyUp refilters the grid, using
 * the text from the stored edit point to the caret as the auto-filter value. Initialize tears
 * everything down when the connection or window stops matching, the caret moves before the start
 * position, Escape or the cancel button is used, or an option checkbox changes.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.CommandBars;
using SolroFen.Data;
using SolroFen.UI.Grid;
using SolroFen.UI.Grid.Lists;
using Application = System.Windows.Forms.Application;
using Thread = System.Threading.Thread;
using Window = EnvDTE.Window;

namespace SolroFen.UI
{
    using Resources = SolroFen.Properties.Resources;

    /// <summary>
    /// Intellisense-like list form that filters its contents by the token typed in the editor.
    /// </summary>
    [Obsolete]
    public class BoostedIntelliList : Form
    {
        /// <summary>
        /// Windows hook type id for a thread-level keyboard hook, passed to SetWindowsHookEx.
        /// </summary>
        public const int WH_KEYBOARD = 2;
        /// <summary>
        /// Static so KeyboardHookProc, which has no instance, can reach the form that receives the
        /// forwarded keys; the constructor sets it, so the most recently built form wins.
        /// </summary>
        public static BoostedIntelliList ActiveKeyCapturingFormInstance;

        #region UI Controls

        private CheckBox chkBxUseLike;
        private CheckBox chkCanEditServer;
        private CheckBox chkFinalizeFiltering;
        private CheckBox chkUseWildcardChars;

        #region IComponent Container

        private System.ComponentModel.IContainer components;

        #endregion

        private Button btnNavigateNow;
        private Label lblServerFilter;
        private DataGridView rvwResultGrid;
        private TableLayoutPanel tableLayoutPanel1;

        #endregion

        private readonly SmartReadOnlyGridController _gridController;
        private readonly BindingList<SuperObjectInfo> _objectsList = new BindingList<SuperObjectInfo>();
        private EditPoint _editPoint = null;
        private Window _window;
        /// <summary>
        /// Caret character offset where filtering started; -1 means no list session is active.
        /// </summary>
        private int _initialXPosition = -1;
        private UIConnectionInfo _uiConnectionInfo;
        private BindingListAgent _boundListController;
        private TextSelection _textSelection;

        private CommandBarButton ButtonShowIntelliListCommand;
        /// <summary>
        /// Static because KeyboardHookProc passes it to CallNextHookEx; 0 means no hook is
        /// installed.
        /// </summary>
        private static int _hookId;
        //It's important since its garbage collected otherwise!!!
        private HookProc _keyboardHookHandleDelegateResolver;
        /// <summary>
        /// Set by KeyDownHandler while KeyboardHookProc's SendMessage call is still running, then
        /// read by the hook to choose whether to swallow the key.
        /// </summary>
        public bool KeystrokeProcessed;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoostedIntelliList()
        {
            // Must run first, because the grid controller built below needs rvwResultGrid, which
            // is created here.
            InitializeComponent();

            ActiveKeyCapturingFormInstance = this;

            KeyUp += new KeyEventHandler(KeyUpHandler);
            KeyDown += new KeyEventHandler(KeyDownHandler);

            _boundListController = new BindingListAgent(_objectsList);
            _gridController = new SmartReadOnlyGridController(rvwResultGrid, _boundListController);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadTextSelection(TextSelection selection)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FilterListForCurrentToken()
        {
            string tokenToSearch;

            // The null check on _textSelection inside IsServerMatch runs first, which keeps the
            // ActivePoint access after it from running on a cleared session. Example: with
            // _initialXPosition 40, backspacing to offset 38 closes the list.
            if (!IsServerMatch()
                || _textSelection.ActivePoint.AbsoluteCharOffset < _initialXPosition
                || _editPoint == null)
            {
                Initialize();
                return false;
            }

            // The token is everything between the edit point and the caret, so it grows and
            // shrinks as the user types or deletes.
            tokenToSearch = (string) _editPoint.GetText(_textSelection.ActivePoint);

            _gridController.SetAutoFilterCellValue(Resources.columntText_Split, tokenToSearch);

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsServerMatch()
        {
            if (_uiConnectionInfo == null
                || _textSelection == null
                || _window == null)
                return false;

            // check if the active window matches the one we're keen in tracking.
            if (_textSelection.Parent.Parent.ActiveWindow != _window)
                return false;

            var activeContext = ServiceCache.ScriptFactory.CurrentlyActiveWndConnectionInfo.UIConnectionInfo;

            // This returns true only when CompareTo reports no difference from the stored
            // connection.
            return activeContext.CompareTo(_uiConnectionInfo) == 0;
        }

        private void ResizeControlsAppropriately(bool fullMode, bool applyCurrentMode)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckedChanged_CheckedChanged(object sender, EventArgs e)
        {
            TextSelection selection = _textSelection;

            // Options changed, so the session is closed, and the old selection, saved above before
            // Initialize clears it, is reloaded.
            Initialize();
            LoadTextSelection(selection);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private StringCollection RequiredFontsForRVWListController()
        {
            // Returns a new, empty collection on every call.
            StringCollection fonts = new StringCollection();

            return fonts;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Initialize()
        {
            // Resets the form to its idle state: hidden, no command button, no hook, and no editor
            // context. The last step sets _initialXPosition back to -1.
            if (Visible)
                Hide();

            if (ButtonShowIntelliListCommand != null)
            {
                // The stored command is run once more before its reference is dropped, but only if
                // it is still enabled.
                if (ButtonShowIntelliListCommand.Enabled)
                    ButtonShowIntelliListCommand.Execute();

                ButtonShowIntelliListCommand = null;
            }

            UnHookKeyboard();

            _textSelection = null;
            _window = null;
            _uiConnectionInfo = null;
            _editPoint = null;
            _initialXPosition = -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void KeyUpHandler(object sender, KeyEventArgs e)
        {
            // Switches on KeyData, which includes modifiers, so only the exact combinations listed
            // skip refiltering (Ctrl+Space, but not Shift+Down).
            switch (e.KeyData)
            {
                case Keys.Tab:
                case Keys.Return:
                case Keys.ControlKey:
                case Keys.ShiftKey:
                case Keys.Menu:
                case Keys.Escape:
                case Keys.Space | Keys.Control:
                case Keys.Down:
                case Keys.Up:
                case Keys.Next:
                case Keys.Prior:
                    return;
            }

            // Keys typed while the grid itself has focus are navigation, not editor text, so they
            // do not change the filter.
            if (rvwResultGrid.Focused) return;

            FilterListForCurrentToken();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            // Cleared on every key down, so a key counts as handled only if one of the cases below
            // marks it.
            KeystrokeProcessed = false;

            // Tab/Return, Escape and the paging/arrow keys are marked processed so the hook keeps
            // them from the editor; other keys pass through.
            switch (e.KeyCode)
            {
                case Keys.Tab:
                case Keys.Return:
                    ResizeControlsAppropriately(false, false);
                    e.Handled = true;
                    KeystrokeProcessed = true;
                    break;

                case Keys.Escape:
                    Initialize();
                    KeystrokeProcessed = true;
                    break;

                case Keys.Next:
                case Keys.Prior:
                case Keys.Up:
                case Keys.Down:
                    e.Handled = true;
                    KeystrokeProcessed = true;
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HookKeyboard()
        {
            // Removes any previous hook first. If that removal fails, _hookId stays nonzero, and
            // the early return leaves the old hook in place.
            UnHookKeyboard();

            if (_hookId != 0)
                return;

            _keyboardHookHandleDelegateResolver = KeyboardHookProc;
            // Thread id plus a zero module handle scope the hook to the current UI thread only.
            _hookId = SetWindowsHookEx(WH_KEYBOARD,
                _keyboardHookHandleDelegateResolver,
                (IntPtr) 0,
                AppDomain.GetCurrentThreadId());

            if (_hookId == 0)
                MessageBox.Show(Resources.hookKeyboard_Error);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnHookKeyboard()
        {
            // Starts true so that, with no hook installed, _hookId is simply reset to 0.
            bool ret = true;

            if (_hookId != 0)
                ret = UnhookWindowsHookEx(_hookId);

            if (!ret)
            {
                MessageBox.Show(Resources.unhookKeyboard_Error);
                return;
            }

            _hookId = 0;
        }
          
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int KeyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            uint msg;

            // Only code 0 (HC_ACTION) carries a keystroke; every other code is passed along
            // untouched.
            if (nCode != 0)
                return CallNextHookEx(_hookId, nCode, wParam, lParam);

            if (ActiveKeyCapturingFormInstance == null) return CallNextHookEx(_hookId, nCode, wParam, lParam);

            // Bit 31 of lParam is the key transition flag: 0 means pressed (sent as WM_KEYDOWN,
            // 0x0100), 1 means released (WM_KEYUP, 0x0101).
            if ((lParam.ToInt32() & int.MinValue) == 0)
                msg = 0x0100;
            else
                msg = 0x0101;

            SendMessage((int) ActiveKeyCapturingFormInstance.Handle, msg, wParam.ToInt32(), lParam.ToInt32());

            // Returning 1 swallows the key. On a release, KeyUpHandler leaves the flag as set by
            // the matching key down, so the release of a handled key is swallowed too.
            return ActiveKeyCapturingFormInstance.KeystrokeProcessed
                ? 1
                : CallNextHookEx(_hookId, nCode, wParam, lParam);
        }

        /// <summary>
        /// Signature the native hook calls back with; any instance must be kept referenced for as
        /// long as the hook is installed.
        /// </summary>
        public delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll",
            EntryPoint = "SetWindowsHookEx",
            CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll",
            EntryPoint = "UnhookWindowsHookEx",
            CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern bool UnhookWindowsHookEx(int idHook);

        [DllImport("user32.dll",
            EntryPoint = "CallNextHookEx",
            CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern int CallNextHookEx(int idHook, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(int hWnd, uint Msg, long wParam, long lParam);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Grid spans all 7 columns of row 0. Row 1, fixed at 25 px, holds the label, the
        /// checkboxes and the button. The button is the form's CancelButton, and its Click runs
        /// btnCancel_Click, which calls Initialize. Every checkbox shares
        /// CheckedChanged_CheckedChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            rvwResultGrid = new System.Windows.Forms.DataGridView();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            btnNavigateNow = new System.Windows.Forms.Button();
            chkFinalizeFiltering = new System.Windows.Forms.CheckBox();
            chkCanEditServer = new System.Windows.Forms.CheckBox();
            chkBxUseLike = new System.Windows.Forms.CheckBox();
            chkUseWildcardChars = new System.Windows.Forms.CheckBox();
            lblServerFilter = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize) rvwResultGrid).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // rvwResultGrid
            // 
            rvwResultGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode
                .AutoSize;
            tableLayoutPanel1.SetColumnSpan(rvwResultGrid, 7);
            rvwResultGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            rvwResultGrid.Location = new System.Drawing.Point(3, 3);
            rvwResultGrid.Name = Resources.rvwResultGrid_Name;
            rvwResultGrid.Size = new System.Drawing.Size(551, 236);
            rvwResultGrid.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 7;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute,
                56F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute,
                62F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute,
                67F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute,
                78F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute,
                83F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute,
                17F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute,
                95F));
            tableLayoutPanel1.Controls.Add(rvwResultGrid, 0, 0);
            tableLayoutPanel1.Controls.Add(btnNavigateNow, 6, 1);
            tableLayoutPanel1.Controls.Add(chkFinalizeFiltering, 4, 1);
            tableLayoutPanel1.Controls.Add(chkCanEditServer, 3, 1);
            tableLayoutPanel1.Controls.Add(chkBxUseLike, 2, 1);
            tableLayoutPanel1.Controls.Add(chkUseWildcardChars, 1, 1);
            tableLayoutPanel1.Controls.Add(lblServerFilter, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = Resources.tableLayoutPanel1_Name;
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.Size = new System.Drawing.Size(557, 267);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // btnNavigateNow
            // 
            btnNavigateNow.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnNavigateNow.Dock = System.Windows.Forms.DockStyle.Fill;
            btnNavigateNow.Location = new System.Drawing.Point(366, 245);
            btnNavigateNow.Name = Resources.btnNavigateNow_Name;
            btnNavigateNow.Size = new System.Drawing.Size(188, 19);
            btnNavigateNow.TabIndex = 1;
            btnNavigateNow.Text = Resources.btnNavigateNow_Text;
            btnNavigateNow.UseVisualStyleBackColor = true;
            btnNavigateNow.Click += new System.EventHandler(btnCancel_Click);
            // 
            // chkFinalizeFiltering
            // 
            chkFinalizeFiltering.AutoSize = true;
            chkFinalizeFiltering.Dock = System.Windows.Forms.DockStyle.Fill;
            chkFinalizeFiltering.Location = new System.Drawing.Point(266, 245);
            chkFinalizeFiltering.Name = Resources.chkFinalizeFiltering_Name;
            chkFinalizeFiltering.Size = new System.Drawing.Size(77, 19);
            chkFinalizeFiltering.TabIndex = 5;
            chkFinalizeFiltering.Text = Resources.chkFinalizeFiltering_Text;
            chkFinalizeFiltering.UseVisualStyleBackColor = true;
            chkFinalizeFiltering.CheckedChanged += new System.EventHandler(CheckedChanged_CheckedChanged);
            // 
            // chkCanEditServer
            // 
            chkCanEditServer.AutoSize = true;
            chkCanEditServer.Dock = System.Windows.Forms.DockStyle.Fill;
            chkCanEditServer.Location = new System.Drawing.Point(188, 245);
            chkCanEditServer.Name = Resources.chkCanEditServer_Name;
            chkCanEditServer.Size = new System.Drawing.Size(72, 19);
            chkCanEditServer.TabIndex = 4;
            chkCanEditServer.Text = Resources.chkCanEditServer_Text;
            chkCanEditServer.UseVisualStyleBackColor = true;
            chkCanEditServer.CheckedChanged += new System.EventHandler(CheckedChanged_CheckedChanged);
            // 
            // chkBxUseLike
            // 
            chkBxUseLike.AutoSize = true;
            chkBxUseLike.Dock = System.Windows.Forms.DockStyle.Fill;
            chkBxUseLike.Location = new System.Drawing.Point(121, 245);
            chkBxUseLike.Name = Resources.chkUseLike_Name;
            chkBxUseLike.Size = new System.Drawing.Size(61, 19);
            chkBxUseLike.TabIndex = 3;
            chkBxUseLike.Text = Resources.chkUseLike_Text;
            chkBxUseLike.UseVisualStyleBackColor = true;
            chkBxUseLike.CheckedChanged += new System.EventHandler(CheckedChanged_CheckedChanged);
            // 
            // chkUseWildcardChars
            // 
            chkUseWildcardChars.AutoSize = true;
            chkUseWildcardChars.Dock = System.Windows.Forms.DockStyle.Fill;
            chkUseWildcardChars.Location = new System.Drawing.Point(59, 245);
            chkUseWildcardChars.Name = Resources.chkUseWildcardChars_Name;
            chkUseWildcardChars.Size = new System.Drawing.Size(56, 19);
            chkUseWildcardChars.TabIndex = 2;
            chkUseWildcardChars.Text = Resources.chkUseWildcardChars_Text;
            chkUseWildcardChars.UseVisualStyleBackColor = true;
            chkUseWildcardChars.CheckedChanged += new System.EventHandler(CheckedChanged_CheckedChanged);
            // 
            // lblServerFilter
            // 
            lblServerFilter.AutoSize = true;
            lblServerFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            lblServerFilter.Location = new System.Drawing.Point(3, 242);
            lblServerFilter.Name = Resources.lblServerFilter_Name;
            lblServerFilter.Size = new System.Drawing.Size(50, 25);
            lblServerFilter.TabIndex = 6;
            lblServerFilter.Text = Resources.lblServerFilter_Text;
            // 
            // intelliSenseList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnNavigateNow;
            ClientSize = new System.Drawing.Size(557, 267);
            ControlBox = false;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = Resources.form_Name;
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            ((System.ComponentModel.ISupportInitialize) rvwResultGrid).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
