/*
 * Combines a video playback control with a console of image buttons and track bars into one player
 * panel. User input on the seek bar, step buttons and the volume, gamma and speed bars becomes
 * calls on the playback control, and the playback control's status and position reports flow back
 * to the console and out to subscribers. Each SetContents and ClearContents call rebuilds one
 * PlayMovieValueInfo object, and SetContents hands that same object to both the playback control
 * and the seek bar, so the two share position, index and range data. The isProcessing flag stops a
 * position update in one direction from re-entering the other, and isMouseDown marks a seek-bar
 * drag during which playback position reports are ignored. After a status or position change,
 * UpdateConsoleButtons recomputes which buttons are shown and enabled and UpdateDiffSecLabel
 * redraws the offset label; callers load content through a SetContents overload before playing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DataLibrary.Util;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Properties;

using DSCommonConst = SportsDriveRecorder.Const.CommonConst;
using SportsDriveRecorder.Util;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// 動画プレイヤー(再生コントロール付)コントロールです。
    /// </summary>
    public partial class PlayMoviePanel : UserControl
    {
        #region [定数]
        /// <summary>
        /// コマ送りボタン(マウスボタン or Enterキー)押下後に変更待ちを行う間隔
        /// </summary>
        private const int KOMA_START_INTERVAL = 200;

        /// <summary>
        /// コマ送りボタン(マウスボタン or Enterキー)押下中の変更待ち間隔の既定値(単位：ms)
        /// </summary>
        private const int KOMA_INTERVAL = 35;

        /// <summary>
        /// コマ送りの待ち時間を追加する値(単位：ms)
        /// </summary>
        private const int INTERVALPLUS = 100;
        #endregion

        #region [変数]
        /// <summary>
        /// 現在再生していた再生状態を保持して保存する変数
        /// </summary>
        private DSCommonConst.PlayStatus tmpPlayStatus = DSCommonConst.PlayStatus.Stop;

        /// <summary>
        /// トラックバーのHSliderのマウスボタンを押下しているかを保持する変数
        /// </summary>
        private bool isMouseDown = false;

        /// <summary>
        /// トラックバーのHSliderのEnterKeyまたは、マウスボタンの押下を処理中かを保持する変数
        /// </summary>
        private bool isProcessing = false;

        /// <summary>
        /// ボリュームで設定しているボリューム値を保存しておく領域
        /// </summary>
        private decimal wkVolume = 0;

        /// <summary>
        /// ボリュームのMuteを設定したかを保持する変数
        /// 表示状態としてはボリュームコントロールの値は、Minになっているが、保存されているボリューム値は、変化しない。
        /// </summary>
        private bool isMute = false;
        #endregion
        #region [プロパティ]
        /// <summary>
        /// 再生種類を設定します。
        /// </summary>
        [Browsable(false)]
        public DSCommonConst.PlayType PlayType
        {
            // PlayType and the other read-only data properties below read from valueInfo, so their
            // values change whenever SetContents or ClearContents swaps that object, and before
            // any content is loaded they come from the empty PlayMovieValueInfo created by the
            // field initializer.
            get { return this.valueInfo.PlayType; }
        }

        /// <summary>
        /// 再生状態を設定します。
        /// </summary>
        [Browsable(false)]
        public DSCommonConst.PlayStatus PlayStatus
        {
            // Returns the playback control's live status rather than tmpPlayStatus;
            // UpdateConsoleButtons and the button handlers branch on this same value, so it is the
            // single source for what state the console shows.
            get { return this.playMovie.PlayStatus; }
        }

        /// <summary>
        /// 開始フレームのトータルタイムスパンを設定します。
        /// </summary>
        [Browsable(false)]
        public int SelectStartSumFrameTS
        {
            // The selection bounds live in the seek bar; the panel only reads them and never
            // writes them.
            get { return this.trcPlayMovie.SelectStartSumFrameTS; }
        }

        /// <summary>
        /// 終了フレームのトータルタイムスパンを設定します。
        /// </summary>
        [Browsable(false)]
        public int SelectEndSumFrameTS
        {
            get { return this.trcPlayMovie.SelectEndSumFrameTS; }
        }

        /// <summary>
        /// ユーザーがフレームを設定しているかを設定します。
        /// falseの場合、常に動画上での正しい値が返ります。
        /// trueの場合において、範囲外の場合は、範囲の最大値 or 範囲の最小値が返ります。
        /// </summary>
        [Browsable(false)]
        public bool SelectFrame
        {
            get { return this.trcPlayMovie.SelectFrame; }
            set
            {
                // The seek bar's selection mode is changed first, the playback control's IsRec
                // flag follows the same value, and the console is refreshed last so its buttons
                // reflect the new mode; ClearContents drives this to false while resetting
                // content.
                this.trcPlayMovie.SelectFrame = value;
                this.playMovie.IsRec = value;
                this.UpdateConsoleButtons();
            }
        }

        /// <summary>
        /// チャプタデータリストを設定／取得します。
        /// </summary>
        [Browsable(false)]
        public List<ChapterData> ChapterDataList
        {
            // Read by GetFrontChapter, GetBackChapter and, for Event content, by
            // UpdateDiffSecLabel, which indexes element 0, so Event content needs a list with at
            // least one chapter.
            get { return this.valueInfo.ChapterDataList; }
        }

        /// <summary>
        /// 値を設定／取得します。
        /// </summary>
        [Browsable(false)]
        public int Value
        {
            // decimal.ToInt32 truncates toward zero, so a bar value of 1234.9 reads as 1234; the
            // handlers below pass this int to SelectPlay as the target position, and the setter
            // writes an int back as an exact decimal.
            get { return decimal.ToInt32(this.trcPlayMovie.Value); }
            set { this.trcPlayMovie.Value = (decimal)value; }
        }

        /// <summary>
        /// 最小値を設定／取得します。
        /// </summary>
        [Browsable(false)]
        public int MinValue
        {
            // MinValue and MaxValue expose the seek bar's range as ints; MouseMove, MouseUp and
            // the step timers compare positions against these bounds to choose between Stop and
            // Pause or to clamp a step.
            get { return decimal.ToInt32(this.trcPlayMovie.MinValue); }
        }

        /// <summary>
        /// 最大値を設定／取得します。
        /// </summary>
        [Browsable(false)]
        public int MaxValue
        {
            get { return decimal.ToInt32(this.trcPlayMovie.MaxValue); }
        }

        /// <summary>
        /// 終了位置の値を設定します。
        /// </summary>
        [Browsable(false)]
        public int EndValue
        {
            // EndValue comes from valueInfo rather than the seek bar; trcPlayMovie_ValueChanged
            // pauses playback once the bar reaches it, MouseUp uses it to decide whether a drag
            // may resume playing, and UpdateConsoleButtons uses it to gate the Play and
            // step-forward buttons.
            get { return valueInfo.EndValue; }
        }

        /// <summary>
        /// 現在、再生しているインデックス位置。
        /// </summary>
        [Browsable(false)]
        public int CurrentIndex
        {
            // The rewind and forward buttons step from this index, bounded below by 0 and above by
            // valueInfo.MaxIndex, and UpdateConsoleButtons compares it to the start and end frame
            // indexes for Movie content.
            get { return valueInfo.CurrentIndex; }
        }

        /// <summary>
        /// 現在のインデックス位置におけるフレーム位置を取得します。
        /// </summary>
        [Browsable(false)]
        public int CurrentFrame
        {
            get { return this.valueInfo.CurrentFrame; }
        }

        /// <summary>
        /// 現在のチャプタデータを設定します。
        /// </summary>
        [Browsable(false)]
        public ChapterData CurrentChapterData
        {
            get { return valueInfo.CurrentChapterData; }
        }

        /// <summary>
        /// 現在の画像データを設定します。
        /// </summary>
        [Browsable(false)]
        public PictureData CurrentPictureData
        {
            get { return valueInfo.CurrentPictureData; }
        }

        /// <summary>
        /// フレームデータ情報を設定します。
        /// </summary>
        [Browsable(false)]
        public MoveProtectInfo ProtectInfo
        {
            get { return valueInfo.ProtectInfo; }
        }

        /// <summary>
        /// フレームデータ情報を設定します。
        /// </summary>
        [Browsable(false)]
        public AdvMoveProtectInfo AdvProtectInfo
        {
            get { return this.valueInfo.AdvProtectInfo; }
        }

        /// <summary>
        /// 次のトリップボタンの使用可能状態を設定／取得します。
        /// </summary>
        [Browsable(false)]
        public bool IsNextTrip
        {
            set
            {
                // isNextTrip is read only by UpdateConsoleButtons, which copies it to
                // btnMovieLast.Enabled, so the setter refreshes at once; while the status is
                // NotReady that method returns before the copy and the button stays disabled until
                // a later refresh.
                isNextTrip = value;
                UpdateConsoleButtons();
            }
        }

        /// <summary>
        /// 前のトリップボタンの使用可能状態を設定／取得します。
        /// </summary>
        [Browsable(false)]
        public bool IsPrevTrip
        {
            set
            {
                // Mirrors IsNextTrip for btnMovieFirst; both flags start false, so the trip
                // buttons stay disabled until the host sets them.
                isPrevTrip = value;
                UpdateConsoleButtons();
            }
        }

        /// <summary>
        /// 元のサイズを設定します。
        /// </summary>
        [Browsable(false)]
        public Size OriginalSize
        {
            get { return playMovie.OriginalSize; }
        }

        /// <summary>
        /// フィルタを適用しているかを設定します。
        /// </summary>
        [Browsable(false)]
        public bool IsFilter
        {
            get { return playMovie.IsFilter; }
        }

        /// <summary>
        /// ボタンにカーソルを合わせた時に出るツールチップのToolTipコントロールを取得/設定します
        /// </summary>
        [Browsable(false)]
        public ToolTip OtherTooltip
        {
            set 
            { 
                // The reference is stored before copying because SetOtherToolTip returns at once
                // while otherTooltip is null; after this, every non-empty tooltip under the panel
                // is copied to the second ToolTip, and later tooltip changes are mirrored by
                // further SetOtherToolTip calls.
                otherTooltip = value;
                //コンソール部のボタンのツールチップを追加のToolTipコントロールにコピーする
                SetOtherToolTip(this);
            }
        }
        
        /// <summary>
        /// 再生速度指定中かどうかを取得します
        /// </summary>
        [Browsable(false)]
        public bool IsSettingRatePlay
        {
            get { return this.playMovie.IsSettingRatePlay; }
        }

        /// <summary>
        /// グラフィックガンマのトラックバーの値を設定／取得します。
        /// </summary>
        [Browsable(false)]
        public decimal Gamma
        {
            // Gamma reads and writes the gamma bar directly; trcGamma_ValueChanged is what pushes
            // the bar's value to playMovie.Gamma as a double, and btnGamma_Click resets the bar to
            // 1.0.
            get { return trcGamma.Value; }
            set { trcGamma.Value = value; }
        }

        /// <summary>
        /// ボリュームのトラックバーの値を取得／設定します。
        /// </summary>
        [Browsable(false)]
        public decimal Volume
        {
            get
            {
                decimal retValue;

                // While muted the bar sits at its minimum, so the real level lives in wkVolume and
                // the getter returns that instead. Example: at level 10, muting stores 10 in
                // wkVolume and drops the bar, yet Volume still returns 10.
                if (this.isMute)
                {
                    // Muteで保存しているボリューム値を返却
                    retValue = this.wkVolume;
                }
                else
                {
                    // ミュートでない場合は、トラックバーの値を返却
                    retValue = this.trcVolume.Value;
                }
                
                return retValue;
            }
            // A level set while muted only updates wkVolume and leaves the bar at its minimum; it
            // reaches the bar when btnVolume_Click unmutes. Example: set 6 while muted, then
            // unmute, and the bar moves to 6.
            set
            {
                // ボリュームのフォームからの設定値の取込
                if (this.isMute)
                {
                    // 1.ミュート設定時は、保存しているボリューム値を更新
                    this.wkVolume = value;
                }
                else
                {
                    // 2.ボリューム値を設定
                    this.trcVolume.Value = value;
                }
            }
        }

        /// <summary>
        /// Muteの設定値を設定／取得します
        /// </summary>
        [Browsable(false)]
        public bool IsMute
        {
            get { return isMute; }
            set
            {
                // The change goes through btnVolume.PerformClick so it takes the same
                // btnVolume_Click path as a user press; because of the inequality check, setting
                // the current value again does nothing rather than toggling back.
                if (isMute != value)
                {
                    btnVolume.PerformClick();
                }
            }
        }
        #endregion
        #region [イベント]
        /// <summary>
        /// 再生状態が変わった時に発生するイベントです。
        /// </summary>
        [Browsable(true),
         Category("QTENカスタム"),
         Description("再生状態が変わった時に発生します。")]
        public event EventHandler ChangePlayState;

        /// <summary>
        /// 再生状態が変わった時に発生するイベントを呼び出します。
        /// </summary>
        /// <param name="sender">イベントを発行するオブジェクト。</param>
        /// <param name="e">イベントで使用されるデータ。</param>
        protected virtual void OnChangePlayState(object sender, EventArgs e)
        {
            // Each On* raiser below checks for subscribers before invoking, so raising an event
            // with no handlers attached does nothing; the sender passed in is the child control
            // that triggered it, not this panel.
            if (this.ChangePlayState != null)
            {
                this.ChangePlayState(sender, e);
            }
        }

        /// <summary>
        /// ユーザ操作によりトラックバーが変わった時に発生するイベントです。
        /// </summary>
        [Browsable(true),
         Category("QTENカスタム"),
         Description("ユーザ操作によりトラックバーのValueが変わった時に発生します。")]
        public event EventHandler UserValueChanged;

        /// <summary>
        /// ユーザ操作によりトラックバーが変わった時に発生するイベントを呼び出します。
        /// </summary>
        /// <param name="sender">イベントを発行するオブジェクト。</param>
        /// <param name="e">イベントで使用されるデータ。</param>
        protected virtual void OnUserValueChanged(object sender, EventArgs e)
        {
            // UserValueChanged covers seeks made by the user: bar changes during a mouse press in
            // trcPlayMovie_ValueChanged, the release in trcPlayMovie_MouseUp, and the rewind and
            // forward buttons.
            if (this.UserValueChanged != null)
            {
                this.UserValueChanged(sender, e);
            }
        }

        /// <summary>
        /// ユーザ操作以外(再生など)によりトラックバーが変わった時に発生するイベントです。
        /// </summary>
        [Browsable(true), 
         Category("QTENカスタム"),
         Description("ユーザ操作以外(再生など)によりトラックバーのValueが変わった時に発生します。")]
        public event EventHandler ValueChanged;

        /// <summary>
        /// ユーザ操作以外(再生など)によりトラックバーが変わった時に発生するイベントを呼び出します。
        /// </summary>
        /// <param name="sender">イベントを発行するオブジェクト。</param>
        /// <param name="e">イベントで使用されるデータ。</param>
        protected virtual void OnValueChanged(object sender, EventArgs e)
        {
            // ValueChanged covers changes not made by the user, raised from
            // playMovie_ChangeCurrentPosition during playback and from trcPlayMovie_ValueChanged
            // when no mouse press is active.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(sender, e);
            }
        }

        /// <summary>
        /// チャプタIndexが変わった時に発生するイベントです。
        /// </summary>
        [Browsable(true),
         Category("QTENカスタム"),
         Description("チャプタIndexが変わった時に発生します。")]
        public event EventHandler IndexChanged;

        /// <summary>
        /// チャプタIndexが変わった時に発生するイベントを呼び出します。
        /// </summary>
        /// <param name="sender">イベントを発行するオブジェクト。</param>
        /// <param name="e">イベントで使用されるデータ。</param>
        protected virtual void OnIndexChanged(object sender, EventArgs e)
        {
            // Forwarded from the seek bar's PictureDataIndexChanged, so subscribers learn of
            // chapter index changes however the bar's value moved.
            if (this.IndexChanged != null)
            {
                this.IndexChanged(sender, e);
            }
        }

        /// <summary>
        /// トリップの末尾から先頭に戻る前に発生するイベントです。
        /// </summary>
        [Browsable(true),
         Category("QTENカスタム"),
         Description("トリップの末尾から先頭に戻る前に発生します。")]
        public event EventHandler ValuePlayFirstChanged;

        /// <summary>
        /// トリップの末尾から先頭に戻る前に発生するイベントを呼び出します。
        /// </summary>
        /// <param name="sender">イベントを発行するオブジェクト。</param>
        /// <param name="e">イベントで使用されるデータ。</param>
        protected virtual void OnValuePlayFirstChanged(object sender, EventArgs e)
        {
            // Raised just before playback is moved back: by the Play button when the bar is at or
            // past its maximum, and by the Stop button before stopping, so subscribers can act
            // while the old position is still current.
            if (this.ValuePlayFirstChanged != null)
            {
                this.ValuePlayFirstChanged(sender, e);
            }
        }

        /// <summary>
        /// ズーム状態が変わった時に発生するイベントです。
        /// </summary>
        [Browsable(true), 
         Category("QTENカスタム"),
         Description("ズーム状態が変わった時に発生します。")]
        public event EventHandler ChangeZoomState;

        /// <summary>
        /// ズーム状態が変わった時に発生するイベントを呼び出します。
        /// </summary>
        /// <param name="sender">イベントを発行するオブジェクト。</param>
        /// <param name="e">イベントで使用されるデータ。</param>
        protected virtual void OnChangeZoomState(object sender, EventArgs e)
        {
            // Forwarded unchanged from the playback control's zoom notification.
            if (this.ChangeZoomState != null)
            {
                this.ChangeZoomState(sender, e);
            }
        }

        /// <summary>
        /// 前のトリップボタンが押下された時に発生するイベントです。
        /// </summary>
        [Browsable(true),
         Category("QTENカスタム"),
         Description("前のトリップボタンが押下された時に発生します。")]
        public event EventHandler PrevTrip;

        /// <summary>
        /// 前のトリップボタンが押下された時に発生するイベントを呼び出します。
        /// </summary>
        /// <param name="sender">イベントを発行するオブジェクト。</param>
        /// <param name="e">イベントで使用されるデータ。</param>
        protected virtual void OnPrevTrip(object sender, EventArgs e)
        {
            // The panel does not change content itself on a trip request; the host handles
            // PrevTrip and NextTrip and loads new content through SetContents.
            if (this.PrevTrip != null)
            {
                this.PrevTrip(sender, e);
            }
        }

        /// <summary>
        /// 次のトリップボタンが押下された時に発生するイベントです。
        /// </summary>
        [Browsable(true),
         Category("QTENカスタム"),
         Description("次のトリップボタンが押下された時に発生します。")]
        public event EventHandler NextTrip;

        /// <summary>
        /// 次のトリップボタンが押下された時に発生するイベントを呼び出します。
        /// </summary>
        /// <param name="sender">イベントを発行するオブジェクト。</param>
        /// <param name="e">イベントで使用されるデータ。</param>
        protected virtual void OnNextTrip(object sender, EventArgs e)
        {
            if (this.NextTrip != null)
            {
                this.NextTrip(sender, e);
            }
        }

        /// <summary>
        /// 再生ファイルが存在しない時に発生するイベントです。
        /// </summary>
        [Browsable(true),
         Category("QTENカスタム"),
         Description("再生ファイルが存在しない時に発生します。")]
        public event EventHandler PlayMoveNotFound;

        /// <summary>
        /// 再生ファイルが存在しない時に発生するイベントを呼び出します。
        /// </summary>
        /// <param name="sender">イベントを発行するオブジェクト。</param>
        /// <param name="e">イベントで使用されるデータ。</param>
        protected virtual void OnPlayMoveNotFound(object sender, EventArgs e)
        {
            // Forwarded from the playback control when it cannot find the file to play.
            if (this.PlayMoveNotFound != null)
            {
                this.PlayMoveNotFound(sender, e);
            }
        }

        /// <summary>
        /// 映像再生領域がクリックされた時に発生するイベントです。
        /// </summary>
        [Browsable(true),
         Category("QTENカスタム"),
         Description("映像再生領域がクリックされた時に発生します。")]
        public event EventHandler ClickPlayMoveArea;

        /// <summary>
        /// 映像再生領域がクリックされた時に発生するイベントを呼び出します。
        /// </summary>
        /// <param name="sender">イベントを発行するオブジェクト。</param>
        /// <param name="e">イベントで使用されるデータ。</param>
        protected virtual void OnClickPlayMoveArea(object sender, EventArgs e)
        {
            if (this.ClickPlayMoveArea != null)
            {
                this.ClickPlayMoveArea(sender, e);
            }
        }
        #endregion
        #region [コンストラクタ]
        /// <summary>
        /// コントロールのインスタンスを初期化します。
        /// </summary>
        public PlayMoviePanel()
        {
            // Only builds the child controls and wires their handlers; fonts and the first console
            // refresh wait for OnLoad.
            InitializeComponent();
        }
        #endregion

        #region [オーバーライド メソッド]

        /// <summary>
        /// 　親ウィンドウで、このコントロールのロードのときの処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event first, so Load subscribers run before the fonts
            // are applied and before the console buttons are first brought into line with the
            // playback status.
            base.OnLoad(e);

            // フォントの設定
            lblDiffSec.Font = FontUtil.GetFontEurostile(13);
            lblPlaySpeedSlow.Font = FontUtil.GetFontEurostile(8);
            lblPlaySpeedFast.Font = FontUtil.GetFontEurostile(8);
            lblPlaySpeedRate.Font = FontUtil.GetFontEurostile(9);

            // ボタンの表示を更新
            UpdateConsoleButtons();
        }

        #endregion

        #region [再生コントロールイベント ハンドラ]

        /// <summary>
        /// 再生コントロールのズーム位置が変わった時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void playMovie_ChangeZoomState(object sender, EventArgs e)
        {
            try
            {
                OnChangeZoomState(sender, e);
            }
            catch (Exception ex)
            {
                // Exceptions from the wrapped call are logged as a warning plus debug detail and
                // shown in a warning box instead of escaping the event handler; the same pattern
                // recurs in the handlers below.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 再生コントロールの再生状態が変わった時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void playMovie_ChangePlayState(object sender, EventArgs e)
        {
            try
            {
                // Buttons are refreshed before subscribers are told, so a subscriber that reads
                // the panel during ChangePlayState sees the console already matching the new
                // status.
                UpdateConsoleButtons();
                OnChangePlayState(sender, e);
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 再生コントロールの現在の再生位置(フレーム)が変わった時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="sumFrameTimeSpan"></param>
        private void playMovie_ChangeCurrentPosition(object sender, int sumFrameTimeSpan)
        {
            try
            {
                // While the user drags the thumb, positions reported by playback are dropped so
                // the thumb follows the mouse instead of jumping back; trcPlayMovie_MouseUp
                // resynchronizes playback on release.
                if (isMouseDown)
                {
                    // 1.マウスのボタンを押下中の時は、処理を完了
                    return;
                }
                // If another handler holds the guard, this one returns before touching it; because
                // these returns sit inside the try, they also skip the reset after the catch, so
                // the other handler's guard is never cleared from here. When this method does take
                // the flag, the reset runs after both success and a caught exception.
                if (this.isProcessing)
                {
                    // 2.isProcessingをチェックしisProcessingがtrueだったら、処理を終了
                    return;
                }
                // 2-1.isProcessingをtrueに変更
                this.isProcessing = true;
                // 3.トラックバーのValueを変更([再生コントロール]フレーム←→時刻[トラックバー]の変換)
                this.trcPlayMovie.Value = (decimal)sumFrameTimeSpan;

                // 4.コンソールのボタンの表示を更新
                UpdateConsoleButtons();

                // 5差秒数の表示を更新
                UpdateDiffSecLabel();

                // 6.トラックバーのValueChangedイベントを発生
                OnValueChanged(sender, new EventArgs());

            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            // 7.isProcessingをfalseに変更
            this.isProcessing = false;
        }
        
        /// <summary>
        /// 再生コントロールのクリックが行われたのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void playMovie_ClickPlayMoveArea(object sender, EventArgs e)
        {
            // Not wrapped in try/catch, so an exception from a ClickPlayMoveArea subscriber
            // propagates to the playback control.
            OnClickPlayMoveArea(sender, e);
        }

        #endregion

        #region [トラックバー イベント ハンドラ]

        /// <summary>
        /// トラックバーの値が変わった時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trcPlayMovie_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The end check runs before the isProcessing guard, so a bar change pushed from
                // playMovie_ChangeCurrentPosition still pauses playback once the bar reaches or
                // passes EndValue. Example: with EndValue 60000, a bar value of 60010 pauses.
                if (this.EndValue <= this.trcPlayMovie.Value)
                {
                    // 1.現在の映像の終端に達している場合、一時停止する
                    this.playMovie.Pause();
                }

                // When playMovie_ChangeCurrentPosition holds the guard, this handler stops here
                // and does not seek playback back to where playback already is; otherwise it takes
                // the guard and re-seeks playback to the bar's position keeping the current
                // status.
                if (this.isProcessing)
                {
                    // 2.isProcessingをチェックしisProcessingがtrueだったら、処理を終了
                    return;
                }
                // 2.1.isProcessingをtrueに変更
                this.isProcessing = true;

                // 3.再生コントロールのCurrentFrameを変更(時刻[トラックバー]→フレーム[再生コントロール]の変換)
                playMovie.SelectPlay(playMovie.PlayStatus, this.Value);

                // 4.コンソールのボタンの表示を更新
                UpdateConsoleButtons();

                // 5.差秒数の表示を更新
                UpdateDiffSecLabel();

                // 6.値の状態によりを変更を通知するイベント発生
                if (this.isMouseDown ||
                    this.trcPlayMovie.IsMouseCapture)
                {
                    // A change made while the mouse is down counts as a user seek: isMouseDown
                    // covers thumb drags flagged by MouseDown, and IsMouseCapture covers presses
                    // the bar captured without that flag; any other change, such as from
                    // SetContents or the Value setter, takes the else branch.
                    OnUserValueChanged(sender, e);
                }
                else
                {
                    OnValueChanged(sender, e);
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            this.isProcessing = false;
        }

        /// <summary>
        /// トラックバー上のシリアルファイルインデックス値が変わった時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trcPlayMovie_PictureDataIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // チャプタIndexの変更を通知するイベント
                OnIndexChanged(sender, e);
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// トラックバーのHSliderにカーソル移動して、マウスボタンを押下した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trcPlayMovie_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // A drag starts only with the left button on the thumb area of an enabled bar and
                // not already in a drag; a second press during a drag is ignored, so tmpPlayStatus
                // keeps the status from the first press.
                if (!trcPlayMovie.Enabled ||
                    e.Button != MouseButtons.Left ||
                    !trcPlayMovie.IsCursorToThumbMoveRectangle() ||
                    this.isMouseDown)
                {
                    return;
                }
                // The status before the drag is saved so trcPlayMovie_MouseUp can resume playing
                // if it was playing; meanwhile MouseMove holds playback paused or stopped.
                tmpPlayStatus = playMovie.PlayStatus;
                this.isMouseDown = true;
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// トラックバーのHSliderにカーソル移動して、マウスボタンを押してから、マウスの移動をした際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trcPlayMovie_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Moves with no drag started by MouseDown are ignored, so hovering over the bar
                // does not change playback.
                if (!this.isMouseDown)
                {
                    return;
                }

                if (this.isProcessing)
                {
                    return;
                }

                this.isProcessing = true;

                // During a drag playback is held still: Stop when the thumb is at or below the bar
                // minimum, Pause anywhere else. The seek itself comes through
                // trcPlayMovie_ValueChanged as the bar moves.
                if (this.Value <= this.trcPlayMovie.MinValue)
                {
                    playMovie.Stop();
                }
                else
                {
                    playMovie.Pause();
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            this.isProcessing = false;
        }

        /// <summary>
        /// トラックバーのHSliderにカーソル移動して、マウスボタンを押下から、マウスボタンを離した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trcPlayMovie_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // isMouseDown is cleared before the guard check, so a release that lands while
                // another update holds isProcessing still ends the drag, though the final seek is
                // then skipped.
                if (this.isMouseDown == false)
                {
                    return;
                }
                this.isMouseDown = false;

                if (this.isProcessing)
                {
                    return;
                }

                this.isProcessing = true;
                // Status after the drag: if playing when the drag began, playback resumes unless
                // the bar is at or past EndValue, where it pauses; otherwise Stop at the bar
                // minimum and Pause elsewhere. Example: started in Play, EndValue 60000, released
                // at 30000 gives Play, released at 60000 gives Pause.
                DSCommonConst.PlayStatus status = tmpPlayStatus;
                // 終了位置がTSファイルのSumFrameTS
                if (status == DSCommonConst.PlayStatus.Play)
                {
                    // 再生中の場合は、終了位置以外では再生状態にする
                    if (this.Value >= this.valueInfo.EndValue)
                    {
                        status = DSCommonConst.PlayStatus.Pause;
                    }
                }
                else
                {
                    if (this.Value <= this.trcPlayMovie.MinValue)
                    {
                        status = DSCommonConst.PlayStatus.Stop;
                    }
                    else
                    {
                        status = DSCommonConst.PlayStatus.Pause;
                    }
                }
                // One seek with the final status replaces the per-move Pause or Stop, then the
                // console and offset label are refreshed and UserValueChanged is raised for the
                // release.
                playMovie.SelectPlay(status, this.Value);

                // コンソールのボタンの表示を更新
                UpdateConsoleButtons();

                // 差秒数の表示を更新
                UpdateDiffSecLabel();

                // マウスを離した時は、ユーザーの変更を通知
                OnUserValueChanged(sender, e);
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            this.isProcessing = false;
        }
        #endregion

        #region [グラフィックガンマボタン イベント ハンドラ]
        /// <summary>
        /// グラフィックガンマのButtonControlが、ダブルクリック以外でClickされた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGamma_Click(object sender, EventArgs e)
        {
            // Default値(1.0)に戻す
            trcGamma.Value = 1.0M;
        }

        /// <summary>
        /// グラフィックガンマ値が変わった時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trcGamma_ValueChanged(object sender, EventArgs e)
        {
            // The bar's decimal is converted to double for the playback control; btnGamma_Click
            // resets the bar to 1.0, which reaches playback through this same handler.
            try
            {
                // 再生コントロールのグラフィックガンマをトラックバーで指定した値に変更します
                playMovie.Gamma = (double)trcGamma.Value;
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region [ボリュームボタン イベント ハンドラ]
        /// <summary>
        /// ボリュームのButtonControlのClickのイベント
        ///  ・Mute化、又はMute化の解除を行い、Volumeにボタンの値を設定時にMuteかどうかで
        ///    通知する値を変更できるようにする。
        /// </summary>
        /// <param name="sender">イベントを発行したオブジェクト</param>
        /// <param name="e">イベントで使用されるデータ</param>
        private void btnVolume_Click(object sender, EventArgs e)
        {
            // Unmuting puts wkVolume back on the bar, restores the icon and tooltip, and
            // re-enables the bar. Muting does the reverse: it saves the bar's level first, then
            // drops the bar to its minimum, which trcVolume_ValueChanged maps to silence, and
            // disables the bar so it cannot be moved while muted. The Click and DoubleClick events
            // both land here, so a fast double press toggles twice.
            if (this.isMute)
            {
                // 1.ボリューム値をMuteで保存していた値に戻す
                this.trcVolume.Value = this.wkVolume;
                // 2.ミュートボタンを元の見た目に戻す
                this.btnVolume.Image = Resources.parts_vol;
                // 2.1.ツールチップを変更
                this.toolTip.SetToolTip(this.btnVolume, this.TOOLTIO_BTN_VOLUME);
                // 3.ボリュームボタン情報を操作出来るように変更
                this.trcVolume.Enabled = true;
                // 4.ボリュームミュートフラグをfalseに設定
                this.isMute = false;
                // The btnVolume tooltip changed just above, so the secondary ToolTip is refreshed
                // by walking the whole control tree again.
                this.SetOtherToolTip(this);
            }
            else
            {
                // 1.Muteにする前のボリューム値を保存
                this.wkVolume = this.trcVolume.Value;
                // 2.見た目上は、ボリュームをMINにする
                this.trcVolume.Value = this.trcVolume.MinValue;
                // 3.ミュートボタンをミュート状態の見た目に変更
                this.btnVolume.Image = Resources.parts_vol_off;
                // 3.1.ツールチップを変更
                this.toolTip.SetToolTip(this.btnVolume, this.TOOLTIO_BTN_VOLUME_MUTE);
                // 4.ボリュームボタン情報を操作出来ないよう変更
                this.trcVolume.Enabled = false;
                // 5.ボリュームミュートフラグをtrueに設定
                this.isMute = true;
                this.SetOtherToolTip(this);
            }
        }

        /// <summary>
        /// ボリューム値が変わった時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trcVolume_ValueChanged(object sender, EventArgs e)
        {
            // At the bar minimum playback gets PlayMovieControl.VOLUME_SILENCE; any other level
            // maps linearly with coff = 3000 / (MaxValue - (MinValue + 1)) and level = (int)(Value
            // * coff) - 3000. With a range of 0 to 16, coff = 3000 / 15 = 200, so Value 8 gives
            // 1600 - 3000 = -1400 and Value 1 gives -2800.
            try
            {
                // 再生コントロールのボリュームをトラックバーで指定した値に変更します
                if (this.trcVolume.Value == this.trcVolume.MinValue)
                {
                    this.playMovie.Volume = PlayMovieControl.VOLUME_SILENCE;
                }
                else
                {
                    // (トラックバー上の最大値と最小値の差分の1は使用しないので除去する)　で　3000(dB)を　除算して刻み値を求める
                    double coff = 3000.0 / (double)((this.trcVolume.MaxValue - (this.trcVolume.MinValue + 1.0M)));
                    // 計数を　トラックバーの値にかけて、-(3000)(dB)してトラックバーの値に対する差分音量を求める
                    this.playMovie.Volume = (int)((double)this.trcVolume.Value * coff) - 3000;
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region [再生速度ボタン イベント ハンドラ]
        /// <summary>
        /// 再生速度が変わった時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trcPlaySpeed_ValueChanged(object sender, EventArgs e)
        {
            string tmpRate = "";
            // Bar positions map to rates: 0 gives 0.5, 2 gives 2, 3 gives 3, 4 gives 5 and 5 gives
            // 10; position 1 and any other value fall to the default of 1. InitializeComponent
            // sets the bar's maximum to 5 and its start value to 1, so the panel opens at normal
            // speed.
            switch ((int)this.trcPlaySpeed.Value)
            {
                case 0:
                    tmpRate = Resources.TEXT_PLAY_SPEED_005;
                    this.playRate = 0.5;
                    break;
                case 2:
                    tmpRate = Resources.TEXT_PLAY_SPEED_020;
                    this.playRate = 2;
                    break;
                case 3:
                    tmpRate = Resources.TEXT_PLAY_SPEED_030;
                    this.playRate = 3;
                    break;
                case 4:
                    tmpRate = Resources.TEXT_PLAY_SPEED_050;
                    this.playRate = 5;
                    break;
                case 5:
                    tmpRate = Resources.TEXT_PLAY_SPEED_100;
                    this.playRate = 10;
                    break;
                default:
                    tmpRate = Resources.TEXT_PLAY_SPEED_010;
                    this.playRate = 1;
                    break;
            }
            // The label text comes from the same case as the rate, so label and playback speed
            // stay paired; the rate is stored in playRate and then pushed to the playback
            // control's SettingRate.
            this.lblPlaySpeedRate.Text = tmpRate;

            this.playMovie.SettingRate = this.playRate;
        }
        #endregion

        #region [コンソールボタン イベント ハンドラ]

        /// <summary>
        /// 前のトリップボタンを押下した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMovieFirst_Click(object sender, EventArgs e)
        {
            // Trip navigation only raises events for the host; whether this button can be pressed
            // is decided by isPrevTrip through UpdateConsoleButtons.
            OnPrevTrip(sender, e);
        }

        /// <summary>
        /// 次のトリップボタンを押下した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMovieLast_Click(object sender, EventArgs e)
        {
            OnNextTrip(sender, e);
        }

        /// <summary>
        /// 再生ボタンを押下した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoviePlay_Click(object sender, EventArgs e)
        {
            // Acts only when playback is not already playing. At or past the bar maximum, for
            // example when arriving from editing with the bar at its end, it raises
            // ValuePlayFirstChanged and restarts from position 0 in Play; otherwise it resumes
            // from the current position. Click and DoubleClick both land here.
            try
            {
                // 再生状態が停止かどうか
                if (playMovie.PlayStatus != DSCommonConst.PlayStatus.Play)
                {
                    // 編集から来たときなどは、再生終了位置(マックスバリュー)にトラックバーがある
                    // そのため、トラックバーの値がマックスだったら0へ戻す
                    // 終了位置
                    if (trcPlayMovie.Value >= trcPlayMovie.MaxValue)
                    {
                        // Subscribers hear about the return to the start before SelectPlay moves
                        // playback to position 0.
                        OnValuePlayFirstChanged(sender, e);
                        playMovie.SelectPlay(DSCommonConst.PlayStatus.Play, 0);
                    }
                    else
                    {
                        playMovie.Play();
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 一時停止ボタンを押下した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoviePause_Click(object sender, EventArgs e)
        {
            try
            {
                // Pause acts only while playing; pressing it in Pause or Stop does nothing.
                if (playMovie.PlayStatus == DSCommonConst.PlayStatus.Play)
                {
                    playMovie.Pause();
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 停止ボタンを押下した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMovieStop_Click(object sender, EventArgs e)
        {
            try
            {
                // An already stopped player is left alone, so ValuePlayFirstChanged is not raised
                // by a second Stop press.
                if (playMovie.PlayStatus != DSCommonConst.PlayStatus.Stop)
                {
                    OnValuePlayFirstChanged(sender, e);
                    playMovie.Stop();
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        
        /// <summary>
        /// コマ送り前方ボタに[Enter Key]を押下した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMovieKomaBack_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Holding this button repeats steps backward. Requiring focus and a stopped timer
                // means keyboard auto-repeat KeyDowns do not restart the timer; Return and Space
                // both start the repeat, and e.Handled keeps the key from further handling.
                if (this.btnMovieKomaBack.Focused && !this.timerKomaBack.Enabled)
                {
                    if (e.KeyCode == Keys.Return ||
                        e.KeyCode == Keys.Space)
                    {
                        // One step is taken immediately by calling the tick directly; the tick
                        // sets its own Interval, which the next line overwrites so the first
                        // repeat waits KOMA_START_INTERVAL, 200 ms, and later repeats use the
                        // interval each tick computes.
                        this.timerKomaBack_Tick(sender, e);
                        this.timerKomaBack.Interval = KOMA_START_INTERVAL;
                        this.timerKomaBack.Start();
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
       
        /// <summary>
        /// 点灯しているコマ送りボタンにマウスボタンを押下したイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMovieKomaBack_MouseDown(object sender, MouseEventArgs e)
        {
            // A left press is replayed as a Return KeyDown so mouse and keyboard share the repeat
            // logic, which still requires the button to have focus. A right press while the left
            // button is still held acts as a release and stops the repeat.
            if (e.Button == MouseButtons.Left)
            {
                // 左ボタンを押した場合
                // コマ送り前方ボタンをEnter Keyを押した状態のイベントを発生させる
                this.btnMovieKomaBack_KeyDown(sender, new KeyEventArgs(Keys.Return));
            }
            else if (e.Button == MouseButtons.Right)
            {
                // 右ボタンを押した時
                // 左ボタン押下状態かどうかをチェック
                if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
                {
                    this.btnMovieKomaBack_KeyUp(sender, new KeyEventArgs(Keys.Return));
                }

            }
        }

        /// <summary>
        /// コマ送りボタンに[Enter Key]を押下した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMovieKomaGo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same repeat start as btnMovieKomaBack_KeyDown, driving timerKomaGo instead: one
                // immediate step, a 200 ms first wait, then intervals set by each tick.
                if (this.btnMovieKomaGo.Focused && !this.timerKomaGo.Enabled)
                {
                    if (e.KeyCode == Keys.Return ||
                        e.KeyCode == Keys.Space)
                    {
                        this.timerKomaGo_Tick(sender, e);
                        this.timerKomaGo.Interval = KOMA_START_INTERVAL;
                        this.timerKomaGo.Start();
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 点灯しているコマ送りボタンにマウスボタンを押下したイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMovieKomaGo_MouseDown(object sender, MouseEventArgs e)
        {
            // Mirrors btnMovieKomaBack_MouseDown for the forward step button, including
            // right-press-while-left-held as a release.
            if (e.Button == MouseButtons.Left)
            {
                // 左ボタンを押した場合
                // コマ送りボタンをEnter Keyを押した状態のイベントを発生させる
                this.btnMovieKomaGo_KeyDown(sender, new KeyEventArgs(Keys.Return));
            }
            else if (e.Button == MouseButtons.Right)
            {
                // 右ボタンを押した時
                // 左ボタン押下状態かどうかをチェック
                if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
                {
                    this.btnMovieKomaGo_KeyUp(sender, new KeyEventArgs(Keys.Return));
                }

            }
        }

        /// <summary>
        /// コマ送り前方ボタンの再生コントロールの終了要素
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerKomaBack_Tick(object sender, EventArgs e)
        {
            // The repeat ends as soon as the button is disabled, which UpdateConsoleButtons does
            // once the bar is at or before valueInfo.StartValue, so holding the button runs back
            // to the start and then stops the timer.
            try
            {
                // コマ送りボタンが押下された状態をチェック
                if (!this.btnMovieKomaBack.Enabled)
                {
                    // 2.コマ送りボタンが押下された状態でなければ、待ち処理処理を終了する
                    this.timerKomaBack.Stop();
                    return;
                }

                // 3.現在のフレームレートから待ち秒数を求める
                int intervalTime = KOMA_INTERVAL;
                // The step equals ceil(100000 / AvgFrameRate) when a rate is known, else
                // KOMA_INTERVAL of 35, plus INTERVALPLUS of 100, and the same number is both the
                // distance moved on the bar and the next timer wait in ms. Example: AvgFrameRate
                // 2997 gives ceil(33.37) = 34, then 134; without a rate the step is 135.
                if (playMovie.AvgFrameRate > 0)
                {
                    intervalTime = (int)Math.Ceiling(100000.0 / playMovie.AvgFrameRate);
                }

                // 表示フレームスキップよりも時間の進むほうが遅いので時間を足してやる必要がある
                // また、トラックバーを止めて再生してやらないと表示がおいついてこない
                intervalTime += INTERVALPLUS;

                // 5.戻した次の値を取得
                int nextValue = this.Value - intervalTime;

                // 範囲外に達しているものを戻ろうとした場合は停止状態にする
                if ((decimal)nextValue > this.trcPlayMovie.MinValue)
                {
                    // A target still above the bar minimum keeps playback paused there; a target
                    // at or below it is passed to SelectPlay with Stop as computed, not clamped.
                    // Example: Value 100 with step 134 requests Stop at -34.
                    playMovie.SelectPlay(DSCommonConst.PlayStatus.Pause, nextValue);
                }
                else
                {
                    playMovie.SelectPlay(DSCommonConst.PlayStatus.Stop, nextValue);
                }

                // 7.タイマのインターバルを変更
                this.timerKomaBack.Interval = intervalTime;
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// コマ送りボタンの再生コントロールの終了要素
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerKomaGo_Tick(object sender, EventArgs e)
        {
            try
            {
                // Enter Keyを押下状態かどうかをチェック
                if (!this.btnMovieKomaGo.Enabled)
                {
                    // 24.Enter Keyを離した状態であれば、待ち処理処理を終了する
                    this.timerKomaGo.Stop();
                    return;
                }

                // 25.現在のフレームレートから待ち秒数を求める
                int intervalTime = KOMA_INTERVAL;
                // Step size is computed the same way as in timerKomaBack_Tick; the repeat likewise
                // ends once UpdateConsoleButtons disables the button at EndValue.
                if (playMovie.AvgFrameRate > 0)
                {
                    intervalTime = (int)Math.Ceiling(100000.0 / playMovie.AvgFrameRate);
                }

                // 表示フレームスキップよりも時間の進むほうが遅いので時間を足してやる必要がある
                // また、トラックバーを止めて再生してやらないと表示がおいついてこない
                intervalTime += INTERVALPLUS;
                // If playing, this tick only pauses and does not move, so the first press during
                // playback freezes the picture and later ticks advance. Otherwise the target is
                // clamped to the bar maximum: Value 59900, step 134 and maximum 60000 give 60000.
                if (playMovie.PlayStatus == DSCommonConst.PlayStatus.Play)
                {
                    playMovie.Pause();
                }
                else
                {
                    // 28.現在の位置から進めた値を求める
                    int nextValue = Math.Min(this.Value + intervalTime, (int)this.trcPlayMovie.MaxValue);

                    // 29.再生コントロールのCurrentFrameを変更(時刻[トラックバー]→フレーム[再生コントロール]の変換)
                    this.playMovie.SelectPlay(DSCommonConst.PlayStatus.Pause, nextValue);
                }

                // 33.タイマのインターバルを変更
                this.timerKomaGo.Interval = intervalTime;
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 点灯コマ送りボタンに[Enter Key]を離した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMovieKomaBack_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Space)
            {
                // Stopping the timer ends the repeat without undoing steps already taken; no focus
                // check is made here, so a release still stops the repeat after focus has moved
                // elsewhere.
                this.timerKomaBack.Stop();
                e.Handled = true;
            }
        }
        
        /// <summary>
        /// コマ送りボタンに押下したマウスのボタンを離した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMovieKomaBack_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left release ends the repeat; a right release is ignored, since a right press
            // while left is held already stopped it.
            if (e.Button == MouseButtons.Left)
            {
                // 左ボタンを離した場合
                // コマ送りボタンをEnter Keyを離した状態のイベントを発生させる
                btnMovieKomaBack_KeyUp(sender, new KeyEventArgs(Keys.Return));
            }
        }

        /// <summary>
        /// コマ送りボタンに[Enter Key]を離した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMovieKomaGo_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Space)
            {
                // Mirrors btnMovieKomaBack_KeyUp for the forward timer.
                this.timerKomaGo.Stop();
                e.Handled = true;
            }
        }

        /// <summary>
        /// 点灯コマ送りボタンに押下したマウスのボタンを離した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMovieKomaGo_MouseUp(object sender, MouseEventArgs e)
        {
            // Mirrors btnMovieKomaBack_MouseUp for the forward button.
            if (e.Button == MouseButtons.Left)
            {
                // 左ボタンを離した場合
                // コマ送りボタンをEnter Keyを離した状態のイベントを発生させる
                this.btnMovieKomaGo_KeyUp(sender, new KeyEventArgs(Keys.Return));
            }
        }

        /// <summary>
        /// 前にずらすボタンを押下した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMovieRewind_Click(object sender, EventArgs e)
        {
            try
            {
                int setValue = 0; // 戻るたびに 0 になるため 0 で初期化しておく
                // Jumps to offset 0 within the previous index. Example: CurrentIndex 3 moves to
                // index 2 at its start; at index 0 the method returns without any change or event.
                int newIndex = this.valueInfo.CurrentIndex - 1;
                if (newIndex < 0)
                {
                    return;
                }

                if (this.isProcessing)
                {
                    return;
                }
                this.isProcessing = true;

                // The current status is kept only while playing; Pause becomes Stop, so a paused
                // player that jumps ends up stopped at the new index.
                DSCommonConst.PlayStatus status = playMovie.PlayStatus;
                if (playMovie.PlayStatus != DSCommonConst.PlayStatus.Play)
                {
                    status = DSCommonConst.PlayStatus.Stop;
                }

                // The bar is set first and playback then seeks to the bar's resulting Value; since
                // isProcessing is held, trcPlayMovie_ValueChanged returns at its guard, and this
                // method raises UserValueChanged itself.
                this.trcPlayMovie.SetTrackBarValue(newIndex, setValue);
                playMovie.SelectPlay(status, this.Value);

                // コンソールのボタンの表示を更新
                UpdateConsoleButtons();

                // 差秒数の表示を更新
                UpdateDiffSecLabel();

                OnUserValueChanged(sender, e);
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            this.isProcessing = false;
        }

        /// <summary>
        /// 後にずらすボタンを押下した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMovieForward_Click(object sender, EventArgs e)
        {
            try
            {
                int setValue = 0; // 進むたびに 0 になるため 0 で初期化しておく
                // The upper bound valueInfo.MaxIndex is inclusive, so the last index can be
                // reached and only a step beyond it returns without change.
                int newIndex = this.valueInfo.CurrentIndex + 1;
                if (newIndex > this.valueInfo.MaxIndex)
                {
                    return;
                }

                if (this.isProcessing)
                {
                    return;
                }
                this.isProcessing = true;

                // Same status rule as btnMovieRewind_Click: Play stays Play, anything else becomes
                // Stop.
                DSCommonConst.PlayStatus status = playMovie.PlayStatus;
                if (playMovie.PlayStatus != DSCommonConst.PlayStatus.Play)
                {
                    status = DSCommonConst.PlayStatus.Stop;
                }

                this.trcPlayMovie.SetTrackBarValue(newIndex, setValue);
                playMovie.SelectPlay(status, this.Value);

                // コンソールのボタンの表示を更新
                UpdateConsoleButtons();

                // 差秒数の表示を更新
                UpdateDiffSecLabel();

                OnUserValueChanged(sender, e);
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(this, ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            this.isProcessing = false;
        }

        /// <summary>
        /// 下部のコンソールの別パネルのリサイズイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlConsole_Resize(object sender, EventArgs e)
        {
            // Centres the button strip horizontally and keeps its vertical position; integer
            // division drops a leftover pixel. Example: console 801 wide and strip 500 wide gives
            // X = 150.
            Point location = this.pnlButton.Location;
            location.X = (this.pnlConsole.Width - this.pnlButton.Width) / 2;
            this.pnlButton.Location = location;
        }

        #endregion

        #region [コンソールコントロール以外のイベント発生から転送]
        /// <summary>
        /// 再生ファイルを検索して存在しない時の発生イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void playMovie_PlayMoveNotFound(object sender, EventArgs e)
        {
            // Forwarded from the playback control with its own sender.
            OnPlayMoveNotFound(sender, e);
        }
        #endregion
        #region [メソッド]

        /// <summary>
        /// トラックバーのテキスト情報を取得します。
        /// </summary>
        /// <returns>トラックバーのテキスト情報。</returns>
        public override string ToString()
        {
            return trcPlayMovie.ToString();
        }

        /// <summary>
        /// 再生状態を再生にします。
        /// </summary>
        public void Play()
        {
            // Play, Pause and Stop go straight to the playback control; any ChangePlayState it
            // raises reaches playMovie_ChangePlayState, which refreshes the console and notifies
            // subscribers.
            playMovie.Play();
        }

        /// <summary>
        /// 再生状態を一時停止にします。
        /// </summary>
        public void Pause()
        {
            playMovie.Pause();
        }

        /// <summary>
        /// 再生状態を停止にします。
        /// </summary>
        public void Stop()
        {
            playMovie.Stop();
        }

        /// <summary>
        /// ズームしているかを取得します。
        /// </summary>
        /// <returns>ズームしている場合、true。</returns>
        public bool IsZoom()
        {
            // Zoom and scale calls pass straight through; zoom changes come back through
            // playMovie_ChangeZoomState.
            return playMovie.IsZoom();
        }

        /// <summary>
        /// 再生場面を指定した倍率に設定します。
        /// </summary>
        /// <param name="scale">倍率。</param>
        public void ChangeScale(double scale)
        {
            playMovie.ChangeScale(scale);
        }

        /// <summary>
        /// 再生場面を元の大きさに戻します。
        /// </summary>
        public void ResetScale()
        {
            playMovie.ResetScale();
        }

        /// <summary>
        /// 再生場面のみを画面いっぱいに表示します。
        /// </summary>
        public void ShowFullScreen()
        {
            playMovie.ShowFullScreen();
        }

        /// <summary>
        /// コンテンツの初期データを設定します。
        /// </summary>
        /// <param name="cardData">カードデータ。</param>
        /// <param name="list">チャプタデータリスト。</param>
        /// <param name="sumTimeSpan">シリアルファイルインデックス位置。</param>
        public void SetContents(CardData cardData, List<ChapterData> list, int sumTimeSpan)
        {
            // カードデータを設定
            this.cardData = cardData;

            // 値データを再初期化
            this.valueInfo = new PlayMovieValueInfo(list);
            // The start position is set before the info object is shared, so the playback control
            // and the seek bar both begin at sumTimeSpan; cardData is stored first because
            // UpdateDiffSecLabel reads it for Event content.
            this.valueInfo.CurrentValue = sumTimeSpan;

            // 値データを設定
            this.playMovie.SetContents(valueInfo);
            // コンソールコントロールのトラックバーに値データを設定
            this.trcPlayMovie.SetContents(valueInfo);

            // 差秒数を更新
            UpdateDiffSecLabel();

            // コンソール下部ボタンの状態のチェック
            UpdateConsoleButtons();
        }

        /// <summary>
        /// コンテンツの初期データを設定します。
        /// </summary>
        /// <param name="cardData">カードデータ。</param>
        /// <param name="info">フレームデータ情報。</param>
        public void SetContents(CardData cardData, MoveProtectInfo info)
        {
            // カードデータを設定
            this.cardData = cardData;

            // 値データを再初期化
            this.valueInfo = new PlayMovieValueInfo(cardData, info);
            // This overload starts at the StartValue computed by the info object rather than a
            // caller-given position.
            this.valueInfo.CurrentValue = this.valueInfo.StartValue;

            // 値データを設定
            this.playMovie.SetContents(valueInfo);
            // コンソールコントロールのトラックバーに値データを設定
            this.trcPlayMovie.SetContents(valueInfo);

            // 差秒数を更新
            UpdateDiffSecLabel();

            // コンソール下部ボタンの状態のチェック
            UpdateConsoleButtons();
        }

        /// <summary>
        /// コンテンツの初期データを設定します。
        /// </summary>
        /// <param name="cardData">カードデータ。</param>
        /// <param name="info">フレームデータ情報。</param>
        /// <param name="sumTimeSpan">コンテンツを指しているインデックス。</param>
        public void SetContents(CardData cardData, AdvMoveProtectInfo info, int sumTimeSpan)
        {
            // カードデータを設定
            this.cardData = cardData;

            // 値データを再初期化
            this.valueInfo = new PlayMovieValueInfo(cardData, info);
            // Like the chapter-list overload, this starts at the caller's sumTimeSpan, but builds
            // the info from the card data and the extended protect info.
            this.valueInfo.CurrentValue = sumTimeSpan;

            // 値データを設定
            this.playMovie.SetContents(valueInfo);
            // コンソールコントロールのトラックバーに値データを設定
            this.trcPlayMovie.SetContents(valueInfo);

            // 差秒数を更新
            UpdateDiffSecLabel();

            // コンソール下部ボタンの状態のチェック
            UpdateConsoleButtons();
        }

        /// <summary>
        /// 再生に関するコンテンツデータをクリアします。
        /// </summary>
        public void ClearContents()
        {
            // Passes true to the playback control's ClearContents. The bool overload drops
            // cardData, swaps in an empty PlayMovieValueInfo, clears the playback control through
            // its own ClearContents instead of handing it the empty info, turns SelectFrame off,
            // and gives the empty info only to the seek bar before refreshing the label and
            // buttons.
            this.ClearContents(true);
        }
        /// <summary>
        /// 再生に関するコンテンツデータをクリアします。
        /// </summary>
        public void ClearContents(bool isLoadVisible)
        {
            // カードデータを破棄
            this.cardData = null;

            // 値データを破棄
            this.valueInfo = new PlayMovieValueInfo();

            // コンソールコントロールの値データを破棄
            this.playMovie.ClearContents(isLoadVisible);

            // ユーザーセレクトフレームの無効化
            this.SelectFrame = false;
            // コンソールコントロールのトラックバーに値データを設定
            this.trcPlayMovie.SetContents(valueInfo);

            // 差秒数を更新
            UpdateDiffSecLabel();

            // コンソール下部ボタンの状態のチェック
            UpdateConsoleButtons();
        }

        /// <summary>
        /// ストップウィッチ情報のコンテンツを設定します。
        /// </summary>
        /// <param name="status">ストップウォッチ状態フラグ。</param>
        /// <param name="startSumFrameTimeSpan">ストップウォッチ開始位置。</param>
        /// <param name="lapSumFrameTimeSpanList">ストップウォッチLAP地点の位置。</param>
        public void SetStopWatchData(StopWatchStatus status, int startSumFrameTimeSpan, List<int> lapSumFrameTimeSpanList, int stoptLapSumFrameTimeSpan, int lastLapSumFrameTimeSpan)
        {
            // コンソールコントロールの値データを設定
            this.trcPlayMovie.SetStopWatchData(status, startSumFrameTimeSpan, lapSumFrameTimeSpanList, stoptLapSumFrameTimeSpan, lastLapSumFrameTimeSpan);

            // コンソール下部ボタンの状態のチェック
            UpdateConsoleButtons();
        }

        /// <summary>
        /// 現在(静止画で一時停止状態)表示される画像を取得します(ビューワの切り出し時に使用)
        /// </summary>
        public Bitmap GetCurrentOrgImage()
        {
            // Returns whatever image the playback control provides for its current frame; the
            // panel adds no processing.
            return this.playMovie.GetCurrentOrgImage();
        }



        #endregion

        #region [private変数]
        /// <summary>
        /// ２次元カードデータ構造体
        /// </summary>
        private CardData cardData = null;

        /// <summary>
        /// プレイヤー値データ構造体
        /// </summary>
        private PlayMovieValueInfo valueInfo = new PlayMovieValueInfo();

        /// <summary>
        /// 他のツールチップ
        /// </summary>
        private ToolTip otherTooltip;

        /// <summary>
        /// 再生速度
        /// </summary>
        private double playRate = 1.0;

        /// <summary>
        /// トリップボタンが使用可能　⇒　true 使用不可　⇒　false
        /// </summary>
        private bool isNextTrip;
        /// <summary>
        /// Both trip flags default to false, so btnMovieFirst and btnMovieLast stay disabled until
        /// IsPrevTrip and IsNextTrip are set.
        /// </summary>
        private bool isPrevTrip;

        /// <summary>
        /// ツールチップの文字列
        /// </summary>
        private string TOOLTIP_MOVIE_FIRST_EVENT = Resources.TOOLTIP_MOVIE_FIRST_EVENT;
        /// <summary>
        /// The tooltip strings are read from resources once per instance; UpdateConsoleButtons
        /// compares btnMovieFirst's current tooltip with them by string equality to decide whether
        /// to reassign.
        /// </summary>
        private string TOOLTIP_MOVIE_FIRST_TRIP = Resources.TOOLTIP_MOVIE_FIRST_TRIP;
        private string TOOLTIP_MOVIE_FIRST_ADVENTURE = Resources.TOOLTIP_MOVIE_FIRST_ADVENTURE;
        private string TOOLTIP_MOVIE_LAST_EVENT = Resources.TOOLTIP_MOVIE_LAST_EVENT;
        private string TOOLTIP_MOVIE_LAST_TRIP = Resources.TOOLTIP_MOVIE_LAST_TRIP;
        private string TOOLTIP_MOVIE_LAST_ADVENTURE = Resources.TOOLTIP_MOVIE_LAST_ADVENTURE;
        /// <summary>
        /// The two volume tooltips are swapped by btnVolume_Click as mute toggles.
        /// </summary>
        private string TOOLTIO_BTN_VOLUME = Resources.TOOLTIO_BTN_VOLUME;
        private string TOOLTIO_BTN_VOLUME_MUTE = Resources.TOOLTIO_BTN_VOLUME_MUTE;
        #endregion

        #region [Private メソッド]
        /// <summary>
        /// コンソール下部ボタンの状態のチェック
        /// </summary>
        private void UpdateConsoleButtons()
        {
            // インデックスのバリュー値を設定
            int currentIndex = 0;

            // 状態により成否が変わる箇所(コンソールボタン下段)
            switch (this.playMovie.PlayStatus)
            {
                // NotReady shows the Play button but disables it, the seek bar and every
                // navigation button, then returns early, so the trip buttons, tooltips and gamma
                // controls keep whatever state they had before.
                case CommonConst.PlayStatus.NotReady:
                    this.btnMoviePlay.Visible = true;
                    this.btnMoviePause.Visible = false;
                    this.trcPlayMovie.Enabled = false;
                    this.btnMoviePlay.Enabled = false;
                    this.btnMoviePause.Enabled = false;
                    this.btnMovieStop.Enabled = false;
                    this.btnMovieKomaBack.Enabled = false;
                    this.btnMovieKomaGo.Enabled = false;
                    this.btnMovieRewind.Enabled = false;
                    this.btnMovieForward.Enabled = false;
                    this.btnMovieFirst.Enabled = false;
                    this.btnMovieLast.Enabled = false;
                    return;

                case CommonConst.PlayStatus.Play:
                case CommonConst.PlayStatus.Pause:
                case CommonConst.PlayStatus.Stop:
                    // In Play the Pause button replaces Play, and in Pause or Stop the reverse;
                    // focus moves to the newly shown button so keyboard users stay on the same
                    // spot.
                    if (playMovie.PlayStatus == DSCommonConst.PlayStatus.Play)
                    {
                        // Focus is read before hiding, because hiding a focused control moves
                        // focus elsewhere and the check would then fail.
                        bool isPlayFocus = this.btnMoviePlay.Focused;
                        this.btnMoviePlay.Visible = false;
                        this.btnMoviePause.Visible = true;
                        if (isPlayFocus)
                        {
                            this.btnMoviePause.Select();
                        }
                    }
                    else
                    {
                        bool isPauseFocus = this.btnMoviePause.Focused;
                        this.btnMoviePlay.Visible = true;
                        this.btnMoviePause.Visible = false;
                        if (isPauseFocus)
                        {
                            this.btnMoviePlay.Select();
                        }
                    }
                    // The index feeds the Movie-type rewind and forward checks; the bar value is
                    // rounded to an int so small mismatches between the start-time integer and the
                    // frame counter do not flip the comparisons below.
                    currentIndex = this.valueInfo.CurrentIndex;
                    // 開始日時のInt値と動画のフレームカウンターがずれているケースがあるので、容認できるようにint値に丸めたものでチェック
                    int trcIntValue = Convert.ToInt32(this.trcPlayMovie.Value);

                    // The seek bar is enabled in Play, Pause and Stop alike.
                    this.trcPlayMovie.Enabled = true;

                    // 映像の終了位置よりも前であれば、
                    if (trcIntValue < this.valueInfo.EndValue)
                    {
                        // Play is enabled before EndValue. At or past it, Play stays enabled only
                        // when valueInfo.MaxValue is at most EndValue, in which case
                        // btnMoviePlay_Click restarts from 0; otherwise it is disabled. Example:
                        // EndValue 50000 and bar 50000 disables Play when MaxValue is 60000 but
                        // enables it when MaxValue is 50000.
                        this.btnMoviePlay.Enabled = true;
                    }
                    // 映像の終了位置であれば、再生開始位置が先頭ではいるか？
                    else if (this.valueInfo.MaxValue <= this.valueInfo.EndValue)
                    {
                        // 再生開始先が先頭であれば、再生を押下可能にする
                        this.btnMoviePlay.Enabled = true;
                    }
                    // 先頭以外で終端の場合は、再生の押下を不可能にする
                    else
                    {
                        this.btnMoviePlay.Enabled = false;
                    }
                    // Pause is enabled in all three statuses; its visibility, set above, governs
                    // whether it can be used.
                    this.btnMoviePause.Enabled = true;



                    // 停止では、朱書きにしない。
                    if (this.playMovie.PlayStatus == CommonConst.PlayStatus.Stop)
                    {
                        // Stop is disabled when already stopped and enabled in Play and Pause.
                        this.btnMovieStop.Enabled = false;
                    }
                    // 停止以外の再生中や、一時停止状態では、常に停止ボタンを朱書きにする。
                    else
                    {
                        this.btnMovieStop.Enabled = true;
                    }

                    // コマ送りボタンのチェック状態を判定
                    if (trcIntValue > this.valueInfo.StartValue)
                    {
                        // Step-back needs the bar strictly above StartValue and step-forward
                        // strictly below EndValue; these enables are what end the step timers'
                        // repeats at each end.
                        this.btnMovieKomaBack.Enabled = true;
                    }
                    else
                    {
                        this.btnMovieKomaBack.Enabled = false;
                    }
                    if (trcIntValue < this.valueInfo.EndValue)
                    {
                        this.btnMovieKomaGo.Enabled = true;
                    }
                    else
                    {
                        this.btnMovieKomaGo.Enabled = false;
                    }

                    if (this.valueInfo.PlayType == CommonConst.PlayType.Movie)
                    {
                        // チャプタを跨ぐ必要ない前後ずさりチェック判定
                        if (currentIndex > (int)this.valueInfo.StartFrameIndex)
                        {
                            // For Movie content, rewind and forward depend on currentIndex lying
                            // strictly inside StartFrameIndex and EndFrameIndex;
                            // btnMovieRewind_Click and btnMovieForward_Click check 0 and MaxIndex,
                            // so these enables are what keep presses inside the frame range.
                            this.btnMovieRewind.Enabled = true;
                        }
                        else
                        {
                            this.btnMovieRewind.Enabled = false;
                        }
                        if (currentIndex < (int)this.valueInfo.EndFrameIndex)
                        {
                            this.btnMovieForward.Enabled = true;
                        }
                        else
                        {
                            this.btnMovieForward.Enabled = false;
                        }
                    }
                    else if (this.valueInfo.PlayType == CommonConst.PlayType.Adventure)
                    {
                        // 前チャプタ・後チャプタの判定
                        ChapterData frontChapter = GetFrontChapter();
                        // For Adventure content, rewind and forward depend on whether the chapter
                        // list has a neighbour before or after the current chapter.
                        ChapterData backChapter = GetBackChapter();

                        // １以上のチャプタが検知されている場合、ボタンを押下可能にする
                        if (frontChapter != null)
                        {
                            this.btnMovieRewind.Enabled = true;
                        }
                        else
                        {
                            this.btnMovieRewind.Enabled = false;
                        }
                        if (backChapter != null)
                        {
                            this.btnMovieForward.Enabled = true;
                        }
                        else
                        {
                            this.btnMovieForward.Enabled = false;
                        }
                    }
                    else
                    {
                        // Any other play type gets neither rewind nor forward.
                        this.btnMovieRewind.Enabled = false;
                        this.btnMovieForward.Enabled = false;
                    }
                    break;

                default:
                    return;
            }

            // 先頭／最後のチャプタを検知の有無で判定
            this.btnMovieFirst.Enabled = this.isPrevTrip;
            // The trip buttons take the flags set through IsPrevTrip and IsNextTrip, independent
            // of play status.
            this.btnMovieLast.Enabled = this.isNextTrip;

            // ツールチップを変更
            if (this.valueInfo.PlayType == CommonConst.PlayType.Event ||
                this.valueInfo.PlayType == CommonConst.PlayType.Surveillance)
            {
                // Event and Surveillance share one tooltip pair, Adventure has its own, and any
                // other type uses the trip pair. Tooltips are reassigned and mirrored only when
                // btnMovieFirst's text differs, so repeated refreshes during playback do not walk
                // the control tree each time.
                if (this.toolTip.GetToolTip(this.btnMovieFirst) != TOOLTIP_MOVIE_FIRST_EVENT)
                {
                    this.toolTip.SetToolTip(this.btnMovieFirst, TOOLTIP_MOVIE_FIRST_EVENT);
                    this.toolTip.SetToolTip(this.btnMovieLast, TOOLTIP_MOVIE_LAST_EVENT);
                    this.SetOtherToolTip(this);
                }
            }
            else if (this.valueInfo.PlayType == CommonConst.PlayType.Adventure)
            {
                if (this.toolTip.GetToolTip(this.btnMovieFirst) != TOOLTIP_MOVIE_FIRST_ADVENTURE)
                {
                    this.toolTip.SetToolTip(this.btnMovieFirst, TOOLTIP_MOVIE_FIRST_ADVENTURE);
                    this.toolTip.SetToolTip(this.btnMovieLast, TOOLTIP_MOVIE_LAST_ADVENTURE);
                    this.SetOtherToolTip(this);
                }
            }
            else
            {
                if (this.toolTip.GetToolTip(this.btnMovieFirst) != TOOLTIP_MOVIE_FIRST_TRIP)
                {
                    this.toolTip.SetToolTip(this.btnMovieFirst, TOOLTIP_MOVIE_FIRST_TRIP);
                    this.toolTip.SetToolTip(this.btnMovieLast, TOOLTIP_MOVIE_LAST_TRIP);
                    this.SetOtherToolTip(this);
                }
            }

            // グラフィックガンマボタン
            if (this.playMovie.IsBrightnessSupport)
            {
                // The gamma button and bar follow the playback control's IsBrightnessSupport on
                // each refresh that gets this far.
                this.btnGamma.Enabled = true;
                this.trcGamma.Enabled = true;
            }
            else
            {
                this.btnGamma.Enabled = false;
                this.trcGamma.Enabled = false;
            }
        }

        /// <summary>
        /// 差分時間と再生状態を更新します
        /// </summary>
        private void UpdateDiffSecLabel()
        {
            string str = "";
            // NotReady shows ±00.0, Event content shows the offset from the event frame, and any
            // other type leaves the label empty.
            if (this.playMovie.PlayStatus != CommonConst.PlayStatus.NotReady)
            {
                if (this.valueInfo.PlayType == CommonConst.PlayType.Event)
                {
                    // The event frame comes from cardData, ProtectInfo and the first chapter, so
                    // this branch needs cardData set and a non-empty chapter list, both supplied
                    // by SetContents.
                    int eventFrame = this.cardData.GetEventFrame(this.ProtectInfo, this.ChapterDataList[0]);
                    // The offset is the bar value minus the event frame, divided by 1000. Example:
                    // bar 12500 and eventFrame 10000 give 2.5 and "+02.5"; bar 8500 gives -1.5 and
                    // "- 01.5"; bar 10040 gives 0.04, which formats as "0.0" and so shows ±00.0
                    // instead of a signed zero.
                    double second = ((double)((int)trcPlayMovie.Value - eventFrame)) / 1000.0;
                    if (Math.Abs(second).ToString("0.0") == "0.0")
                    {
                        str = "±00.0";
                    }
                    else if (second > 0.0)
                    {
                        str = second.ToString("+00.0");
                    }
                    else if (second < 0.0)
                    {
                        str = Math.Abs(second).ToString("- 00.0");
                    }
                }
            }
            else
            {
                str = "±00.0";
            }
            this.lblDiffSec.Text = str;
            // Refresh repaints the label at once rather than waiting for the next paint, so the
            // offset keeps up during playback updates.
            this.lblDiffSec.Refresh();
        }

        /// <summary>
        /// コントロール内のボタンに追加のツールチップ設定を行う
        /// </summary>
        /// <param name="ctrl">ボタンを保持するコントロール</param>
        private void SetOtherToolTip(Control ctrl)
        {
            // Does nothing until OtherTooltip has been assigned.
            if (this.otherTooltip == null)
            {
                return;
            }

            // Only non-empty tooltips are copied, so a control with no primary tooltip keeps
            // whatever the secondary ToolTip already held for it.
            string tipStr = this.toolTip.GetToolTip(ctrl);
            if (!String.IsNullOrEmpty(tipStr))
            {
                this.otherTooltip.SetToolTip(ctrl, tipStr);
            }

            // Recurses depth-first through every child, so buttons nested in pnlConsole and
            // pnlButton are reached from the panel itself.
            foreach (Control child in ctrl.Controls)
            {
                SetOtherToolTip(child);
            }
        }

        /// <summary>
        /// 前のチャプタを取得します。
        /// </summary>
        /// <returns>前チャプタデータ。</returns>
        private ChapterData GetFrontChapter()
        {
            ChapterData chapterData = null;

            // Scans from the last chapter down to index 1 and, on a match with the current
            // chapter, takes the one before it. Example: list A, B, C with current B matches at i
            // = 1 and returns A; current A, or a list of fewer than two chapters, returns null.
            for (int i = this.ChapterDataList.Count - 1; i > 0; --i)
            {
                if (this.CurrentChapterData == this.ChapterDataList[i])
                {
                    chapterData = this.ChapterDataList[i - 1];
                }
            }
            
            return chapterData;
        }

        /// <summary>
        /// 後のチャプタを取得します。
        /// </summary>
        /// <returns>後チャプタデータ。</returns>
        private ChapterData GetBackChapter()
        {
            ChapterData chapterData = null;

            // Scans from index 0 up to the second-to-last chapter and, on a match, takes the one
            // after it. Example: list A, B, C with current B returns C; current C, or a list of
            // fewer than two chapters, returns null.
            for (int i = 0; i < this.ChapterDataList.Count - 1; ++i)
            {
                if (this.CurrentChapterData == this.ChapterDataList[i])
                {
                    chapterData = this.ChapterDataList[i + 1];
                }
            }
            
            return chapterData;
        }

        #endregion
    }
}
