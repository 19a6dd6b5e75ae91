using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Dialogs
{
	partial class StopWatchDialog
	{
		#region private class LapInfo

		/// <summary>
		/// ラップ情報クラス
		/// </summary>
		private class LapInfo 
		{
			public int Pos
			{
				get { return pos; }
			}
			/// <summary>ファイル位置</summary>
			private int pos;

			public TimeSpan LapTimeSpan
			{
				get { return lapTimeSpan; }
			}
			private TimeSpan lapTimeSpan = TimeSpan.Zero;

			public int AveSpeed
			{
				get { return aveSpeed; }
			}
			private int aveSpeed;


			public LapInfo(StopWatchDialog parent, int prevSumFrameTimeSpan, int currentSumFrameTimeSpan) 
			{
				if (prevSumFrameTimeSpan >= currentSumFrameTimeSpan)
				{
					this.pos = prevSumFrameTimeSpan;
					this.lapTimeSpan = TimeSpan.Zero;
					this.aveSpeed = 0;
				} 
				else 
				{
					this.pos = currentSumFrameTimeSpan;
					this.lapTimeSpan = new TimeSpan(0, 0, 0, 0, 
						currentSumFrameTimeSpan - prevSumFrameTimeSpan);

					double disStart = parent.GetTotalDistance(prevSumFrameTimeSpan);
					double disStop = parent.GetTotalDistance(currentSumFrameTimeSpan);
					this.aveSpeed = Convert.ToInt32(Math.Round((disStop - disStart) / (currentSumFrameTimeSpan - prevSumFrameTimeSpan), 
						MidpointRounding.AwayFromZero));
					if(Properties.Settings.Default.iniSpeedMeter != 0) 
					{//MPH
						this.aveSpeed = (int)(Math.Floor(this.aveSpeed / 1.6093));
					}

				}

			}
		}
		#endregion

		/// <summary>
		/// 必要な Designer 変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StopWatchDialog));
			this.btnStrStp = new SportsDriveRecorder.Controls.PictureButton();
			this.lblSpeedTotal = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblTimeTotal = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblSpeed10 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblSpeed9 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblSpeed8 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblSpeed7 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblSpeed6 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblSpeed5 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblSpeed4 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblSpeed3 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblSpeed2 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblSpeed1 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblNoTotal = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblTime10 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblNo10 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblTime9 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblNo9 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblTime8 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblNo8 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblTime7 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblNo7 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblTime6 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblNo6 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblTime5 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblNo5 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblTime4 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblNo4 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblTime3 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblNo3 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblTime2 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblNo2 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblTime1 = new SportsDriveRecorder.Controls.CustomLabel();
			this.lblNo1 = new SportsDriveRecorder.Controls.CustomLabel();
			this.btnRapRst = new SportsDriveRecorder.Controls.PictureButton();
			this.btnRtr = new SportsDriveRecorder.Controls.PictureButton();
			this.pnlLapList = new System.Windows.Forms.Panel();
			this.pctSeparator = new System.Windows.Forms.PictureBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pnlMain.SuspendLayout();
			this.pnlLapList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pctSeparator)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			resources.ApplyResources(this.pnlMain, "pnlMain");
			this.pnlMain.BackColor = System.Drawing.Color.Black;
			this.pnlMain.BackgroundImage = global::SportsDriveRecorder.Properties.Resources.parts_bg_sv_sw;
			this.pnlMain.Controls.Add(this.pnlLapList);
			this.pnlMain.Controls.Add(this.btnStrStp);
			this.pnlMain.Controls.Add(this.btnRapRst);
			this.pnlMain.Controls.Add(this.btnRtr);
			this.pnlMain.ForeColor = System.Drawing.Color.White;
			this.toolTip.SetToolTip(this.pnlMain, resources.GetString("pnlMain.ToolTip"));
			// 
			// btnStrStp
			// 
			resources.ApplyResources(this.btnStrStp, "btnStrStp");
			this.btnStrStp.BackColor = System.Drawing.Color.Black;
			this.btnStrStp.Image = global::SportsDriveRecorder.Properties.Resources.button_stopwatch_defalt;
			this.btnStrStp.ImageInactive = global::SportsDriveRecorder.Properties.Resources.button_stopwatch_off_defalt;
			this.btnStrStp.ImagePushed = global::SportsDriveRecorder.Properties.Resources.button_stopwatch_click_defalt;
			this.btnStrStp.Name = "btnStrStp";
			this.toolTip.SetToolTip(this.btnStrStp, resources.GetString("btnStrStp.ToolTip"));
			this.btnStrStp.Click += new System.EventHandler(this.btnStrStp_Click);
			this.btnStrStp.DoubleClick += new System.EventHandler(this.btnStrStp_Click);
			// 
			// lblSpeedTotal
			// 
			resources.ApplyResources(this.lblSpeedTotal, "lblSpeedTotal");
			this.lblSpeedTotal.Name = "lblSpeedTotal";
			this.toolTip.SetToolTip(this.lblSpeedTotal, resources.GetString("lblSpeedTotal.ToolTip"));
			// 
			// lblTimeTotal
			// 
			resources.ApplyResources(this.lblTimeTotal, "lblTimeTotal");
			this.lblTimeTotal.Name = "lblTimeTotal";
			this.toolTip.SetToolTip(this.lblTimeTotal, resources.GetString("lblTimeTotal.ToolTip"));
			// 
			// lblSpeed10
			// 
			resources.ApplyResources(this.lblSpeed10, "lblSpeed10");
			this.lblSpeed10.Name = "lblSpeed10";
			this.toolTip.SetToolTip(this.lblSpeed10, resources.GetString("lblSpeed10.ToolTip"));
			// 
			// lblSpeed9
			// 
			resources.ApplyResources(this.lblSpeed9, "lblSpeed9");
			this.lblSpeed9.Name = "lblSpeed9";
			this.toolTip.SetToolTip(this.lblSpeed9, resources.GetString("lblSpeed9.ToolTip"));
			// 
			// lblSpeed8
			// 
			resources.ApplyResources(this.lblSpeed8, "lblSpeed8");
			this.lblSpeed8.Name = "lblSpeed8";
			this.toolTip.SetToolTip(this.lblSpeed8, resources.GetString("lblSpeed8.ToolTip"));
			// 
			// lblSpeed7
			// 
			resources.ApplyResources(this.lblSpeed7, "lblSpeed7");
			this.lblSpeed7.Name = "lblSpeed7";
			this.toolTip.SetToolTip(this.lblSpeed7, resources.GetString("lblSpeed7.ToolTip"));
			// 
			// lblSpeed6
			// 
			resources.ApplyResources(this.lblSpeed6, "lblSpeed6");
			this.lblSpeed6.Name = "lblSpeed6";
			this.toolTip.SetToolTip(this.lblSpeed6, resources.GetString("lblSpeed6.ToolTip"));
			// 
			// lblSpeed5
			// 
			resources.ApplyResources(this.lblSpeed5, "lblSpeed5");
			this.lblSpeed5.Name = "lblSpeed5";
			this.toolTip.SetToolTip(this.lblSpeed5, resources.GetString("lblSpeed5.ToolTip"));
			// 
			// lblSpeed4
			// 
			resources.ApplyResources(this.lblSpeed4, "lblSpeed4");
			this.lblSpeed4.Name = "lblSpeed4";
			this.toolTip.SetToolTip(this.lblSpeed4, resources.GetString("lblSpeed4.ToolTip"));
			// 
			// lblSpeed3
			// 
			resources.ApplyResources(this.lblSpeed3, "lblSpeed3");
			this.lblSpeed3.Name = "lblSpeed3";
			this.toolTip.SetToolTip(this.lblSpeed3, resources.GetString("lblSpeed3.ToolTip"));
			// 
			// lblSpeed2
			// 
			resources.ApplyResources(this.lblSpeed2, "lblSpeed2");
			this.lblSpeed2.Name = "lblSpeed2";
			this.toolTip.SetToolTip(this.lblSpeed2, resources.GetString("lblSpeed2.ToolTip"));
			// 
			// lblSpeed1
			// 
			resources.ApplyResources(this.lblSpeed1, "lblSpeed1");
			this.lblSpeed1.Name = "lblSpeed1";
			this.toolTip.SetToolTip(this.lblSpeed1, resources.GetString("lblSpeed1.ToolTip"));
			// 
			// lblNoTotal
			// 
			resources.ApplyResources(this.lblNoTotal, "lblNoTotal");
			this.lblNoTotal.Name = "lblNoTotal";
			this.toolTip.SetToolTip(this.lblNoTotal, resources.GetString("lblNoTotal.ToolTip"));
			// 
			// lblTime10
			// 
			resources.ApplyResources(this.lblTime10, "lblTime10");
			this.lblTime10.Name = "lblTime10";
			this.toolTip.SetToolTip(this.lblTime10, resources.GetString("lblTime10.ToolTip"));
			// 
			// lblNo10
			// 
			resources.ApplyResources(this.lblNo10, "lblNo10");
			this.lblNo10.Name = "lblNo10";
			this.toolTip.SetToolTip(this.lblNo10, resources.GetString("lblNo10.ToolTip"));
			// 
			// lblTime9
			// 
			resources.ApplyResources(this.lblTime9, "lblTime9");
			this.lblTime9.Name = "lblTime9";
			this.toolTip.SetToolTip(this.lblTime9, resources.GetString("lblTime9.ToolTip"));
			// 
			// lblNo9
			// 
			resources.ApplyResources(this.lblNo9, "lblNo9");
			this.lblNo9.Name = "lblNo9";
			this.toolTip.SetToolTip(this.lblNo9, resources.GetString("lblNo9.ToolTip"));
			// 
			// lblTime8
			// 
			resources.ApplyResources(this.lblTime8, "lblTime8");
			this.lblTime8.Name = "lblTime8";
			this.toolTip.SetToolTip(this.lblTime8, resources.GetString("lblTime8.ToolTip"));
			// 
			// lblNo8
			// 
			resources.ApplyResources(this.lblNo8, "lblNo8");
			this.lblNo8.Name = "lblNo8";
			this.toolTip.SetToolTip(this.lblNo8, resources.GetString("lblNo8.ToolTip"));
			// 
			// lblTime7
			// 
			resources.ApplyResources(this.lblTime7, "lblTime7");
			this.lblTime7.Name = "lblTime7";
			this.toolTip.SetToolTip(this.lblTime7, resources.GetString("lblTime7.ToolTip"));
			// 
			// lblNo7
			// 
			resources.ApplyResources(this.lblNo7, "lblNo7");
			this.lblNo7.Name = "lblNo7";
			this.toolTip.SetToolTip(this.lblNo7, resources.GetString("lblNo7.ToolTip"));
			// 
			// lblTime6
			// 
			resources.ApplyResources(this.lblTime6, "lblTime6");
			this.lblTime6.Name = "lblTime6";
			this.toolTip.SetToolTip(this.lblTime6, resources.GetString("lblTime6.ToolTip"));
			// 
			// lblNo6
			// 
			resources.ApplyResources(this.lblNo6, "lblNo6");
			this.lblNo6.Name = "lblNo6";
			this.toolTip.SetToolTip(this.lblNo6, resources.GetString("lblNo6.ToolTip"));
			// 
			// lblTime5
			// 
			resources.ApplyResources(this.lblTime5, "lblTime5");
			this.lblTime5.Name = "lblTime5";
			this.toolTip.SetToolTip(this.lblTime5, resources.GetString("lblTime5.ToolTip"));
			// 
			// lblNo5
			// 
			resources.ApplyResources(this.lblNo5, "lblNo5");
			this.lblNo5.Name = "lblNo5";
			this.toolTip.SetToolTip(this.lblNo5, resources.GetString("lblNo5.ToolTip"));
			// 
			// lblTime4
			// 
			resources.ApplyResources(this.lblTime4, "lblTime4");
			this.lblTime4.Name = "lblTime4";
			this.toolTip.SetToolTip(this.lblTime4, resources.GetString("lblTime4.ToolTip"));
			// 
			// lblNo4
			// 
			resources.ApplyResources(this.lblNo4, "lblNo4");
			this.lblNo4.Name = "lblNo4";
			this.toolTip.SetToolTip(this.lblNo4, resources.GetString("lblNo4.ToolTip"));
			// 
			// lblTime3
			// 
			resources.ApplyResources(this.lblTime3, "lblTime3");
			this.lblTime3.Name = "lblTime3";
			this.toolTip.SetToolTip(this.lblTime3, resources.GetString("lblTime3.ToolTip"));
			// 
			// lblNo3
			// 
			resources.ApplyResources(this.lblNo3, "lblNo3");
			this.lblNo3.Name = "lblNo3";
			this.toolTip.SetToolTip(this.lblNo3, resources.GetString("lblNo3.ToolTip"));
			// 
			// lblTime2
			// 
			resources.ApplyResources(this.lblTime2, "lblTime2");
			this.lblTime2.Name = "lblTime2";
			this.toolTip.SetToolTip(this.lblTime2, resources.GetString("lblTime2.ToolTip"));
			// 
			// lblNo2
			// 
			resources.ApplyResources(this.lblNo2, "lblNo2");
			this.lblNo2.Name = "lblNo2";
			this.toolTip.SetToolTip(this.lblNo2, resources.GetString("lblNo2.ToolTip"));
			// 
			// lblTime1
			// 
			resources.ApplyResources(this.lblTime1, "lblTime1");
			this.lblTime1.Name = "lblTime1";
			this.toolTip.SetToolTip(this.lblTime1, resources.GetString("lblTime1.ToolTip"));
			// 
			// lblNo1
			// 
			resources.ApplyResources(this.lblNo1, "lblNo1");
			this.lblNo1.Name = "lblNo1";
			this.toolTip.SetToolTip(this.lblNo1, resources.GetString("lblNo1.ToolTip"));
			// 
			// btnRapRst
			// 
			resources.ApplyResources(this.btnRapRst, "btnRapRst");
			this.btnRapRst.Image = global::SportsDriveRecorder.Properties.Resources.button_stopwatch_defalt;
			this.btnRapRst.ImageInactive = global::SportsDriveRecorder.Properties.Resources.button_stopwatch_off_defalt;
			this.btnRapRst.ImagePushed = global::SportsDriveRecorder.Properties.Resources.button_stopwatch_click_defalt;
			this.btnRapRst.Name = "btnRapRst";
			this.toolTip.SetToolTip(this.btnRapRst, resources.GetString("btnRapRst.ToolTip"));
			this.btnRapRst.Click += new System.EventHandler(this.btnRapRst_Click);
			this.btnRapRst.DoubleClick += new System.EventHandler(this.btnRapRst_Click);
			// 
			// btnRtr
			// 
			resources.ApplyResources(this.btnRtr, "btnRtr");
			this.btnRtr.Image = global::SportsDriveRecorder.Properties.Resources.button_stopwatch_defalt;
			this.btnRtr.ImageInactive = global::SportsDriveRecorder.Properties.Resources.button_stopwatch_off_defalt;
			this.btnRtr.ImagePushed = global::SportsDriveRecorder.Properties.Resources.button_stopwatch_click_defalt;
			this.btnRtr.Name = "btnRtr";
			this.toolTip.SetToolTip(this.btnRtr, resources.GetString("btnRtr.ToolTip"));
			this.btnRtr.Click += new System.EventHandler(this.btnRtr_Click);
			this.btnRtr.DoubleClick += new System.EventHandler(this.btnRtr_Click);
			// 
			// pnlLapList
			// 
			resources.ApplyResources(this.pnlLapList, "pnlLapList");
			this.pnlLapList.BackColor = System.Drawing.Color.Transparent;
			this.pnlLapList.Controls.Add(this.pctSeparator);
			this.pnlLapList.Controls.Add(this.lblNo1);
			this.pnlLapList.Controls.Add(this.lblSpeedTotal);
			this.pnlLapList.Controls.Add(this.lblTime1);
			this.pnlLapList.Controls.Add(this.lblTimeTotal);
			this.pnlLapList.Controls.Add(this.lblNo2);
			this.pnlLapList.Controls.Add(this.lblSpeed10);
			this.pnlLapList.Controls.Add(this.lblTime2);
			this.pnlLapList.Controls.Add(this.lblSpeed9);
			this.pnlLapList.Controls.Add(this.lblNo3);
			this.pnlLapList.Controls.Add(this.lblSpeed8);
			this.pnlLapList.Controls.Add(this.lblTime3);
			this.pnlLapList.Controls.Add(this.lblSpeed7);
			this.pnlLapList.Controls.Add(this.lblNo4);
			this.pnlLapList.Controls.Add(this.lblSpeed6);
			this.pnlLapList.Controls.Add(this.lblTime4);
			this.pnlLapList.Controls.Add(this.lblSpeed5);
			this.pnlLapList.Controls.Add(this.lblNo5);
			this.pnlLapList.Controls.Add(this.lblSpeed4);
			this.pnlLapList.Controls.Add(this.lblTime5);
			this.pnlLapList.Controls.Add(this.lblSpeed3);
			this.pnlLapList.Controls.Add(this.lblNo6);
			this.pnlLapList.Controls.Add(this.lblSpeed2);
			this.pnlLapList.Controls.Add(this.lblTime6);
			this.pnlLapList.Controls.Add(this.lblSpeed1);
			this.pnlLapList.Controls.Add(this.lblNo7);
			this.pnlLapList.Controls.Add(this.lblNoTotal);
			this.pnlLapList.Controls.Add(this.lblTime7);
			this.pnlLapList.Controls.Add(this.lblTime10);
			this.pnlLapList.Controls.Add(this.lblNo8);
			this.pnlLapList.Controls.Add(this.lblNo10);
			this.pnlLapList.Controls.Add(this.lblTime8);
			this.pnlLapList.Controls.Add(this.lblTime9);
			this.pnlLapList.Controls.Add(this.lblNo9);
			this.pnlLapList.Name = "pnlLapList";
			this.toolTip.SetToolTip(this.pnlLapList, resources.GetString("pnlLapList.ToolTip"));
			// 
			// pctSeparator
			// 
			resources.ApplyResources(this.pctSeparator, "pctSeparator");
			this.pctSeparator.Image = global::SportsDriveRecorder.Properties.Resources.parts_line;
			this.pctSeparator.Name = "pctSeparator";
			this.pctSeparator.TabStop = false;
			this.toolTip.SetToolTip(this.pctSeparator, resources.GetString("pctSeparator.ToolTip"));
			// 
			// toolTip
			// 
			this.toolTip.ShowAlways = true;
			// 
			// StopWatchDialog
			// 
			resources.ApplyResources(this, "$this");
			this.BtnPopupVisible = false;
			this.Name = "StopWatchDialog";
			this.TitleImage = global::SportsDriveRecorder.Properties.Resources.parts_stopwatch_obi_defalt;
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StopWatchDialog_FormClosing);
			this.pnlMain.ResumeLayout(false);
			this.pnlLapList.ResumeLayout(false);
			this.pnlLapList.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pctSeparator)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private PictureButton btnStrStp;
		
		private CustomLabel lblSpeedTotal;
		private CustomLabel lblTimeTotal;
		
		private CustomLabel lblSpeed10;
		private CustomLabel lblSpeed9;
		private CustomLabel lblSpeed8;
		private CustomLabel lblSpeed7;
		private CustomLabel lblSpeed6;
		private CustomLabel lblSpeed5;
		private CustomLabel lblSpeed4;
		private CustomLabel lblSpeed3;
		private CustomLabel lblSpeed2;
		private CustomLabel lblSpeed1;
		private CustomLabel lblNoTotal;
		
		private CustomLabel lblTime10;
		private CustomLabel lblNo10;
		private CustomLabel lblTime9;
		private CustomLabel lblNo9;
		private CustomLabel lblTime8;
		private CustomLabel lblNo8;
		private CustomLabel lblTime7;
		private CustomLabel lblNo7;
		private CustomLabel lblTime6;
		private CustomLabel lblNo6;
		private CustomLabel lblTime5;
		private CustomLabel lblNo5;
		private CustomLabel lblTime4;
		private CustomLabel lblNo4;
		private CustomLabel lblTime3;
		private CustomLabel lblNo3;
		private CustomLabel lblTime2;
		private CustomLabel lblNo2;
		private CustomLabel lblTime1;
		private CustomLabel lblNo1;

		private PictureButton btnRapRst;
		private PictureButton btnRtr;
		private Panel pnlLapList;
		private PictureBox pctSeparator;
		private ToolTip toolTip;
		
	}
}
