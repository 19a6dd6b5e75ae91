namespace SportsDriveRecorder.Dialogs
{
    partial class BackupDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtFolderName = new System.Windows.Forms.TextBox();
            this.btnCheckOn = new System.Windows.Forms.Button();
            this.btnCheckOff = new System.Windows.Forms.Button();
            this.lblFreeDriveSize = new System.Windows.Forms.Label();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.lblFolderNameTitle = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblFreeDriveSizeTitle = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblFileSizeTitle = new SportsDriveRecorder.Controls.CustomLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlFolderName = new System.Windows.Forms.Panel();
            this.dgvBackup = new SportsDriveRecorder.Controls.TreeDataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBackup = new System.Windows.Forms.Panel();
            this.pnlMain.SuspendLayout();
            this.pnlFolderName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBackup)).BeginInit();
            this.pnlBackup.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Controls.Add(this.pnlBackup);
            this.pnlMain.Controls.Add(this.lblFreeDriveSizeTitle);
            this.pnlMain.Controls.Add(this.lblFreeDriveSize);
            this.pnlMain.Controls.Add(this.lblFileSize);
            this.pnlMain.Controls.Add(this.pnlFolderName);
            this.pnlMain.Controls.Add(this.lblFileSizeTitle);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnCheckOff);
            this.pnlMain.Controls.Add(this.btnCheckOn);
            this.pnlMain.Controls.Add(this.btnOk);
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
            // txtFolderName
            // 
            resources.ApplyResources(this.txtFolderName, "txtFolderName");
            this.txtFolderName.Name = "txtFolderName";
            // 
            // btnCheckOn
            // 
            resources.ApplyResources(this.btnCheckOn, "btnCheckOn");
            this.btnCheckOn.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckOn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCheckOn.Name = "btnCheckOn";
            this.btnCheckOn.UseVisualStyleBackColor = true;
            this.btnCheckOn.Click += new System.EventHandler(this.btnCheckOn_Click);
            // 
            // btnCheckOff
            // 
            resources.ApplyResources(this.btnCheckOff, "btnCheckOff");
            this.btnCheckOff.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckOff.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCheckOff.Name = "btnCheckOff";
            this.btnCheckOff.UseVisualStyleBackColor = true;
            this.btnCheckOff.Click += new System.EventHandler(this.btnCheckOff_Click);
            // 
            // lblFreeDriveSize
            // 
            resources.ApplyResources(this.lblFreeDriveSize, "lblFreeDriveSize");
            this.lblFreeDriveSize.Name = "lblFreeDriveSize";
            // 
            // lblFileSize
            // 
            resources.ApplyResources(this.lblFileSize, "lblFileSize");
            this.lblFileSize.Name = "lblFileSize";
            // 
            // lblFolderNameTitle
            // 
            resources.ApplyResources(this.lblFolderNameTitle, "lblFolderNameTitle");
            this.lblFolderNameTitle.Name = "lblFolderNameTitle";
            // 
            // lblFreeDriveSizeTitle
            // 
            resources.ApplyResources(this.lblFreeDriveSizeTitle, "lblFreeDriveSizeTitle");
            this.lblFreeDriveSizeTitle.Name = "lblFreeDriveSizeTitle";
            // 
            // lblFileSizeTitle
            // 
            resources.ApplyResources(this.lblFileSizeTitle, "lblFileSizeTitle");
            this.lblFileSizeTitle.Name = "lblFileSizeTitle";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlFolderName
            // 
            resources.ApplyResources(this.pnlFolderName, "pnlFolderName");
            this.pnlFolderName.Controls.Add(this.lblFolderNameTitle);
            this.pnlFolderName.Controls.Add(this.txtFolderName);
            this.pnlFolderName.Name = "pnlFolderName";
            // 
            // dgvBackup
            // 
            resources.ApplyResources(this.dgvBackup, "dgvBackup");
            this.dgvBackup.AllowUserToAddRows = false;
            this.dgvBackup.AllowUserToDeleteRows = false;
            this.dgvBackup.AllowUserToResizeColumns = false;
            this.dgvBackup.AllowUserToResizeRows = false;
            this.dgvBackup.AutoGenerateColumns = false;
            this.dgvBackup.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvBackup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBackup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewCheckBoxColumn2,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.dgvBackup.DataMember = "tblBackup";
            this.dgvBackup.EventVisible = true;
            this.dgvBackup.MultiSelect = false;
            this.dgvBackup.Name = "dgvBackup";
            this.dgvBackup.RowHeadersVisible = false;
            this.dgvBackup.RowTemplate.Height = 21;
            this.dgvBackup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBackup.CheckedChanged += new System.EventHandler(this.dgvBackup_CheckedChanged);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.DataPropertyName = "Trip";
            this.dataGridViewCheckBoxColumn1.FalseValue = SportsDriveRecorder.Controls.TreeDataGridView.CheckStatus.Off;
            resources.ApplyResources(this.dataGridViewCheckBoxColumn1, "dataGridViewCheckBoxColumn1");
            this.dataGridViewCheckBoxColumn1.IndeterminateValue = SportsDriveRecorder.Controls.TreeDataGridView.CheckStatus.Unknown;
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.ThreeState = true;
            this.dataGridViewCheckBoxColumn1.TrueValue = SportsDriveRecorder.Controls.TreeDataGridView.CheckStatus.On;
            // 
            // dataGridViewCheckBoxColumn2
            // 
            this.dataGridViewCheckBoxColumn2.DataPropertyName = "Chapter";
            resources.ApplyResources(this.dataGridViewCheckBoxColumn2, "dataGridViewCheckBoxColumn2");
            this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Date";
            dataGridViewCellStyle1.Format = "yyyy.MM.dd HH:mm:ss";
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Event";
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pnlBackup
            // 
            resources.ApplyResources(this.pnlBackup, "pnlBackup");
            this.pnlBackup.Controls.Add(this.dgvBackup);
            this.pnlBackup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlBackup.Name = "pnlBackup";
            // 
            // BackupDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BtnPopupVisible = false;
            this.Name = "BackupDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlFolderName.ResumeLayout(false);
            this.pnlFolderName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBackup)).EndInit();
            this.pnlBackup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox txtFolderName;
        private System.Windows.Forms.Button btnCheckOff;
        private System.Windows.Forms.Button btnCheckOn;
        private System.Windows.Forms.Label lblFileSize;
        private System.Windows.Forms.Label lblFreeDriveSize;
        private SportsDriveRecorder.Controls.CustomLabel lblFolderNameTitle;
        private SportsDriveRecorder.Controls.CustomLabel lblFreeDriveSizeTitle;
        private SportsDriveRecorder.Controls.CustomLabel lblFileSizeTitle;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlFolderName;
        private SportsDriveRecorder.Controls.TreeDataGridView dgvBackup;
        private System.Windows.Forms.Panel pnlBackup;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    }
}
