using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;

namespace SportsDriveRecorder.Dialogs
{
    partial class BackupFolderSelectDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupFolderSelectDialog));
            this.cmbFolders = new System.Windows.Forms.ComboBox();
            this.dataSet = new System.Data.DataSet();
            this.tblFolders = new System.Data.DataTable();
            this.colName = new System.Data.DataColumn();
            this.colPath = new System.Data.DataColumn();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.label1 = new SportsDriveRecorder.Controls.CustomLabel();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblFolders)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.cmbFolders);
            // 
            // cmbFolders
            // 
            resources.ApplyResources(this.cmbFolders, "cmbFolders");
            this.cmbFolders.DataSource = this.tblFolders;
            this.cmbFolders.DisplayMember = "Name";
            this.cmbFolders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFolders.FormattingEnabled = true;
            this.cmbFolders.Name = "cmbFolders";
            this.cmbFolders.ValueMember = "Path";
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "NewDataSet";
            this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblFolders});
            // 
            // tblFolders
            // 
            this.tblFolders.Columns.AddRange(new System.Data.DataColumn[] {
            this.colName,
            this.colPath});
            this.tblFolders.TableName = "Folders";
            // 
            // colName
            // 
            this.colName.ColumnName = "Name";
            // 
            // colPath
            // 
            this.colPath.ColumnName = "Path";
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
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.SystemColors.Control;
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // BackupFolderSelectDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BtnPopupVisible = false;
            this.Name = "BackupFolderSelectDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblFolders)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbFolders;
        private System.Windows.Forms.Button btnCancel;
        private System.Data.DataSet dataSet;
        private System.Data.DataTable tblFolders;
        private System.Data.DataColumn colName;
        private System.Data.DataColumn colPath;
        private System.Windows.Forms.Button btnOk;
        private CustomLabel label1;
    }
}
