namespace SolroFen.Features.EditorContentHistory
{
    public partial class ScriptHistorySearchForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer layout; Suspend/Resume pairs must stay matched around all property setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage = new System.Windows.Forms.TabPage();
            this.gbxResult = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTop = new System.Windows.Forms.Label();
            this.chkResultTop = new System.Windows.Forms.CheckBox();
            this.nudSearchLatest = new System.Windows.Forms.NumericUpDown();
            this.chkResultLimit = new System.Windows.Forms.CheckBox();
            this.nudResultTop = new System.Windows.Forms.NumericUpDown();
            this.pnl = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxSearch = new System.Windows.Forms.TextBox();
            this.btnAutoSearch = new System.Windows.Forms.Button();
            this.btnExecute = new System.Windows.Forms.Button();
            this.gbxScripts = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboScripts = new System.Windows.Forms.ComboBox();
            this.chkScripts = new System.Windows.Forms.CheckBox();
            this.rdbScriptsYesterday = new System.Windows.Forms.RadioButton();
            this.rdbScriptsToday = new System.Windows.Forms.RadioButton();
            this.rdbScriptsDays = new System.Windows.Forms.RadioButton();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.rdbFirst = new System.Windows.Forms.RadioButton();
            this.rdbById = new System.Windows.Forms.RadioButton();
            this.rdbContainsResult = new System.Windows.Forms.RadioButton();
            this.rdbExecTimeAsSpecific = new System.Windows.Forms.RadioButton();
            this.rdbRangeDays = new System.Windows.Forms.RadioButton();
            this.rdbRangeToday = new System.Windows.Forms.RadioButton();
            this.rdbRangeYesterday = new System.Windows.Forms.RadioButton();
            this.cboSortType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbxRightTop = new System.Windows.Forms.GroupBox();
            this.dtpSecondDeadline = new System.Windows.Forms.DateTimePicker();
            this.dtpTimeDeadline = new System.Windows.Forms.DateTimePicker();
            this.rdbRangeDeadline = new System.Windows.Forms.RadioButton();
            this.chkExecByTimeLess = new System.Windows.Forms.CheckBox();
            this.chkExecByTimeMore = new System.Windows.Forms.CheckBox();
            this.rdbExecutedSpecificTime = new System.Windows.Forms.RadioButton();
            this.rdbRangeDeadline48 = new System.Windows.Forms.RadioButton();
            this.rdbByScore = new System.Windows.Forms.RadioButton();
            this.rdbByExecTime = new System.Windows.Forms.RadioButton();
            this.rdbLimitResultTime = new System.Windows.Forms.RadioButton();
            this.bottomPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSearch = new System.Windows.Forms.Button();
            this.rdbSearchInLatest = new System.Windows.Forms.RadioButton();
            this.rdbSearchInOther = new System.Windows.Forms.RadioButton();
            this.flaPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.leftLeftPanel = new System.Windows.Forms.Panel();
            this.tabControl.SuspendLayout();
            this.tabPage.SuspendLayout();
            this.gbxResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSearchLatest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudResultTop)).BeginInit();
            this.pnl.SuspendLayout();
            this.gbxScripts.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.gbxRightTop.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.flaPanel.SuspendLayout();
            this.leftLeftPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControl.Controls.Add(this.tabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(892, 460);
            this.tabControl.TabIndex = 1;
            // 
            // tabPage
            // 
            this.tabPage.Controls.Add(this.gbxResult);
            this.tabPage.Controls.Add(this.pnl);
            this.tabPage.Controls.Add(this.gbxScripts);
            this.tabPage.Controls.Add(this.pnlOptions);
            this.tabPage.Controls.Add(this.gbxRightTop);
            this.tabPage.Location = new System.Drawing.Point(4, 28);
            this.tabPage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage.Name = "";
            this.tabPage.Size = new System.Drawing.Size(884, 428);
            this.tabPage.TabIndex = 0;
            this.tabPage.Text = "";
            // 
            // gbxResult
            // 
            this.gbxResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxResult.Controls.Add(this.label2);
            this.gbxResult.Controls.Add(this.lblTop);
            this.gbxResult.Controls.Add(this.chkResultTop);
            this.gbxResult.Controls.Add(this.nudSearchLatest);
            this.gbxResult.Controls.Add(this.chkResultLimit);
            this.gbxResult.Controls.Add(this.nudResultTop);
            this.gbxResult.Location = new System.Drawing.Point(577, 306);
            this.gbxResult.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbxResult.Name = "GbxResult";
            this.gbxResult.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbxResult.Size = new System.Drawing.Size(300, 89);
            this.gbxResult.TabIndex = 6;
            this.gbxResult.TabStop = false;
            this.gbxResult.Text = "Result limitation";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(264, 58);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "day";
            // 
            // lblTop
            // 
            this.lblTop.AutoSize = true;
            this.lblTop.Location = new System.Drawing.Point(264, 26);
            this.lblTop.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTop.Name = "LblTop";
            this.lblTop.Size = new System.Drawing.Size(26, 17);
            this.lblTop.TabIndex = 3;
            this.lblTop.Text = "day";
            // 
            // chkResultTop
            // 
            this.chkResultTop.AutoSize = true;
            this.chkResultTop.Location = new System.Drawing.Point(8, 25);
            this.chkResultTop.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkResultTop.Name = "ChkResultTop";
            this.chkResultTop.Size = new System.Drawing.Size(83, 21);
            this.chkResultTop.TabIndex = 0;
            this.chkResultTop.Text = "Get only";
            this.chkResultTop.UseVisualStyleBackColor = true;
            // 
            // nudSearchLatest
            // 
            this.nudSearchLatest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudSearchLatest.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSearchLatest.Location = new System.Drawing.Point(108, 23);
            this.nudSearchLatest.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.nudSearchLatest.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudSearchLatest.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSearchLatest.Name = "NudSearchLatest";
            this.nudSearchLatest.Size = new System.Drawing.Size(148, 22);
            this.nudSearchLatest.TabIndex = 2;
            this.nudSearchLatest.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudSearchLatest.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkResultLimit
            // 
            this.chkResultLimit.AutoSize = true;
            this.chkResultLimit.Location = new System.Drawing.Point(8, 57);
            this.chkResultLimit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkResultLimit.Name = "";
            this.chkResultLimit.Size = new System.Drawing.Size(86, 21);
            this.chkResultLimit.TabIndex = 0;
            this.chkResultLimit.Text = "";
            this.chkResultLimit.UseVisualStyleBackColor = true;
            // 
            // nudResultTop
            // 
            this.nudResultTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudResultTop.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudResultTop.Location = new System.Drawing.Point(108, 55);
            this.nudResultTop.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.nudResultTop.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudResultTop.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudResultTop.Name = "NudResultTop";
            this.nudResultTop.Size = new System.Drawing.Size(148, 22);
            this.nudResultTop.TabIndex = 1;
            this.nudResultTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudResultTop.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // pnl
            // 
            this.pnl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl.Controls.Add(this.label1);
            this.pnl.Controls.Add(this.tbxSearch);
            this.pnl.Controls.Add(this.btnAutoSearch);
            this.pnl.Controls.Add(this.btnExecute);
            this.pnl.Location = new System.Drawing.Point(0, 0);
            this.pnl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnl.Name = "Pnl";
            this.pnl.Size = new System.Drawing.Size(881, 37);
            this.pnl.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Search latest: ";
            // 
            // tbxSearch
            // 
            this.tbxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxSearch.Location = new System.Drawing.Point(120, 6);
            this.tbxSearch.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbxSearch.Name = "TbxSearch";
            this.tbxSearch.ReadOnly = true;
            this.tbxSearch.Size = new System.Drawing.Size(615, 22);
            this.tbxSearch.TabIndex = 1;
            // 
            // btnAutoSearch
            // 
            this.btnAutoSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAutoSearch.Location = new System.Drawing.Point(744, 4);
            this.btnAutoSearch.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnAutoSearch.Name = "BtnAutoSearch";
            this.btnAutoSearch.Size = new System.Drawing.Size(33, 28);
            this.btnAutoSearch.TabIndex = 2;
            this.btnAutoSearch.Text = "";
            this.btnAutoSearch.UseVisualStyleBackColor = true;
            // 
            // btnExecute
            // 
            this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecute.Location = new System.Drawing.Point(785, 4);
            this.btnExecute.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnExecute.Name = "BtnExecute";
            this.btnExecute.Size = new System.Drawing.Size(92, 28);
            this.btnExecute.TabIndex = 2;
            this.btnExecute.Text = "Execute";
            this.btnExecute.UseVisualStyleBackColor = true;
            // 
            // gbxScripts
            // 
            this.gbxScripts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxScripts.Controls.Add(this.label4);
            this.gbxScripts.Controls.Add(this.cboScripts);
            this.gbxScripts.Controls.Add(this.chkScripts);
            this.gbxScripts.Controls.Add(this.rdbScriptsYesterday);
            this.gbxScripts.Controls.Add(this.rdbScriptsToday);
            this.gbxScripts.Controls.Add(this.rdbScriptsDays);
            this.gbxScripts.Location = new System.Drawing.Point(4, 44);
            this.gbxScripts.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbxScripts.Name = "";
            this.gbxScripts.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbxScripts.Size = new System.Drawing.Size(565, 112);
            this.gbxScripts.TabIndex = 1;
            this.gbxScripts.TabStop = false;
            this.gbxScripts.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 27);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "";
            this.label4.Size = new System.Drawing.Size(72, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "";
            // 
            // cboScripts
            // 
            this.cboScripts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboScripts.Location = new System.Drawing.Point(91, 23);
            this.cboScripts.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cboScripts.Name = "CboScripts";
            this.cboScripts.Size = new System.Drawing.Size(465, 24);
            this.cboScripts.TabIndex = 1;
            // 
            // chkScripts
            // 
            this.chkScripts.AutoSize = true;
            this.chkScripts.Location = new System.Drawing.Point(91, 57);
            this.chkScripts.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkScripts.Name = "";
            this.chkScripts.Size = new System.Drawing.Size(102, 21);
            this.chkScripts.TabIndex = 2;
            this.chkScripts.Text = "";
            this.chkScripts.UseVisualStyleBackColor = true;
            // 
            // rdbScriptsYesterday
            // 
            this.rdbScriptsYesterday.AutoSize = true;
            this.rdbScriptsYesterday.Location = new System.Drawing.Point(91, 85);
            this.rdbScriptsYesterday.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbScriptsYesterday.Name = "";
            this.rdbScriptsYesterday.Size = new System.Drawing.Size(60, 21);
            this.rdbScriptsYesterday.TabIndex = 0;
            this.rdbScriptsYesterday.TabStop = true;
            this.rdbScriptsYesterday.Text = "Yesterday";
            this.rdbScriptsYesterday.UseVisualStyleBackColor = true;
            // 
            // rdbScriptsToday
            // 
            this.rdbScriptsToday.AutoSize = true;
            this.rdbScriptsToday.Location = new System.Drawing.Point(163, 85);
            this.rdbScriptsToday.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbScriptsToday.Name = "";
            this.rdbScriptsToday.Size = new System.Drawing.Size(122, 21);
            this.rdbScriptsToday.TabIndex = 0;
            this.rdbScriptsToday.TabStop = true;
            this.rdbScriptsToday.Text = "Throughout today";
            this.rdbScriptsToday.UseVisualStyleBackColor = true;
            // 
            // rdbScriptsDays
            // 
            this.rdbScriptsDays.AutoSize = true;
            this.rdbScriptsDays.Location = new System.Drawing.Point(296, 85);
            this.rdbScriptsDays.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbScriptsDays.Name = "";
            this.rdbScriptsDays.Size = new System.Drawing.Size(69, 21);
            this.rdbScriptsDays.TabIndex = 0;
            this.rdbScriptsDays.TabStop = true;
            this.rdbScriptsDays.Text = "Days:";
            this.rdbScriptsDays.UseVisualStyleBackColor = true;
            // 
            // pnlOptions
            // 
            this.pnlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOptions.Controls.Add(this.leftLeftPanel);
            this.pnlOptions.Controls.Add(this.flaPanel);
            this.pnlOptions.Controls.Add(this.rdbFirst);
            this.pnlOptions.Controls.Add(this.rdbById);
            this.pnlOptions.Controls.Add(this.rdbContainsResult);
            this.pnlOptions.Controls.Add(this.rdbExecTimeAsSpecific);
            this.pnlOptions.Location = new System.Drawing.Point(4, 164);
            this.pnlOptions.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlOptions.Name = "flowLayoutPanel1";
            this.pnlOptions.Size = new System.Drawing.Size(565, 231);
            this.pnlOptions.TabIndex = 5;
            // 
            // rdbFirst
            // 
            this.rdbFirst.AutoSize = true;
            this.rdbFirst.Location = new System.Drawing.Point(7, 4);
            this.rdbFirst.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbFirst.Name = "";
            this.rdbFirst.Size = new System.Drawing.Size(141, 21);
            this.rdbFirst.TabIndex = 6;
            this.rdbFirst.TabStop = true;
            this.rdbFirst.Text = "";
            this.rdbFirst.UseVisualStyleBackColor = true;
            // 
            // rdbById
            // 
            this.rdbById.AutoSize = true;
            this.rdbById.Location = new System.Drawing.Point(7, 32);
            this.rdbById.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbById.Name = "RdbById";
            this.rdbById.Size = new System.Drawing.Size(199, 21);
            this.rdbById.TabIndex = 7;
            this.rdbById.TabStop = true;
            this.rdbById.Text = "ORDER BY script_id";
            this.rdbById.UseVisualStyleBackColor = true;
            // 
            // rdbContainsResult
            // 
            this.rdbContainsResult.AutoSize = true;
            this.rdbContainsResult.Location = new System.Drawing.Point(7, 131);
            this.rdbContainsResult.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbContainsResult.Name = "RdbContainsResult";
            this.rdbContainsResult.Size = new System.Drawing.Size(215, 21);
            this.rdbContainsResult.TabIndex = 8;
            this.rdbContainsResult.TabStop = true;
            this.rdbContainsResult.Text = "Query contains resultset as specific";
            this.rdbContainsResult.UseVisualStyleBackColor = true;
            // 
            // rdbExecTimeAsSpecific
            // 
            this.rdbExecTimeAsSpecific.AutoSize = true;
            this.rdbExecTimeAsSpecific.Location = new System.Drawing.Point(7, 160);
            this.rdbExecTimeAsSpecific.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbExecTimeAsSpecific.Name = "RdbExecTimeAsSpecific";
            this.rdbExecTimeAsSpecific.Size = new System.Drawing.Size(300, 21);
            this.rdbExecTimeAsSpecific.TabIndex = 6;
            this.rdbExecTimeAsSpecific.TabStop = true;
            this.rdbExecTimeAsSpecific.Text = "Execution time is greater than or equal to";
            this.rdbExecTimeAsSpecific.UseVisualStyleBackColor = true;
            // 
            // rdbRangeDays
            // 
            this.rdbRangeDays.AutoSize = true;
            this.rdbRangeDays.Location = new System.Drawing.Point(327, 36);
            this.rdbRangeDays.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbRangeDays.Name = "RdbRangeDays";
            this.rdbRangeDays.Size = new System.Drawing.Size(69, 21);
            this.rdbRangeDays.TabIndex = 0;
            this.rdbRangeDays.TabStop = true;
            this.rdbRangeDays.Text = "Days:";
            this.rdbRangeDays.UseVisualStyleBackColor = true;
            // 
            // rdbRangeToday
            // 
            this.rdbRangeToday.AutoSize = true;
            this.rdbRangeToday.Location = new System.Drawing.Point(194, 36);
            this.rdbRangeToday.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbRangeToday.Name = "RdbRangeToday";
            this.rdbRangeToday.Size = new System.Drawing.Size(122, 21);
            this.rdbRangeToday.TabIndex = 0;
            this.rdbRangeToday.TabStop = true;
            this.rdbRangeToday.Text = "Throughout today";
            this.rdbRangeToday.UseVisualStyleBackColor = true;
            // 
            // rdbRangeYesterday
            // 
            this.rdbRangeYesterday.AutoSize = true;
            this.rdbRangeYesterday.Location = new System.Drawing.Point(122, 36);
            this.rdbRangeYesterday.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbRangeYesterday.Name = "RdbRangeYesterday";
            this.rdbRangeYesterday.Size = new System.Drawing.Size(60, 21);
            this.rdbRangeYesterday.TabIndex = 0;
            this.rdbRangeYesterday.TabStop = true;
            this.rdbRangeYesterday.Text = "Yesterday";
            this.rdbRangeYesterday.UseVisualStyleBackColor = true;
            // 
            // cboSortType
            // 
            this.cboSortType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSortType.Location = new System.Drawing.Point(122, 3);
            this.cboSortType.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cboSortType.Name = "CboSortType";
            this.cboSortType.Size = new System.Drawing.Size(407, 24);
            this.cboSortType.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 7);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(111, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "Generic search:";
            // 
            // gbxRightTop
            // 
            this.gbxRightTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxRightTop.Controls.Add(this.dtpSecondDeadline);
            this.gbxRightTop.Controls.Add(this.dtpTimeDeadline);
            this.gbxRightTop.Controls.Add(this.rdbRangeDeadline);
            this.gbxRightTop.Controls.Add(this.chkExecByTimeLess);
            this.gbxRightTop.Controls.Add(this.chkExecByTimeMore);
            this.gbxRightTop.Controls.Add(this.rdbExecutedSpecificTime);
            this.gbxRightTop.Controls.Add(this.rdbRangeDeadline48);
            this.gbxRightTop.Controls.Add(this.rdbByScore);
            this.gbxRightTop.Controls.Add(this.rdbByExecTime);
            this.gbxRightTop.Controls.Add(this.rdbLimitResultTime);
            this.gbxRightTop.Location = new System.Drawing.Point(577, 44);
            this.gbxRightTop.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbxRightTop.Name = "RightTop";
            this.gbxRightTop.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbxRightTop.Size = new System.Drawing.Size(300, 255);
            this.gbxRightTop.TabIndex = 1;
            this.gbxRightTop.TabStop = false;
            this.gbxRightTop.Text = "Limit by result";
            // 
            // dtpSecondDeadline
            // 
            this.dtpSecondDeadline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpSecondDeadline.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpSecondDeadline.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSecondDeadline.Location = new System.Drawing.Point(107, 222);
            this.dtpSecondDeadline.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dtpSecondDeadline.Name = "";
            this.dtpSecondDeadline.Size = new System.Drawing.Size(184, 22);
            this.dtpSecondDeadline.TabIndex = 2;
            // 
            // dtpTimeDeadline
            // 
            this.dtpTimeDeadline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpTimeDeadline.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpTimeDeadline.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTimeDeadline.Location = new System.Drawing.Point(107, 190);
            this.dtpTimeDeadline.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dtpTimeDeadline.Name = "DTPTimeDeadline";
            this.dtpTimeDeadline.Size = new System.Drawing.Size(184, 22);
            this.dtpTimeDeadline.TabIndex = 2;
            // 
            // rdbRangeDeadline
            // 
            this.rdbRangeDeadline.AutoSize = true;
            this.rdbRangeDeadline.Location = new System.Drawing.Point(8, 23);
            this.rdbRangeDeadline.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbRangeDeadline.Name = "RdbRangeDeadline";
            this.rdbRangeDeadline.Size = new System.Drawing.Size(111, 21);
            this.rdbRangeDeadline.TabIndex = 0;
            this.rdbRangeDeadline.TabStop = true;
            this.rdbRangeDeadline.Text = "Time deadline";
            this.rdbRangeDeadline.UseVisualStyleBackColor = true;
            // 
            // chkExecByTimeLess
            // 
            this.chkExecByTimeLess.AutoSize = true;
            this.chkExecByTimeLess.Location = new System.Drawing.Point(37, 225);
            this.chkExecByTimeLess.Margin = new System.Windows.Forms.Padding(33, 4, 4, 4);
            this.chkExecByTimeLess.Name = "ChkExecByTimeLess";
            this.chkExecByTimeLess.Size = new System.Drawing.Size(42, 21);
            this.chkExecByTimeLess.TabIndex = 1;
            this.chkExecByTimeLess.Text = "Less";
            this.chkExecByTimeLess.UseVisualStyleBackColor = true;
            // 
            // chkExecByTimeMore
            // 
            this.chkExecByTimeMore.AutoSize = true;
            this.chkExecByTimeMore.Location = new System.Drawing.Point(37, 193);
            this.chkExecByTimeMore.Margin = new System.Windows.Forms.Padding(33, 4, 4, 4);
            this.chkExecByTimeMore.Name = "ChkExecByTimeMore";
            this.chkExecByTimeMore.Size = new System.Drawing.Size(58, 21);
            this.chkExecByTimeMore.TabIndex = 1;
            this.chkExecByTimeMore.Text = "More";
            this.chkExecByTimeMore.UseVisualStyleBackColor = true;
            // 
            // rdbExecutedSpecificTime
            // 
            this.rdbExecutedSpecificTime.AutoSize = true;
            this.rdbExecutedSpecificTime.Location = new System.Drawing.Point(8, 52);
            this.rdbExecutedSpecificTime.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbExecutedSpecificTime.Name = "RdbExecutedSpecificTime";
            this.rdbExecutedSpecificTime.Size = new System.Drawing.Size(151, 21);
            this.rdbExecutedSpecificTime.TabIndex = 0;
            this.rdbExecutedSpecificTime.TabStop = true;
            this.rdbExecutedSpecificTime.Text = "If executed during:";
            this.rdbExecutedSpecificTime.UseVisualStyleBackColor = true;
            // 
            // rdbRangeDeadline48
            // 
            this.rdbRangeDeadline48.AutoSize = true;
            this.rdbRangeDeadline48.Location = new System.Drawing.Point(8, 80);
            this.rdbRangeDeadline48.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbRangeDeadline48.Name = "RdbRangeDeadline48";
            this.rdbRangeDeadline48.Size = new System.Drawing.Size(145, 21);
            this.rdbRangeDeadline48.TabIndex = 0;
            this.rdbRangeDeadline48.TabStop = true;
            this.rdbRangeDeadline48.Text = "Past 48 hours (quick)";
            this.rdbRangeDeadline48.UseVisualStyleBackColor = true;
            // 
            // rdbByScore
            // 
            this.rdbByScore.AutoSize = true;
            this.rdbByScore.Location = new System.Drawing.Point(8, 165);
            this.rdbByScore.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbByScore.Name = "RdbByScore";
            this.rdbByScore.Size = new System.Drawing.Size(100, 21);
            this.rdbByScore.TabIndex = 0;
            this.rdbByScore.TabStop = true;
            this.rdbByScore.Text = "ORDER BY Points";
            this.rdbByScore.UseVisualStyleBackColor = true;
            // 
            // rdbByExecTime
            // 
            this.rdbByExecTime.AutoSize = true;
            this.rdbByExecTime.Location = new System.Drawing.Point(8, 108);
            this.rdbByExecTime.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbByExecTime.Name = "RdbByExecTime";
            this.rdbByExecTime.Size = new System.Drawing.Size(154, 21);
            this.rdbByExecTime.TabIndex = 0;
            this.rdbByExecTime.TabStop = true;
            this.rdbByExecTime.Text = "ORDER BY exec_time";
            this.rdbByExecTime.UseVisualStyleBackColor = true;
            // 
            // rdbLimitResultTime
            // 
            this.rdbLimitResultTime.AutoSize = true;
            this.rdbLimitResultTime.Location = new System.Drawing.Point(8, 137);
            this.rdbLimitResultTime.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbLimitResultTime.Name = "RdbLimitResultTime";
            this.rdbLimitResultTime.Size = new System.Drawing.Size(100, 21);
            this.rdbLimitResultTime.TabIndex = 0;
            this.rdbLimitResultTime.TabStop = true;
            this.rdbLimitResultTime.Text = "Filter Result by Active Execution Time";
            this.rdbLimitResultTime.UseVisualStyleBackColor = true;
            // 
            // bottomPanel
            // 
            this.bottomPanel.AutoSize = true;
            this.bottomPanel.Controls.Add(this.btnSearch);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.bottomPanel.Location = new System.Drawing.Point(0, 460);
            this.bottomPanel.Margin = new System.Windows.Forms.Padding(0);
            this.bottomPanel.Name = "flowLayoutPanel1";
            this.bottomPanel.Size = new System.Drawing.Size(892, 38);
            this.bottomPanel.TabIndex = 2;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(800, 4);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnSearch.Name = "BtnSearch";
            this.btnSearch.Size = new System.Drawing.Size(88, 30);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "Search!";
            this.btnSearch.UseVisualStyleBackColor = true;
            // 
            // rdbSearchInLatest
            // 
            this.rdbSearchInLatest.AutoSize = true;
            this.rdbSearchInLatest.Location = new System.Drawing.Point(4, 4);
            this.rdbSearchInLatest.Margin = new System.Windows.Forms.Padding(4);
            this.rdbSearchInLatest.Name = "RdbSearchInLatest";
            this.rdbSearchInLatest.Size = new System.Drawing.Size(154, 21);
            this.rdbSearchInLatest.TabIndex = 6;
            this.rdbSearchInLatest.TabStop = true;
            this.rdbSearchInLatest.Text = "Only in latest";
            this.rdbSearchInLatest.UseVisualStyleBackColor = true;
            // 
            // rdbSearchInOther
            // 
            this.rdbSearchInOther.AutoSize = true;
            this.rdbSearchInOther.Location = new System.Drawing.Point(166, 4);
            this.rdbSearchInOther.Margin = new System.Windows.Forms.Padding(4);
            this.rdbSearchInOther.Name = "";
            this.rdbSearchInOther.Size = new System.Drawing.Size(121, 21);
            this.rdbSearchInOther.TabIndex = 6;
            this.rdbSearchInOther.TabStop = true;
            this.rdbSearchInOther.Text = "";
            this.rdbSearchInOther.UseVisualStyleBackColor = true;
            // 
            // flaPanel
            // 
            this.flaPanel.AutoSize = true;
            this.flaPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flaPanel.Controls.Add(this.rdbSearchInLatest);
            this.flaPanel.Controls.Add(this.rdbSearchInOther);
            this.flaPanel.Location = new System.Drawing.Point(27, 182);
            this.flaPanel.Name = "FlaPanel";
            this.flaPanel.Size = new System.Drawing.Size(291, 29);
            this.flaPanel.TabIndex = 9;
            // 
            // leftLeftPanel
            // 
            this.leftLeftPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.leftLeftPanel.Controls.Add(this.label3);
            this.leftLeftPanel.Controls.Add(this.cboSortType);
            this.leftLeftPanel.Controls.Add(this.rdbRangeYesterday);
            this.leftLeftPanel.Controls.Add(this.rdbRangeToday);
            this.leftLeftPanel.Controls.Add(this.rdbRangeDays);
            this.leftLeftPanel.Location = new System.Drawing.Point(27, 53);
            this.leftLeftPanel.Name = "LeftLeft";
            this.leftLeftPanel.Size = new System.Drawing.Size(535, 67);
            this.leftLeftPanel.TabIndex = 10;
            // 
            // ScriptHistorySearchForm
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 498);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.bottomPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(794, 543);
            this.Name = "ScriptHistorySearchForm";
            this.ShowIcon = false;
            this.Text = "Search Script History";
            this.tabControl.ResumeLayout(false);
            this.tabPage.ResumeLayout(false);
            this.gbxResult.ResumeLayout(false);
            this.gbxResult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSearchLatest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudResultTop)).EndInit();
            this.pnl.ResumeLayout(false);
            this.pnl.PerformLayout();
            this.gbxScripts.ResumeLayout(false);
            this.gbxScripts.PerformLayout();
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptions.PerformLayout();
            this.gbxRightTop.ResumeLayout(false);
            this.gbxRightTop.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.flaPanel.ResumeLayout(false);
            this.flaPanel.PerformLayout();
            this.leftLeftPanel.ResumeLayout(false);
            this.leftLeftPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
