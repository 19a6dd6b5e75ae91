namespace SportsDriveRecorder.Dialogs
{
    partial class ViewerSettingDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewerSettingDialog));
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.dataSet = new System.Data.DataSet();
            this.tblLanguage = new System.Data.DataTable();
            this.colLanguageId = new System.Data.DataColumn();
            this.colLanguageName = new System.Data.DataColumn();
            this.tblDateFormat = new System.Data.DataTable();
            this.colDatetimeId = new System.Data.DataColumn();
            this.colDateTimeName = new System.Data.DataColumn();
            this.tblTimeZone = new System.Data.DataTable();
            this.colTimeZoneId = new System.Data.DataColumn();
            this.colTimeZoneName = new System.Data.DataColumn();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.labelLanguage = new SportsDriveRecorder.Controls.CustomLabel();
            this.labelSpeedmeter = new SportsDriveRecorder.Controls.CustomLabel();
            this.cmbTimezone = new System.Windows.Forms.ComboBox();
            this.labelTimezone = new SportsDriveRecorder.Controls.CustomLabel();
            this.grpLanguage = new System.Windows.Forms.GroupBox();
            this.grpDateTime = new System.Windows.Forms.GroupBox();
            this.grpSummerTime = new System.Windows.Forms.GroupBox();
            this.rbtnSummerTimeOff = new System.Windows.Forms.RadioButton();
            this.rbtnSummerTimeOn = new System.Windows.Forms.RadioButton();
            this.labelSummerTime = new SportsDriveRecorder.Controls.CustomLabel();
            this.grpTimezone = new System.Windows.Forms.GroupBox();
            this.grpDateTimeFormat = new System.Windows.Forms.GroupBox();
            this.cmbDateFormat = new System.Windows.Forms.ComboBox();
            this.labelDateTimeFormat = new SportsDriveRecorder.Controls.CustomLabel();
            this.grpSpeedmeter = new System.Windows.Forms.GroupBox();
            this.rbtnSpeedMeterMPH = new System.Windows.Forms.RadioButton();
            this.rbtnSpeedMeterKMH = new System.Windows.Forms.RadioButton();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblDateFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTimeZone)).BeginInit();
            this.grpLanguage.SuspendLayout();
            this.grpDateTime.SuspendLayout();
            this.grpSummerTime.SuspendLayout();
            this.grpTimezone.SuspendLayout();
            this.grpDateTimeFormat.SuspendLayout();
            this.grpSpeedmeter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Controls.Add(this.grpSpeedmeter);
            this.pnlMain.Controls.Add(this.grpDateTime);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.grpLanguage);
            this.pnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMain_Paint);
            // 
            // cmbLanguage
            // 
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.DataSource = this.tblLanguage;
            this.cmbLanguage.DisplayMember = "Name";
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.ValueMember = "Id";
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "NewDataSet";
            this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblLanguage,
            this.tblDateFormat,
            this.tblTimeZone});
            // 
            // tblLanguage
            // 
            this.tblLanguage.Columns.AddRange(new System.Data.DataColumn[] {
            this.colLanguageId,
            this.colLanguageName});
            this.tblLanguage.TableName = "Language";
            // 
            // colLanguageId
            // 
            this.colLanguageId.Caption = "Id";
            this.colLanguageId.ColumnName = "Id";
            this.colLanguageId.DataType = typeof(int);
            // 
            // colLanguageName
            // 
            this.colLanguageName.Caption = "Name";
            this.colLanguageName.ColumnName = "Name";
            // 
            // tblDateFormat
            // 
            this.tblDateFormat.Columns.AddRange(new System.Data.DataColumn[] {
            this.colDatetimeId,
            this.colDateTimeName});
            this.tblDateFormat.TableName = "DateFormat";
            // 
            // colDatetimeId
            // 
            this.colDatetimeId.Caption = "Id";
            this.colDatetimeId.ColumnName = "Id";
            this.colDatetimeId.DataType = typeof(int);
            // 
            // colDateTimeName
            // 
            this.colDateTimeName.Caption = "Name";
            this.colDateTimeName.ColumnName = "Name";
            // 
            // tblTimeZone
            // 
            this.tblTimeZone.Columns.AddRange(new System.Data.DataColumn[] {
            this.colTimeZoneId,
            this.colTimeZoneName});
            this.tblTimeZone.TableName = "TimeZone";
            // 
            // colTimeZoneId
            // 
            this.colTimeZoneId.ColumnName = "Id";
            this.colTimeZoneId.DataType = typeof(int);
            // 
            // colTimeZoneName
            // 
            this.colTimeZoneName.ColumnName = "Name";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.SystemColors.Control;
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // labelLanguage
            // 
            resources.ApplyResources(this.labelLanguage, "labelLanguage");
            this.labelLanguage.Name = "labelLanguage";
            // 
            // labelSpeedmeter
            // 
            resources.ApplyResources(this.labelSpeedmeter, "labelSpeedmeter");
            this.labelSpeedmeter.Name = "labelSpeedmeter";
            // 
            // cmbTimezone
            // 
            resources.ApplyResources(this.cmbTimezone, "cmbTimezone");
            this.cmbTimezone.DataSource = this.tblTimeZone;
            this.cmbTimezone.DisplayMember = "Name";
            this.cmbTimezone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimezone.FormattingEnabled = true;
            this.cmbTimezone.Name = "cmbTimezone";
            this.cmbTimezone.ValueMember = "Id";
            // 
            // labelTimezone
            // 
            resources.ApplyResources(this.labelTimezone, "labelTimezone");
            this.labelTimezone.Name = "labelTimezone";
            // 
            // grpLanguage
            // 
            resources.ApplyResources(this.grpLanguage, "grpLanguage");
            this.grpLanguage.Controls.Add(this.cmbLanguage);
            this.grpLanguage.Controls.Add(this.labelLanguage);
            this.grpLanguage.Name = "grpLanguage";
            this.grpLanguage.TabStop = false;
            // 
            // grpDateTime
            // 
            resources.ApplyResources(this.grpDateTime, "grpDateTime");
            this.grpDateTime.Controls.Add(this.grpSummerTime);
            this.grpDateTime.Controls.Add(this.grpTimezone);
            this.grpDateTime.Controls.Add(this.grpDateTimeFormat);
            this.grpDateTime.Name = "grpDateTime";
            this.grpDateTime.TabStop = false;
            // 
            // grpSummerTime
            // 
            resources.ApplyResources(this.grpSummerTime, "grpSummerTime");
            this.grpSummerTime.Controls.Add(this.rbtnSummerTimeOff);
            this.grpSummerTime.Controls.Add(this.rbtnSummerTimeOn);
            this.grpSummerTime.Controls.Add(this.labelSummerTime);
            this.grpSummerTime.Name = "grpSummerTime";
            this.grpSummerTime.TabStop = false;
            // 
            // rbtnSummerTimeOff
            // 
            resources.ApplyResources(this.rbtnSummerTimeOff, "rbtnSummerTimeOff");
            this.rbtnSummerTimeOff.Name = "rbtnSummerTimeOff";
            this.rbtnSummerTimeOff.TabStop = true;
            this.rbtnSummerTimeOff.UseVisualStyleBackColor = true;
            // 
            // rbtnSummerTimeOn
            // 
            resources.ApplyResources(this.rbtnSummerTimeOn, "rbtnSummerTimeOn");
            this.rbtnSummerTimeOn.Name = "rbtnSummerTimeOn";
            this.rbtnSummerTimeOn.TabStop = true;
            this.rbtnSummerTimeOn.UseVisualStyleBackColor = true;
            // 
            // labelSummerTime
            // 
            resources.ApplyResources(this.labelSummerTime, "labelSummerTime");
            this.labelSummerTime.Name = "labelSummerTime";
            // 
            // grpTimezone
            // 
            resources.ApplyResources(this.grpTimezone, "grpTimezone");
            this.grpTimezone.Controls.Add(this.cmbTimezone);
            this.grpTimezone.Controls.Add(this.labelTimezone);
            this.grpTimezone.Name = "grpTimezone";
            this.grpTimezone.TabStop = false;
            // 
            // grpDateTimeFormat
            // 
            resources.ApplyResources(this.grpDateTimeFormat, "grpDateTimeFormat");
            this.grpDateTimeFormat.Controls.Add(this.cmbDateFormat);
            this.grpDateTimeFormat.Controls.Add(this.labelDateTimeFormat);
            this.grpDateTimeFormat.Name = "grpDateTimeFormat";
            this.grpDateTimeFormat.TabStop = false;
            // 
            // cmbDateFormat
            // 
            resources.ApplyResources(this.cmbDateFormat, "cmbDateFormat");
            this.cmbDateFormat.DataSource = this.tblDateFormat;
            this.cmbDateFormat.DisplayMember = "Name";
            this.cmbDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDateFormat.FormattingEnabled = true;
            this.cmbDateFormat.Name = "cmbDateFormat";
            this.cmbDateFormat.ValueMember = "Id";
            // 
            // labelDateTimeFormat
            // 
            resources.ApplyResources(this.labelDateTimeFormat, "labelDateTimeFormat");
            this.labelDateTimeFormat.Name = "labelDateTimeFormat";
            // 
            // grpSpeedmeter
            // 
            resources.ApplyResources(this.grpSpeedmeter, "grpSpeedmeter");
            this.grpSpeedmeter.Controls.Add(this.rbtnSpeedMeterMPH);
            this.grpSpeedmeter.Controls.Add(this.rbtnSpeedMeterKMH);
            this.grpSpeedmeter.Controls.Add(this.labelSpeedmeter);
            this.grpSpeedmeter.Name = "grpSpeedmeter";
            this.grpSpeedmeter.TabStop = false;
            // 
            // rbtnSpeedMeterMPH
            // 
            resources.ApplyResources(this.rbtnSpeedMeterMPH, "rbtnSpeedMeterMPH");
            this.rbtnSpeedMeterMPH.Name = "rbtnSpeedMeterMPH";
            this.rbtnSpeedMeterMPH.TabStop = true;
            this.rbtnSpeedMeterMPH.UseVisualStyleBackColor = true;
            // 
            // rbtnSpeedMeterKMH
            // 
            resources.ApplyResources(this.rbtnSpeedMeterKMH, "rbtnSpeedMeterKMH");
            this.rbtnSpeedMeterKMH.Name = "rbtnSpeedMeterKMH";
            this.rbtnSpeedMeterKMH.TabStop = true;
            this.rbtnSpeedMeterKMH.UseVisualStyleBackColor = true;
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            // 
            // ViewerSettingDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BtnPopupVisible = false;
            this.CancelButton = this.btnCancel;
            this.Name = "ViewerSettingDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ViewerSettingDialog_Load);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblDateFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTimeZone)).EndInit();
            this.grpLanguage.ResumeLayout(false);
            this.grpLanguage.PerformLayout();
            this.grpDateTime.ResumeLayout(false);
            this.grpSummerTime.ResumeLayout(false);
            this.grpSummerTime.PerformLayout();
            this.grpTimezone.ResumeLayout(false);
            this.grpTimezone.PerformLayout();
            this.grpDateTimeFormat.ResumeLayout(false);
            this.grpDateTimeFormat.PerformLayout();
            this.grpSpeedmeter.ResumeLayout(false);
            this.grpSpeedmeter.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private SportsDriveRecorder.Controls.CustomLabel labelLanguage;
        private SportsDriveRecorder.Controls.CustomLabel labelSpeedmeter;
        private System.Windows.Forms.ComboBox cmbTimezone;
        private SportsDriveRecorder.Controls.CustomLabel labelTimezone;
        private System.Windows.Forms.GroupBox grpLanguage;
        private System.Windows.Forms.GroupBox grpSpeedmeter;
        private System.Windows.Forms.GroupBox grpDateTime;
        private System.Windows.Forms.GroupBox grpSummerTime;
        private System.Windows.Forms.GroupBox grpTimezone;
        private System.Windows.Forms.GroupBox grpDateTimeFormat;
        private System.Windows.Forms.ComboBox cmbDateFormat;
        private SportsDriveRecorder.Controls.CustomLabel labelDateTimeFormat;
        private System.Windows.Forms.RadioButton rbtnSpeedMeterMPH;
        private System.Windows.Forms.RadioButton rbtnSpeedMeterKMH;
        private System.Windows.Forms.RadioButton rbtnSummerTimeOff;
        private System.Windows.Forms.RadioButton rbtnSummerTimeOn;
        private SportsDriveRecorder.Controls.CustomLabel labelSummerTime;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Data.DataSet dataSet;
        private System.Data.DataTable tblLanguage;
        private System.Data.DataTable tblDateFormat;
        private System.Data.DataColumn colLanguageId;
        private System.Data.DataColumn colLanguageName;
        private System.Data.DataColumn colDatetimeId;
        private System.Data.DataColumn colDateTimeName;
        private System.Data.DataTable tblTimeZone;
        private System.Data.DataColumn colTimeZoneId;
        private System.Data.DataColumn colTimeZoneName;
    }
}
