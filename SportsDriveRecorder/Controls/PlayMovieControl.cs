/*
 * Plays a list of recorded video chapters in a WinForms control, tracking position as one summed
 * frame time span across the chapters held in valueInfo. Public calls such as SetContents,
 * SelectPlay, Play, Pause and Stop store the wanted position, then SetActiveMovieFilter opens a
 * PlayMovieFilter for the chapter it falls in, SetActiveMovieFilterPosition seeks it and
 * SetActiveMovieFilterPlayState applies the state. While playing, timer_Tick advances the timeline
 * from elapsed system ticks and DispFrameSkip keeps the filter in step. Filter callbacks and graph
 * events arriving through WndProc update currentStatus, and a three-state zoom machine drives the
 * overlay drawn by UpdateAlphaBitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DataLibrary.Util;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Interface;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Controls
{
    public partial class PlayMovieControl : UserControl
    {
        #region 定数
        /// <summary>
        /// Volume scale where 0 is loudest; the Volume setter clamps any value into the range
        /// VOLUME_SILENCE to VOLUME_MAX.
        /// </summary>
        public const int VOLUME_MAX = 0;
        public const int VOLUME_MIN = -3000;
        public const int VOLUME_SILENCE = -10000;

        /// <summary>
        /// Bounds for the Gamma setter, which clamps to 0.1..5.0 and turns the value into a
        /// brightness percentage for the filter.
        /// </summary>
        private const double GAMMA_MAX = 5.0;
        private const double GAMMA_MIN = 0.1;
        private const double GAMMA_DEFAULT = 1.0;

        /// <summary>
        /// Multipliers for elapsed time in timer_Tick; DispFrameSkip resets playRate to normal on
        /// every playing tick and drops it to slow when the video falls behind the timeline.
        /// </summary>
        private const float PLAY_RATE_NOMAL = 1.0f;
        private const float PLAY_RATE_SLOW = 0.5f;

        /// <summary>
        /// WM_APP (0x8000) plus 13; handed to the filter's SetNotifyWindow so graph events are
        /// posted to this control and picked up in WndProc.
        /// </summary>
        private const int WM_GRAPH_NOTIFY = 0x8000 + 0x000D;

        /// <summary>
        /// Text painted over the control by PlayMovieControl_Paint while the video panel is hidden.
        /// </summary>
        private const string BACK_TEXT_LOADING = "Now Loading...";
        private const string BACK_TEXT_NON = "";

        /// <summary>
        /// Height of the bottom check area given to the filter for chapters whose parent is a cut
        /// video; the filter reports the area back through UpdateCheckAreaBottom.
        /// </summary>
        private const int SUBTITLE_HEIGHT = 30;
        #endregion

        /// <summary>
        /// Listeners receive the current summed frame time span, the same value
        /// CurrentSumFrameTimeSpan returns.
        /// </summary>
        public delegate void ChangeCurrentPositionHandler(object sender, int sumFrameTimeSpan);

        /// <summary>
        /// Standard means no zoom; ChangePos means a selection rectangle follows the cursor, driven
        /// by timerZoomArea; Scale means the chosen area is shown through the filter's SetZoom.
        /// </summary>
        private enum ScaleState
        {
            Standard,
            ChangePos,
            Scale
        }

        /// <summary>
        /// Label drawn into the overlay bitmap while isRec is set; the retry text is shown after a
        /// filter fails to open.
        /// </summary>
        private string REC = Properties.Resources.LBL_CuttingScreen;
        private string BACK_TEXT_RETRY = Properties.Resources.BACK_TEXT_RETRY;

        /// <summary>
        /// The logo font is used while isIniDisp is true, the smaller font for later status text.
        /// </summary>
        private readonly Font FONT_INIT_LOGO = FontUtil.GetFontEurostileBold(45);
        private readonly Font FONT_BACK_TEXT = FontUtil.GetFontEurostileBold(15);

        #region メンバ変数
        /// <summary>
        /// Written by the mf_Played, mf_Paused and mf_Stoped callbacks and by ReleaseMovieObject,
        /// which sets NotReady when no filter is loaded.
        /// </summary>
        private CommonConst.PlayStatus currentStatus;
        /// <summary>
        /// Filter for the chapter at valueInfo.CurrentIndex; null when nothing is loaded, replaced
        /// only in SetActiveMovieFilter.
        /// </summary>
        private PlayMovieFilter activeMf;

        /// <summary>
        /// Non-null only while the fullscreen dialog is open; pnlMovie is reparented into it for
        /// that time.
        /// </summary>
        private Form dialogFullscreen;

        /// <summary>
        /// Current text drawn by the Paint handler.
        /// </summary>
        private string backText = BACK_TEXT_NON;
        private ScaleState currentScaleState = ScaleState.Standard;
        /// <summary>
        /// Chapter list and current position; ReleaseMovieObject replaces it with an empty
        /// instance.
        /// </summary>
        private PlayMovieValueInfo valueInfo = new PlayMovieValueInfo();
        /// <summary>
        /// Zoom factor, at least 1 through ChangeScale; centerPos is the zoom center as a fraction
        /// of the display rectangle, so (0.5, 0.5) is the middle.
        /// </summary>
        private double scale = 1.0;
        private PointF centerPos = new PointF(0, 0);
        /// <summary>
        /// Environment.TickCount at the last playing tick or at the moment play started; the
        /// difference to the next tick is the elapsed time.
        /// </summary>
        private int prevPlayFrameSysTime;
        /// <summary>
        /// Extra speed factor applied on top of settingRate in timer_Tick.
        /// </summary>
        private float playRate = PLAY_RATE_NOMAL;
        /// <summary>
        /// Last position accepted by CurrentSumFrameTimeSpan; -1 means none, so the next assignment
        /// always counts as a change.
        /// </summary>
        private int prevSumFrameTimeSpan = -1;
        /// <summary>
        /// Stored volume kept even while the filter is muted for SETTING_RATE_NOT_PLAYSOUND, so it
        /// can be restored.
        /// </summary>
        private int volume;
        private double gamma = GAMMA_DEFAULT;
        /// <summary>
        /// True until the first ClearContents; while true the logo font is used.
        /// </summary>
        private bool isIniDisp = true;

        /// <summary>
        /// When true the REC label overlay takes priority over the zoom overlay in
        /// UpdateAlphaBitmap.
        /// </summary>
        private bool isRec;

        /// <summary>
        /// Designer values saved in the constructor, before the Load handler replaces them, and
        /// restored by the first ClearContents.
        /// </summary>
        private Image iniBackgroundImage;
        private ImageLayout iniBackgroundImageLayout;
        private Color iniBackColor;

        /// <summary>
        /// Reentry guard for SetActiveMovieFilter, which calls setters and methods that can call
        /// back into it.
        /// </summary>
        private bool isSetActiveMovieFilter;
        #endregion

        #region プロパティ
        [Browsable(true)
            , Category("QTENカスタム")
            , Description("ボリュームを -10,000 ～ 0 の数値で示します。\n最大ボリュームは 0、無音は -10,000。\n標準は 0。")
            , DefaultValue(VOLUME_MAX)
        ]
        public int Volume
        {
            get { return volume; }
            set
            {
                // Clamps to -10000..0; for example 500 becomes 0 and -20000 becomes -10000.
                volume = Math.Max(Math.Min(value, VOLUME_MAX), VOLUME_SILENCE);
                if (activeMf != null)
                {
                    // At exactly the mute rate the filter is silenced while the stored volume
                    // stays unchanged.
                    if (SETTING_RATE_NOT_PLAYSOUND == settingRate)
                    {
                        activeMf.SetVolume(VOLUME_SILENCE);
                    }
                    else
                    {
                        activeMf.SetVolume(volume);
                    }
                }
            }
        }

        [Browsable(true)
            , Category("QTENカスタム")
            , Description("ガンマ値を 0.1 ～ 5.0 の数値で示します。\n標準は 1.0。")
            , DefaultValue(GAMMA_DEFAULT)
        ]
        public double Gamma
        {
            get { return gamma; }
            set
            {
                gamma = Math.Max(Math.Min(value, GAMMA_MAX), GAMMA_MIN);

                // Maps 0.1..1.0 onto -100..0 and 1.0..5.0 onto 0..100; for example 0.55 gives
                // (-0.45 / -0.9 - 1) * 100 = -50, and 3.0 gives (1 - 2 / 4) * 100 = 50.
                int gammaNum = 0;
                if (gamma == GAMMA_DEFAULT)
                {
                    gammaNum = 0;
                }
                else if (gamma < GAMMA_DEFAULT)
                {
                    // -10% ～ -100%
                    gammaNum = (int)(((GAMMA_MIN - gamma) / -0.9 - 1) * 100);
                }
                else
                {
                    // 0% ～ +100%
                    gammaNum = (int)((1 - (GAMMA_MAX - gamma) / 4) * 100);
                }

                if (activeMf != null)
                {
                    activeMf.SetBrightness(gammaNum);
                    // A filter that is not running does not redraw by itself, so the still frame
                    // is redrawn to show the new brightness.
                    if (activeMf.CurrentStatus != DirectShowLib.FilterState.Running)
                    {
                        activeMf.UpdateVideo();
                    }
                }
            }
        }

        [Browsable(false)]
        public double SettingRate
        {
            get { return settingRate; }
            set
            {
                // Rates above SETTING_RATE_PLAY do not play the filter: it is set to rate 1,
                // paused and the timer slowed to 500 so DispFrameSkip steps by seeking; other
                // rates play the filter at that rate with the timer interval captured at Load.
                settingRate = value;

                if (activeMf != null)
                {
                    if (!IsSettingRatePlay)
                    {
                        activeMf.SetRate(1.0);
                        timer.Interval = SETTING_RATE_TIMER_INTERVAL;
                        if (activeMf.CurrentStatus == DirectShowLib.FilterState.Running)
                        {
                            activeMf.PauseClip(false);
                        }
                    }
                    else
                    {
                        activeMf.SetRate(value);
                        timer.Interval = iniTimerInterval;
                    }

                    // Sound is cut only when the rate equals SETTING_RATE_NOT_PLAYSOUND; on every
                    // other rate the stored volume is reapplied.
                    if (SETTING_RATE_NOT_PLAYSOUND == settingRate)
                    {
                        activeMf.SetVolume(VOLUME_SILENCE);
                    }
                    else
                    {
                        activeMf.SetVolume(volume);
                    }
                }
            }
        }

        [Browsable(false)]
        public CommonConst.PlayStatus PlayStatus
        {
            get { return currentStatus; }
        }
        [Browsable(false)]
        public Size OriginalSize
        {
            get
            {
                // Empty size when no filter is loaded.
                if (activeMf == null)
                {
                    return new Size();
                }
                return activeMf.OriginalSize;
            }
        }
        [Browsable(false)]
        public int AvgFrameRate
        {
            get
            {
                // Zero when no filter is loaded.
                int avgFrameRate = 0;
                if (activeMf != null)
                {
                    avgFrameRate = activeMf.AvgFrameRate;
                }
                return avgFrameRate;
            }
        }

        [Browsable(false)]
        private ScaleState CurrentScaleState
        {
            get { return currentScaleState; }
            set
            {
                // Acts only on a real change: redraws the overlay, runs the cursor-following zoom
                // timer only in ChangePos, then raises ChangeZoomState.
                if (currentScaleState != value)
                {
                    currentScaleState = value;
                    UpdateAlphaBitmap();

                    switch (value)
                    {
                        case ScaleState.Standard:
                            timerZoomArea.Stop();
                            break;

                        case ScaleState.ChangePos:
                            timerZoomArea.Start();
                            break;

                        case ScaleState.Scale:
                            timerZoomArea.Stop();
                            break;
                    }

                    OnChangeZoomState(new EventArgs());
                }
            }
        }
        [Browsable(false)]
        private int CurrentSumFrameTimeSpan
        {

            get
            {
                // The position lives in valueInfo; prevSumFrameTimeSpan only records the last
                // accepted value.
                return valueInfo.CurrentValue;
            }
            set
            {
                // The new value is stored only when a filter exists, then read back from
                // valueInfo, and SetActiveMovieFilter opens the chapter it now falls in; for
                // example a timer step past the end of one chapter makes it open the next
                // chapter's file.
                if (prevSumFrameTimeSpan != value)
                {
                    if (activeMf != null)
                    {
                        int iniValue = prevSumFrameTimeSpan;
                        valueInfo.CurrentValue = value;
                        prevSumFrameTimeSpan = valueInfo.CurrentValue;

                        bool ret = false;
                        ret = SetActiveMovieFilter();

                        // If the chapter could not be opened, the previous position is put back
                        // before listeners are told.
                        if (ret == false)
                        {
                            valueInfo.CurrentValue = iniValue;
                            prevSumFrameTimeSpan = valueInfo.CurrentValue;

                            OnChangeCurrentPosition(new EventArgs());
                            return;
                        }
                    }
                    OnChangeCurrentPosition(new EventArgs());
                }
            }
        }

        [Browsable(false)]
        public bool IsRec
        {
            // Redraws the overlay at once so the REC label appears or disappears.
            set { isRec = value; UpdateAlphaBitmap(); }
        }

        [Browsable(false)]
        public bool IsBrightnessSupport
        {
            get
            {
                bool ret = false;
                if (activeMf != null)
                {
                    // False when no filter is loaded.
                    ret = activeMf.IsBrightnessSupport();
                }
                return ret;
            }
        }

        [Browsable(false)]
        public bool IsFilter
        {
            get
            {
                if (activeMf != null)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion

        public PlayMovieControl()
        {
            // Background values are captured right after InitializeComponent, before the Load
            // handler swaps in the startup image.
            InitializeComponent();

            iniBackgroundImage = this.BackgroundImage;
            iniBackgroundImageLayout = this.BackgroundImageLayout;
            iniBackColor = this.BackColor;

            // Double-buffered user painting lets the Paint handler draw the status text without
            // flicker.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the filter through ClearContents before the designer components are
                // disposed.
                ClearContents(true);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region イベント
        [Browsable(true)
            , Category("QTENカスタム")
            , Description("再生状態が変わった時に発生します。")
        ]
        public event EventHandler ChangePlayState;
        protected virtual void OnChangePlayState(EventArgs e)
        {
            // Raised after every status change and after ReleaseMovieObject.
            if (ChangePlayState != null)
            {
                ChangePlayState(this, e);
            }
        }

        [Browsable(true)
            , Category("QTENカスタム")
            , Description("再生位置が変わった時に発生します。")
        ]
        public event ChangeCurrentPositionHandler ChangeCurrentPosition;
        protected virtual void OnChangeCurrentPosition(EventArgs e)
        {
            // Fires only while a filter is loaded and passes the current position, not the
            // EventArgs.
            if (ChangeCurrentPosition != null && activeMf != null)
            {
                ChangeCurrentPosition(this, CurrentSumFrameTimeSpan);
            }
        }

        [Browsable(true)
            , Category("QTENカスタム")
            , Description("ズーム状態が変わった時に発生します。")
        ]
        public event EventHandler ChangeZoomState;
        protected virtual void OnChangeZoomState(EventArgs e)
        {
            if (ChangeZoomState != null)
            {
                ChangeZoomState(this, e);
            }
        }

        [Browsable(true)
            , Category("QTENカスタム")
            , Description("再生ファイルが存在しない時に発生します。")
        ]
        public event EventHandler PlayMoveNotFound;
        protected virtual void OnPlayMoveNotFound(EventArgs e)
        {
            if (PlayMoveNotFound != null)
            {
                PlayMoveNotFound(this, e);
            }
        }

        [Browsable(true)
            , Category("QTENカスタム")
            , Description("映像再生領域がクリックされた時に発生します。")
        ]
        public event EventHandler ClickPlayMoveArea;
        protected virtual void OnClickPlayMoveArea(object sender, EventArgs e)
        {
            if (ClickPlayMoveArea != null)
            {
                // Passes on the original sender, which may be pnlMovie, pnlBlack or this control.
                ClickPlayMoveArea(sender, e);
            }
        }
        #endregion

        #region 通常イベント

        private void PlayMovieControl_Load(object sender, EventArgs e)
        {
            // The video panel stays hidden until SetActiveMovieFilter opens a filter; until then
            // the startup image is shown.
            pnlMovie.Visible = false;
            this.BackgroundImage = Properties.Resources.parts_init_back;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.BackColor = Color.Black;

            // The timer interval at load time, restored by SettingRate when returning to a
            // playable rate.
            iniTimerInterval = timer.Interval;
        }

        private void PlayMovieControl_Paint(object sender, PaintEventArgs e)
        {
            // Draws backText centered over the whole control; it is only seen while pnlMovie,
            // which fills the control, is hidden.
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            Font f = null;
            if (isIniDisp)
            {
                f = FONT_INIT_LOGO;
            }
            else
            {
                f = FONT_BACK_TEXT;
            }

            e.Graphics.DrawString(
                backText,
                f,
                Brushes.White,
                new Rectangle(0, 0, this.Width, this.Height),
                sf
            );
            sf.Dispose();
        }

        private void PlayMovieControl_Resize(object sender, EventArgs e)
        {
            // Rebuilds the overlay at the new display size, but only once the filter reports a
            // non-empty display rectangle.
            if (activeMf != null
                && activeMf.DispRct.Size.Width > 0
                && activeMf.DispRct.Size.Height > 0)
            {
                UpdateAlphaBitmap();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Graph events are queued by the filter and drained in HandleGraphEvent; the message
            // still goes to the base handler.
            if (m.Msg == WM_GRAPH_NOTIFY)
            {
                HandleGraphEvent();
            }
            base.WndProc(ref m);
        }

        #endregion

        #region タイマーイベント
         
        private void timer_Tick(object sender, EventArgs e)
        {
            // Only advances while a filter exists and the status is Play.
            if (activeMf == null)
            {
                return;
            }
            if (PlayStatus != CommonConst.PlayStatus.Play)
            {
                return;
            }
            int currentTickCount = Environment.TickCount;

            // Elapsed ms scaled by both speed factors; for example 100 ms at playRate 1 and
            // settingRate 2 moves 200.
            int moveSpan = (int)((currentTickCount - prevPlayFrameSysTime) * playRate * settingRate);

            // If the step would leave less than one timer interval in the current chapter, it is
            // stretched so the new position is one past the chapter end; with FrameTimeSpan 10000,
            // CurrentFrame 9800, step 150 and interval 100, remain is 50 and the step becomes 201,
            // landing on 10001.
            int remainSpan = valueInfo.CurrentChapterData.FrameTimeSpan - (valueInfo.CurrentFrame + moveSpan);
            if (remainSpan < timer.Interval)
            {
                moveSpan += remainSpan + 1;
            }

            // The setter may switch to the next chapter's file before DispFrameSkip brings the
            // filter into line; the tick baseline is saved last so the next step measures from
            // this tick.
            CurrentSumFrameTimeSpan += moveSpan;
            DispFrameSkip(CurrentSumFrameTimeSpan);
            prevPlayFrameSysTime = currentTickCount;
        }

        private void timerZoomArea_Tick(object sender, EventArgs e)
        {
            // Turns the cursor position into a fraction of the display rectangle; with X 10, width
            // 200 and cursor X 110 the center X is 0.5. Values outside 0..1 are possible and
            // UpdateAlphaBitmap clamps the rectangle.
            if (CurrentScaleState == ScaleState.ChangePos && activeMf != null)
            {
                Rectangle dispRct = activeMf.DispRct;
                Point cursorPos = pnlMovie.PointToClient(Cursor.Position);

                float newCenterPosX = (float)(cursorPos.X - dispRct.X) / (float)dispRct.Width;
                float newCenterPosY = (float)(cursorPos.Y - dispRct.Y) / (float)dispRct.Height;

                centerPos = new PointF(newCenterPosX, newCenterPosY);
            }
            UpdateAlphaBitmap();
        }

        #endregion

        #region コントロールイベント

        private void pnlMovie_Click(object sender, EventArgs e)
        {
            // Clicks do nothing without a filter; they are also wired to pnlBlack and the control
            // itself.
            if (activeMf == null)
            {
                return;
            }

            // A click closes fullscreen first; otherwise it fixes the zoom center and moves
            // ChangePos to Scale, or resets a Scale zoom; the click event is raised in every case.
            if (dialogFullscreen != null)
            {
                dialogFullscreen.Close();
            }
            else if (CurrentScaleState == ScaleState.ChangePos)
            {
                Rectangle dispRct = activeMf.DispRct;
                Point cursorPos = pnlMovie.PointToClient(Cursor.Position);

                float newCenterPosX = (float)(cursorPos.X - dispRct.X) / (float)dispRct.Width;
                float newCenterPosY = (float)(cursorPos.Y - dispRct.Y) / (float)dispRct.Height;

                centerPos = new PointF(newCenterPosX, newCenterPosY);

                CurrentScaleState = ScaleState.Scale;

                UpdateAlphaBitmap();
            }
            else if (CurrentScaleState == ScaleState.Scale)
            {
                ResetScale();
            }

            OnClickPlayMoveArea(sender, e);
        }

        #endregion

        #region フルスクリーンイベント

        private void dialogFullscreen_Load(object sender, EventArgs e)
        {
            // Moves the video panel, with the picture the filter draws into it, into the
            // fullscreen dialog.
            pnlMovie.Parent = dialogFullscreen;
        }

        private void dialogFullscreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns the panel before disposing the dialog, and clears the field so
            // ShowFullScreen can open a new one.
            pnlMovie.Parent = this;
            dialogFullscreen.Dispose();
            dialogFullscreen = null;

            this.FindForm().Show();
            this.FindForm().Refresh();
        }

        #endregion

        #region 再生コントロールイベント

        private void mf_Played(object sender, EventArgs e)
        {
            // Ignores callbacks from a filter that is no longer active and repeated Play notices.
            if (sender != activeMf)
            {
                return;
            }
            if (PlayStatus == CommonConst.PlayStatus.Play)
            {
                return;
            }

            // Resets the tick baseline so the first timer tick does not count the time spent
            // stopped or paused.
            prevPlayFrameSysTime = Environment.TickCount;
            currentStatus = CommonConst.PlayStatus.Play;
            OnChangePlayState(new EventArgs());
        }

        private void mf_Paused(object sender, EventArgs e)
        {
            if (sender != activeMf)
            {
                return;
            }
            if (PlayStatus == CommonConst.PlayStatus.Pause)
            {
                return;
            }

            currentStatus = CommonConst.PlayStatus.Pause;
            OnChangePlayState(new EventArgs());
        }

        private void mf_Stoped(object sender, EventArgs e)
        {
            if (sender != activeMf)
            {
                return;
            }

            // For Movie and Adventure the position goes back to StartValue when at or before the
            // start chapter, otherwise to frame 0 of the current chapter; every other type returns
            // to StartValue.
            switch (valueInfo.PlayType)
            {
                case CommonConst.PlayType.Movie:
                case CommonConst.PlayType.Adventure:
                    if (valueInfo.CurrentIndex <= valueInfo.StartFrameIndex)
                    {
                        CurrentSumFrameTimeSpan = valueInfo.StartValue;
                    }
                    else {
                        CurrentSumFrameTimeSpan = PictureDataUtil.GetSumFrameTimeSpan(valueInfo.ChapterDataList, valueInfo.CurrentIndex, 0);
                    }
                    break;

                default:
                    CurrentSumFrameTimeSpan = valueInfo.StartValue;
                    break;
            }

            currentStatus = CommonConst.PlayStatus.Stop;
            OnChangePlayState(new EventArgs());
            OnChangeCurrentPosition(new EventArgs());
        }

        private void activeMf_UpdateCheckAreaBottom(object sender, Rectangle dispCheckAreaBottom)
        {
            // A zero height means there is no bottom area to cover, so the black bar is hidden.
            if (dispCheckAreaBottom.Height == 0)
            {
                pnlBlack.Visible = false;
                return;
            }

            pnlBlack.Visible = true;
            // The bar is docked at the bottom and stretched up to the reported top; with pnlMovie
            // height 400 and Top 370 it becomes 30 high. UpdateAlphaBitmap keeps the zoom
            // rectangle above it.
            pnlBlack.Height = pnlMovie.Height - dispCheckAreaBottom.Top;
            pnlBlack.Refresh();
        }

        #endregion

        #region パブリックメソッド

        public void SetContents(PlayMovieValueInfo info)
        {
            // Releases the old filter and resets status to NotReady before adopting the new info.
            ReleaseMovieObject();

            valueInfo = info;

            // A stored position above zero is opened stopped at that position; otherwise the
            // current chapter is opened and Stop moves to the start.
            if (valueInfo.CurrentValue > 0)
            {
                SelectPlay(CommonConst.PlayStatus.Stop, valueInfo.CurrentValue);
            }
            else
            {
                // 一旦表示
                if (SetActiveMovieFilter() == false)
                {
                    // Without a filter the status is set to Stop so callers do not see NotReady.
                    currentStatus = CommonConst.PlayStatus.Stop;
                    return;
                }
                // 表示されたコマに
                Stop();
            }
        }

        public void ClearContents(bool isLoadVisible)
        {
            // 初回表示時のみ共通画像表示
            if (isIniDisp)
            {
                this.BackgroundImage = iniBackgroundImage;
                this.BackgroundImageLayout = iniBackgroundImageLayout;
                this.BackColor = iniBackColor;
                backText = BACK_TEXT_NON;
                isIniDisp = false;
                this.Refresh();
            }

            if (isLoadVisible)
            {
                backText = BACK_TEXT_LOADING;
            }
            else
            {
                backText = BACK_TEXT_NON;
            }

            // Hides the video and releases the filter, so the chosen text is painted by the
            // following Refresh.
            pnlMovie.Visible = false;

            ReleaseMovieObject();

            this.Refresh();
        }

        public void Play()
        {
            // Loads a filter for the stored position if none is open, then starts it only if not
            // already playing.
            if (activeMf == null)
            {
                SetActiveMovieFilter();
            }
            if (activeMf != null)
            {
                if (PlayStatus != CommonConst.PlayStatus.Play)
                {
                    SetActiveMovieFilterPlayState(CommonConst.PlayStatus.Play);
                }
            }
        }

        public void Pause()
        {
            // Does nothing without a filter or when already paused.
            if (activeMf != null &&
                PlayStatus != CommonConst.PlayStatus.Pause)
            {
                SetActiveMovieFilterPlayState(CommonConst.PlayStatus.Pause);
            }
        }

        public void Stop()
        {
            if (activeMf != null
                && PlayStatus != CommonConst.PlayStatus.Stop)
            {
                // 再生ビデオ画像のとき
                if (valueInfo.PlayType == CommonConst.PlayType.Movie)
                {
                    SetActiveMovieFilterPlayState(CommonConst.PlayStatus.Stop);
                }
                else
                {
                    SelectPlay(CommonConst.PlayStatus.Stop, valueInfo.StartValue);
                }
                // Redraws the still frame after the stop.
                activeMf.UpdateVideo();
            }
        }

        public void SelectPlay(CommonConst.PlayStatus playState, int sumFrameTimeSpan)
        {
            // An empty chapter list leaves everything unchanged.
            if (valueInfo.ChapterDataList.Count <= 0)
            {
                return;
            }

            // Written first so CurrentIndex, CurrentChapterData and CurrentFrame describe the
            // target before the filter is chosen.
            valueInfo.CurrentValue = sumFrameTimeSpan;

            // Same chapter, status and position as last time means only the picture is redrawn.
            if (activeMf != null
                && activeMf.ChapterData == valueInfo.CurrentChapterData
                && PlayStatus == playState
                && prevSumFrameTimeSpan == valueInfo.CurrentValue)
            {
                activeMf.UpdateVideo();
                return;
            }

            // On failure the stored position goes back to the last accepted value.
            if (SetActiveMovieFilter() == false)
            {
                valueInfo.CurrentValue = prevSumFrameTimeSpan;
                return;
            }
            // Records the position and raises ChangeCurrentPosition if it changed, then seeks and
            // applies the requested state.
            CurrentSumFrameTimeSpan = valueInfo.CurrentValue;
            SetActiveMovieFilterPosition();
            SetActiveMovieFilterPlayState(playState);
        }

        public void ChangeScale(double scale)
        {
            if (activeMf != null)
            {
                // Scales below 1 are raised to 1.
                this.scale = Math.Max(scale, 1);

                if (CurrentScaleState != ScaleState.Scale)
                {
                    // Entering ChangePos starts the cursor-following timer; running one tick at
                    // once shows the selection rectangle without waiting for the timer.
                    CurrentScaleState = ScaleState.ChangePos;
                    timerZoomArea_Tick(pnlMovie, null);
                }
                else
                {
                    UpdateAlphaBitmap();
                }

            }
        }

        public void ResetScale()
        {
            // Center (0,0) and scale 1 are what UpdateAlphaBitmap passes to SetZoom in the
            // Standard state.
            scale = 1;
            centerPos = new PointF(0, 0);

            CurrentScaleState = ScaleState.Standard;

            UpdateAlphaBitmap();
        }

        public bool IsZoom()
        {
            // True in both ChangePos and Scale, false in Standard.
            bool status = false;
            switch (CurrentScaleState)
            {
                case ScaleState.Standard:
                    status = false;
                    break;
                case ScaleState.ChangePos:
                case ScaleState.Scale:
                    status = true;
                    break;
            }

            return status;
        }

        public void ShowFullScreen()
        {
            if (activeMf == null)
            {
                return;
            }

            // ShowDialog blocks until the dialog closes; the FormClosed handler then clears
            // dialogFullscreen.
            if (dialogFullscreen == null)
            {
                dialogFullscreen = new FullscreenDialog();
                dialogFullscreen.Load += new EventHandler(dialogFullscreen_Load);
                dialogFullscreen.FormClosed += new FormClosedEventHandler(dialogFullscreen_FormClosed);
                dialogFullscreen.ShowDialog(this);
            }
        }

        public Bitmap GetCurrentOrgImage()
        {
            Bitmap bitmap = null;

            if (activeMf != null)
            {
                // Removes the overlay bitmap and redraws so the snapshot holds no REC label or
                // selection rectangle; the overlay is rebuilt afterwards.
                activeMf.SetAlphaBitmap(null, Color.Empty, 1);
                activeMf.UpdateVideo();

                // Waits for the filter with 1000 passed to WaitStatusChanging before taking the
                // snapshot; null is returned without a filter.
                activeMf.WaitStatusChanging(1000);
                bitmap = activeMf.GetSnapImage();

                UpdateAlphaBitmap();
            }

            return bitmap;
        }

        #endregion

        /// <summary>
        /// Timer interval used while the rate is above SETTING_RATE_PLAY and DispFrameSkip steps by
        /// seeking.
        /// </summary>
        private const int SETTING_RATE_TIMER_INTERVAL = 500;

        /// <summary>
        /// Rates up to this value play the filter; higher rates only seek.
        /// </summary>
        private const double SETTING_RATE_PLAY = 3;             //フレーム読み込みのスキップによる編集画面でのカクツキが発生しない
        private const double SETTING_RATE_NOT_PLAYSOUND = 3;    //上記条件での音声解除

        /// <summary>
        /// Set from the timer at Load and restored by SettingRate for playable rates.
        /// </summary>
        private int iniTimerInterval = -1;

        private double settingRate = 1.0;

        [Browsable(false)]
        public bool IsSettingRatePlay
        {
            get
            {
                bool ret;
                // True for rates up to 3; for example 3 gives true and 4 gives false.
                if (SETTING_RATE_PLAY < settingRate)
                {
                    ret = false;
                }
                else
                {
                    ret = true;
                }
                return ret;
            }
        }

        #region プライベートメソッド
        private void ReleasePlayMovieFilter(ref PlayMovieFilter mf)
        {
            // A null filter is left alone.
            if (mf == null)
            {
                return;
            }
            // Stops notifications to this window before disposal so WndProc gets no further events
            // for the filter, unhooks the state callbacks, disposes it and nulls the caller's
            // variable through ref.
            mf.MediaEventEx.SetNotifyWindow(IntPtr.Zero, 0, IntPtr.Zero);
            mf.Played -= new EventHandler(mf_Played);
            mf.Paused -= new EventHandler(mf_Paused);
            mf.Stoped -= new EventHandler(mf_Stoped);
            mf.Dispose();
            mf = null;
        }
        private void ReleaseMovieObject()
        {
            // Resets zoom while activeMf still exists so the filter's zoom is cleared before
            // release.
            ResetScale();

            timer.Stop();
            currentStatus = CommonConst.PlayStatus.NotReady;

            ReleasePlayMovieFilter(ref activeMf);

            // A fresh empty info and -1 position mean the next SetContents starts from nothing.
            valueInfo = new PlayMovieValueInfo();
            prevSumFrameTimeSpan = -1;

            System.GC.Collect();

            currentStatus = CommonConst.PlayStatus.NotReady;
            // Listeners see NotReady after every release.
            OnChangePlayState(new EventArgs());
        }

        private void HandleGraphEvent()
        {
            if (activeMf == null)
            {
                return;
            }

            try
            {
                DirectShowLib.EventCode mediaEvent;
                IntPtr param1, param2;
                // Drains every queued event with a zero timeout until GetEvent returns non-zero,
                // freeing each event's parameters.
                while (0 == activeMf.MediaEventEx.GetEvent(out mediaEvent, out param1, out param2, 0))
                {
                    activeMf.MediaEventEx.FreeEventParams(mediaEvent, param1, param2);

                    // Only matters while playing: a Complete event pauses the clip, and any other
                    // event once the position reaches EndValue pauses at EndValue through
                    // SelectPlay.
                    if (PlayStatus == CommonConst.PlayStatus.Play)
                    {
                        // 再生終了
                        if (mediaEvent == DirectShowLib.EventCode.Complete)
                        {
                            activeMf.PauseClip(false);
                        }
                        // 停止位置
                        else if (CurrentSumFrameTimeSpan >= valueInfo.EndValue)
                        {
                            SelectPlay(CommonConst.PlayStatus.Pause, valueInfo.EndValue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while reading events are logged and otherwise ignored.
                new Loggers().Debug(ex);
            }
        }

        private void UpdateAlphaBitmap()
        {
            // The overlay is chosen by priority: REC label first, then the ChangePos selection
            // rectangle, otherwise no bitmap and the zoom settings are applied.
            if (activeMf == null)
            {
                return;
            }

            Size controlSize = activeMf.DispRct.Size;

            if (isRec)
            {
                // A zero-sized display rectangle cannot back a Bitmap, so nothing is redrawn.
                if (controlSize.Width == 0
                    || controlSize.Height == 0)
                {
                    return;
                }
                using (Bitmap bitmap = new Bitmap(controlSize.Width, controlSize.Height))
                using (Graphics g = Graphics.FromImage(bitmap))
                using (Brush fgBrush = new SolidBrush(Color.Red))
                using (Brush outBrush = new SolidBrush(Color.Black))
                using (Font fnt = new Font("Meiryo UI", 15, FontStyle.Bold))
                {
                    // The fill color is the same color passed to SetAlphaBitmap with this bitmap.
                    g.Clear(Color.DarkGray);

                    // Four black copies shifted one pixel left, right, up and down form an
                    // outline; the red text is then drawn antialiased on top.
                    g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                    PointF point = new PointF(
                        5,
                        5
                    );
        
                    g.DrawString(
                        REC,
                        fnt,
                        outBrush,
                        point.X - 1,
                        point.Y,
                        StringFormat.GenericDefault
                    );
                    g.DrawString(
                        REC,
                        fnt,
                        outBrush,
                        point.X + 1,
                        point.Y,
                        StringFormat.GenericDefault
                    );
                    g.DrawString(
                        REC,
                        fnt,
                        outBrush,
                        point.X,
                        point.Y - 1,
                        StringFormat.GenericDefault
                    );
                    g.DrawString(
                        REC,
                        fnt,
                        outBrush,
                        point.X,
                        point.Y + 1,
                        StringFormat.GenericDefault
                    );

                    g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                    g.DrawString(
                        REC,
                        fnt,
                        fgBrush,
                        point,
                        StringFormat.GenericDefault
                    );

                    activeMf.SetAlphaBitmap(bitmap, Color.DarkGray, 1);
                }
            }
            else if (CurrentScaleState == ScaleState.ChangePos)
            {
                if (controlSize.Width == 0
                    || controlSize.Height == 0)
                {
                    return;
                }
                using (Bitmap bitmap = new Bitmap(controlSize.Width, controlSize.Height))
                using (Graphics g = Graphics.FromImage(bitmap))
                using (Brush brush = new SolidBrush(Color.White))
                {
                    // When the black bar is visible its height is kept clear of the selection
                    // rectangle.
                    int cutSubtitleHeight = 0;
                    if (pnlBlack.Visible)
                    {
                        cutSubtitleHeight = pnlBlack.Height;
                    }

                    // With an 800x450 display, scale 2 and center (0.5, 0.5): size 400x225,
                    // position X 400 - 200 = 200 and Y 225 - 112 = 113, then clamped into the
                    // display minus the bar.
                    int zoomWidth = (int)(controlSize.Width / scale);
                    int zoomHeight = (int)(controlSize.Height / scale);

                    int zoomPosX = (int)(controlSize.Width * centerPos.X) - (zoomWidth / 2);
                    int zoomPosY = (int)(controlSize.Height * centerPos.Y) - (zoomHeight / 2);

                    zoomPosX = Math.Min(Math.Max(zoomPosX, 0), controlSize.Width - zoomWidth - 1);
                    zoomPosY = Math.Min(Math.Max(zoomPosY, 0), controlSize.Height - zoomHeight - 1 - cutSubtitleHeight);

                    // Black everywhere except a white rectangle for the area to zoom; white is
                    // passed with 0.4 as the other arguments.
                    g.Clear(Color.Black);
                    g.FillRectangle(brush, zoomPosX, zoomPosY, zoomWidth, zoomHeight);

                    activeMf.SetAlphaBitmap(bitmap, Color.White, 0.4f);
                }
            }
            else
            {
                // No overlay; the zoom center and factor go to the filter, which is (0,0) and 1
                // after ResetScale.
                activeMf.SetAlphaBitmap(null, Color.Empty, 1);

                activeMf.SetZoom(centerPos, scale);
            }

            // Every path that reaches here redraws the video.
            activeMf.UpdateVideo();
        }

        // 再生スピードで飛ばすべきコマ数の取得
        private void DispFrameSkip(int sumFrameTimeSpan)
        {
            // Keeps the filter's real position near the timer-driven timeline, only while playing;
            // it compares movie timestamps at the target, 50 and 150 ahead, against the filter
            // position.
            if (PlayStatus == CommonConst.PlayStatus.Play)
            {
                playRate = PLAY_RATE_NOMAL;
                int currentPosition = activeMf.CurrentPosition;

                int currentIndex;
                int currentFrame;
                PictureDataUtil.GetPictureIndex(valueInfo.ChapterDataList, sumFrameTimeSpan,
                    out currentIndex, out currentFrame);

                int movieTimeStamp =
                    (int)PictureDataUtil.GetMovieTimeStamp(valueInfo.ChapterDataList, sumFrameTimeSpan);
                int movieNextTimeStamp =
                    (int)PictureDataUtil.GetMovieTimeStamp(valueInfo.ChapterDataList, sumFrameTimeSpan + 50);
                int movieFutureTimeStamp =
                    (int)PictureDataUtil.GetMovieTimeStamp(valueInfo.ChapterDataList, sumFrameTimeSpan + 150);

                // Above the playable rate the filter is kept paused and simply seeked to the
                // target on every tick.
                if (!IsSettingRatePlay)
                {
                    if (activeMf.CurrentStatus == DirectShowLib.FilterState.Running)
                    {
                        activeMf.PauseClip(false);
                    }
                    SetActiveMovieFilterPosition();
                    return;
                }

                #region 再生スピード毎のずらし補正範囲を判定し、さらに判定結果を下記にセット
                // Allowed lag grows with the rate: none up to 1, one timer interval up to 2, two
                // up to 3.
                int timerGap = 0;

                if (settingRate <= 1)
                {
                    timerGap = 0;
                }
                else if (settingRate <= 2)
                {
                    timerGap = timer.Interval;
                }
                else if (settingRate <= 3)
                {
                    timerGap = timer.Interval * 2;
                }
                #endregion

                // Equal timestamps at +50 and +150 mean the target sits on one held frame, so a
                // running filter is paused and seeked there.
                if (movieNextTimeStamp == movieFutureTimeStamp)
                {
                    // 1コマのみのため、再生しない
                    if (activeMf.CurrentStatus == DirectShowLib.FilterState.Running)
                    {
                        activeMf.PauseClip(false);
                        activeMf.SetPositions(movieTimeStamp);
                    }
                }
                else if (movieTimeStamp >= GetActiveFilterDuration())
                {
                    // 1ms以下の誤差(50ms毎のセットだと99%を超えるあたりで超過する)が出た場合に再生したままだと固まるため
                    if (activeMf.CurrentStatus == DirectShowLib.FilterState.Running)
                    {
                        activeMf.PauseClip(false);
                    }
                }
                else if ((movieTimeStamp < (currentPosition - 100 - timerGap)) || (valueInfo.CurrentIndex > currentIndex))
                {
                    // 再生位置がタイマー設定のスキップ後設定のスキップ範囲より前にあたるとき、または、次のMP4データに向かっている時、カクつくため処理しない
                    if (activeMf.CurrentStatus == DirectShowLib.FilterState.Running)
                    {
                        activeMf.PauseClip(false);
                    }
                }
                else if (movieTimeStamp > currentPosition)
                {
                    // 再生位置が次のコマに進んで居ないときのみ処理
                    if (activeMf.CurrentStatus != DirectShowLib.FilterState.Running)
                    {
                        activeMf.PlayClip(false);
                    }
                    // With the filter at 5000 and no extra lag, a target of 5080 is more than 50
                    // ahead, so the next tick advances the timeline at half speed; a target
                    // between the lower limit and the filter position changes nothing.
                    if (movieTimeStamp > (currentPosition + 50 + timerGap))
                    {
                        // 全く次のコマに進んで居ない時に更に速度低下
                        playRate = PLAY_RATE_SLOW;
                    }
                }
            }
        }

        private bool SetActiveMovieFilter()
        {
            bool ret = false;

            // A nested call during a swap returns true at once; the flag is restored in finally on
            // every exit.
            if (isSetActiveMovieFilter)
            {
                return true;
            }

            bool iniIsSetActiveMovieFilter = isSetActiveMovieFilter;

            isSetActiveMovieFilter = true;

            try
            {
                int index = valueInfo.CurrentIndex;
                PlayMovieFilter oldMf = activeMf;

                // An index past the list end returns false without any event or message.
                if (valueInfo.ChapterDataList.Count > index)
                {
                    // The same chapter already loaded means no reload.
                    if (oldMf != null && oldMf.ChapterData == valueInfo.ChapterDataList[index])
                    {
                        return true;
                    }

                    // A missing file stops the old clip and the timer and raises PlayMoveNotFound.
                    if (File.Exists(valueInfo.ChapterDataList[index].PathMp4) == false)
                    {
                        if (activeMf != null)
                        {
                            activeMf.StopClip(true);
                        }
                        timer.Stop();
                        OnPlayMoveNotFound(new EventArgs());

                        return false;
                    }

                    PlayMovieFilter mf = null;

                    bool isStartTimer = false;
                    try
                    {
                        mf = new PlayMovieFilter(valueInfo.ChapterDataList[index], pnlMovie);
                        // Video updates stay suspended while the new filter is configured and are
                        // resumed after the first seek.
                        mf.SuspendUpdateVideo = true;
                    }
                    catch (FilterNotFoundException ex)
                    {
                        // Closes fullscreen, pauses the old filter, hides the panel, shows a
                        // warning and clears the axInstalled setting.
                        if (dialogFullscreen != null)
                        {
                            dialogFullscreen.Hide();
                            dialogFullscreen.Close();
                        }

                        new Loggers().Debug(ex);
                        Pause();

                        pnlMovie.Visible = false;
                        backText = BACK_TEXT_NON;
                        this.Refresh();

                        if (mf != null)
                        {
                            mf.Dispose();
                        }
                        MessageBox.Show(
                            this,
                            Properties.Resources.MessageBoxFailedToReplay,
                            Properties.Resources.MessageBoxWarning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                        Properties.Settings.Default.axInstalled = false;
                        return false;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure logs a warning, shows the retry text behind a message
                        // box and keeps the old filter.
                        if (dialogFullscreen != null)
                        {
                            dialogFullscreen.Hide();
                            dialogFullscreen.Close();
                        }

                        Loggers logger = new Loggers();
                        logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(),
                        Properties.Resources.WARNING,
                        ex.Message));
                        logger.Debug(ex);

                        Pause();

                        pnlMovie.Visible = false;
                        backText = BACK_TEXT_RETRY;
                        this.Refresh();

                        if (mf != null)
                        {
                            mf.Dispose();
                        }
                        MessageBox.Show(
                            this,
                            Properties.Resources.MessageBoxCannotBeRead,
                            Properties.Resources.MessageBoxWarning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);

                        return false;
                    }

                    // The timer is stopped during the swap and, in the Play case only, restarted
                    // if it was running here.
                    isStartTimer = timer.Enabled;
                    timer.Stop();

                    activeMf = mf;

                    pnlMovie.Visible = true;

                    // Self-assignment runs each setter again so the stored volume and gamma reach
                    // the new filter.
                    Volume = Volume;
                    Gamma = Gamma;
                    UpdateAlphaBitmap();

                    // Routes graph events of the new filter to WndProc and hooks its callbacks
                    // before it is started.
                    activeMf.MediaEventEx.SetNotifyWindow(this.Handle, WM_GRAPH_NOTIFY, IntPtr.Zero);
                    activeMf.Played += new EventHandler(mf_Played);
                    activeMf.Paused += new EventHandler(mf_Paused);
                    activeMf.Stoped += new EventHandler(mf_Stoped);
                    activeMf.UpdateCheckAreaBottom += new PlayMovieFilter.UpdateCheckAreaBottomHandler(activeMf_UpdateCheckAreaBottom);

                    if (valueInfo.ChapterDataList[index].Parent.IsCutVideo)
                    {
                        // Cut videos get a 30-high bottom check area; others none.
                        activeMf.CheckAreaBottom = SUBTITLE_HEIGHT;
                    }
                    else
                    {
                        activeMf.CheckAreaBottom = 0;
                    }

                    SetActiveMovieFilterPosition();

                    activeMf.SuspendUpdateVideo = false;

                    // The new filter takes the previous status: Play pauses or plays depending on
                    // the rate and reapplies the rate through SettingRate, Pause and Stop match;
                    // NotReady leaves it untouched.
                    switch (PlayStatus)
                    {
                        case CommonConst.PlayStatus.Play:
                            if (!IsSettingRatePlay)
                            {
                                activeMf.PauseClip(false);
                            }
                            else
                            {
                                activeMf.PlayClip(false);
                                SettingRate = SettingRate;
                            }
                            timer.Enabled = isStartTimer;
                            break;

                        case CommonConst.PlayStatus.Pause:
                            activeMf.PauseClip(false);
                            break;

                        case CommonConst.PlayStatus.Stop:
                            activeMf.StopClip(false);
                            break;
                    }

                    // The old filter is released only after the new one is active, so its events
                    // were already ignored by the sender checks.
                    ReleasePlayMovieFilter(ref oldMf);

                    ret = true;
                }
            }
            finally
            {
                isSetActiveMovieFilter = iniIsSetActiveMovieFilter;
            }

            return ret;
        }

        // 要求コマで位置を再設定
        private void SetActiveMovieFilterPosition()
        {
            if (activeMf == null)
            {
                return;
            }

            // Seeks to the timestamp of the current frame, capped at the adjusted duration; with
            // duration 60000 a frame at 61000 seeks to 60000.
            int duration = GetActiveFilterDuration();
            int position = activeMf.CurrentPosition;
            int framePosition = (int)PictureDataUtil.GetMovieTimeStamp(
                valueInfo.CurrentPictureData,
                valueInfo.CurrentFrame
            );
            framePosition = Math.Min(framePosition, duration);

            int futurePosition = (int)PictureDataUtil.GetMovieTimeStamp(
                valueInfo.CurrentPictureData,
                valueInfo.CurrentFrame + 100
            );

            // A running filter is paused first when the target is the end, or when the timestamp
            // 100 ahead is equal, meaning a held frame.
            if (activeMf.CurrentStatus == DirectShowLib.FilterState.Running)
            {
                if (framePosition == duration)
                {
                    // 末端で現再生位置より少ないと固まる
                    activeMf.PauseClip(false);
                }
                else if (framePosition == futurePosition)
                {
                    // 重複再生防止(1コマのみのため再生しない)
                    activeMf.PauseClip(false);
                }
            }

            activeMf.SetPositions(framePosition);
        }

        // 要求状態に再設定
        private void SetActiveMovieFilterPlayState(CommonConst.PlayStatus playState)
        {
            if (activeMf == null)
            {
                return;
            }

            int duration = GetActiveFilterDuration();
            int position = activeMf.CurrentPosition;

            switch (playState)
            {
                // Play needs the filter before its end: above the playable rate, or when the frame
                // 100 ahead has the same timestamp, the filter stays paused and mf_Played is
                // called directly so status becomes Play and the timer steps; otherwise it plays
                // and the rate is reapplied.
                case CommonConst.PlayStatus.Play:
                    if (position < duration)
                    {
                        // 終端近く(最終1コマは停止する処理等)
                        int futurePosition = (int)PictureDataUtil.GetMovieTimeStamp(
                            valueInfo.CurrentPictureData,
                            valueInfo.CurrentFrame + 100
                        );

                        if (!IsSettingRatePlay)
                        {
                            activeMf.PauseClip(false);
                            mf_Played(activeMf, new EventArgs());
                        }
                        else if (position >= futurePosition)
                        {
                            // 1コマのみ (PVコマで停止する処理等)
                            activeMf.PauseClip(false);
                            mf_Played(activeMf, new EventArgs());
                        }
                        else
                        {
                            // 通常再生
                            activeMf.PlayClip(true);
                            SettingRate = SettingRate;
                        }
                    }
                    else
                    {
                        // At or past the end the filter is only paused; the timer still starts.
                        activeMf.PauseClip(false);
                    }
                    timer.Start();
                    break;

                case CommonConst.PlayStatus.Pause:
                    // Pausing also stops the timer so the timeline stops advancing.
                    activeMf.PauseClip(true);
                    timer.Stop();
                    break;

                case CommonConst.PlayStatus.Stop:
                    // 動画の先頭が選択
                    if (valueInfo.CurrentIndex == valueInfo.StartFrameIndex)
                    {
                        int framePosition = (int)PictureDataUtil.GetMovieTimeStamp(
                            valueInfo.ChapterDataList,
                            valueInfo.StartValue
                        );
                        activeMf.StopClip(framePosition, true);
                    }
                    else
                    {
                        activeMf.StopClip(true);
                    }

                    timer.Stop();
                    break;
            }
        }

        // 終端による補正
        private int GetActiveFilterDuration()
        {
            // On the last chapter 100 is taken off the filter duration; with 3 chapters, index 2
            // gives 3 <= 3 and is reduced, index 1 is not.
            int duration = activeMf.Duration;

            // 終端の場合のみ
            if (valueInfo.ChapterDataList.Count <= valueInfo.CurrentIndex + 1)
            {
                duration -= 100;
            }

            return duration;
        }

        #endregion
    }
}
