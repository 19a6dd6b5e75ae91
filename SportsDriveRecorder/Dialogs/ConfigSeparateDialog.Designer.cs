namespace SportsDriveRecorder.Dialogs
{
	partial class ConfigSeparateDialog
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigSeparateDialog));
			this.lblDtlCrsCaption = new SportsDriveRecorder.Controls.CustomLabel();
			this.grpDtlAngle = new System.Windows.Forms.GroupBox();
			this.lblDtlAngle2 = new SportsDriveRecorder.Controls.CustomLabel();
			this.nmrDtlAngle = new System.Windows.Forms.NumericUpDown();
			this.lblDtlAngCaption = new SportsDriveRecorder.Controls.CustomLabel();
			this.grpDtlSns = new System.Windows.Forms.GroupBox();
			this.lblDtlSensor4 = new SportsDriveRecorder.Controls.CustomLabel();
			this.nmrDtlSns = new System.Windows.Forms.NumericUpDown();
			this.btnDtlSnsHigh = new System.Windows.Forms.Button();
			this.btnDtlSnsNormal = new System.Windows.Forms.Button();
			this.lblDtlSnsLow = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblDtlSnsHigh = new SportsDriveRecorder.Controls.CustomLabel();
			this.trcDtlSns = new System.Windows.Forms.TrackBar();
			this.lblDtlSnsCaption = new SportsDriveRecorder.Controls.CustomLabel();
			this.grpDtlCross = new System.Windows.Forms.GroupBox();
			this.lblDtlCrsHigh = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblDtlCrsLow = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblDtlCross2 = new SportsDriveRecorder.Controls.CustomLabel();
			this.nmrDtlCrs = new System.Windows.Forms.NumericUpDown();
			this.trcDtlCrs = new System.Windows.Forms.TrackBar();
			this.lblRecCaption = new SportsDriveRecorder.Controls.CustomLabel();
			this.grpRec = new System.Windows.Forms.GroupBox();
			this.cmbRec = new System.Windows.Forms.ComboBox();
			this.dataSet = new System.Data.DataSet();
			this.tblBuzzerAction = new System.Data.DataTable();
			this.colBzrActId = new System.Data.DataColumn();
			this.colBzrActName = new System.Data.DataColumn();
			this.tblRec = new System.Data.DataTable();
			this.colRecId = new System.Data.DataColumn();
			this.colRecName = new System.Data.DataColumn();
			this.tblBuzzerOperation = new System.Data.DataTable();
			this.colBzrOpeId = new System.Data.DataColumn();
			this.colBzrOpeName = new System.Data.DataColumn();
			this.tblBuzzerNoCard = new System.Data.DataTable();
			this.colBzrCrdId = new System.Data.DataColumn();
			this.colBzrCrdName = new System.Data.DataColumn();
			this.tblQuality = new System.Data.DataTable();
			this.colQualityId = new System.Data.DataColumn();
			this.colQualityName = new System.Data.DataColumn();
			this.lblRec = new SportsDriveRecorder.Controls.CustomLabel();
			this.grpBuzzer = new System.Windows.Forms.GroupBox();
			this.cmbBuzzerNoCard = new System.Windows.Forms.ComboBox();
			this.lblBuzzerNoCard = new SportsDriveRecorder.Controls.CustomLabel();
			this.cmbBuzzerOperation = new System.Windows.Forms.ComboBox();
			this.lblBuzzerOperation = new SportsDriveRecorder.Controls.CustomLabel();
			this.cmbBuzzerAction = new System.Windows.Forms.ComboBox();
			this.lblBuzzerAction = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblBzrCaption = new SportsDriveRecorder.Controls.CustomLabel();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpSensor = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxSurveillance = new System.Windows.Forms.CheckBox();
			this.customLabel1 = new SportsDriveRecorder.Controls.CustomLabel();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.customLabel2 = new SportsDriveRecorder.Controls.CustomLabel();
			this.customLabel3 = new SportsDriveRecorder.Controls.CustomLabel();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.lblQltCaption = new System.Windows.Forms.Label();
			this.grpQuality = new System.Windows.Forms.GroupBox();
			this.cmbQuality = new System.Windows.Forms.ComboBox();
			this.lblQuality = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBoxChangeWifi = new System.Windows.Forms.CheckBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.customLabel6 = new SportsDriveRecorder.Controls.CustomLabel();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.customLabel4 = new SportsDriveRecorder.Controls.CustomLabel();
			this.customLabel5 = new SportsDriveRecorder.Controls.CustomLabel();
			this.pnlMain.SuspendLayout();
			this.grpDtlAngle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmrDtlAngle)).BeginInit();
			this.grpDtlSns.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmrDtlSns)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trcDtlSns)).BeginInit();
			this.grpDtlCross.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmrDtlCrs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trcDtlCrs)).BeginInit();
			this.grpRec.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tblBuzzerAction)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tblRec)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tblBuzzerOperation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tblBuzzerNoCard)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tblQuality)).BeginInit();
			this.grpBuzzer.SuspendLayout();
			this.grpSensor.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.grpQuality.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			resources.ApplyResources(this.pnlMain, "pnlMain");
			this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
			this.pnlMain.BorderStyle = SportsDriveRecorder.Controls.BorderStyle.None;
			this.pnlMain.Controls.Add(this.btnCancel);
			this.pnlMain.Controls.Add(this.btnOk);
			this.pnlMain.Controls.Add(this.grpQuality);
			this.pnlMain.Controls.Add(this.lblQltCaption);
			this.pnlMain.Controls.Add(this.grpSensor);
			this.pnlMain.Controls.Add(this.lblRecCaption);
			this.pnlMain.Controls.Add(this.groupBox2);
			this.pnlMain.Controls.Add(this.grpRec);
			this.pnlMain.Controls.Add(this.customLabel5);
			this.pnlMain.Controls.Add(this.lblBzrCaption);
			this.pnlMain.Controls.Add(this.grpBuzzer);
			this.pnlMain.ForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// lblDtlCrsCaption
			// 
			resources.ApplyResources(this.lblDtlCrsCaption, "lblDtlCrsCaption");
			this.lblDtlCrsCaption.Name = "lblDtlCrsCaption";
			// 
			// grpDtlAngle
			// 
			resources.ApplyResources(this.grpDtlAngle, "grpDtlAngle");
			this.grpDtlAngle.Controls.Add(this.lblDtlAngle2);
			this.grpDtlAngle.Controls.Add(this.nmrDtlAngle);
			this.grpDtlAngle.Name = "grpDtlAngle";
			this.grpDtlAngle.TabStop = false;
			// 
			// lblDtlAngle2
			// 
			resources.ApplyResources(this.lblDtlAngle2, "lblDtlAngle2");
			this.lblDtlAngle2.Name = "lblDtlAngle2";
			// 
			// nmrDtlAngle
			// 
			resources.ApplyResources(this.nmrDtlAngle, "nmrDtlAngle");
			this.nmrDtlAngle.Maximum = new decimal(new int[] {
			45,
			0,
			0,
			0});
			this.nmrDtlAngle.Minimum = new decimal(new int[] {
			45,
			0,
			0,
			-2147483648});
			this.nmrDtlAngle.Name = "nmrDtlAngle";
			this.nmrDtlAngle.Validating += new System.ComponentModel.CancelEventHandler(this.nmr_Validating);
			// 
			// lblDtlAngCaption
			// 
			resources.ApplyResources(this.lblDtlAngCaption, "lblDtlAngCaption");
			this.lblDtlAngCaption.Name = "lblDtlAngCaption";
			// 
			// grpDtlSns
			// 
			resources.ApplyResources(this.grpDtlSns, "grpDtlSns");
			this.grpDtlSns.Controls.Add(this.lblDtlSensor4);
			this.grpDtlSns.Controls.Add(this.nmrDtlSns);
			this.grpDtlSns.Controls.Add(this.btnDtlSnsHigh);
			this.grpDtlSns.Controls.Add(this.btnDtlSnsNormal);
			this.grpDtlSns.Controls.Add(this.lblDtlSnsLow);
			this.grpDtlSns.Controls.Add(this.lblDtlSnsHigh);
			this.grpDtlSns.Controls.Add(this.trcDtlSns);
			this.grpDtlSns.Name = "grpDtlSns";
			this.grpDtlSns.TabStop = false;
			// 
			// lblDtlSensor4
			// 
			resources.ApplyResources(this.lblDtlSensor4, "lblDtlSensor4");
			this.lblDtlSensor4.Name = "lblDtlSensor4";
			// 
			// nmrDtlSns
			// 
			resources.ApplyResources(this.nmrDtlSns, "nmrDtlSns");
			this.nmrDtlSns.DecimalPlaces = 2;
			this.nmrDtlSns.Increment = new decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nmrDtlSns.Maximum = new decimal(new int[] {
			70,
			0,
			0,
			131072});
			this.nmrDtlSns.Minimum = new decimal(new int[] {
			30,
			0,
			0,
			131072});
			this.nmrDtlSns.Name = "nmrDtlSns";
			this.nmrDtlSns.Value = new decimal(new int[] {
			50,
			0,
			0,
			131072});
			this.nmrDtlSns.ValueChanged += new System.EventHandler(this.nmrDtlSns_ValueChanged);
			this.nmrDtlSns.Validating += new System.ComponentModel.CancelEventHandler(this.nmr_Validating);
			// 
			// btnDtlSnsHigh
			// 
			resources.ApplyResources(this.btnDtlSnsHigh, "btnDtlSnsHigh");
			this.btnDtlSnsHigh.Name = "btnDtlSnsHigh";
			this.btnDtlSnsHigh.UseVisualStyleBackColor = true;
			this.btnDtlSnsHigh.Click += new System.EventHandler(this.btnDtlSnsHigh_Click);
			// 
			// btnDtlSnsNormal
			// 
			resources.ApplyResources(this.btnDtlSnsNormal, "btnDtlSnsNormal");
			this.btnDtlSnsNormal.Name = "btnDtlSnsNormal";
			this.btnDtlSnsNormal.UseVisualStyleBackColor = true;
			this.btnDtlSnsNormal.Click += new System.EventHandler(this.btnDtlSnsNormal_Click);
			// 
			// lblDtlSnsLow
			// 
			resources.ApplyResources(this.lblDtlSnsLow, "lblDtlSnsLow");
			this.lblDtlSnsLow.Name = "lblDtlSnsLow";
			// 
			// lblDtlSnsHigh
			// 
			resources.ApplyResources(this.lblDtlSnsHigh, "lblDtlSnsHigh");
			this.lblDtlSnsHigh.Name = "lblDtlSnsHigh";
			// 
			// trcDtlSns
			// 
			resources.ApplyResources(this.trcDtlSns, "trcDtlSns");
			this.trcDtlSns.Maximum = 70;
			this.trcDtlSns.Minimum = 30;
			this.trcDtlSns.Name = "trcDtlSns";
			this.trcDtlSns.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trcDtlSns.Value = 50;
			this.trcDtlSns.ValueChanged += new System.EventHandler(this.trcDtlSns_ValueChanged);
			// 
			// lblDtlSnsCaption
			// 
			resources.ApplyResources(this.lblDtlSnsCaption, "lblDtlSnsCaption");
			this.lblDtlSnsCaption.Name = "lblDtlSnsCaption";
			// 
			// grpDtlCross
			// 
			resources.ApplyResources(this.grpDtlCross, "grpDtlCross");
			this.grpDtlCross.Controls.Add(this.lblDtlCrsHigh);
			this.grpDtlCross.Controls.Add(this.lblDtlCrsLow);
			this.grpDtlCross.Controls.Add(this.lblDtlCross2);
			this.grpDtlCross.Controls.Add(this.nmrDtlCrs);
			this.grpDtlCross.Controls.Add(this.trcDtlCrs);
			this.grpDtlCross.Name = "grpDtlCross";
			this.grpDtlCross.TabStop = false;
			// 
			// lblDtlCrsHigh
			// 
			resources.ApplyResources(this.lblDtlCrsHigh, "lblDtlCrsHigh");
			this.lblDtlCrsHigh.Name = "lblDtlCrsHigh";
			// 
			// lblDtlCrsLow
			// 
			resources.ApplyResources(this.lblDtlCrsLow, "lblDtlCrsLow");
			this.lblDtlCrsLow.Name = "lblDtlCrsLow";
			// 
			// lblDtlCross2
			// 
			resources.ApplyResources(this.lblDtlCross2, "lblDtlCross2");
			this.lblDtlCross2.Name = "lblDtlCross2";
			// 
			// nmrDtlCrs
			// 
			resources.ApplyResources(this.nmrDtlCrs, "nmrDtlCrs");
			this.nmrDtlCrs.DecimalPlaces = 2;
			this.nmrDtlCrs.Increment = new decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nmrDtlCrs.Maximum = new decimal(new int[] {
			50,
			0,
			0,
			131072});
			this.nmrDtlCrs.Minimum = new decimal(new int[] {
			10,
			0,
			0,
			131072});
			this.nmrDtlCrs.Name = "nmrDtlCrs";
			this.nmrDtlCrs.Value = new decimal(new int[] {
			10,
			0,
			0,
			131072});
			this.nmrDtlCrs.ValueChanged += new System.EventHandler(this.nmrDtlCrs_ValueChanged);
			this.nmrDtlCrs.Validating += new System.ComponentModel.CancelEventHandler(this.nmr_Validating);
			// 
			// trcDtlCrs
			// 
			resources.ApplyResources(this.trcDtlCrs, "trcDtlCrs");
			this.trcDtlCrs.Maximum = 50;
			this.trcDtlCrs.Minimum = 10;
			this.trcDtlCrs.Name = "trcDtlCrs";
			this.trcDtlCrs.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trcDtlCrs.Value = 50;
			this.trcDtlCrs.ValueChanged += new System.EventHandler(this.trcDtlCross_ValueChanged);
			// 
			// lblRecCaption
			// 
			resources.ApplyResources(this.lblRecCaption, "lblRecCaption");
			this.lblRecCaption.Name = "lblRecCaption";
			// 
			// grpRec
			// 
			resources.ApplyResources(this.grpRec, "grpRec");
			this.grpRec.Controls.Add(this.cmbRec);
			this.grpRec.Controls.Add(this.lblRec);
			this.grpRec.Name = "grpRec";
			this.grpRec.TabStop = false;
			// 
			// cmbRec
			// 
			resources.ApplyResources(this.cmbRec, "cmbRec");
			this.cmbRec.DataSource = this.tblRec;
			this.cmbRec.DisplayMember = "Name";
			this.cmbRec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRec.FormattingEnabled = true;
			this.cmbRec.Name = "cmbRec";
			this.cmbRec.ValueMember = "Id";
			// 
			// dataSet
			// 
			this.dataSet.DataSetName = "NewDataSet";
			this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
			this.tblBuzzerAction,
			this.tblRec,
			this.tblBuzzerOperation,
			this.tblBuzzerNoCard,
			this.tblQuality});
			// 
			// tblBuzzerAction
			// 
			this.tblBuzzerAction.Columns.AddRange(new System.Data.DataColumn[] {
			this.colBzrActId,
			this.colBzrActName});
			this.tblBuzzerAction.TableName = "BuzzerAction";
			// 
			// colBzrActId
			// 
			this.colBzrActId.ColumnName = "Id";
			this.colBzrActId.DataType = typeof(int);
			// 
			// colBzrActName
			// 
			this.colBzrActName.ColumnName = "Name";
			// 
			// tblRec
			// 
			this.tblRec.Columns.AddRange(new System.Data.DataColumn[] {
			this.colRecId,
			this.colRecName});
			this.tblRec.TableName = "Rec";
			// 
			// colRecId
			// 
			this.colRecId.ColumnName = "Id";
			this.colRecId.DataType = typeof(int);
			// 
			// colRecName
			// 
			this.colRecName.ColumnName = "Name";
			// 
			// tblBuzzerOperation
			// 
			this.tblBuzzerOperation.Columns.AddRange(new System.Data.DataColumn[] {
			this.colBzrOpeId,
			this.colBzrOpeName});
			this.tblBuzzerOperation.TableName = "BuzzerOperation";
			// 
			// colBzrOpeId
			// 
			this.colBzrOpeId.ColumnName = "Id";
			this.colBzrOpeId.DataType = typeof(int);
			// 
			// colBzrOpeName
			// 
			this.colBzrOpeName.Caption = "Name";
			this.colBzrOpeName.ColumnName = "Name";
			// 
			// tblBuzzerNoCard
			// 
			this.tblBuzzerNoCard.Columns.AddRange(new System.Data.DataColumn[] {
			this.colBzrCrdId,
			this.colBzrCrdName});
			this.tblBuzzerNoCard.TableName = "BuzzerNoCard";
			// 
			// colBzrCrdId
			// 
			this.colBzrCrdId.ColumnName = "Id";
			this.colBzrCrdId.DataType = typeof(int);
			// 
			// colBzrCrdName
			// 
			this.colBzrCrdName.ColumnName = "Name";
			// 
			// tblQuality
			// 
			this.tblQuality.Columns.AddRange(new System.Data.DataColumn[] {
			this.colQualityId,
			this.colQualityName});
			this.tblQuality.TableName = "Quality";
			// 
			// colQualityId
			// 
			this.colQualityId.ColumnName = "Id";
			this.colQualityId.DataType = typeof(int);
			// 
			// colQualityName
			// 
			this.colQualityName.ColumnName = "Name";
			// 
			// lblRec
			// 
			resources.ApplyResources(this.lblRec, "lblRec");
			this.lblRec.Name = "lblRec";
			// 
			// grpBuzzer
			// 
			resources.ApplyResources(this.grpBuzzer, "grpBuzzer");
			this.grpBuzzer.Controls.Add(this.cmbBuzzerNoCard);
			this.grpBuzzer.Controls.Add(this.lblBuzzerNoCard);
			this.grpBuzzer.Controls.Add(this.cmbBuzzerOperation);
			this.grpBuzzer.Controls.Add(this.lblBuzzerOperation);
			this.grpBuzzer.Controls.Add(this.cmbBuzzerAction);
			this.grpBuzzer.Controls.Add(this.lblBuzzerAction);
			this.grpBuzzer.Name = "grpBuzzer";
			this.grpBuzzer.TabStop = false;
			// 
			// cmbBuzzerNoCard
			// 
			resources.ApplyResources(this.cmbBuzzerNoCard, "cmbBuzzerNoCard");
			this.cmbBuzzerNoCard.DataSource = this.tblBuzzerNoCard;
			this.cmbBuzzerNoCard.DisplayMember = "Name";
			this.cmbBuzzerNoCard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBuzzerNoCard.FormattingEnabled = true;
			this.cmbBuzzerNoCard.Name = "cmbBuzzerNoCard";
			this.cmbBuzzerNoCard.ValueMember = "Id";
			// 
			// lblBuzzerNoCard
			// 
			resources.ApplyResources(this.lblBuzzerNoCard, "lblBuzzerNoCard");
			this.lblBuzzerNoCard.Name = "lblBuzzerNoCard";
			// 
			// cmbBuzzerOperation
			// 
			resources.ApplyResources(this.cmbBuzzerOperation, "cmbBuzzerOperation");
			this.cmbBuzzerOperation.DataSource = this.tblBuzzerOperation;
			this.cmbBuzzerOperation.DisplayMember = "Name";
			this.cmbBuzzerOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBuzzerOperation.FormattingEnabled = true;
			this.cmbBuzzerOperation.Name = "cmbBuzzerOperation";
			this.cmbBuzzerOperation.ValueMember = "Id";
			// 
			// lblBuzzerOperation
			// 
			resources.ApplyResources(this.lblBuzzerOperation, "lblBuzzerOperation");
			this.lblBuzzerOperation.Name = "lblBuzzerOperation";
			// 
			// cmbBuzzerAction
			// 
			resources.ApplyResources(this.cmbBuzzerAction, "cmbBuzzerAction");
			this.cmbBuzzerAction.DataSource = this.tblBuzzerAction;
			this.cmbBuzzerAction.DisplayMember = "Name";
			this.cmbBuzzerAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBuzzerAction.Name = "cmbBuzzerAction";
			this.cmbBuzzerAction.ValueMember = "Id";
			// 
			// lblBuzzerAction
			// 
			resources.ApplyResources(this.lblBuzzerAction, "lblBuzzerAction");
			this.lblBuzzerAction.Name = "lblBuzzerAction";
			// 
			// lblBzrCaption
			// 
			resources.ApplyResources(this.lblBzrCaption, "lblBzrCaption");
			this.lblBzrCaption.Name = "lblBzrCaption";
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// grpSensor
			// 
			resources.ApplyResources(this.grpSensor, "grpSensor");
			this.grpSensor.Controls.Add(this.lblDtlCrsCaption);
			this.grpSensor.Controls.Add(this.lblDtlSnsCaption);
			this.grpSensor.Controls.Add(this.grpDtlAngle);
			this.grpSensor.Controls.Add(this.grpDtlCross);
			this.grpSensor.Controls.Add(this.lblDtlAngCaption);
			this.grpSensor.Controls.Add(this.groupBox1);
			this.grpSensor.Controls.Add(this.grpDtlSns);
			this.grpSensor.Name = "grpSensor";
			this.grpSensor.TabStop = false;
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.checkBoxSurveillance);
			this.groupBox1.Controls.Add(this.customLabel1);
			this.groupBox1.Controls.Add(this.numericUpDown1);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.button2);
			this.groupBox1.Controls.Add(this.customLabel2);
			this.groupBox1.Controls.Add(this.customLabel3);
			this.groupBox1.Controls.Add(this.trackBar1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// checkBoxSurveillance
			// 
			resources.ApplyResources(this.checkBoxSurveillance, "checkBoxSurveillance");
			this.checkBoxSurveillance.Name = "checkBoxSurveillance";
			this.checkBoxSurveillance.UseVisualStyleBackColor = true;
			// 
			// customLabel1
			// 
			resources.ApplyResources(this.customLabel1, "customLabel1");
			this.customLabel1.Name = "customLabel1";
			// 
			// numericUpDown1
			// 
			resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
			this.numericUpDown1.DecimalPlaces = 2;
			this.numericUpDown1.Increment = new decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.numericUpDown1.Maximum = new decimal(new int[] {
			70,
			0,
			0,
			131072});
			this.numericUpDown1.Minimum = new decimal(new int[] {
			30,
			0,
			0,
			131072});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Value = new decimal(new int[] {
			50,
			0,
			0,
			131072});
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.nmrDtlSns_ValueChanged);
			this.numericUpDown1.Validating += new System.ComponentModel.CancelEventHandler(this.nmr_Validating);
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.btnDtlSnsHigh_Click);
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.btnDtlSnsNormal_Click);
			// 
			// customLabel2
			// 
			resources.ApplyResources(this.customLabel2, "customLabel2");
			this.customLabel2.Name = "customLabel2";
			// 
			// customLabel3
			// 
			resources.ApplyResources(this.customLabel3, "customLabel3");
			this.customLabel3.Name = "customLabel3";
			// 
			// trackBar1
			// 
			resources.ApplyResources(this.trackBar1, "trackBar1");
			this.trackBar1.Maximum = 70;
			this.trackBar1.Minimum = 30;
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBar1.Value = 50;
			this.trackBar1.ValueChanged += new System.EventHandler(this.trcDtlSns_ValueChanged);
			// 
			// lblQltCaption
			// 
			resources.ApplyResources(this.lblQltCaption, "lblQltCaption");
			this.lblQltCaption.Name = "lblQltCaption";
			// 
			// grpQuality
			// 
			resources.ApplyResources(this.grpQuality, "grpQuality");
			this.grpQuality.Controls.Add(this.cmbQuality);
			this.grpQuality.Controls.Add(this.lblQuality);
			this.grpQuality.Name = "grpQuality";
			this.grpQuality.TabStop = false;
			// 
			// cmbQuality
			// 
			resources.ApplyResources(this.cmbQuality, "cmbQuality");
			this.cmbQuality.DataSource = this.tblQuality;
			this.cmbQuality.DisplayMember = "Name";
			this.cmbQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbQuality.FormattingEnabled = true;
			this.cmbQuality.Name = "cmbQuality";
			this.cmbQuality.ValueMember = "Id";
			// 
			// lblQuality
			// 
			resources.ApplyResources(this.lblQuality, "lblQuality");
			this.lblQuality.Name = "lblQuality";
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.checkBoxChangeWifi);
			this.groupBox2.Controls.Add(this.textBox2);
			this.groupBox2.Controls.Add(this.customLabel6);
			this.groupBox2.Controls.Add(this.textBox1);
			this.groupBox2.Controls.Add(this.customLabel4);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// checkBoxChangeWifi
			// 
			resources.ApplyResources(this.checkBoxChangeWifi, "checkBoxChangeWifi");
			this.checkBoxChangeWifi.Name = "checkBoxChangeWifi";
			this.checkBoxChangeWifi.UseVisualStyleBackColor = true;
			// 
			// textBox2
			// 
			resources.ApplyResources(this.textBox2, "textBox2");
			this.textBox2.Name = "textBox2";
			// 
			// customLabel6
			// 
			resources.ApplyResources(this.customLabel6, "customLabel6");
			this.customLabel6.Name = "customLabel6";
			// 
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			// 
			// customLabel4
			// 
			resources.ApplyResources(this.customLabel4, "customLabel4");
			this.customLabel4.Name = "customLabel4";
			// 
			// customLabel5
			// 
			resources.ApplyResources(this.customLabel5, "customLabel5");
			this.customLabel5.Name = "customLabel5";
			// 
			// ConfigSeparateDialog
			// 
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BtnPopupVisible = false;
			this.CancelButton = this.btnCancel;
			this.Name = "ConfigSeparateDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.Dialog_Load);
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.grpDtlAngle.ResumeLayout(false);
			this.grpDtlAngle.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmrDtlAngle)).EndInit();
			this.grpDtlSns.ResumeLayout(false);
			this.grpDtlSns.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmrDtlSns)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trcDtlSns)).EndInit();
			this.grpDtlCross.ResumeLayout(false);
			this.grpDtlCross.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmrDtlCrs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trcDtlCrs)).EndInit();
			this.grpRec.ResumeLayout(false);
			this.grpRec.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tblBuzzerAction)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tblRec)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tblBuzzerOperation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tblBuzzerNoCard)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tblQuality)).EndInit();
			this.grpBuzzer.ResumeLayout(false);
			this.grpBuzzer.PerformLayout();
			this.grpSensor.ResumeLayout(false);
			this.grpSensor.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.grpQuality.ResumeLayout(false);
			this.grpQuality.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private SportsDriveRecorder.Controls.CustomLabel lblRecCaption;
		private System.Windows.Forms.GroupBox grpRec;
		private SportsDriveRecorder.Controls.CustomLabel lblRec;
		private System.Windows.Forms.GroupBox grpBuzzer;
		private System.Windows.Forms.ComboBox cmbBuzzerOperation;
		private SportsDriveRecorder.Controls.CustomLabel lblBuzzerOperation;
		private System.Windows.Forms.ComboBox cmbBuzzerAction;
		private SportsDriveRecorder.Controls.CustomLabel lblBuzzerAction;
		private SportsDriveRecorder.Controls.CustomLabel lblBzrCaption;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox grpSensor;
		private System.Windows.Forms.GroupBox grpDtlSns;
		private SportsDriveRecorder.Controls.CustomLabel lblDtlSnsCaption;
		private System.Windows.Forms.Button btnDtlSnsHigh;
		private System.Windows.Forms.Button btnDtlSnsNormal;
		private SportsDriveRecorder.Controls.CustomLabel lblDtlSnsLow;
		private SportsDriveRecorder.Controls.CustomLabel lblDtlSnsHigh;
		private System.Windows.Forms.TrackBar trcDtlSns;
		private SportsDriveRecorder.Controls.CustomLabel lblDtlAngCaption;
		private System.Windows.Forms.GroupBox grpDtlCross;
		private SportsDriveRecorder.Controls.CustomLabel lblDtlCross2;
		private System.Windows.Forms.NumericUpDown nmrDtlCrs;
		private System.Windows.Forms.TrackBar trcDtlCrs;
		private SportsDriveRecorder.Controls.CustomLabel lblDtlSensor4;
		private System.Windows.Forms.NumericUpDown nmrDtlSns;
		private SportsDriveRecorder.Controls.CustomLabel lblDtlCrsCaption;
		private System.Windows.Forms.GroupBox grpDtlAngle;
		private SportsDriveRecorder.Controls.CustomLabel lblDtlAngle2;
		private System.Windows.Forms.NumericUpDown nmrDtlAngle;
		private SportsDriveRecorder.Controls.CustomLabel lblDtlCrsHigh;
		private SportsDriveRecorder.Controls.CustomLabel lblDtlCrsLow;
		private System.Data.DataSet dataSet;
		private System.Data.DataTable tblBuzzerAction;
		private System.Data.DataColumn colBzrActId;
		private System.Data.DataColumn colBzrActName;
		private System.Data.DataTable tblRec;
		private System.Data.DataColumn colRecId;
		private System.Data.DataColumn colRecName;
		private System.Windows.Forms.ComboBox cmbBuzzerNoCard;
		private SportsDriveRecorder.Controls.CustomLabel lblBuzzerNoCard;
		private System.Data.DataTable tblBuzzerOperation;
		private System.Data.DataColumn colBzrOpeId;
		private System.Data.DataColumn colBzrOpeName;
		private System.Data.DataTable tblBuzzerNoCard;
		private System.Data.DataColumn colBzrCrdId;
		private System.Data.DataColumn colBzrCrdName;
		private System.Windows.Forms.GroupBox grpQuality;
		private System.Windows.Forms.ComboBox cmbQuality;
		private System.Windows.Forms.Label lblQuality;
		private System.Windows.Forms.Label lblQltCaption;
		private System.Data.DataTable tblQuality;
		private System.Data.DataColumn colQualityId;
		private System.Data.DataColumn colQualityName;
		private System.Windows.Forms.GroupBox groupBox1;
		private SportsDriveRecorder.Controls.CustomLabel customLabel1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private SportsDriveRecorder.Controls.CustomLabel customLabel2;
		private SportsDriveRecorder.Controls.CustomLabel customLabel3;
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.ComboBox cmbRec;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox textBox2;
		private SportsDriveRecorder.Controls.CustomLabel customLabel6;
		private System.Windows.Forms.TextBox textBox1;
		private SportsDriveRecorder.Controls.CustomLabel customLabel4;
		private SportsDriveRecorder.Controls.CustomLabel customLabel5;
		private System.Windows.Forms.CheckBox checkBoxSurveillance;
		private System.Windows.Forms.CheckBox checkBoxChangeWifi;
	}
}
