/*
 * Runs a lap stopwatch over recorded drive footage, where every time is a cumulative millisecond
 * position across a list of chapters rather than wall-clock time. Start, lap and stop presses
 * capture the current playback position, which the owner pushes in through
 * CurrentSumFrameTimeSpan. Each lap becomes a LapInfo whose average speed comes from two
 * GetTotalDistance results. DrawLapList redraws ten lap rows and a total row after every change,
 * and ChangeLapList is raised so the owner can read the start, stop and lap positions back.
 * SetContents resets everything and supplies the chapters that distances are measured over.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Dialogs
{
	/// <summary>
	/// ストップウォッチ設定ダイアログ
	/// </summary>
	[Designer("")]
	[DesignTimeVisible(true)]
	[ToolboxItem(true)]
	public partial class StopWatchDialog : CustomDialog
	{
		#region 定義

		/// <summary>ラップの最大数</summary>
		private const int LAP_MAX = 9;

		/// <summary>時間のフォーマット(デフォルト)</summary>
		private const string FMT_TIME_DEFAULT  = " - - ' - - \" -";

		/// <summary>速度のフォーマット(デフォルト)</summary>
		private const string FMT_SPEED_DEFAULT = "- km/h";

		/// <summary>速度のフォーマット(デフォルト)</summary>
		private const string FMT_SPEED_DEFAULT_MPH = "- MPH";

		/// <summary>時間のフォーマット</summary>
		private const string FMT_TIME = "{0:#00}'{1:00}\"{2:0}";

		/// <summary>速度のフォーマット</summary>
		private const string FMT_SPEED = "{0:##0}km/h";

		/// <summary>速度のフォーマット</summary>
		private const string FMT_SPEED_MPH = "{0:##0}MPH";

		#endregion

		#region プロパティ

		/// <summary>ステータス</summary>
		[Browsable(false)]
		public StopWatchStatus Status
		{
			get { return status; }
			// UpdateButtons runs only when the status actually changes, so handlers that change
			// only the lap count must call UpdateButtons themselves.
			private set
			{
				if (status != value)
				{
					status = value;
					UpdateButtons();
				}
			}
		}
		/// <summary>ステータス</summary>
		private StopWatchStatus status;


		/// <summary>現在のFrameTimeSpan</summary>
		[Browsable(false)]
		public int CurrentSumFrameTimeSpan
		{
			// Write-only; each new playback position redraws the list, so while running, the open
			// lap and total rows follow playback.
			set
			{
				currentSumFrameTimeSpan = value;
				DrawLapList();
			}
		}
		/// <summary>現在のFrameTimeSpan</summary>
		private int currentSumFrameTimeSpan;

		/// <summary>ストップウォッチ開始時FrameTimeSpan</summary>
		[Browsable(false)]
		public int StartSumFrameTimeSpan
		{
			get { return startSumFrameTimeSpan; }
			set { startSumFrameTimeSpan = value; }
		}
		/// <summary>ストップウォッチ開始時FrameTimeSpan</summary>
		private int startSumFrameTimeSpan;

		/// <summary>ラップポイント一覧</summary>
		[Browsable(false)]
		public List<int> LapSumFrameTimeSpanList 
		{
			get 
			{ 
				// Builds a new list of lap end positions on each call; changing it does not touch
				// the recorded laps.
				List<int> ret = new List<int>();
				foreach (LapInfo li in lapInfoList) {
					ret.Add(li.Pos);
				}
				return ret; 
			}
		}


		/// <summary>ストップウォッチ停止時FrameTimeSpan</summary>
		[Browsable(false)]
		public int StopSumFrameTimeSpan
		{
			get { return stopSumFrameTimeSpan; }
			set { stopSumFrameTimeSpan = value; }
		}
		/// <summary>ストップウォッチ停止時FrameTimeSpan</summary>
		private int stopSumFrameTimeSpan;


		/// <summary>最終ラップ開始時刻</summary>
		[Browsable(false)]
		public int LastLapSumFrameTimeSpan
		{
			get 
			{ 
				// Start point for the next lap: the start, replaced by the last lap's end,
				// replaced by the stop position when that is above zero. Example: start 1000 with
				// laps ending at 5000 and 9000 gives 9000 while stop is 0, and 12000 once stop is
				// 12000.
				int ret = StartSumFrameTimeSpan;
				if (lapInfoList.Count > 0) {
					ret = lapInfoList[lapInfoList.Count - 1].Pos;
				}

				if (StopSumFrameTimeSpan > 0) {
					ret = StopSumFrameTimeSpan;
				}
				return ret; 
			}
		}
		
		/// <summary>DispMode</summary>
		[Browsable(false)]
		public CommonConst.DispMode DispMode
		{
			set
			{
				dispMode = value;
				DrawLapList();
			}
		}
		/// <summary>DispMode</summary>
		private CommonConst.DispMode dispMode = CommonConst.DispMode.Separate;


		/// <summary>ラップ情報数</summary>
		[Browsable(false)]
		public int LapInfoListCount
		{
			get { return lapInfoList.Count; }
		}

		/// <summary>ラップ情報リスト</summary>
		private List<LapInfo> lapInfoList = new List<LapInfo>();


		/// <summary>ロード済みかどうか</summary>
		[Browsable(false)]
		public bool IsLoaded
		{
			get { return isLoaded; }
		}
		/// <summary>ロード済みかどうか</summary>
		private bool isLoaded = false;
		
		#endregion

		#region フィールド
		
		/// <summary>チャプ情報リスト</summary>
		private List<ChapterData> chapterDataList = new List<ChapterData>();

		/// <summary>チャプの移動距離(表示の都度、計算するのが大変なので、計算済みならキャッシュしとく)</summary>
		private Dictionary<ChapterData, float> chapterDistance = new Dictionary<ChapterData, float>();
		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StopWatchDialog()
		{
			InitializeComponent();
		}

		#endregion

		#region イベント
		/// <summary>ラップの記録が変わった時に発生します。</summary>
		[Browsable(true)]
		[Category("QTENカスタム")]
		[Description("ラップの記録が変わった時に発生します。")]
		public event EventHandler ChangeLapList;

		/// <summary>
		/// ラップの記録が変わった時に発生します。
		/// </summary>
		protected virtual void OnChangeLapList(EventArgs e)
		{
			if (this.ChangeLapList != null) {
				this.ChangeLapList(this, e);
			}
		}
		#endregion

		#region メソッド

		/// <summary>
		/// Handles the <see cref="E:System.Windows.Forms.Form.Load"/> event
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// フォント
			this.pnlLapList.Font = FontUtil.GetFontEurostile(13F);

			// Set after base.OnLoad, so IsLoaded turns true only once load handling has run and
			// the lap font is applied.
			this.isLoaded = true;
		}

		#region フォームイベントハンドラ

		/// <summary>
		/// ユーザーが閉じた時は、閉じずに非表示にします。
		/// </summary>
		private void StopWatchDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a user close becomes a hide, which keeps laps and content for the next show;
			// closes for any other reason go ahead. Focus goes back to the owner if it still
			// exists.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Hide();
				if (this.Owner != null && !this.Owner.IsDisposed)
				{
					this.Owner.Activate();
				}
			}
		}

		/// <summary>
		/// Wired to both Click and DoubleClick, so each click of a quick double click counts as a
		/// press. From Ready it starts at the current position; in any other state it stops there,
		/// and UpdateButtons disables this button in Stop.
		/// </summary>
		private void btnStrStp_Click(object sender, EventArgs e)
		{
			if (this.Status == StopWatchStatus.Ready) {
				this.Status = StopWatchStatus.Start;
				this.StartSumFrameTimeSpan = this.currentSumFrameTimeSpan;
			}
			else {
				this.Status = StopWatchStatus.Stop;
				this.StopSumFrameTimeSpan = this.currentSumFrameTimeSpan;

			}
			DrawLapList();

			this.OnChangeLapList(new EventArgs());
		}

		/// <summary>
		/// In Stop this button acts as reset; otherwise it closes a lap, up to LAP_MAX laps,
		/// because the tenth row is kept for the open lap.
		/// </summary>
		private void btnRapRst_Click(object sender, EventArgs e)
		{
			if (this.Status == StopWatchStatus.Stop)
			{
				this.LapReset();
				return;
			}

			//ラップ最大数
			if (lapInfoList.Count >= LAP_MAX) 
			{
				return;
			}

			// If playback is at or before the previous lap point, LapInfo records a zero-length
			// lap at that previous point, so lap ends never move backwards.
			LapInfo li = new LapInfo(this, this.LastLapSumFrameTimeSpan, this.currentSumFrameTimeSpan);
			lapInfoList.Add(li);

			// Needed because adding a lap leaves Status unchanged, so the setter would not refresh
			// the buttons.
			this.UpdateButtons();
			DrawLapList();

			OnChangeLapList(new EventArgs());
		}

		private void btnRtr_Click(object sender, EventArgs e)
		{
			if (lapInfoList.Count <= 0)
			{
				return;
			}


			// Drops the most recent lap; the open lap then runs again from the lap before it, or
			// from the start.
			lapInfoList.RemoveAt(lapInfoList.Count - 1);

			this.UpdateButtons();
			DrawLapList();

			OnChangeLapList(new EventArgs());
		}

		#endregion

		/// <summary>
		/// 他を連動させてストップウォッチを停止させたい時に呼ばれます。
		/// </summary>
		public void Stop(int sumFrameTimeSpan)
		{
			// Only a running stopwatch is stopped; in Ready or Stop the call does nothing and
			// raises no event.
			if (this.status == StopWatchStatus.Start) {
				this.Status = StopWatchStatus.Stop;
				this.StopSumFrameTimeSpan = sumFrameTimeSpan;
				DrawLapList();

				this.OnChangeLapList(new EventArgs());
			}
		}

		#region Clear
		/// <summary>
		/// 表示をクリアします。
		/// </summary>
		public void LapReset()
		{
			// Fields are zeroed before Status goes to Ready, so the redraw and ChangeLapList
			// handlers see no start, stop or laps.
			this.StartSumFrameTimeSpan = 0;
			this.StopSumFrameTimeSpan = 0;
			lapInfoList.Clear();
			this.Status = StopWatchStatus.Ready;

			DrawLapList();

			OnChangeLapList(new EventArgs());
		}



		#endregion

		public void SetContents(List<ChapterData> list) 
		{
			// Clear empties the chapter list and the distance cache. LapReset then redraws in
			// Ready, which writes placeholders only, so no distance is computed before the new
			// list is stored.
			this.Clear();
			this.LapReset();

			// The caller's list object is kept, not copied.
			this.chapterDataList = list;
		}

		public void SetContents(CardData cardData, MoveProtectInfo info) 
		{
			List<ChapterData> list;
			int eventSumTimeSpan;
			int startSumTimeSpan;
			int endSumTimeSpan;
			// Event or record-button data and surveillance data come from different CardData
			// extraction calls; both yield the chapter list and the starting position.
			if (info.Detect != MoveProtectInfo.DetectStatus.SURV)
			{//イベント・録画ボタン
				cardData.GetEventChapter(info, out list, out eventSumTimeSpan, out startSumTimeSpan, out endSumTimeSpan);
			} 
			else 
			{//車外監視
				cardData.GetSurveillanceChapter(info, out list, out eventSumTimeSpan, out startSumTimeSpan, out endSumTimeSpan);
			}

			// A null list becomes an empty one, so the chapter list field is never null.
			if (list == null)
			{
				list = new List<ChapterData>();
			}
			this.SetContents(list);
			// Goes through the property so the lap list is redrawn at the new position.
			this.CurrentSumFrameTimeSpan = startSumTimeSpan;
		}

		public void SetContents(CardData cardData, AdvMoveProtectInfo info) 
		{
			List<ChapterData> list;
			int eventSumTimeSpan;
			int startSumTimeSpan;
			int endSumTimeSpan;
			cardData.GetAdventureChapter(info, out list, out eventSumTimeSpan, out startSumTimeSpan, out endSumTimeSpan);

			if (list == null)
			{
				list = new List<ChapterData>();
			}
			this.SetContents(list);
			this.CurrentSumFrameTimeSpan = startSumTimeSpan;
		}





		#region Private Method

		/// <summary>
		/// 初期化
		/// </summary>
		private void Clear() 
		{
			// Fields are set directly, bypassing the setters, so nothing is redrawn here; only
			// Status uses its setter, which refreshes the buttons if it changes.
			this.chapterDataList = new List<ChapterData>();
			this.chapterDistance.Clear();
			this.currentSumFrameTimeSpan = 0;
			this.startSumFrameTimeSpan = 0;
			this.stopSumFrameTimeSpan = 0;
			this.lapInfoList.Clear();
			this.Status = StopWatchStatus.Ready;
		}

		/// <summary>
		/// チャプの移動距離
		/// </summary>
		private float GetChapterDistance(ChapterData cd) 
		{
			// A chapter's full distance is computed once per ChapterData object and cached until
			// Clear.
			if (!this.chapterDistance.ContainsKey(cd)) 
			{
				// A chapter with no duration counts as zero distance, and its frames are not read.
				if (cd.FrameTimeSpan <= 0)
				{
					chapterDistance[cd] = 0;
				}
				else 
				{
					float dis = 0.0f;

					int beforTimespan = 0;
					foreach (KeyValuePair<int, DataLibrary.Pictures.Types.VideoFrame> p in cd.GetPictureData(true).Video.GetCameraFrames(0)) 
					{
						// Speed is multiplied by the milliseconds since the previous frame key, so
						// each frame's speed covers the interval ending at it. Example: frames at
						// 100 and 200 with speeds 10 and 20 give 10*100 + 20*100 = 3000.
						dis += p.Value.Speed * (p.Key - beforTimespan);
						beforTimespan = p.Key;
					}

					this.chapterDistance[cd] = dis;
				}
			}

			return this.chapterDistance[cd];
		}

		/// <summary>
		/// 総距離
		/// </summary>
		private float GetTotalDistance(int currentSumFrameTimeSpan)
		{
			//指定したFTSがどこのチャプに存在するか
			int index;
			int posMilliSec;
			// Splits the cumulative position into a chapter index and a millisecond offset inside
			// that chapter.
			PictureDataUtil.GetPictureIndex(chapterDataList, currentSumFrameTimeSpan, out index, out posMilliSec);

			//指定したFTSの段階での総移動距離
			float disTotal = 0.0f;

			//指定チャプより前のチャプは距離をガッツリ取得する
			for (int cnt=0; cnt<index; cnt++)
			{
				// Chapters before the target chapter add their full cached distance.
				disTotal += GetChapterDistance(chapterDataList[cnt]);
			}

			//指定チャプの距離の計算
			int beforTimespan = 0;
			foreach (KeyValuePair<int, DataLibrary.Pictures.Types.VideoFrame> p in chapterDataList[index].GetPictureData(true).Video.GetCameraFrames(0)) 
			{
				int loopTime;
				// The first frame past the offset adds only the part up to the offset, and the
				// loop then ends. Example: frames at 100 (speed 10) and 200 (speed 20) with offset
				// 150 give 10*100 + 20*50 = 2000.
				if (p.Key > posMilliSec)
				{ //指定したFTSが範囲内なら、指定したFTSのところで終了する
					loopTime = posMilliSec - beforTimespan;
				} 
				else 
				{//範囲外ならチャプ最後まで行く
					loopTime = p.Key - beforTimespan;
				}

				disTotal += p.Value.Speed * loopTime;
				beforTimespan = p.Key;

				if (p.Key > posMilliSec)
				{
					break;
				}
			}

			// The result is in speed times milliseconds, so LapInfo divides the difference of two
			// totals by the elapsed milliseconds to get a time-weighted average speed in the
			// frames' own unit.
			return disTotal;
		}





		private void UpdateButtons()
		{
			// Ready allows only start. Start allows a lap below LAP_MAX laps and undo once a lap
			// exists. Stop leaves the lap button working as reset and turns the other two off.
			switch (this.status)
			{
				case StopWatchStatus.Ready:

					this.btnStrStp.Enabled = true;
					this.btnRapRst.Enabled = false;
					this.btnRtr.Enabled = false;

					break;

				case StopWatchStatus.Start:

					this.btnStrStp.Enabled = true;

					if (lapInfoList.Count >= LAP_MAX) 
					{
						this.btnRapRst.Enabled = false;
					}
					else
					{
						this.btnRapRst.Enabled = true;
					}

					if (lapInfoList.Count > 0) 
					{
						this.btnRtr.Enabled = true;
					}
					else
					{
						this.btnRtr.Enabled = false;
					}

					break;

				case StopWatchStatus.Stop:

					this.btnStrStp.Enabled = false;
					this.btnRapRst.Enabled = true;
					this.btnRtr.Enabled = false;

					break;
			}
		}


		/// <summary>
		/// ラップ一覧を表示します。
		/// </summary>
		private void DrawLapList()
		{
			// Rows are numbered from 1, and recorded laps fill the first rows in order.
			int cnt = 1;
			foreach (LapInfo li in lapInfoList)
			{
				Label lblTime  = this.GetLabelTime(cnt);
				Label lblSpeed = this.GetLabelSpeed(cnt);
				this.DrawLapToLabel(li, lblTime, lblSpeed);

				cnt++;
			}

			//Status = Start 計測中
			if (this.status == StopWatchStatus.Start)
			{
				// While running, the row after the last lap shows the open lap, from the last lap
				// point to the current position.
				LapInfo liTmp = new LapInfo(this, this.LastLapSumFrameTimeSpan, this.currentSumFrameTimeSpan);

				Label lblTime = this.GetLabelTime(cnt);
				Label lblSpeed = this.GetLabelSpeed(cnt);
				this.DrawLapToLabel(liTmp, lblTime, lblSpeed);

				cnt++;

			//Status = Stop 停止中
			} 
			else if(this.status == StopWatchStatus.Stop)
			{
				int startTime;
				if (lapInfoList.Count > 0) 
				{
					// When stopped, the row after the last lap shows the final stretch, from the
					// last lap (or the start if there is none) to the stop position.
					startTime = lapInfoList.Last().Pos;
				}
				else
				{
					startTime = this.startSumFrameTimeSpan;
				}

				LapInfo liTmp = new LapInfo(this, startTime, this.stopSumFrameTimeSpan);

				Label lblTime = this.GetLabelTime(cnt);
				Label lblSpeed = this.GetLabelSpeed(cnt);
				this.DrawLapToLabel(liTmp, lblTime, lblSpeed);

				cnt++;
			}

			// The remaining rows up to LAP_MAX + 1 get placeholders. With nine laps and the
			// stopwatch running, the open lap takes row 10 and this loop does nothing.
			for (int loopCnt = cnt; loopCnt <= LAP_MAX + 1; loopCnt++)
			{
				Label lblTime = this.GetLabelTime(loopCnt);
				Label lblSpeed = this.GetLabelSpeed(loopCnt);
				this.DrawLapToLabel(null, lblTime, lblSpeed);
			}

			//ラップリストウインドウの一行目の表示
			LapInfo li1 = null;
			// The total row spans start to now while running and start to stop when stopped; in
			// Ready it shows placeholders.
			if (this.status == StopWatchStatus.Start)
			{
				li1 = new LapInfo(this, this.startSumFrameTimeSpan, this.currentSumFrameTimeSpan);
			}
			else if (this.status == StopWatchStatus.Stop)
			{
				li1 = new LapInfo(this, this.startSumFrameTimeSpan, this.stopSumFrameTimeSpan);
			}
			this.DrawLapToLabel(li1, this.lblTimeTotal, this.lblSpeedTotal);


		}

		/// <summary>
		/// ラベルへラップ情報を描画します。
		/// </summary>
		private void DrawLapToLabel(LapInfo li, Label lblTime, Label lblSpeed)
		{

			int min = 0;
			int sec = 0;
			int msec = 0;
			if (li == null) 
			{
				lblTime.Text = FMT_TIME_DEFAULT;
			}
			else
			{
				// Minutes come from total minutes, so they keep counting past 59, and only tenths
				// of a second are shown. Example: 75,430 ms gives 1, 15 and 4, drawn as 01'15"4.
				min = (int)li.LapTimeSpan.TotalMinutes;
				sec = li.LapTimeSpan.Seconds;
				msec = (int)(li.LapTimeSpan.Milliseconds) / 100;
				lblTime.Text = string.Format(FMT_TIME, min, sec, msec);
			}

			if (li == null) 
			{
				if (Settings.Default.iniSpeedMeter == 0) 
				{
					lblSpeed.Text = FMT_SPEED_DEFAULT;
				} 
				else 
				{
					lblSpeed.Text = FMT_SPEED_DEFAULT_MPH;
				}
			}
			else
			{
				// The unit text follows the current setting. LapInfo has already converted the
				// value, flooring km/h divided by 1.6093 when the setting is not 0, so 100 becomes
				// 62.
				if (Settings.Default.iniSpeedMeter == 0) 
				{
					lblSpeed.Text = string.Format(FMT_SPEED, li.AveSpeed);
				} 
				else 
				{
					lblSpeed.Text = string.Format(FMT_SPEED_MPH, li.AveSpeed);
				}
			}
		}


		/// <summary>
		/// タイムのラベルを取得
		/// </summary>
		private Label GetLabelTime(int lapNo)
		{
			Label lbl = null;
			// Finds the row label by the Name set in InitializeComponent, searching nested
			// controls because the labels sit in pnlLapList; returns null when no Label has that
			// name.
			Control[] controls = this.Controls.Find("lblTime" + lapNo.ToString(), true);
			if (controls.Length > 0 && controls[0] is Label)
			{
				lbl = (Label)controls[0];
			}

			return lbl;
		}

		/// <summary>
		/// 速度のラベルを取得
		/// </summary>
		private Label GetLabelSpeed(int lapNo)
		{
			Label lbl = null;
			Control[] controls = this.Controls.Find("lblSpeed" + lapNo.ToString(), true);
			if (controls.Length > 0 && controls[0] is Label)
			{
				lbl = (Label)controls[0];
			}

			return lbl;
		}

		#endregion

		/// <summary>
		/// <see cref="T:System.Windows.Forms.Form"/> のインスタンスによって使用されている
		/// リソースをすべて解放します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container, which owns the tooltip.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
