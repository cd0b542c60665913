namespace SolroFen.Features.ExecutionHistory
{
	public partial class ExecutionHistorySearchForm : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabOptions = new System.Windows.Forms.TabPage();
			this.panelUserFilter = new System.Windows.Forms.Panel();
			this.userFilterLabel = new System.Windows.Forms.Label();
			this.userFilterText = new System.Windows.Forms.TextBox();
			this.buttonClearUserFilter = new System.Windows.Forms.Button();
			this.buttonSetUserFilter = new System.Windows.Forms.Button();
			this.groupBoxQueryText = new System.Windows.Forms.GroupBox();
			this.labelQueryText = new System.Windows.Forms.Label();
			this.comboQueryText = new System.Windows.Forms.ComboBox();
			this.checkMatchCase = new System.Windows.Forms.CheckBox();
			this.radioQueryTextAny = new System.Windows.Forms.RadioButton();
			this.radioQueryTextContains = new System.Windows.Forms.RadioButton();
			this.radioQueryTextExact = new System.Windows.Forms.RadioButton();
			this.groupBoxServer = new System.Windows.Forms.GroupBox();
			this.labelServer = new System.Windows.Forms.Label();
			this.comboServer = new System.Windows.Forms.ComboBox();
			this.radioServerAny = new System.Windows.Forms.RadioButton();
			this.radioServerContains = new System.Windows.Forms.RadioButton();
			this.radioServerExact = new System.Windows.Forms.RadioButton();
			this.buttonRunSearch = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioDateRangeAll = new System.Windows.Forms.RadioButton();
			this.radioDateRangeToday = new System.Windows.Forms.RadioButton();
			this.radioDateRangeYesterday = new System.Windows.Forms.RadioButton();
			this.radioDateRangeLastWeek = new System.Windows.Forms.RadioButton();
			this.radioDateRangeLastMonth = new System.Windows.Forms.RadioButton();
			this.radioDateRangeCustom = new System.Windows.Forms.RadioButton();
			this.checkDateFrom = new System.Windows.Forms.CheckBox();
			this.datePickerStart = new System.Windows.Forms.DateTimePicker();
			this.checkDateTo = new System.Windows.Forms.CheckBox();
			this.datePickerEnd = new System.Windows.Forms.DateTimePicker();
			this.groupBoxExecutionTime = new System.Windows.Forms.GroupBox();
			this.checkExecMoreThan = new System.Windows.Forms.CheckBox();
			this.numericUpDownExecutionTime = new System.Windows.Forms.NumericUpDown();
			this.labelExecMsMin = new System.Windows.Forms.Label();
			this.checkExecLessThan = new System.Windows.Forms.CheckBox();
			this.numericUpDownExecutionTimeMax = new System.Windows.Forms.NumericUpDown();
			this.labelExecMsMax = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonClosePane = new System.Windows.Forms.Button();
			this.tabControl.SuspendLayout();
			this.tabOptions.SuspendLayout();
			this.panelUserFilter.SuspendLayout();
			this.groupBoxQueryText.SuspendLayout();
			this.groupBoxServer.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBoxExecutionTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExecutionTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExecutionTimeMax)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Appearance = System.Windows.Forms.TabAppearance.Buttons;
			this.tabControl.Controls.Add(this.tabOptions);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Multiline = true;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(738, 430);
			this.tabControl.TabIndex = 1;
			// 
			// tabOptions
			// 
			this.tabOptions.Controls.Add(this.panelUserFilter);
			this.tabOptions.Controls.Add(this.groupBoxQueryText);
			this.tabOptions.Controls.Add(this.groupBoxServer);
			this.tabOptions.Controls.Add(this.groupBox2);
			this.tabOptions.Controls.Add(this.groupBoxExecutionTime);
			this.tabOptions.Location = new System.Drawing.Point(4, 25);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.Size = new System.Drawing.Size(730, 401);
			this.tabOptions.TabIndex = 0;
			this.tabOptions.Text = "Options";
			// 
			// panelUserFilter
			// 
			this.panelUserFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.panelUserFilter.Controls.Add(this.userFilterLabel);
			this.panelUserFilter.Controls.Add(this.userFilterText);
			this.panelUserFilter.Controls.Add(this.buttonClearUserFilter);
			this.panelUserFilter.Controls.Add(this.buttonSetUserFilter);
			this.panelUserFilter.Location = new System.Drawing.Point(0, 0);
			this.panelUserFilter.Name = "panelUserFilter";
			this.panelUserFilter.Size = new System.Drawing.Size(730, 30);
			this.panelUserFilter.TabIndex = 4;
			// 
			// userFilterLabel
			// 
			this.userFilterLabel.AutoSize = true;
			this.userFilterLabel.Location = new System.Drawing.Point(3, 8);
			this.userFilterLabel.Name = "userFilterLabel";
			this.userFilterLabel.Size = new System.Drawing.Size(81, 13);
			this.userFilterLabel.TabIndex = 0;
			this.userFilterLabel.Text = "User filter:";
			// 
			// userFilterText
			// 
			this.userFilterText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.userFilterText.Location = new System.Drawing.Point(90, 5);
			this.userFilterText.Name = "userFilterText";
			this.userFilterText.ReadOnly = true;
			this.userFilterText.Size = new System.Drawing.Size(531, 20);
			this.userFilterText.TabIndex = 1;
			// 
			// buttonClearUserFilter
			// 
			this.buttonClearUserFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClearUserFilter.Location = new System.Drawing.Point(627, 3);
			this.buttonClearUserFilter.Name = "buttonClearUserFilter";
			this.buttonClearUserFilter.Size = new System.Drawing.Size(25, 23);
			this.buttonClearUserFilter.TabIndex = 2;
			this.buttonClearUserFilter.Text = "X";
			this.buttonClearUserFilter.UseVisualStyleBackColor = true;
			// 
			// buttonSetUserFilter
			// 
			this.buttonSetUserFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSetUserFilter.Location = new System.Drawing.Point(658, 3);
			this.buttonSetUserFilter.Name = "buttonSetUserFilter";
			this.buttonSetUserFilter.Size = new System.Drawing.Size(69, 23);
			this.buttonSetUserFilter.TabIndex = 2;
			this.buttonSetUserFilter.Text = "User Filter";
			this.buttonSetUserFilter.UseVisualStyleBackColor = true;
			// 
			// groupBoxQueryText
			// 
			this.groupBoxQueryText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxQueryText.Controls.Add(this.labelQueryText);
			this.groupBoxQueryText.Controls.Add(this.comboQueryText);
			this.groupBoxQueryText.Controls.Add(this.checkMatchCase);
			this.groupBoxQueryText.Controls.Add(this.radioQueryTextAny);
			this.groupBoxQueryText.Controls.Add(this.radioQueryTextContains);
			this.groupBoxQueryText.Controls.Add(this.radioQueryTextExact);
			this.groupBoxQueryText.Location = new System.Drawing.Point(3, 36);
			this.groupBoxQueryText.Name = "groupBoxQueryText";
			this.groupBoxQueryText.Size = new System.Drawing.Size(493, 91);
			this.groupBoxQueryText.TabIndex = 1;
			this.groupBoxQueryText.TabStop = false;
			this.groupBoxQueryText.Text = "Query text";
			// 
			// labelQueryText
			// 
			this.labelQueryText.AutoSize = true;
			this.labelQueryText.Location = new System.Drawing.Point(6, 22);
			this.labelQueryText.Name = "labelQueryText";
			this.labelQueryText.Size = new System.Drawing.Size(77, 13);
			this.labelQueryText.TabIndex = 0;
			this.labelQueryText.Text = "Search for:";
			// 
			// comboQueryText
			// 
			this.comboQueryText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboQueryText.Location = new System.Drawing.Point(95, 19);
			this.comboQueryText.Name = "comboQueryText";
			this.comboQueryText.Size = new System.Drawing.Size(392, 21);
			this.comboQueryText.TabIndex = 1;
			// 
			// checkMatchCase
			// 
			this.checkMatchCase.AutoSize = true;
			this.checkMatchCase.Location = new System.Drawing.Point(95, 46);
			this.checkMatchCase.Name = "checkMatchCase";
			this.checkMatchCase.Size = new System.Drawing.Size(82, 17);
			this.checkMatchCase.TabIndex = 2;
			this.checkMatchCase.Text = "Match case";
			this.checkMatchCase.UseVisualStyleBackColor = true;
			// 
			// radioQueryTextAny
			// 
			this.radioQueryTextAny.AutoSize = true;
			this.radioQueryTextAny.Location = new System.Drawing.Point(95, 69);
			this.radioQueryTextAny.Name = "radioQueryTextAny";
			this.radioQueryTextAny.Size = new System.Drawing.Size(48, 17);
			this.radioQueryTextAny.TabIndex = 0;
			this.radioQueryTextAny.TabStop = true;
			this.radioQueryTextAny.Text = "Any";
			this.radioQueryTextAny.UseVisualStyleBackColor = true;
			// 
			// radioQueryTextContains
			// 
			this.radioQueryTextContains.AutoSize = true;
			this.radioQueryTextContains.Location = new System.Drawing.Point(149, 69);
			this.radioQueryTextContains.Name = "radioQueryTextContains";
			this.radioQueryTextContains.Size = new System.Drawing.Size(94, 17);
			this.radioQueryTextContains.TabIndex = 0;
			this.radioQueryTextContains.TabStop = true;
			this.radioQueryTextContains.Text = "Contains";
			this.radioQueryTextContains.UseVisualStyleBackColor = true;
			// 
			// radioQueryTextExact
			// 
			this.radioQueryTextExact.AutoSize = true;
			this.radioQueryTextExact.Location = new System.Drawing.Point(249, 69);
			this.radioQueryTextExact.Name = "radioQueryTextExact";
			this.radioQueryTextExact.Size = new System.Drawing.Size(56, 17);
			this.radioQueryTextExact.TabIndex = 0;
			this.radioQueryTextExact.TabStop = true;
			this.radioQueryTextExact.Text = "Exact";
			this.radioQueryTextExact.UseVisualStyleBackColor = true;
			// 
			// groupBoxServer
			// 
			this.groupBoxServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxServer.Controls.Add(this.labelServer);
			this.groupBoxServer.Controls.Add(this.comboServer);
			this.groupBoxServer.Controls.Add(this.radioServerAny);
			this.groupBoxServer.Controls.Add(this.radioServerContains);
			this.groupBoxServer.Controls.Add(this.radioServerExact);
			this.groupBoxServer.Controls.Add(this.buttonRunSearch);
			this.groupBoxServer.Location = new System.Drawing.Point(3, 141);
			this.groupBoxServer.Name = "groupBoxServer";
			this.groupBoxServer.Size = new System.Drawing.Size(493, 94);
			this.groupBoxServer.TabIndex = 1;
			this.groupBoxServer.TabStop = false;
			this.groupBoxServer.Text = "Server";
			// 
			// labelServer
			// 
			this.labelServer.AutoSize = true;
			this.labelServer.Location = new System.Drawing.Point(6, 22);
			this.labelServer.Name = "labelServer";
			this.labelServer.Size = new System.Drawing.Size(83, 13);
			this.labelServer.TabIndex = 0;
			this.labelServer.Text = "Server name:";
			// 
			// comboServer
			// 
			this.comboServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboServer.Location = new System.Drawing.Point(95, 19);
			this.comboServer.Name = "comboServer";
			this.comboServer.Size = new System.Drawing.Size(392, 21);
			this.comboServer.TabIndex = 1;
			// 
			// radioServerAny
			// 
			this.radioServerAny.AutoSize = true;
			this.radioServerAny.Location = new System.Drawing.Point(95, 46);
			this.radioServerAny.Name = "radioServerAny";
			this.radioServerAny.Size = new System.Drawing.Size(48, 17);
			this.radioServerAny.TabIndex = 0;
			this.radioServerAny.TabStop = true;
			this.radioServerAny.Text = "Any";
			this.radioServerAny.UseVisualStyleBackColor = true;
			// 
			// radioServerContains
			// 
			this.radioServerContains.AutoSize = true;
			this.radioServerContains.Location = new System.Drawing.Point(149, 46);
			this.radioServerContains.Name = "radioServerContains";
			this.radioServerContains.Size = new System.Drawing.Size(94, 17);
			this.radioServerContains.TabIndex = 0;
			this.radioServerContains.TabStop = true;
			this.radioServerContains.Text = "Contains";
			this.radioServerContains.UseVisualStyleBackColor = true;
			// 
			// radioServerExact
			// 
			this.radioServerExact.AutoSize = true;
			this.radioServerExact.Location = new System.Drawing.Point(249, 46);
			this.radioServerExact.Name = "radioServerExact";
			this.radioServerExact.Size = new System.Drawing.Size(56, 17);
			this.radioServerExact.TabIndex = 0;
			this.radioServerExact.TabStop = true;
			this.radioServerExact.Text = "Exact";
			this.radioServerExact.UseVisualStyleBackColor = true;
			// 
			// buttonRunSearch
			// 
			this.buttonRunSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRunSearch.Location = new System.Drawing.Point(370, 63);
			this.buttonRunSearch.Name = "buttonRunSearch";
			this.buttonRunSearch.Size = new System.Drawing.Size(116, 23);
			this.buttonRunSearch.TabIndex = 3;
			this.buttonRunSearch.Text = "Run Search";
			this.buttonRunSearch.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.radioDateRangeAll);
			this.groupBox2.Controls.Add(this.radioDateRangeToday);
			this.groupBox2.Controls.Add(this.radioDateRangeYesterday);
			this.groupBox2.Controls.Add(this.radioDateRangeLastWeek);
			this.groupBox2.Controls.Add(this.radioDateRangeLastMonth);
			this.groupBox2.Controls.Add(this.radioDateRangeCustom);
			this.groupBox2.Controls.Add(this.checkDateFrom);
			this.groupBox2.Controls.Add(this.datePickerStart);
			this.groupBox2.Controls.Add(this.checkDateTo);
			this.groupBox2.Controls.Add(this.datePickerEnd);
			this.groupBox2.Location = new System.Drawing.Point(502, 36);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(225, 207);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Filter Other:";
			// 
			// radioDateRangeAll
			// 
			this.radioDateRangeAll.AutoSize = true;
			this.radioDateRangeAll.Location = new System.Drawing.Point(6, 19);
			this.radioDateRangeAll.Name = "radioDateRangeAll";
			this.radioDateRangeAll.Size = new System.Drawing.Size(87, 17);
			this.radioDateRangeAll.TabIndex = 0;
			this.radioDateRangeAll.TabStop = true;
			this.radioDateRangeAll.Text = "Any time";
			this.radioDateRangeAll.UseVisualStyleBackColor = true;
			// 
			// radioDateRangeToday
			// 
			this.radioDateRangeToday.AutoSize = true;
			this.radioDateRangeToday.Location = new System.Drawing.Point(6, 42);
			this.radioDateRangeToday.Name = "radioDateRangeToday";
			this.radioDateRangeToday.Size = new System.Drawing.Size(116, 17);
			this.radioDateRangeToday.TabIndex = 0;
			this.radioDateRangeToday.TabStop = true;
			this.radioDateRangeToday.Text = "Today";
			this.radioDateRangeToday.UseVisualStyleBackColor = true;
			// 
			// radioDateRangeYesterday
			// 
			this.radioDateRangeYesterday.AutoSize = true;
			this.radioDateRangeYesterday.Location = new System.Drawing.Point(6, 65);
			this.radioDateRangeYesterday.Name = "radioDateRangeYesterday";
			this.radioDateRangeYesterday.Size = new System.Drawing.Size(112, 17);
			this.radioDateRangeYesterday.TabIndex = 0;
			this.radioDateRangeYesterday.TabStop = true;
			this.radioDateRangeYesterday.Text = "Yesterday";
			this.radioDateRangeYesterday.UseVisualStyleBackColor = true;
			// 
			// radioDateRangeLastWeek
			// 
			this.radioDateRangeLastWeek.AutoSize = true;
			this.radioDateRangeLastWeek.Location = new System.Drawing.Point(6, 88);
			this.radioDateRangeLastWeek.Name = "radioDateRangeLastWeek";
			this.radioDateRangeLastWeek.Size = new System.Drawing.Size(121, 17);
			this.radioDateRangeLastWeek.TabIndex = 0;
			this.radioDateRangeLastWeek.TabStop = true;
			this.radioDateRangeLastWeek.Text = "Last Week";
			this.radioDateRangeLastWeek.UseVisualStyleBackColor = true;
			// 
			// radioDateRangeLastMonth
			// 
			this.radioDateRangeLastMonth.AutoSize = true;
			this.radioDateRangeLastMonth.Location = new System.Drawing.Point(6, 111);
			this.radioDateRangeLastMonth.Name = "radioDateRangeLastMonth";
			this.radioDateRangeLastMonth.Size = new System.Drawing.Size(78, 17);
			this.radioDateRangeLastMonth.TabIndex = 0;
			this.radioDateRangeLastMonth.TabStop = true;
			this.radioDateRangeLastMonth.Text = "Last Month";
			this.radioDateRangeLastMonth.UseVisualStyleBackColor = true;
			// 
			// radioDateRangeCustom
			// 
			this.radioDateRangeCustom.AutoSize = true;
			this.radioDateRangeCustom.Location = new System.Drawing.Point(6, 134);
			this.radioDateRangeCustom.Name = "radioDateRangeCustom";
			this.radioDateRangeCustom.Size = new System.Drawing.Size(78, 17);
			this.radioDateRangeCustom.TabIndex = 0;
			this.radioDateRangeCustom.TabStop = true;
			this.radioDateRangeCustom.Text = "Custom Range:";
			this.radioDateRangeCustom.UseVisualStyleBackColor = true;
			// 
			// checkDateFrom
			// 
			this.checkDateFrom.AutoSize = true;
			this.checkDateFrom.Location = new System.Drawing.Point(28, 157);
			this.checkDateFrom.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
			this.checkDateFrom.Name = "checkDateFrom";
			this.checkDateFrom.Size = new System.Drawing.Size(46, 17);
			this.checkDateFrom.TabIndex = 1;
			this.checkDateFrom.Text = "From:";
			this.checkDateFrom.UseVisualStyleBackColor = true;
			// 
			// datePickerStart
			// 
			this.datePickerStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.datePickerStart.CustomFormat = "yyyy-MM-dd HH:mm";
			this.datePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.datePickerStart.Location = new System.Drawing.Point(80, 154);
			this.datePickerStart.Name = "datePickerStart";
			this.datePickerStart.Size = new System.Drawing.Size(139, 20);
			this.datePickerStart.TabIndex = 2;
			// 
			// checkDateTo
			// 
			this.checkDateTo.AutoSize = true;
			this.checkDateTo.Location = new System.Drawing.Point(28, 183);
			this.checkDateTo.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
			this.checkDateTo.Name = "checkDateTo";
			this.checkDateTo.Size = new System.Drawing.Size(35, 17);
			this.checkDateTo.TabIndex = 1;
			this.checkDateTo.Text = "To:";
			this.checkDateTo.UseVisualStyleBackColor = true;
			// 
			// datePickerEnd
			// 
			this.datePickerEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.datePickerEnd.CustomFormat = "yyyy-MM-dd HH:mm";
			this.datePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.datePickerEnd.Location = new System.Drawing.Point(80, 180);
			this.datePickerEnd.Name = "datePickerEnd";
			this.datePickerEnd.Size = new System.Drawing.Size(139, 20);
			this.datePickerEnd.TabIndex = 2;
			// 
			// groupBoxExecutionTime
			// 
			this.groupBoxExecutionTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxExecutionTime.Controls.Add(this.checkExecMoreThan);
			this.groupBoxExecutionTime.Controls.Add(this.numericUpDownExecutionTime);
			this.groupBoxExecutionTime.Controls.Add(this.labelExecMsMin);
			this.groupBoxExecutionTime.Controls.Add(this.checkExecLessThan);
			this.groupBoxExecutionTime.Controls.Add(this.numericUpDownExecutionTimeMax);
			this.groupBoxExecutionTime.Controls.Add(this.labelExecMsMax);
			this.groupBoxExecutionTime.Location = new System.Drawing.Point(502, 249);
			this.groupBoxExecutionTime.Name = "groupBoxExecutionTime";
			this.groupBoxExecutionTime.Size = new System.Drawing.Size(225, 72);
			this.groupBoxExecutionTime.TabIndex = 6;
			this.groupBoxExecutionTime.TabStop = false;
			this.groupBoxExecutionTime.Text = "Execution time";
			// 
			// checkExecMoreThan
			// 
			this.checkExecMoreThan.AutoSize = true;
			this.checkExecMoreThan.Location = new System.Drawing.Point(6, 20);
			this.checkExecMoreThan.Name = "checkExecMoreThan";
			this.checkExecMoreThan.Size = new System.Drawing.Size(66, 17);
			this.checkExecMoreThan.TabIndex = 0;
			this.checkExecMoreThan.Text = "More than:";
			this.checkExecMoreThan.UseVisualStyleBackColor = true;
			// 
			// numericUpDownExecutionTime
			// 
			this.numericUpDownExecutionTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDownExecutionTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDownExecutionTime.Location = new System.Drawing.Point(81, 19);
			this.numericUpDownExecutionTime.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownExecutionTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownExecutionTime.Name = "numericUpDownExecutionTime";
			this.numericUpDownExecutionTime.Size = new System.Drawing.Size(111, 20);
			this.numericUpDownExecutionTime.TabIndex = 2;
			this.numericUpDownExecutionTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownExecutionTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// labelExecMsMin
			// 
			this.labelExecMsMin.AutoSize = true;
			this.labelExecMsMin.Location = new System.Drawing.Point(198, 21);
			this.labelExecMsMin.Name = "labelExecMsMin";
			this.labelExecMsMin.Size = new System.Drawing.Size(21, 13);
			this.labelExecMsMin.TabIndex = 3;
			this.labelExecMsMin.Text = "ms";
			// 
			// checkExecLessThan
			// 
			this.checkExecLessThan.AutoSize = true;
			this.checkExecLessThan.Location = new System.Drawing.Point(6, 46);
			this.checkExecLessThan.Name = "checkExecLessThan";
			this.checkExecLessThan.Size = new System.Drawing.Size(69, 17);
			this.checkExecLessThan.TabIndex = 0;
			this.checkExecLessThan.Text = "Less than:";
			this.checkExecLessThan.UseVisualStyleBackColor = true;
			// 
			// numericUpDownExecutionTimeMax
			// 
			this.numericUpDownExecutionTimeMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDownExecutionTimeMax.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDownExecutionTimeMax.Location = new System.Drawing.Point(81, 45);
			this.numericUpDownExecutionTimeMax.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownExecutionTimeMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownExecutionTimeMax.Name = "numericUpDownExecutionTimeMax";
			this.numericUpDownExecutionTimeMax.Size = new System.Drawing.Size(111, 20);
			this.numericUpDownExecutionTimeMax.TabIndex = 1;
			this.numericUpDownExecutionTimeMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownExecutionTimeMax.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// labelExecMsMax
			// 
			this.labelExecMsMax.AutoSize = true;
			this.labelExecMsMax.Location = new System.Drawing.Point(198, 47);
			this.labelExecMsMax.Name = "labelExecMsMax";
			this.labelExecMsMax.Size = new System.Drawing.Size(21, 13);
			this.labelExecMsMax.TabIndex = 3;
			this.labelExecMsMax.Text = "ms";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.Controls.Add(this.buttonClosePane);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 430);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Size = new System.Drawing.Size(738, 30);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// buttonClosePane
			// 
			this.buttonClosePane.Location = new System.Drawing.Point(669, 3);
			this.buttonClosePane.Name = "buttonClosePane";
			this.buttonClosePane.Size = new System.Drawing.Size(66, 24);
			this.buttonClosePane.TabIndex = 2;
			this.buttonClosePane.Text = "Close";
			this.buttonClosePane.UseVisualStyleBackColor = true;
			// 
			// ExecutionHistorySearchForm
			// 
			this.AcceptButton = this.buttonClosePane;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(738, 460);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(600, 449);
			this.Name = "ExecutionHistorySearchForm";
			this.ShowInTaskbar = false;
			this.Text = "Search Query Execution History";
			this.tabControl.ResumeLayout(false);
			this.tabOptions.ResumeLayout(false);
			this.panelUserFilter.ResumeLayout(false);
			this.panelUserFilter.PerformLayout();
			this.groupBoxQueryText.ResumeLayout(false);
			this.groupBoxQueryText.PerformLayout();
			this.groupBoxServer.ResumeLayout(false);
			this.groupBoxServer.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBoxExecutionTime.ResumeLayout(false);
			this.groupBoxExecutionTime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExecutionTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExecutionTimeMax)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabOptions;
		private System.Windows.Forms.Panel panelUserFilter;
		private System.Windows.Forms.Label userFilterLabel;
		private System.Windows.Forms.TextBox userFilterText;
		private System.Windows.Forms.Button buttonClearUserFilter;
		private System.Windows.Forms.Button buttonSetUserFilter;
		private System.Windows.Forms.GroupBox groupBoxQueryText;
		private System.Windows.Forms.Label labelQueryText;
		private System.Windows.Forms.ComboBox comboQueryText;
		private System.Windows.Forms.CheckBox checkMatchCase;
		private System.Windows.Forms.RadioButton radioQueryTextAny;
		private System.Windows.Forms.RadioButton radioQueryTextContains;
		private System.Windows.Forms.RadioButton radioQueryTextExact;
		private System.Windows.Forms.GroupBox groupBoxServer;
		private System.Windows.Forms.Label labelServer;
		private System.Windows.Forms.ComboBox comboServer;
		private System.Windows.Forms.RadioButton radioServerAny;
		private System.Windows.Forms.RadioButton radioServerContains;
		private System.Windows.Forms.RadioButton radioServerExact;
		private System.Windows.Forms.Button buttonRunSearch;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioDateRangeAll;
		private System.Windows.Forms.RadioButton radioDateRangeToday;
		private System.Windows.Forms.RadioButton radioDateRangeYesterday;
		private System.Windows.Forms.RadioButton radioDateRangeLastWeek;
		private System.Windows.Forms.RadioButton radioDateRangeLastMonth;
		private System.Windows.Forms.RadioButton radioDateRangeCustom;
		private System.Windows.Forms.CheckBox checkDateFrom;
		private System.Windows.Forms.DateTimePicker datePickerStart;
		private System.Windows.Forms.CheckBox checkDateTo;
		private System.Windows.Forms.DateTimePicker datePickerEnd;
		private System.Windows.Forms.GroupBox groupBoxExecutionTime;
		private System.Windows.Forms.CheckBox checkExecMoreThan;
		private System.Windows.Forms.NumericUpDown numericUpDownExecutionTime;
		private System.Windows.Forms.Label labelExecMsMin;
		private System.Windows.Forms.CheckBox checkExecLessThan;
		private System.Windows.Forms.NumericUpDown numericUpDownExecutionTimeMax;
		private System.Windows.Forms.Label labelExecMsMax;
		private System.Windows.Forms.FlowLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Button buttonClosePane;
	}
}
