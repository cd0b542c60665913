/*
 * Provides a floating "Find in Results Grid" dialog that searches the grids of the active editor.
 * A button click goes through AbortSearchOrRun and then into RunSearch, which hands the query, the
 * options and a GridNavigator to GridSearchWorker. The worker reports matches and completion to a
 * recipient object. While a search runs, activeRecipient and progressTimer hold its state, and
 * UpdateButtons turns the triggering button into an abort button. The dialog's options and recent
 * search strings are loaded from AppSettings at construction and written back before every
 * settings flush.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Settings;
using SolroFen.Statistics;
using SolroFen.UI;
using SolroFen.Utils;
using SolroFen.Win32;

namespace SolroFen.Ssms.Editor.Search
{
    public class GridSearchForm : Form
    {
        /// <summary>
        /// Key under which GridSearchSettings are taken from and put into AppSettings.
        /// </summary>
        const string SETTINGS_KEY = "FindInGridForm.Options";

        /// <summary>
        /// Recipient of the search in progress, or null when none runs; it is set in RunSearch and
        /// cleared in the worker's completion callback.
        /// </summary>
        private GridSearchRecipient activeRecipient;
        /// <summary>
        /// Ticks every 100 ms during a search to write the progress percentage onto the abort
        /// button.
        /// </summary>
        private readonly Timer progressTimer;

        private IContainer components = null;
        private Label searchTextLabel;
        private ComboBox searchCombo;
        private Label searchScopeLabel;
        private Button searchNextButton;
        private Button searchPreviousButton;
        private Button findAllButton;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox useWildcardsCheckbox;
        private Label searchDirectionLabel;
        private FlowLayoutPanel flowLayoutPanel1;
        private RadioButton searchColumnByColumnRadio;
        private RadioButton searchRowByRowRadio;
        private FlowLayoutPanel flowLayoutPanel2;
        private RadioButton searchCurrentGridRadio;
        private RadioButton searchAllGridsRadio;
        private RadioButton searchCurGridSelectionRadio;
        private TabControl tabControl;
        private TabPage searchPage;
        private FlowLayoutPanel tableLayoutPanel3;
        private CheckBox matchCaseCheckbox;

        /// <summary>
        /// The settings are applied after the controls exist, and UpdateButtons runs last so the
        /// buttons already reflect GridSearchWorker.InProgress when the form first appears.
        /// </summary>
        public GridSearchForm()
        {
            InitializeComponent();
            Icon = Properties.Resources.MainIcon;

            // make the main window the owner of this form
            NativeMethods.SetWindowLong(Handle, -8, Dte.Instance.MainWindow.HWnd);

            // KeyPreview lets OnFormKeyDown see Escape and the Ctrl+Shift shortcuts even when a
            // child control has focus.
            KeyPreview = true;
            KeyDown += OnFormKeyDown;
            Closing += OnFormClosing;
            searchCombo.TextChanged += OnSearchTextChanged;

            progressTimer = new Timer();
            progressTimer.Interval = 100;
            progressTimer.Tick += OnProgressTimerTick;

            searchNextButton.Click += OnSearchNextClick;
            searchPreviousButton.Click += OnSearchPreviousClick;
            findAllButton.Click += OnFindAllClick;
            tabControl.Selected += OnTabSelected;
            tabControl.MouseClick += OnTabControlMouseClick;
            VisibleChanged += OnFormVisibleChanged;

            // Load/Save the settings
            ApplySettings(AppSettings.Instance.Take<GridSearchSettings>(SETTINGS_KEY) 
                ?? GridSearchSettings.Default);
            AppSettings.Instance.BeforeFlush += StoreSettings;

            UpdateButtons();
        }

        public static void EnsureDisplayed()
        {
            // Reuses the first GridSearchForm found in Application.OpenForms and only creates a
            // new one when none is found.
            var existing = Application.OpenForms
                .Cast<Form>()
                .FirstOrDefault(e => e is GridSearchForm) ?? new GridSearchForm();
            existing.Show();
        }

        private void UpdateButtons()
        {
            // The three search buttons are visible only on the Search tab and usable only when no
            // search is running.
            bool searchPageActive = (tabControl.SelectedTab == searchPage);

            searchNextButton.Visible = searchPageActive;
            searchNextButton.Enabled = !GridSearchWorker.InProgress;

            searchPreviousButton.Visible = searchPageActive;
            searchPreviousButton.Enabled = !GridSearchWorker.InProgress;

            findAllButton.Visible = searchPageActive;
            findAllButton.Enabled = !GridSearchWorker.InProgress;

            // This must come after the three assignments above: the recipient's abort button is
            // one of those buttons, so this re-enables just the button that started the running
            // search while the others stay disabled.
            if (activeRecipient != null)
            {
                activeRecipient.AbortButton.Enabled = GridSearchWorker.InProgress;
                activeRecipient.AbortButton.Visible = true;
            }
        }

        /// <summary>
        /// Applies previously stored settings to the dialogue UI elements.
        /// </summary>
        /// <param name="settings">Struct containing all required setting values.</param>
        public void ApplySettings(GridSearchSettings settings)
        {
            string[] recentSearchStrings = settings.RecentSearchStrings;
            searchCombo.DataSource = recentSearchStrings;
            matchCaseCheckbox.Checked = settings.MatchCase;
            useWildcardsCheckbox.Checked = settings.UseWildcards;
            SelectScope(settings.Scope);
            SelectOrder(settings.Order);
        }

        /// <summary>
        /// Gathers setting values from the dialogue UI elements.
        /// </summary>
        public GridSearchSettings BuildSettings()
        {
            GridSearchSettings details = new GridSearchSettings();
            // The cast requires DataSource to hold a string array, which ApplySettings and
            // RunSearch always assign.
            details.RecentSearchStrings = (string[])searchCombo.DataSource;
            details.MatchCase = matchCaseCheckbox.Checked;
            details.UseWildcards = useWildcardsCheckbox.Checked;
            details.Scope = ChosenSearchScope;
            details.Order = ChosenTraverseOrder;
            return details;
        }

        /// <summary>
        /// A running search is never queued behind a new one; the click that would start a search
        /// aborts the current one instead.
        /// </summary>
        private static void AbortSearchOrRun(Action action)
        {
            if (GridSearchWorker.InProgress)
            {
                GridSearchWorker.Abort();
                return;
            }

            action();
        }

        private void RunSearch(bool selectMatch, bool forward, StartingPosition startingPosition, GridSearchRecipient recipient)
        {
            // The usage counter is recorded before validation, so invalid attempts are counted
            // too.
            FeatureCounters.Instance.FeatureInvoked(Feature.FindInResultsGrid);

            var editor = EditorObject.CreateFrom(ShellUtilities.GetCurrentDocumentFrame());
            if (null == editor)
            {
                MessageForm.Show(this, "There is no active editor.", "Find in Results Grid");
            }
            else if (searchCombo.Text.Length == 0)
            {
                MessageForm.Show(this, "Please enter the text to search for.", "Find in Results Grid");
            }
            else
            {
                activeRecipient = recipient;
                // The busy message is appended to the window title and taken off again in the
                // completion callback.
                Text = StringUtils.AddSubTitle(Text, recipient.BusyMessage);
                progressTimer.Start();

                // The progress timer overwrites the abort button's caption with "Abort (n%)", so
                // the original caption is kept here and restored when the worker completes.
                string abortButtonOriginalText = recipient.AbortButton.Text;

                GridSearchWorker.Do(
                    searchCombo.Text,
                    matchCaseCheckbox.Checked,
                    useWildcardsCheckbox.Checked,
                    new GridNavigator(editor, ChosenSearchScope, forward, ChosenTraverseOrder, startingPosition),
                    selectMatch,
                    recipient.OnMatch,
                    ex =>
                    {
                        // Completion resets the per-search state, restores the title and caption,
                        // and lets the recipient finish its own work before the buttons are
                        // re-evaluated and any exception message is shown.
                        activeRecipient = null;
                        Text = StringUtils.RemoveSubTitle(Text, recipient.BusyMessage);
                        progressTimer.Dispose();
                        recipient.AbortButton.Text = abortButtonOriginalText;
                        recipient.OnComplete();
                        UpdateButtons();

                        if (ex != null)
                        {
                            MessageForm.Show(this, ex.Message, "Find in Results Grid");
                        }
                    });
            }

            // Moves the current text to the front of the history, drops its earlier occurrence and
            // keeps at most 30 entries, for example "b","a","c" searched with "a" becomes
            // "a","b","c".
            string searchText = searchCombo.Text;
            var previousSearchStrings = (string[])searchCombo.DataSource;
            searchCombo.DataSource = new[] { searchText }.Concat(previousSearchStrings.Except(new[] {searchText})).Take(30).ToArray();

            UpdateButtons();
        }

        private void SelectScope(GridDataScope scope)
        {
            // Each radio is set to whether it matches the scope, so the matching one ends up
            // checked.
            searchCurrentGridRadio.Checked = (scope == GridDataScope.CurrentGrid);
            searchAllGridsRadio.Checked = (scope == GridDataScope.AllGrids);
            searchCurGridSelectionRadio.Checked = (scope == GridDataScope.CurrentGridSelection);
        }

        private void SelectOrder(GridTraverseOrder order)
        {
            searchColumnByColumnRadio.Checked = (order == GridTraverseOrder.ColumnByColumn);
            searchRowByRowRadio.Checked = (order == GridTraverseOrder.RowByRow);
        }

        private GridDataScope ChosenSearchScope
        {
            get
            {
                // Unless the current-grid or all-grids radio is checked, the result falls back to
                // CurrentGridSelection.
                if (searchCurrentGridRadio.Checked)
                {
                    return GridDataScope.CurrentGrid;
                }
                if (searchAllGridsRadio.Checked)
                {
                    return GridDataScope.AllGrids;
                }
                return GridDataScope.CurrentGridSelection;
            }
        }

        private GridTraverseOrder ChosenTraverseOrder
        {
            // Only the column radio is tested; any other state means RowByRow.
            get { return searchColumnByColumnRadio.Checked ? GridTraverseOrder.ColumnByColumn : GridTraverseOrder.RowByRow; }
        }

        /// <summary>
        /// Builds the right-click menu for a results tab; tabIndex is captured as it is when the
        /// menu is built.
        /// </summary>
        ContextMenuStrip CreateResultsTabMenu(int tabIndex)
        {
            ContextMenuStrip menu = new ContextMenuStrip();

            menu.Items.Add("Close", null, (s, e) => 
                {
                    var tabPage = tabControl.TabPages[tabIndex];
                    tabControl.TabPages.Remove(tabPage);
                    tabPage.Dispose();
                }
            );

            menu.Opening += (s, e) =>
                            {
                                // the tab receiving the running search cannot be closed
                                bool canClose = true;

                                // Only a find-all recipient owns a results tab, so during a
                                // find-next search every results tab stays closable.
                                var recipient = activeRecipient as GridSearchFindAllRecipient;
                                if ((null != recipient) && (tabControl.TabPages.IndexOf(recipient.Tab) == tabIndex))
                                {
                                    canClose = false;
                                }

                                ((ContextMenuStrip)s).Enabled = canClose;
                            };

            return menu;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a five-row table of 28-pixel rows for the text, case, wildcard, scope and
        /// direction options on the Search tab, with the three search buttons docked below it,
        /// flowing right to left.
        /// </summary>
        private void InitializeComponent()
        {
            useWildcardsCheckbox = new CheckBox();
            searchTextLabel = new Label();
            searchCombo = new ComboBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            searchDirectionLabel = new Label();
            flowLayoutPanel1 = new FlowLayoutPanel();
            searchRowByRowRadio = new RadioButton();
            searchColumnByColumnRadio = new RadioButton();
            searchScopeLabel = new Label();
            flowLayoutPanel2 = new FlowLayoutPanel();
            searchCurrentGridRadio = new RadioButton();
            searchAllGridsRadio = new RadioButton();
            searchCurGridSelectionRadio = new RadioButton();
            matchCaseCheckbox = new CheckBox();
            searchNextButton = new Button();
            searchPreviousButton = new Button();
            findAllButton = new Button();
            tabControl = new TabControl();
            searchPage = new TabPage();
            tableLayoutPanel3 = new FlowLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            tabControl.SuspendLayout();
            searchPage.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // useWildcardsCheckbox
            // 
            useWildcardsCheckbox.Anchor = AnchorStyles.Left;
            useWildcardsCheckbox.AutoSize = true;
            useWildcardsCheckbox.Checked = true;
            useWildcardsCheckbox.CheckState = CheckState.Checked;
            useWildcardsCheckbox.Location = new System.Drawing.Point(68, 61);
            useWildcardsCheckbox.Name = "useWildcardsCheckbox";
            useWildcardsCheckbox.Size = new System.Drawing.Size(476, 17);
            useWildcardsCheckbox.TabIndex = 3;
            useWildcardsCheckbox.Text = "Use wildcards";
            useWildcardsCheckbox.UseVisualStyleBackColor = true;
            // 
            // searchTextLabel
            // 
            searchTextLabel.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            searchTextLabel.AutoSize = true;
            searchTextLabel.Location = new System.Drawing.Point(3, 7);
            searchTextLabel.Name = "searchTextLabel";
            searchTextLabel.Size = new System.Drawing.Size(59, 13);
            searchTextLabel.TabIndex = 0;
            searchTextLabel.Text = "Find what:";
            // 
            // searchCombo
            // 
            searchCombo.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            searchCombo.Location = new System.Drawing.Point(68, 3);
            searchCombo.Name = "searchCombo";
            searchCombo.Size = new System.Drawing.Size(513, 21);
            searchCombo.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(searchCombo, 1, 0);
            tableLayoutPanel1.Controls.Add(searchTextLabel, 0, 0);
            tableLayoutPanel1.Controls.Add(searchDirectionLabel, 0, 4);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 1, 4);
            tableLayoutPanel1.Controls.Add(searchScopeLabel, 0, 3);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel2, 1, 3);
            tableLayoutPanel1.Controls.Add(useWildcardsCheckbox, 1, 2);
            tableLayoutPanel1.Controls.Add(matchCaseCheckbox, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel1.Size = new System.Drawing.Size(584, 140);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // searchDirectionLabel
            // 
            searchDirectionLabel.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            searchDirectionLabel.AutoSize = true;
            searchDirectionLabel.Location = new System.Drawing.Point(3, 119);
            searchDirectionLabel.Name = "searchDirectionLabel";
            searchDirectionLabel.Size = new System.Drawing.Size(59, 13);
            searchDirectionLabel.TabIndex = 6;
            searchDirectionLabel.Text = "Direction:";
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            flowLayoutPanel1.Controls.Add(searchRowByRowRadio);
            flowLayoutPanel1.Controls.Add(searchColumnByColumnRadio);
            flowLayoutPanel1.Location = new System.Drawing.Point(65, 115);
            flowLayoutPanel1.Margin = new Padding(0, 3, 0, 3);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(519, 22);
            flowLayoutPanel1.TabIndex = 7;
            // 
            // searchRowByRowRadio
            // 
            searchRowByRowRadio.AutoSize = true;
            searchRowByRowRadio.Checked = true;
            searchRowByRowRadio.Location = new System.Drawing.Point(3, 3);
            searchRowByRowRadio.Name = "searchRowByRowRadio";
            searchRowByRowRadio.Size = new System.Drawing.Size(86, 17);
            searchRowByRowRadio.TabIndex = 0;
            searchRowByRowRadio.TabStop = true;
            searchRowByRowRadio.Text = "Row by row";
            searchRowByRowRadio.UseVisualStyleBackColor = true;
            // 
            // searchColumnByColumnRadio
            // 
            searchColumnByColumnRadio.AutoSize = true;
            searchColumnByColumnRadio.Location = new System.Drawing.Point(95, 3);
            searchColumnByColumnRadio.Name = "searchColumnByColumnRadio";
            searchColumnByColumnRadio.Size = new System.Drawing.Size(113, 17);
            searchColumnByColumnRadio.TabIndex = 1;
            searchColumnByColumnRadio.Text = "Column by column";
            searchColumnByColumnRadio.UseVisualStyleBackColor = true;
            // 
            // searchScopeLabel
            // 
            searchScopeLabel.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            searchScopeLabel.AutoSize = true;
            searchScopeLabel.Location = new System.Drawing.Point(3, 91);
            searchScopeLabel.Name = "searchScopeLabel";
            searchScopeLabel.Size = new System.Drawing.Size(59, 13);
            searchScopeLabel.TabIndex = 4;
            searchScopeLabel.Text = "Scope:";
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            flowLayoutPanel2.Controls.Add(searchCurrentGridRadio);
            flowLayoutPanel2.Controls.Add(searchAllGridsRadio);
            flowLayoutPanel2.Controls.Add(searchCurGridSelectionRadio);
            flowLayoutPanel2.Location = new System.Drawing.Point(65, 87);
            flowLayoutPanel2.Margin = new Padding(0, 3, 0, 3);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new System.Drawing.Size(519, 22);
            flowLayoutPanel2.TabIndex = 5;
            // 
            // searchCurrentGridRadio
            // 
            searchCurrentGridRadio.AutoSize = true;
            searchCurrentGridRadio.Checked = true;
            searchCurrentGridRadio.Location = new System.Drawing.Point(3, 3);
            searchCurrentGridRadio.Name = "searchCurrentGridRadio";
            searchCurrentGridRadio.Size = new System.Drawing.Size(81, 17);
            searchCurrentGridRadio.TabIndex = 0;
            searchCurrentGridRadio.TabStop = true;
            searchCurrentGridRadio.Text = "Look in grid()";
            searchCurrentGridRadio.UseVisualStyleBackColor = true;
            // 
            // searchAllGridsRadio
            // 
            searchAllGridsRadio.AutoSize = true;
            searchAllGridsRadio.Location = new System.Drawing.Point(90, 3);
            searchAllGridsRadio.Name = "searchAllGridsRadio";
            searchAllGridsRadio.Size = new System.Drawing.Size(63, 17);
            searchAllGridsRadio.TabIndex = 1;
            searchAllGridsRadio.TabStop = true;
            searchAllGridsRadio.Text = "Look in all displayed grids";
            searchAllGridsRadio.UseVisualStyleBackColor = true;
            // 
            // searchCurGridSelectionRadio
            // 
            searchCurGridSelectionRadio.AutoSize = true;
            searchCurGridSelectionRadio.Location = new System.Drawing.Point(159, 3);
            searchCurGridSelectionRadio.Name = "searchCurGridSelectionRadio";
            searchCurGridSelectionRadio.Size = new System.Drawing.Size(128, 17);
            searchCurGridSelectionRadio.TabIndex = 2;
            searchCurGridSelectionRadio.TabStop = true;
            searchCurGridSelectionRadio.Text = "Look in current grid selection";
            searchCurGridSelectionRadio.UseVisualStyleBackColor = true;
            // 
            // matchCaseCheckbox
            // 
            matchCaseCheckbox.Anchor = AnchorStyles.Left;
            matchCaseCheckbox.AutoSize = true;
            matchCaseCheckbox.Location = new System.Drawing.Point(68, 33);
            matchCaseCheckbox.Name = "matchCaseCheckbox";
            matchCaseCheckbox.Size = new System.Drawing.Size(82, 17);
            matchCaseCheckbox.TabIndex = 2;
            matchCaseCheckbox.Text = "Match case";
            matchCaseCheckbox.UseVisualStyleBackColor = true;
            // 
            // searchNextButton
            // 
            searchNextButton.Location = new System.Drawing.Point(440, 3);
            searchNextButton.Name = "searchNextButton";
            searchNextButton.Size = new System.Drawing.Size(77, 24);
            searchNextButton.TabIndex = 1;
            searchNextButton.Text = "Find Next";
            searchNextButton.UseVisualStyleBackColor = true;
            // 
            // searchPreviousButton
            // 
            searchPreviousButton.Location = new System.Drawing.Point(338, 3);
            searchPreviousButton.Name = "searchPreviousButton";
            searchPreviousButton.Size = new System.Drawing.Size(96, 24);
            searchPreviousButton.TabIndex = 0;
            searchPreviousButton.Text = "Find Previous";
            searchPreviousButton.UseVisualStyleBackColor = true;
            // 
            // findAllButton
            // 
            findAllButton.Location = new System.Drawing.Point(523, 3);
            findAllButton.Name = "findAllButton";
            findAllButton.Size = new System.Drawing.Size(66, 24);
            findAllButton.TabIndex = 2;
            findAllButton.Text = "Find All";
            findAllButton.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            tabControl.Appearance = TabAppearance.Buttons;
            tabControl.Controls.Add(searchPage);
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new System.Drawing.Point(0, 0);
            tabControl.Multiline = true;
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(592, 186);
            tabControl.TabIndex = 0;
            // 
            // searchPage
            // 
            searchPage.Controls.Add(tableLayoutPanel1);
            searchPage.Location = new System.Drawing.Point(4, 25);
            searchPage.Name = "searchPage";
            searchPage.Size = new System.Drawing.Size(584, 157);
            searchPage.TabIndex = 0;
            searchPage.Text = "Search";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.Controls.Add(findAllButton);
            tableLayoutPanel3.Controls.Add(searchNextButton);
            tableLayoutPanel3.Controls.Add(searchPreviousButton);
            tableLayoutPanel3.Dock = DockStyle.Bottom;
            tableLayoutPanel3.FlowDirection = FlowDirection.RightToLeft;
            tableLayoutPanel3.Location = new System.Drawing.Point(0, 186);
            tableLayoutPanel3.Margin = new Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.Size = new System.Drawing.Size(592, 30);
            tableLayoutPanel3.TabIndex = 1;
            // 
            // GridSearchForm
            // 
            AcceptButton = searchNextButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(592, 216);
            Controls.Add(tabControl);
            Controls.Add(tableLayoutPanel3);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(600, 250);
            Name = "FindInGridForm";
            ShowInTaskbar = false;
            Text = "Find in Results Grid";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.PerformLayout();
            tabControl.ResumeLayout(false);
            searchPage.ResumeLayout(false);
            searchPage.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Close();
                    break;

                // Ctrl+Shift+C forces a garbage collection.
                case Keys.C:
                {
                    if (e.Control && e.Shift)
                    {
                        GC.Collect();
                    }
                    break;
                }
                case Keys.Delete:
                {
                    // Ctrl+Shift+Delete removes the last tab, but only when there is a tab besides
                    // the Search tab at index 0.
                    if (e.Control && e.Shift && (tabControl.TabCount > 1))
                    {
                        TabPage tabPage = tabControl.TabPages[tabControl.TabCount - 1];
                        tabControl.TabPages.Remove(tabPage);
                        tabPage.Dispose();
                    }
                    break;
                }
            }
        }

        private void OnFormClosing(object sender, CancelEventArgs e)
        {
            // A running search is aborted because the form disappears from view.
            if (GridSearchWorker.InProgress)
            {
                GridSearchWorker.Abort();
            }

            // the form is only hidden, so that it can be shown again
            e.Cancel = true;
            Hide();
            // After hiding, focus goes back to the main window.
            NativeMethods.SetForegroundWindow(Dte.Instance.MainWindow.HWnd);
        }

        private void OnSearchTextChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void OnProgressTimerTick(object sender, EventArgs e)
        {
            // Once the worker is no longer in progress, the caption shows 0 percent rather than a
            // stale value.
            activeRecipient.AbortButton.Text = String.Format(
                "Abort ({0}%)",
                GridSearchWorker.InProgress
                    ? GridSearchWorker.Progress
                    : 0);
        }

        private void OnSearchNextClick(object sender, EventArgs e)
        {
            AbortSearchOrRun(FindNext);
        }

        private void OnSearchPreviousClick(object sender, EventArgs e)
        {
            AbortSearchOrRun(FindPrevious);
        }

        private void OnFindAllClick(object sender, EventArgs e)
        {
            AbortSearchOrRun(FindAll);
        }

        private void OnTabSelected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == searchPage)
            {
                // Focusing is deferred with BeginInvoke so it runs after the tab switch has
                // finished processing.
                BeginInvoke(new Action(FocusSearchText));
            }
            UpdateButtons();
        }

        private void OnTabControlMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // Hit-tests each tab header against the click point and stops at the first match; -1
            // means the click hit no header.
            int tabIndex = -1;
            for (int tabPageIndex = 0; (tabPageIndex < tabControl.TabCount) && (-1 == tabIndex); ++tabPageIndex)
            {
                Rectangle tabPageBounds = tabControl.GetTabRect(tabPageIndex);
                if (tabPageBounds.Contains(e.Location))
                {
                    tabIndex = tabPageIndex;
                }
            }

            // the search tab has no context menu
            if (tabIndex > 0)
            {
                var contextMenu = CreateResultsTabMenu(tabIndex);
                contextMenu.Show(tabControl, e.Location);
            }
        }

        private void OnFormVisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Every time the form is shown it returns to the Search tab, with focus on the
                // search text after the show completes.
                tabControl.SelectedTab = searchPage;
                BeginInvoke(new Action(FocusSearchTextWhenShown));
            }
        }

        private void StoreSettings()
        {
            // Called from AppSettings.BeforeFlush, so the stored options always match the dialog
            // at save time.
            AppSettings.Instance.Put<GridSearchSettings>(SETTINGS_KEY, BuildSettings());
        }

        /// <summary>
        /// Find next selects the match, searches forward and starts next to the current cell.
        /// </summary>
        private void FindNext()
        {
            // next
            RunSearch(true, true, StartingPosition.NextToCurrent,
                       new GridSearchFindNextRecipient(
                               "Searching next",
                               searchNextButton));
        }
        
        /// <summary>
        /// Find previous is the same as find next but searches backward.
        /// </summary>
        private void FindPrevious()
        {
            // previous
            RunSearch(true, false, StartingPosition.NextToCurrent,
                       new GridSearchFindNextRecipient(
                               "Searching previous",
                               searchPreviousButton));
        }

        /// <summary>
        /// Find all searches forward from the first cell without selecting matches, sending them to
        /// a results tab through GridSearchFindAllRecipient.
        /// </summary>
        private void FindAll()
        {
            // all
            RunSearch(false, true, StartingPosition.First,
                       new GridSearchFindAllRecipient(
                               "Finding all",
                               findAllButton,
                               tabControl,
                               100));
        }

        /// <summary>
        /// Selecting all the text means typing replaces the previous search string.
        /// </summary>
        private void FocusSearchText()
        {
            searchCombo.Focus();
            // so that you can type in the search text
            searchCombo.SelectAll();
        }

        private void FocusSearchTextWhenShown()
        {
            searchCombo.Focus();
            // so that you can type in the search text
            searchCombo.SelectAll();
        }
    }
}
