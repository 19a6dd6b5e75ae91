/*
 * Lets the user choose one of two recorder models: each picture button opens that model's
 * configuration dialog modally, passing DirPathSetting as its default folder. An OK there sets
 * this dialog's result to OK, which closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SportsDriveRecorder.Controls;

namespace SportsDriveRecorder.Dialogs
{
	/// <summary>
	/// Shows two picture buttons for choosing a recorder model, and hands both the folder setting
	/// and SettingInfo to whichever configuration dialog is picked. The two click handlers follow
	/// the same steps, so a change to one usually belongs in the other. Both values are read only
	/// at click time, so they should be set before a button is clicked.
	/// </summary>
	public class ConfigModelSelectDialog : CustomDialog
	{
		/// <summary>
		/// Set by the caller before showing; either model dialog gets it unchanged as its default
		/// folder.
		/// </summary>
		private string dirPathSetting;
		private IContainer components = null;
		private PictureButton btnSeparate;
		private CustomLabel lblModelSelectCaption;
		private PictureButton btnAllInOne;
		private Label lblSeparate;
		private Label lblAllInOne;

		public string DirPathSetting
		{
			get
			{
				return this.dirPathSetting;
			}
			set
			{
				this.dirPathSetting = value;
			}
		}

		/// <summary>
		/// カードから読み込んだ設定情報（選んだ機種のダイアログへ渡す）
		/// </summary>
		public SportsDriveRecorder.Types.SettingInfo SettingInfo { get; set; }

		public ConfigModelSelectDialog()
		{
			this.InitializeComponent();
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Character 27 is Escape; closing a modal form this way returns Cancel.
			if (e.KeyChar == (Char)27)
			{
				this.Close();
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}

		private void btnSeparate_Click(object sender, EventArgs e)
		{
			// The using block disposes the child dialog as soon as ShowDialog returns, whatever
			// its result.
			using (ConfigSeparateDialog separate = new ConfigSeparateDialog())
			{
				separate.DefaultDirPath = this.dirPathSetting;
				// If the caller never set SettingInfo, the child receives null.
				separate.SettingInfo = this.SettingInfo;
				separate.StartPosition = FormStartPosition.CenterScreen;
				// The child dialog is owned by this dialog's owner rather than by this dialog. Any
				// result other than OK leaves this dialog open for another choice.
				if (separate.ShowDialog(this.Owner) == DialogResult.OK)
				{
					this.DialogResult = DialogResult.OK;
				}
			}
		}

		private void btnAllInOne_Click(object sender, EventArgs e)
		{
			// Mirrors btnSeparate_Click for the other model, and likewise reacts only to an OK
			// result.
			using (ConfigAllInOneDialog allInOne = new ConfigAllInOneDialog())
			{
				allInOne.DefaultDirPath = this.dirPathSetting;
				allInOne.SettingInfo = this.SettingInfo;
				allInOne.StartPosition = FormStartPosition.CenterScreen;
				if (allInOne.ShowDialog(this.Owner) == DialogResult.OK)
				{
					this.DialogResult = DialogResult.OK;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent here never creates components, so this null check matters.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// With a Manual start position this form opens at its Location rather than centred, unlike
		/// the child dialogs.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblSeparate = new System.Windows.Forms.Label();
			this.lblAllInOne = new System.Windows.Forms.Label();
			this.btnAllInOne = new SportsDriveRecorder.Controls.PictureButton();
			this.lblModelSelectCaption = new SportsDriveRecorder.Controls.CustomLabel();
			this.btnSeparate = new SportsDriveRecorder.Controls.PictureButton();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.lblSeparate);
			this.pnlMain.Controls.Add(this.lblModelSelectCaption);
			this.pnlMain.Controls.Add(this.btnSeparate);
			this.pnlMain.Controls.Add(this.lblAllInOne);
			this.pnlMain.Controls.Add(this.btnAllInOne);
			this.pnlMain.Size = new System.Drawing.Size(314, 173);
			// 
			// lblSeparate
			// 
			this.lblSeparate.AutoSize = true;
			this.lblSeparate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSeparate.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblSeparate.Location = new System.Drawing.Point(41, 36);
			this.lblSeparate.Name = "lblSeparate";
			this.lblSeparate.Size = new System.Drawing.Size(71, 17);
			this.lblSeparate.TabIndex = 1;
			this.lblSeparate.Text = "DRT-H64";
			// 
			// lblAllInOne
			// 
			this.lblAllInOne.AutoSize = true;
			this.lblAllInOne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblAllInOne.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblAllInOne.Location = new System.Drawing.Point(194, 36);
			this.lblAllInOne.Name = "lblAllInOne";
			this.lblAllInOne.Size = new System.Drawing.Size(80, 17);
			this.lblAllInOne.TabIndex = 2;
			this.lblAllInOne.Text = "DRT-H64A";
			// 
			// btnAllInOne
			// 
			this.btnAllInOne.Image = global::SportsDriveRecorder.Properties.Resources.button_setting_allinone;
			this.btnAllInOne.Location = new System.Drawing.Point(171, 44);
			this.btnAllInOne.Name = "btnAllInOne";
			this.btnAllInOne.Size = new System.Drawing.Size(128, 116);
			this.btnAllInOne.TabIndex = 4;
			this.btnAllInOne.Click += new System.EventHandler(this.btnAllInOne_Click);
			// 
			// lblModelSelectCaption
			// 
			this.lblModelSelectCaption.AutoSize = true;
			this.lblModelSelectCaption.Font = new System.Drawing.Font("MS UI Gothic", 11F);
			this.lblModelSelectCaption.Location = new System.Drawing.Point(12, 10);
			this.lblModelSelectCaption.Name = "lblModelSelectCaption";
			this.lblModelSelectCaption.Size = new System.Drawing.Size(207, 15);
			this.lblModelSelectCaption.TabIndex = 0;
			this.lblModelSelectCaption.Text = "ご利用の機種を選択してください。";
			// 
			// btnSeparate
			// 
			this.btnSeparate.Image = global::SportsDriveRecorder.Properties.Resources.button_setting_separate;
			this.btnSeparate.Location = new System.Drawing.Point(15, 44);
			this.btnSeparate.Name = "btnSeparate";
			this.btnSeparate.Size = new System.Drawing.Size(128, 116);
			this.btnSeparate.TabIndex = 3;
			this.btnSeparate.Click += new System.EventHandler(this.btnSeparate_Click);
			// 
			// ConfigModelSelectDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BtnPopupVisible = false;
			this.ClientSize = new System.Drawing.Size(314, 199);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigModelSelectDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Title = "機種選択";
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
