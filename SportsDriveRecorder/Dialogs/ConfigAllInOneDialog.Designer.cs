namespace SportsDriveRecorder.Dialogs
{
    partial class ConfigAllInOneDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SportsDriveRecorder.Controls.CustomLabel lblRecCaption;
        private System.Windows.Forms.GroupBox grpRec;
        private SportsDriveRecorder.Controls.CustomLabel lblRec;
        private System.Windows.Forms.ComboBox cmbRec;
        private System.Windows.Forms.GroupBox grpBuzzer;
        private System.Windows.Forms.ComboBox cmbBuzzerOperation;
        private SportsDriveRecorder.Controls.CustomLabel lblBuzzerOperation;
        private System.Windows.Forms.ComboBox cmbBuzzerAction;
        private SportsDriveRecorder.Controls.CustomLabel lblBuzzerAction;
        private SportsDriveRecorder.Controls.CustomLabel lblBzrCaption;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Data.DataSet dataSet;
        private System.Data.DataTable tblBuzzerAction;
        private System.Data.DataColumn colBzrActId;
        private System.Data.DataColumn colBzrActName;
        private System.Data.DataTable tblRec;
        private System.Data.DataColumn colRecId;
        private System.Data.DataColumn colRecName;
        private System.Windows.Forms.ComboBox cmbBuzzerNoCard;
        private SportsDriveRecorder.Controls.CustomLabel lblBuzzerNoCard;
        private System.Windows.Forms.GroupBox grpDate;
        private System.Windows.Forms.NumericUpDown nmrMinutes;
        private System.Windows.Forms.NumericUpDown nmrHour;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private SportsDriveRecorder.Controls.CustomLabel lblMinutes;
        private SportsDriveRecorder.Controls.CustomLabel lblHour;
        private SportsDriveRecorder.Controls.CustomLabel lblCaption;
        private System.Windows.Forms.CheckBox chkSettingDate;
        private System.Data.DataTable tblBuzzerOperation;
        private System.Data.DataColumn colBzrOpeId;
        private System.Data.DataColumn colBzrOpeName;
        private System.Data.DataTable tblBuzzerNoCard;
        private System.Data.DataColumn colBzrCrdId;
        private System.Data.DataColumn colBzrCrdName;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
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
            this.grpDate = new System.Windows.Forms.GroupBox();
            this.chkSettingDate = new System.Windows.Forms.CheckBox();
            this.nmrMinutes = new System.Windows.Forms.NumericUpDown();
            this.nmrHour = new System.Windows.Forms.NumericUpDown();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblMinutes = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblHour = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblCaption = new SportsDriveRecorder.Controls.CustomLabel();
            this.pnlMain.SuspendLayout();
            this.grpRec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblRec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerOperation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerNoCard)).BeginInit();
            this.grpBuzzer.SuspendLayout();
            this.grpDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmrHour)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblBzrCaption);
            this.pnlMain.Controls.Add(this.grpDate);
            this.pnlMain.Controls.Add(this.lblRecCaption);
            this.pnlMain.Controls.Add(this.lblCaption);
            this.pnlMain.Controls.Add(this.grpRec);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.grpBuzzer);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Size = new System.Drawing.Size(688, 323);
            // 
            // lblRecCaption
            // 
            this.lblRecCaption.AutoSize = true;
            this.lblRecCaption.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.lblRecCaption.Location = new System.Drawing.Point(12, 12);
            this.lblRecCaption.Name = "lblRecCaption";
            this.lblRecCaption.Size = new System.Drawing.Size(195, 15);
            this.lblRecCaption.TabIndex = 0;
            this.lblRecCaption.Text = "本体の音声録音を設定します。";
            // 
            // grpRec
            // 
            this.grpRec.Controls.Add(this.cmbRec);
            this.grpRec.Controls.Add(this.lblRec);
            this.grpRec.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.grpRec.Location = new System.Drawing.Point(15, 42);
            this.grpRec.Name = "grpRec";
            this.grpRec.Size = new System.Drawing.Size(285, 74);
            this.grpRec.TabIndex = 1;
            this.grpRec.TabStop = false;
            this.grpRec.Text = "音声録音";
            // 
            // cmbRec
            // 
            this.cmbRec.DataSource = this.tblRec;
            this.cmbRec.DisplayMember = "Name";
            this.cmbRec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRec.FormattingEnabled = true;
            this.cmbRec.Location = new System.Drawing.Point(129, 30);
            this.cmbRec.Name = "cmbRec";
            this.cmbRec.Size = new System.Drawing.Size(121, 23);
            this.cmbRec.TabIndex = 1;
            this.cmbRec.ValueMember = "Id";
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "NewDataSet";
            this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblBuzzerAction,
            this.tblRec,
            this.tblBuzzerOperation,
            this.tblBuzzerNoCard});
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
            // lblRec
            // 
            this.lblRec.AutoSize = true;
            this.lblRec.Location = new System.Drawing.Point(28, 30);
            this.lblRec.Name = "lblRec";
            this.lblRec.Size = new System.Drawing.Size(37, 15);
            this.lblRec.TabIndex = 0;
            this.lblRec.Text = "録音";
            // 
            // grpBuzzer
            // 
            this.grpBuzzer.Controls.Add(this.cmbBuzzerNoCard);
            this.grpBuzzer.Controls.Add(this.lblBuzzerNoCard);
            this.grpBuzzer.Controls.Add(this.cmbBuzzerOperation);
            this.grpBuzzer.Controls.Add(this.lblBuzzerOperation);
            this.grpBuzzer.Controls.Add(this.cmbBuzzerAction);
            this.grpBuzzer.Controls.Add(this.lblBuzzerAction);
            this.grpBuzzer.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.grpBuzzer.Location = new System.Drawing.Point(15, 168);
            this.grpBuzzer.Name = "grpBuzzer";
            this.grpBuzzer.Size = new System.Drawing.Size(285, 151);
            this.grpBuzzer.TabIndex = 3;
            this.grpBuzzer.TabStop = false;
            this.grpBuzzer.Text = "ブザー音量";
            // 
            // cmbBuzzerNoCard
            // 
            this.cmbBuzzerNoCard.DataSource = this.tblBuzzerNoCard;
            this.cmbBuzzerNoCard.DisplayMember = "Name";
            this.cmbBuzzerNoCard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBuzzerNoCard.FormattingEnabled = true;
            this.cmbBuzzerNoCard.Location = new System.Drawing.Point(129, 104);
            this.cmbBuzzerNoCard.Name = "cmbBuzzerNoCard";
            this.cmbBuzzerNoCard.Size = new System.Drawing.Size(121, 23);
            this.cmbBuzzerNoCard.TabIndex = 5;
            this.cmbBuzzerNoCard.ValueMember = "Id";
            // 
            // lblBuzzerNoCard
            // 
            this.lblBuzzerNoCard.AutoSize = true;
            this.lblBuzzerNoCard.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.lblBuzzerNoCard.Location = new System.Drawing.Point(28, 107);
            this.lblBuzzerNoCard.Name = "lblBuzzerNoCard";
            this.lblBuzzerNoCard.Size = new System.Drawing.Size(86, 30);
            this.lblBuzzerNoCard.TabIndex = 4;
            this.lblBuzzerNoCard.Text = "カード未挿入\r\nエラーブザー";
            // 
            // cmbBuzzerOperation
            // 
            this.cmbBuzzerOperation.DataSource = this.tblBuzzerOperation;
            this.cmbBuzzerOperation.DisplayMember = "Name";
            this.cmbBuzzerOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBuzzerOperation.FormattingEnabled = true;
            this.cmbBuzzerOperation.Location = new System.Drawing.Point(129, 66);
            this.cmbBuzzerOperation.Name = "cmbBuzzerOperation";
            this.cmbBuzzerOperation.Size = new System.Drawing.Size(121, 23);
            this.cmbBuzzerOperation.TabIndex = 3;
            this.cmbBuzzerOperation.ValueMember = "Id";
            // 
            // lblBuzzerOperation
            // 
            this.lblBuzzerOperation.AutoSize = true;
            this.lblBuzzerOperation.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.lblBuzzerOperation.Location = new System.Drawing.Point(28, 69);
            this.lblBuzzerOperation.Name = "lblBuzzerOperation";
            this.lblBuzzerOperation.Size = new System.Drawing.Size(72, 15);
            this.lblBuzzerOperation.TabIndex = 2;
            this.lblBuzzerOperation.Text = "操作ブザー";
            // 
            // cmbBuzzerAction
            // 
            this.cmbBuzzerAction.DataSource = this.tblBuzzerAction;
            this.cmbBuzzerAction.DisplayMember = "Name";
            this.cmbBuzzerAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBuzzerAction.Location = new System.Drawing.Point(129, 28);
            this.cmbBuzzerAction.Name = "cmbBuzzerAction";
            this.cmbBuzzerAction.Size = new System.Drawing.Size(121, 23);
            this.cmbBuzzerAction.TabIndex = 1;
            this.cmbBuzzerAction.ValueMember = "Id";
            // 
            // lblBuzzerAction
            // 
            this.lblBuzzerAction.AutoSize = true;
            this.lblBuzzerAction.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.lblBuzzerAction.Location = new System.Drawing.Point(28, 31);
            this.lblBuzzerAction.Name = "lblBuzzerAction";
            this.lblBuzzerAction.Size = new System.Drawing.Size(72, 15);
            this.lblBuzzerAction.TabIndex = 0;
            this.lblBuzzerAction.Text = "動作ブザー";
            // 
            // lblBzrCaption
            // 
            this.lblBzrCaption.AutoSize = true;
            this.lblBzrCaption.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.lblBzrCaption.Location = new System.Drawing.Point(12, 140);
            this.lblBzrCaption.Name = "lblBzrCaption";
            this.lblBzrCaption.Size = new System.Drawing.Size(200, 15);
            this.lblBzrCaption.TabIndex = 2;
            this.lblBzrCaption.Text = "本体のブザー音量を設定します。";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(512, 291);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(604, 291);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpDate
            // 
            this.grpDate.Controls.Add(this.chkSettingDate);
            this.grpDate.Controls.Add(this.nmrMinutes);
            this.grpDate.Controls.Add(this.nmrHour);
            this.grpDate.Controls.Add(this.dtpDate);
            this.grpDate.Controls.Add(this.lblMinutes);
            this.grpDate.Controls.Add(this.lblHour);
            this.grpDate.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.grpDate.Location = new System.Drawing.Point(329, 72);
            this.grpDate.Name = "grpDate";
            this.grpDate.Size = new System.Drawing.Size(355, 113);
            this.grpDate.TabIndex = 5;
            this.grpDate.TabStop = false;
            this.grpDate.Text = "日時設定";
            // 
            // chkSettingDate
            // 
            this.chkSettingDate.AutoSize = true;
            this.chkSettingDate.Location = new System.Drawing.Point(34, 28);
            this.chkSettingDate.Name = "chkSettingDate";
            this.chkSettingDate.Size = new System.Drawing.Size(121, 19);
            this.chkSettingDate.TabIndex = 0;
            this.chkSettingDate.Text = "日時を設定する";
            this.chkSettingDate.UseVisualStyleBackColor = true;
            this.chkSettingDate.CheckedChanged += new System.EventHandler(this.chkSettingDate_CheckedChanged);
            // 
            // nmrMinutes
            // 
            this.nmrMinutes.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.nmrMinutes.Location = new System.Drawing.Point(236, 65);
            this.nmrMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.nmrMinutes.Name = "nmrMinutes";
            this.nmrMinutes.Size = new System.Drawing.Size(52, 22);
            this.nmrMinutes.TabIndex = 4;
            this.nmrMinutes.Validating += new System.ComponentModel.CancelEventHandler(this.nmr_Validating);
            // 
            // nmrHour
            // 
            this.nmrHour.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.nmrHour.Location = new System.Drawing.Point(152, 65);
            this.nmrHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.nmrHour.Name = "nmrHour";
            this.nmrHour.Size = new System.Drawing.Size(50, 22);
            this.nmrHour.TabIndex = 2;
            this.nmrHour.Validating += new System.ComponentModel.CancelEventHandler(this.nmr_Validating);
            // 
            // dtpDate
            // 
            this.dtpDate.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(35, 65);
            this.dtpDate.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dtpDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(102, 22);
            this.dtpDate.TabIndex = 1;
            this.dtpDate.Validating += new System.ComponentModel.CancelEventHandler(this.dtpDate_Validating);
            // 
            // lblMinutes
            // 
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.lblMinutes.Location = new System.Drawing.Point(294, 69);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(22, 15);
            this.lblMinutes.TabIndex = 5;
            this.lblMinutes.Text = "分";
            // 
            // lblHour
            // 
            this.lblHour.AutoSize = true;
            this.lblHour.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.lblHour.Location = new System.Drawing.Point(208, 69);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(22, 15);
            this.lblHour.TabIndex = 3;
            this.lblHour.Text = "時";
            // 
            // lblCaption
            // 
            this.lblCaption.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.lblCaption.Location = new System.Drawing.Point(326, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(366, 54);
            this.lblCaption.TabIndex = 4;
            this.lblCaption.Text = "本体の日時を設定します。\r\nここでは、現在の日時ではなく、エンジンを始動させ本体の電源がＯＮになる日付・時刻を想定して設定して下さい"+
    "。";
            // 
            // ConfigAllInOneDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BtnPopupVisible = false;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(688, 349);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigAllInOneDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Title = "本体設定";
            this.Load += new System.EventHandler(this.Dialog_Load);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.grpRec.ResumeLayout(false);
            this.grpRec.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblRec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerOperation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerNoCard)).EndInit();
            this.grpBuzzer.ResumeLayout(false);
            this.grpBuzzer.PerformLayout();
            this.grpDate.ResumeLayout(false);
            this.grpDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmrHour)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
