namespace SELDANOR.USBLogger
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.tbcMain = new System.Windows.Forms.TabControl();
            this.tbpQuery = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gbResult = new System.Windows.Forms.GroupBox();
            this.lstRecName = new System.Windows.Forms.ListBox();
            this.gbQueryType = new System.Windows.Forms.GroupBox();
            this.lbRecEndTime = new System.Windows.Forms.Label();
            this.dtpEnd2 = new System.Windows.Forms.DateTimePicker();
            this.lbRecBeginTime = new System.Windows.Forms.Label();
            this.dtpStart2 = new System.Windows.Forms.DateTimePicker();
            this.optRecDate = new System.Windows.Forms.RadioButton();
            this.btnQuery = new System.Windows.Forms.Button();
            this.gbDataType = new System.Windows.Forms.GroupBox();
            this.optHum = new System.Windows.Forms.RadioButton();
            this.optTem = new System.Windows.Forms.RadioButton();
            this.txtMaxValue = new System.Windows.Forms.TextBox();
            this.txtMinValue = new System.Windows.Forms.TextBox();
            this.lbMaxValue = new System.Windows.Forms.Label();
            this.lbMinValue = new System.Windows.Forms.Label();
            this.lbSaveEndTime = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.lbSaveBeginTime = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.chkLike = new System.Windows.Forms.CheckBox();
            this.txtRecordName = new System.Windows.Forms.TextBox();
            this.optValue = new System.Windows.Forms.RadioButton();
            this.optSaveDate = new System.Windows.Forms.RadioButton();
            this.optName = new System.Windows.Forms.RadioButton();
            this.panelDetail = new System.Windows.Forms.Panel();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.ColumnTem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnHum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRecordTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbDetail = new System.Windows.Forms.GroupBox();
            this.btnDelRec = new System.Windows.Forms.Button();
            this.btnRenameRec = new System.Windows.Forms.Button();
            this.lbOpt = new System.Windows.Forms.Label();
            this.labCreateTime = new System.Windows.Forms.Label();
            this.lbCreateTime = new System.Windows.Forms.Label();
            this.btnShowCurve = new System.Windows.Forms.Button();
            this.btnShowData = new System.Windows.Forms.Button();
            this.labDeviceName = new System.Windows.Forms.Label();
            this.labDeviceModel = new System.Windows.Forms.Label();
            this.lbDeviceName = new System.Windows.Forms.Label();
            this.lbDeviceModel = new System.Windows.Forms.Label();
            this.labRecordName = new System.Windows.Forms.Label();
            this.lbRecordName = new System.Windows.Forms.Label();
            this.tbpCurve = new System.Windows.Forms.TabPage();
            this.ctrlCurve = new Ctrl_Curve();
            this.tbpReport = new System.Windows.Forms.TabPage();
            this.ctrlReport = new Ctrl_Report();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.tsbtnLoadData = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSaveToDB = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCleanData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnQuery = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnDeviceConfig = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDeviceStatus = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSoftwareConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnExportTXT = new System.Windows.Forms.ToolStripButton();
            this.tsbtnExportXLS = new System.Windows.Forms.ToolStripButton();
            this.tsbtnExportDOC = new System.Windows.Forms.ToolStripButton();
            this.tsbtnExportPDF = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLoadData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCleanDeviceData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDeviceConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeviceStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDataBase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBackupDB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRestoneDB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCleanDB = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOption = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSoftwareConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLanaguage = new System.Windows.Forms.ToolStripMenuItem();
            this.中文简体ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.英文ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsLabelDeviceStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslbInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerCheckComplete = new System.Windows.Forms.Timer(this.components);
            this.tbcMain.SuspendLayout();
            this.tbpQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gbResult.SuspendLayout();
            this.gbQueryType.SuspendLayout();
            this.gbDataType.SuspendLayout();
            this.panelDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.gbDetail.SuspendLayout();
            this.tbpCurve.SuspendLayout();
            this.tbpReport.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbcMain
            // 
            resources.ApplyResources(this.tbcMain, "tbcMain");
            this.tbcMain.Controls.Add(this.tbpQuery);
            this.tbcMain.Controls.Add(this.tbpCurve);
            this.tbcMain.Controls.Add(this.tbpReport);
            this.tbcMain.Name = "tbcMain";
            this.tbcMain.SelectedIndex = 0;
            // 
            // tbpQuery
            // 
            resources.ApplyResources(this.tbpQuery, "tbpQuery");
            this.tbpQuery.Controls.Add(this.splitContainer1);
            this.tbpQuery.Name = "tbpQuery";
            this.tbpQuery.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.gbResult);
            this.splitContainer1.Panel1.Controls.Add(this.gbQueryType);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.panelDetail);
            // 
            // gbResult
            // 
            resources.ApplyResources(this.gbResult, "gbResult");
            this.gbResult.Controls.Add(this.lstRecName);
            this.gbResult.Name = "gbResult";
            this.gbResult.TabStop = false;
            // 
            // lstRecName
            // 
            resources.ApplyResources(this.lstRecName, "lstRecName");
            this.lstRecName.DisplayMember = "RecordName";
            this.lstRecName.FormattingEnabled = true;
            this.lstRecName.Name = "lstRecName";
            this.lstRecName.SelectedIndexChanged += new System.EventHandler(this.lstRecName_SelectedIndexChanged);
            // 
            // gbQueryType
            // 
            resources.ApplyResources(this.gbQueryType, "gbQueryType");
            this.gbQueryType.Controls.Add(this.lbRecEndTime);
            this.gbQueryType.Controls.Add(this.dtpEnd2);
            this.gbQueryType.Controls.Add(this.lbRecBeginTime);
            this.gbQueryType.Controls.Add(this.dtpStart2);
            this.gbQueryType.Controls.Add(this.optRecDate);
            this.gbQueryType.Controls.Add(this.btnQuery);
            this.gbQueryType.Controls.Add(this.gbDataType);
            this.gbQueryType.Controls.Add(this.txtMaxValue);
            this.gbQueryType.Controls.Add(this.txtMinValue);
            this.gbQueryType.Controls.Add(this.lbMaxValue);
            this.gbQueryType.Controls.Add(this.lbMinValue);
            this.gbQueryType.Controls.Add(this.lbSaveEndTime);
            this.gbQueryType.Controls.Add(this.dtpEnd);
            this.gbQueryType.Controls.Add(this.lbSaveBeginTime);
            this.gbQueryType.Controls.Add(this.dtpStart);
            this.gbQueryType.Controls.Add(this.chkLike);
            this.gbQueryType.Controls.Add(this.txtRecordName);
            this.gbQueryType.Controls.Add(this.optValue);
            this.gbQueryType.Controls.Add(this.optSaveDate);
            this.gbQueryType.Controls.Add(this.optName);
            this.gbQueryType.Name = "gbQueryType";
            this.gbQueryType.TabStop = false;
            // 
            // lbRecEndTime
            // 
            resources.ApplyResources(this.lbRecEndTime, "lbRecEndTime");
            this.lbRecEndTime.Name = "lbRecEndTime";
            // 
            // dtpEnd2
            // 
            resources.ApplyResources(this.dtpEnd2, "dtpEnd2");
            this.dtpEnd2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd2.Name = "dtpEnd2";
            // 
            // lbRecBeginTime
            // 
            resources.ApplyResources(this.lbRecBeginTime, "lbRecBeginTime");
            this.lbRecBeginTime.Name = "lbRecBeginTime";
            // 
            // dtpStart2
            // 
            resources.ApplyResources(this.dtpStart2, "dtpStart2");
            this.dtpStart2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart2.Name = "dtpStart2";
            // 
            // optRecDate
            // 
            resources.ApplyResources(this.optRecDate, "optRecDate");
            this.optRecDate.Name = "optRecDate";
            this.optRecDate.UseVisualStyleBackColor = true;
            // 
            // btnQuery
            // 
            resources.ApplyResources(this.btnQuery, "btnQuery");
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // gbDataType
            // 
            resources.ApplyResources(this.gbDataType, "gbDataType");
            this.gbDataType.Controls.Add(this.optHum);
            this.gbDataType.Controls.Add(this.optTem);
            this.gbDataType.Name = "gbDataType";
            this.gbDataType.TabStop = false;
            // 
            // optHum
            // 
            resources.ApplyResources(this.optHum, "optHum");
            this.optHum.Name = "optHum";
            this.optHum.UseVisualStyleBackColor = true;
            // 
            // optTem
            // 
            resources.ApplyResources(this.optTem, "optTem");
            this.optTem.Checked = true;
            this.optTem.Name = "optTem";
            this.optTem.TabStop = true;
            this.optTem.UseVisualStyleBackColor = true;
            // 
            // txtMaxValue
            // 
            resources.ApplyResources(this.txtMaxValue, "txtMaxValue");
            this.txtMaxValue.Name = "txtMaxValue";
            // 
            // txtMinValue
            // 
            resources.ApplyResources(this.txtMinValue, "txtMinValue");
            this.txtMinValue.Name = "txtMinValue";
            // 
            // lbMaxValue
            // 
            resources.ApplyResources(this.lbMaxValue, "lbMaxValue");
            this.lbMaxValue.Name = "lbMaxValue";
            // 
            // lbMinValue
            // 
            resources.ApplyResources(this.lbMinValue, "lbMinValue");
            this.lbMinValue.Name = "lbMinValue";
            // 
            // lbSaveEndTime
            // 
            resources.ApplyResources(this.lbSaveEndTime, "lbSaveEndTime");
            this.lbSaveEndTime.Name = "lbSaveEndTime";
            // 
            // dtpEnd
            // 
            resources.ApplyResources(this.dtpEnd, "dtpEnd");
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Name = "dtpEnd";
            // 
            // lbSaveBeginTime
            // 
            resources.ApplyResources(this.lbSaveBeginTime, "lbSaveBeginTime");
            this.lbSaveBeginTime.Name = "lbSaveBeginTime";
            // 
            // dtpStart
            // 
            resources.ApplyResources(this.dtpStart, "dtpStart");
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Name = "dtpStart";
            // 
            // chkLike
            // 
            resources.ApplyResources(this.chkLike, "chkLike");
            this.chkLike.Checked = true;
            this.chkLike.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLike.Name = "chkLike";
            this.chkLike.UseVisualStyleBackColor = true;
            // 
            // txtRecordName
            // 
            resources.ApplyResources(this.txtRecordName, "txtRecordName");
            this.txtRecordName.Name = "txtRecordName";
            // 
            // optValue
            // 
            resources.ApplyResources(this.optValue, "optValue");
            this.optValue.Name = "optValue";
            this.optValue.UseVisualStyleBackColor = true;
            // 
            // optSaveDate
            // 
            resources.ApplyResources(this.optSaveDate, "optSaveDate");
            this.optSaveDate.Name = "optSaveDate";
            this.optSaveDate.UseVisualStyleBackColor = true;
            // 
            // optName
            // 
            resources.ApplyResources(this.optName, "optName");
            this.optName.Checked = true;
            this.optName.Name = "optName";
            this.optName.TabStop = true;
            this.optName.UseVisualStyleBackColor = true;
            // 
            // panelDetail
            // 
            resources.ApplyResources(this.panelDetail, "panelDetail");
            this.panelDetail.Controls.Add(this.dgvData);
            this.panelDetail.Controls.Add(this.gbDetail);
            this.panelDetail.Name = "panelDetail";
            // 
            // dgvData
            // 
            resources.ApplyResources(this.dgvData, "dgvData");
            this.dgvData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvData.BackgroundColor = System.Drawing.Color.White;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnTem,
            this.ColumnHum,
            this.ColumnRecordTime});
            this.dgvData.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgvData.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowTemplate.Height = 23;
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.VirtualMode = true;
            // 
            // ColumnTem
            // 
            this.ColumnTem.DataPropertyName = "Tem";
            resources.ApplyResources(this.ColumnTem, "ColumnTem");
            this.ColumnTem.Name = "ColumnTem";
            this.ColumnTem.ReadOnly = true;
            // 
            // ColumnHum
            // 
            this.ColumnHum.DataPropertyName = "Hum";
            resources.ApplyResources(this.ColumnHum, "ColumnHum");
            this.ColumnHum.Name = "ColumnHum";
            this.ColumnHum.ReadOnly = true;
            // 
            // ColumnRecordTime
            // 
            this.ColumnRecordTime.DataPropertyName = "RecordTime";
            resources.ApplyResources(this.ColumnRecordTime, "ColumnRecordTime");
            this.ColumnRecordTime.Name = "ColumnRecordTime";
            this.ColumnRecordTime.ReadOnly = true;
            // 
            // gbDetail
            // 
            resources.ApplyResources(this.gbDetail, "gbDetail");
            this.gbDetail.Controls.Add(this.btnDelRec);
            this.gbDetail.Controls.Add(this.btnRenameRec);
            this.gbDetail.Controls.Add(this.lbOpt);
            this.gbDetail.Controls.Add(this.labCreateTime);
            this.gbDetail.Controls.Add(this.lbCreateTime);
            this.gbDetail.Controls.Add(this.btnShowCurve);
            this.gbDetail.Controls.Add(this.btnShowData);
            this.gbDetail.Controls.Add(this.labDeviceName);
            this.gbDetail.Controls.Add(this.labDeviceModel);
            this.gbDetail.Controls.Add(this.lbDeviceName);
            this.gbDetail.Controls.Add(this.lbDeviceModel);
            this.gbDetail.Controls.Add(this.labRecordName);
            this.gbDetail.Controls.Add(this.lbRecordName);
            this.gbDetail.Name = "gbDetail";
            this.gbDetail.TabStop = false;
            // 
            // btnDelRec
            // 
            resources.ApplyResources(this.btnDelRec, "btnDelRec");
            this.btnDelRec.Name = "btnDelRec";
            this.btnDelRec.UseVisualStyleBackColor = true;
            this.btnDelRec.Click += new System.EventHandler(this.btnDelRec_Click);
            // 
            // btnRenameRec
            // 
            resources.ApplyResources(this.btnRenameRec, "btnRenameRec");
            this.btnRenameRec.Name = "btnRenameRec";
            this.btnRenameRec.UseVisualStyleBackColor = true;
            this.btnRenameRec.Click += new System.EventHandler(this.btnRenameRec_Click);
            // 
            // lbOpt
            // 
            resources.ApplyResources(this.lbOpt, "lbOpt");
            this.lbOpt.Name = "lbOpt";
            // 
            // labCreateTime
            // 
            resources.ApplyResources(this.labCreateTime, "labCreateTime");
            this.labCreateTime.Name = "labCreateTime";
            // 
            // lbCreateTime
            // 
            resources.ApplyResources(this.lbCreateTime, "lbCreateTime");
            this.lbCreateTime.Name = "lbCreateTime";
            // 
            // btnShowCurve
            // 
            resources.ApplyResources(this.btnShowCurve, "btnShowCurve");
            this.btnShowCurve.Name = "btnShowCurve";
            this.btnShowCurve.UseVisualStyleBackColor = true;
            this.btnShowCurve.Click += new System.EventHandler(this.btnShowCurve_Click);
            // 
            // btnShowData
            // 
            resources.ApplyResources(this.btnShowData, "btnShowData");
            this.btnShowData.Name = "btnShowData";
            this.btnShowData.UseVisualStyleBackColor = true;
            this.btnShowData.Click += new System.EventHandler(this.btnShowData_Click);
            // 
            // labDeviceName
            // 
            resources.ApplyResources(this.labDeviceName, "labDeviceName");
            this.labDeviceName.Name = "labDeviceName";
            // 
            // labDeviceModel
            // 
            resources.ApplyResources(this.labDeviceModel, "labDeviceModel");
            this.labDeviceModel.Name = "labDeviceModel";
            // 
            // lbDeviceName
            // 
            resources.ApplyResources(this.lbDeviceName, "lbDeviceName");
            this.lbDeviceName.Name = "lbDeviceName";
            // 
            // lbDeviceModel
            // 
            resources.ApplyResources(this.lbDeviceModel, "lbDeviceModel");
            this.lbDeviceModel.Name = "lbDeviceModel";
            // 
            // labRecordName
            // 
            resources.ApplyResources(this.labRecordName, "labRecordName");
            this.labRecordName.Name = "labRecordName";
            // 
            // lbRecordName
            // 
            resources.ApplyResources(this.lbRecordName, "lbRecordName");
            this.lbRecordName.Name = "lbRecordName";
            // 
            // tbpCurve
            // 
            this.tbpCurve.Controls.Add(this.ctrlCurve);
            this.tbpCurve.Location = new System.Drawing.Point(4, 22);
            this.tbpCurve.Name = "tbpCurve";
            this.tbpCurve.Padding = new System.Windows.Forms.Padding(3);
            this.tbpCurve.Size = new System.Drawing.Size(976, 433);
            this.tbpCurve.TabIndex = 1;
            this.tbpCurve.Text = "曲线";
            this.tbpCurve.UseVisualStyleBackColor = true;
            // 
            // ctrlCurve
            // 
            this.ctrlCurve.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlCurve.HumName = null;
            this.ctrlCurve.Location = new System.Drawing.Point(3, 3);
            this.ctrlCurve.MainTitle = null;
            this.ctrlCurve.Name = "ctrlCurve";
            this.ctrlCurve.Size = new System.Drawing.Size(970, 427);
            this.ctrlCurve.TabIndex = 0;
            this.ctrlCurve.TemName = null;
            // 
            // tbpReport
            // 
            resources.ApplyResources(this.tbpReport, "tbpReport");
            this.tbpReport.Controls.Add(this.ctrlReport);
            this.tbpReport.Name = "tbpReport";
            this.tbpReport.UseVisualStyleBackColor = true;
            // 
            // ctrlReport
            // 
            resources.ApplyResources(this.ctrlReport, "ctrlReport");
            this.ctrlReport.DataList = null;
            this.ctrlReport.DeviceModelText = "设备型号";
            this.ctrlReport.DeviceNameText = "设备名称";
            this.ctrlReport.EndTimeText = "结束时间";
            this.ctrlReport.export = null;
            this.ctrlReport.HumAvgText = "平均湿度";
            this.ctrlReport.HumLowerLimitText = "湿度下限";
            this.ctrlReport.HumMaxText = "最高湿度";
            this.ctrlReport.HumMinText = "最低湿度";
            this.ctrlReport.HumName = "湿度";
            this.ctrlReport.HumUpperLimitText = "湿度上限";
            this.ctrlReport.Name = "ctrlReport";
            this.ctrlReport.RecordIntervalText = "记录间隔";
            this.ctrlReport.RefreshText = "刷新";
            this.ctrlReport.StartDelayText = "启动延时";
            this.ctrlReport.StartTimeText = "开始时间";
            this.ctrlReport.TemAvgText = "平均温度";
            this.ctrlReport.TemLowerLimitText = "温度下限";
            this.ctrlReport.TemMaxText = "最高温度";
            this.ctrlReport.TemMinText = "最低温度";
            this.ctrlReport.TemName = "温度";
            this.ctrlReport.TemUpperLimitText = "温度上限";
            this.ctrlReport.UseF = false;
            this.ctrlReport.XAxisTitle = "日期";
            this.ctrlReport.OnDataRefreshed += new Ctrl_Report.OnDataRefreshedHandler(this.ctrlReport_OnDataRefreshed);
            // 
            // toolStripMain
            // 
            resources.ApplyResources(this.toolStripMain, "toolStripMain");
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnLoadData,
            this.tsbtnSaveToDB,
            this.tsbtnCleanData,
            this.toolStripSeparator2,
            this.tsbtnQuery,
            this.toolStripSeparator3,
            this.tsbtnDeviceConfig,
            this.tsbtnDeviceStatus,
            this.tsbtnSoftwareConfig,
            this.toolStripSeparator1,
            this.tsbtnExportTXT,
            this.tsbtnExportXLS,
            this.tsbtnExportDOC,
            this.tsbtnExportPDF});
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Stretch = true;
            // 
            // tsbtnLoadData
            // 
            resources.ApplyResources(this.tsbtnLoadData, "tsbtnLoadData");
            this.tsbtnLoadData.Name = "tsbtnLoadData";
            this.tsbtnLoadData.Click += new System.EventHandler(this.tsbtnLoadData_Click);
            // 
            // tsbtnSaveToDB
            // 
            resources.ApplyResources(this.tsbtnSaveToDB, "tsbtnSaveToDB");
            this.tsbtnSaveToDB.Name = "tsbtnSaveToDB";
            this.tsbtnSaveToDB.Click += new System.EventHandler(this.tsbtnSaveToDB_Click);
            // 
            // tsbtnCleanData
            // 
            resources.ApplyResources(this.tsbtnCleanData, "tsbtnCleanData");
            this.tsbtnCleanData.Name = "tsbtnCleanData";
            this.tsbtnCleanData.Click += new System.EventHandler(this.tsbtnCleanData_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tsbtnQuery
            // 
            resources.ApplyResources(this.tsbtnQuery, "tsbtnQuery");
            this.tsbtnQuery.Name = "tsbtnQuery";
            this.tsbtnQuery.Click += new System.EventHandler(this.tsbtnQuery_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tsbtnDeviceConfig
            // 
            resources.ApplyResources(this.tsbtnDeviceConfig, "tsbtnDeviceConfig");
            this.tsbtnDeviceConfig.Name = "tsbtnDeviceConfig";
            this.tsbtnDeviceConfig.Click += new System.EventHandler(this.tsCmdDeviceConfig_Click);
            // 
            // tsbtnDeviceStatus
            // 
            resources.ApplyResources(this.tsbtnDeviceStatus, "tsbtnDeviceStatus");
            this.tsbtnDeviceStatus.Image = global::SELDANOR.USBLogger.Properties.Resources.device_status;
            this.tsbtnDeviceStatus.Name = "tsbtnDeviceStatus";
            this.tsbtnDeviceStatus.Click += new System.EventHandler(this.tsbtnDeviceStatus_Click);
            // 
            // tsbtnSoftwareConfig
            // 
            resources.ApplyResources(this.tsbtnSoftwareConfig, "tsbtnSoftwareConfig");
            this.tsbtnSoftwareConfig.Name = "tsbtnSoftwareConfig";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsbtnExportTXT
            // 
            resources.ApplyResources(this.tsbtnExportTXT, "tsbtnExportTXT");
            this.tsbtnExportTXT.Name = "tsbtnExportTXT";
            this.tsbtnExportTXT.Click += new System.EventHandler(this.tsbtnExportTXT_Click);
            // 
            // tsbtnExportXLS
            // 
            resources.ApplyResources(this.tsbtnExportXLS, "tsbtnExportXLS");
            this.tsbtnExportXLS.Name = "tsbtnExportXLS";
            this.tsbtnExportXLS.Click += new System.EventHandler(this.tsbtnExportXLS_Click);
            // 
            // tsbtnExportDOC
            // 
            resources.ApplyResources(this.tsbtnExportDOC, "tsbtnExportDOC");
            this.tsbtnExportDOC.Name = "tsbtnExportDOC";
            this.tsbtnExportDOC.Click += new System.EventHandler(this.tsbtnExportDOC_Click);
            // 
            // tsbtnExportPDF
            // 
            resources.ApplyResources(this.tsbtnExportPDF, "tsbtnExportPDF");
            this.tsbtnExportPDF.Name = "tsbtnExportPDF";
            this.tsbtnExportPDF.Click += new System.EventHandler(this.tsbtnExportPDF_Click);
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiDevice,
            this.tsmiDataBase,
            this.tsmiOption,
            this.tsmiHelp});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // tsmiFile
            // 
            resources.ApplyResources(this.tsmiFile, "tsmiFile");
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExit});
            this.tsmiFile.Name = "tsmiFile";
            // 
            // mnuExit
            // 
            resources.ApplyResources(this.mnuExit, "mnuExit");
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // tsmiDevice
            // 
            resources.ApplyResources(this.tsmiDevice, "tsmiDevice");
            this.tsmiDevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLoadData,
            this.mnuCleanDeviceData,
            this.toolStripMenuItem3,
            this.mnuDeviceConfig,
            this.mnuDeviceStatus});
            this.tsmiDevice.Name = "tsmiDevice";
            // 
            // mnuLoadData
            // 
            resources.ApplyResources(this.mnuLoadData, "mnuLoadData");
            this.mnuLoadData.Name = "mnuLoadData";
            this.mnuLoadData.Click += new System.EventHandler(this.mnuLoadData_Click);
            // 
            // mnuCleanDeviceData
            // 
            resources.ApplyResources(this.mnuCleanDeviceData, "mnuCleanDeviceData");
            this.mnuCleanDeviceData.Name = "mnuCleanDeviceData";
            this.mnuCleanDeviceData.Click += new System.EventHandler(this.mnuCleanDeviceData_Click);
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // mnuDeviceConfig
            // 
            resources.ApplyResources(this.mnuDeviceConfig, "mnuDeviceConfig");
            this.mnuDeviceConfig.Name = "mnuDeviceConfig";
            this.mnuDeviceConfig.Click += new System.EventHandler(this.mnuDeviceConfig_Click);
            // 
            // mnuDeviceStatus
            // 
            resources.ApplyResources(this.mnuDeviceStatus, "mnuDeviceStatus");
            this.mnuDeviceStatus.Name = "mnuDeviceStatus";
            this.mnuDeviceStatus.Click += new System.EventHandler(this.mnuDeviceStatus_Click);
            // 
            // tsmiDataBase
            // 
            resources.ApplyResources(this.tsmiDataBase, "tsmiDataBase");
            this.tsmiDataBase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuQuery,
            this.mnuBackupDB,
            this.mnuRestoneDB,
            this.mnuCleanDB});
            this.tsmiDataBase.Name = "tsmiDataBase";
            // 
            // mnuQuery
            // 
            resources.ApplyResources(this.mnuQuery, "mnuQuery");
            this.mnuQuery.Name = "mnuQuery";
            this.mnuQuery.Click += new System.EventHandler(this.mnuQuery_Click);
            // 
            // mnuBackupDB
            // 
            resources.ApplyResources(this.mnuBackupDB, "mnuBackupDB");
            this.mnuBackupDB.Name = "mnuBackupDB";
            // 
            // mnuRestoneDB
            // 
            resources.ApplyResources(this.mnuRestoneDB, "mnuRestoneDB");
            this.mnuRestoneDB.Name = "mnuRestoneDB";
            // 
            // mnuCleanDB
            // 
            resources.ApplyResources(this.mnuCleanDB, "mnuCleanDB");
            this.mnuCleanDB.Name = "mnuCleanDB";
            // 
            // tsmiOption
            // 
            resources.ApplyResources(this.tsmiOption, "tsmiOption");
            this.tsmiOption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSoftwareConfig});
            this.tsmiOption.Name = "tsmiOption";
            // 
            // mnuSoftwareConfig
            // 
            resources.ApplyResources(this.mnuSoftwareConfig, "mnuSoftwareConfig");
            this.mnuSoftwareConfig.Name = "mnuSoftwareConfig";
            // 
            // tsmiHelp
            // 
            resources.ApplyResources(this.tsmiHelp, "tsmiHelp");
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelp,
            this.mnuAbout,
            this.mnuLanaguage});
            this.tsmiHelp.Name = "tsmiHelp";
            // 
            // mnuHelp
            // 
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // mnuAbout
            // 
            resources.ApplyResources(this.mnuAbout, "mnuAbout");
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // mnuLanaguage
            // 
            resources.ApplyResources(this.mnuLanaguage, "mnuLanaguage");
            this.mnuLanaguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.中文简体ToolStripMenuItem,
            this.英文ToolStripMenuItem});
            this.mnuLanaguage.Name = "mnuLanaguage";
            // 
            // 中文简体ToolStripMenuItem
            // 
            resources.ApplyResources(this.中文简体ToolStripMenuItem, "中文简体ToolStripMenuItem");
            this.中文简体ToolStripMenuItem.Name = "中文简体ToolStripMenuItem";
            this.中文简体ToolStripMenuItem.Click += new System.EventHandler(this.中文简体ToolStripMenuItem_Click);
            // 
            // 英文ToolStripMenuItem
            // 
            resources.ApplyResources(this.英文ToolStripMenuItem, "英文ToolStripMenuItem");
            this.英文ToolStripMenuItem.Name = "英文ToolStripMenuItem";
            this.英文ToolStripMenuItem.Click += new System.EventHandler(this.英文ToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLabelDeviceStatus,
            this.tsslbInfo});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            // 
            // tsLabelDeviceStatus
            // 
            resources.ApplyResources(this.tsLabelDeviceStatus, "tsLabelDeviceStatus");
            this.tsLabelDeviceStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsLabelDeviceStatus.Name = "tsLabelDeviceStatus";
            // 
            // tsslbInfo
            // 
            resources.ApplyResources(this.tsslbInfo, "tsslbInfo");
            this.tsslbInfo.Name = "tsslbInfo";
            // 
            // timerCheckComplete
            // 
            this.timerCheckComplete.Interval = 5000;
            this.timerCheckComplete.Tick += new System.EventHandler(this.timerCheckComplete_Tick);
            // 
            // FrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbcMain);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmMain";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.tbcMain.ResumeLayout(false);
            this.tbpQuery.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.gbResult.ResumeLayout(false);
            this.gbQueryType.ResumeLayout(false);
            this.gbQueryType.PerformLayout();
            this.gbDataType.ResumeLayout(false);
            this.gbDataType.PerformLayout();
            this.panelDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.gbDetail.ResumeLayout(false);
            this.tbpCurve.ResumeLayout(false);
            this.tbpReport.ResumeLayout(false);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiDevice;
        private System.Windows.Forms.ToolStripMenuItem mnuLoadData;
        private System.Windows.Forms.ToolStripMenuItem mnuCleanDeviceData;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuDeviceConfig;
        private System.Windows.Forms.ToolStripMenuItem tsmiDataBase;
        private System.Windows.Forms.ToolStripMenuItem mnuQuery;
        private System.Windows.Forms.ToolStripMenuItem mnuBackupDB;
        private System.Windows.Forms.ToolStripMenuItem mnuRestoneDB;
        private System.Windows.Forms.ToolStripMenuItem mnuCleanDB;
        private System.Windows.Forms.ToolStripMenuItem tsmiOption;
        private System.Windows.Forms.ToolStripMenuItem mnuSoftwareConfig;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton tsbtnLoadData;
        private System.Windows.Forms.ToolStripButton tsbtnSaveToDB;
        private System.Windows.Forms.ToolStripButton tsbtnCleanData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbtnQuery;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbtnDeviceConfig;
        private System.Windows.Forms.ToolStripButton tsbtnSoftwareConfig;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnExportTXT;
        private System.Windows.Forms.ToolStripButton tsbtnExportXLS;
        private System.Windows.Forms.ToolStripButton tsbtnExportDOC;
        private System.Windows.Forms.ToolStripButton tsbtnExportPDF;
        private System.Windows.Forms.TabControl tbcMain;
        private System.Windows.Forms.TabPage tbpQuery;
        private System.Windows.Forms.TabPage tbpCurve;
        private System.Windows.Forms.TabPage tbpReport;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsLabelDeviceStatus;
        private System.Windows.Forms.ToolStripMenuItem mnuLanaguage;
        private System.Windows.Forms.ToolStripMenuItem 中文简体ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 英文ToolStripMenuItem;
        private System.Windows.Forms.Panel panelDetail;
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.GroupBox gbDetail;
        private System.Windows.Forms.Button btnDelRec;
        private System.Windows.Forms.Button btnRenameRec;
        private System.Windows.Forms.Label lbOpt;
        private System.Windows.Forms.Label labCreateTime;
        private System.Windows.Forms.Label lbCreateTime;
        private System.Windows.Forms.Button btnShowCurve;
        private System.Windows.Forms.Button btnShowData;
        private System.Windows.Forms.Label labDeviceModel;
        private System.Windows.Forms.Label lbDeviceModel;
        private System.Windows.Forms.Label labRecordName;
        private System.Windows.Forms.Label lbRecordName;
        private System.Windows.Forms.GroupBox gbQueryType;
        private System.Windows.Forms.Label lbRecEndTime;
        private System.Windows.Forms.DateTimePicker dtpEnd2;
        private System.Windows.Forms.Label lbRecBeginTime;
        private System.Windows.Forms.DateTimePicker dtpStart2;
        private System.Windows.Forms.RadioButton optRecDate;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.GroupBox gbDataType;
        private System.Windows.Forms.RadioButton optHum;
        private System.Windows.Forms.RadioButton optTem;
        private System.Windows.Forms.TextBox txtMaxValue;
        private System.Windows.Forms.TextBox txtMinValue;
        private System.Windows.Forms.Label lbMaxValue;
        private System.Windows.Forms.Label lbMinValue;
        private System.Windows.Forms.Label lbSaveEndTime;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.Label lbSaveBeginTime;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.CheckBox chkLike;
        private System.Windows.Forms.TextBox txtRecordName;
        private System.Windows.Forms.RadioButton optValue;
        private System.Windows.Forms.RadioButton optSaveDate;
        private System.Windows.Forms.RadioButton optName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTem;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnHum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRecordTime;
        private System.Windows.Forms.ToolStripStatusLabel tsslbInfo;
        private System.Windows.Forms.Label labDeviceName;
        private System.Windows.Forms.Label lbDeviceName;
        private Ctrl_Curve ctrlCurve;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListBox lstRecName;
        private System.Windows.Forms.GroupBox gbResult;
        private Ctrl_Report ctrlReport;
        private System.Windows.Forms.ToolStripButton tsbtnDeviceStatus;
        private System.Windows.Forms.ToolStripMenuItem mnuDeviceStatus;
        private System.Windows.Forms.Timer timerCheckComplete;
    }
}
