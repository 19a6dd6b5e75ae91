/*
 * Wraps a DirectShow filter graph that plays one recorded clip through a Video Mixing Renderer 9
 * in windowless mode, drawn onto a host control. CreatePlayMovieFilter builds the graph. It
 * configures the renderer, hooks the control's paint, resize and move events and the
 * display-change event, then connects video and, if possible, audio. It refuses the graph when
 * video cannot be rendered or the white-list check fails, and finally reads the native source
 * rectangle, frame-step support, frame rate and duration. Playback calls drive IMediaControl with
 * polling retries, and seeks convert milliseconds into 100-nanosecond units; zoom, overlay,
 * brightness and snapshots go through the renderer's own interfaces, while checkAreaBottom links
 * SetZoom, resizing and the UpdateCheckAreaBottom event.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DirectShowLib;
using Microsoft.Win32;
using DataLibrary.Util;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// 動画の再生・静止画像の取得を提供します。
    /// </summary>
	public class PlayMovieFilter : IDisposable
	{
        #region 定数定義

        /// <summary>IMediaControl.GetStateでタイムアウトした時に返る値</summary>
        private const int VFW_S_STATE_INTERMEDIATE = 0x00040237;
        /// <summary>IMediaControl.GetStateでrunningでキューされていないときに返る値</summary>
        private const int VFW_S_CANT_CUE = 0x00040268;

        /// <summary>グラフ上でサンプル グラバー フィルターを表示する名前</summary>
        private const string FILTER_NAME_SAMPLE_GRABBER = "Sample Grabber";
        /// <summary>グラフ上でビデオ レンダラー フィルターを表示する名前</summary>
        private const string FILTER_NAME_VIDEO_RENDERER = "Video Mixing Renderer 9";
        /// <summary>グラフ上でオーディオ レンダラー フィルターを表示する名前</summary>
        private const string FILTER_NAME_AUDIO_RENDERER = "Audio Renderer";

        /// <summary>VMR-9で設定できる時間情報の倍数</summary>
        private const long TIME_FORMAT_COMVERT = 10000;
        #endregion

        #region フィールド宣言
        /// <summary>動画情報</summary>
        private ChapterData chapterData;
        /// <summary>描画キャンパス</summary>
        private Control parent;
        /// <summary>現在の動作ステータス</summary>
        private FilterState currentStatus;
        /// <summary>イベントを追加しているか</summary>
        private bool handlersAdded;
        /// <summary>元の動画のサイズ</summary>
        private DsRect srcRct;
        /// <summary>動画描画サイズ</summary>
        private Rectangle dispRct;
        /// <summary>ビデオ フレーム レート</summary>
        private int avgFrameRate;
        /// <summary>動画の総時間（mSec単位）</summary>
        private int duration;

        /// <summary>グラフの管理オブジェクト</summary>
        private IGraphBuilder graphBuilder;
        /// <summary>ホワイトリスト管理オブジェクト</summary>
        private WhiteListManager whiteListManager;
        /// <summary>メディアストリームの再生・停止などの制御を行うインターフェイスのオブジェクト</summary>
        private IMediaControl mediaControl;
        /// <summary>メディアストリーム再生中に発生するイベントを提供するインターフェイスのオブジェクト</summary>
        private IMediaEventEx mediaEventEx;
        /// <summary>メディアストリームの位置や持続時間を決めるオブジェクト</summary>
        private IMediaSeeking mediaSeeking;
        /// <summary>オーディオレベル、ボリュームなどのオーディオ プロパティを制御するオブジェクト</summary>
        private IBasicAudio basicAudio;
        /// <summary>フィルターオブジェクト</summary>
        private IBaseFilter vmr9;
        /// <summary>ビデオ表示の制御を行うオブジェクト</summary>
        private IVMRWindowlessControl9 windowlessCtrl;
        /// <summary>ビデオ画像にビットマップを重ねて描画するオブジェクト</summary>
        private IVMRMixerBitmap9 mixerBitmap;
        /// <summary>指定フレーム進める・戻すの機能を提供するオブジェクト</summary>
        private IVideoFrameStep frameStep;
        /// <summary>
        /// Height, in source video pixels, of a band at the bottom of the frame. SetZoom keeps
        /// zoomed views above it, and GetCheckAreaBottomRect reports how much of it is still on
        /// screen.
        /// </summary>
        private int checkAreaBottom;
        /// <summary>ビデオを更新処理を行うか</summary>
        private bool suspendUpdateVideo;
        #endregion// フィールド宣言

        #region プロパティ
        /// <summary>
        /// 動画情報取得
        /// </summary>
        public ChapterData ChapterData
        {
            get { return this.chapterData; }
        }

        /// <summary>
        /// 動画の総時間（mSec単位）を取得
        /// </summary>
        public int Duration
        {
            // Filled in CreatePlayMovieFilter from the graph's duration, converted from
            // 100-nanosecond units to milliseconds.
            get { return this.duration; }
        }

        /// <summary>
        /// 再生時間を取得（mSec単位）
        /// </summary>
        public int CurrentPosition
        {
            get
            {
                long pos;
                // Reads the graph position in 100-nanosecond units and divides by
                // TIME_FORMAT_COMVERT to get whole milliseconds, truncating: 12,345,678 becomes
                // 1234. Requires mediaSeeking to be set.
                this.mediaSeeking.GetCurrentPosition(out pos);
                return (int)(pos / TIME_FORMAT_COMVERT);
            }
        }

        /// <summary>
        /// メディアストリーム再生中に発生するイベントを提供するインターフェイスのオブジェクト
        /// </summary>
        public IMediaEventEx MediaEventEx
        {
            get { return this.mediaEventEx; }
        }

        /// <summary>
        /// 元の動画のサイズ
        /// </summary>
        public Size OriginalSize
        {
            // Comes from srcRct, which CreatePlayMovieFilter fills from the renderer's source
            // rectangle before any zoom is applied.
            get{ return this.srcRct.ToRectangle().Size; }
        }

        /// <summary>
        /// 動画描画サイズ 
        /// </summary>
        public Rectangle DispRct
        {
            get { return this.dispRct; }
        }

        /// <summary>
        /// ビデオ フレーム レート
        /// </summary>
        public int AvgFrameRate
        {
            // Scaled by 100: a value of 2997 means 29.97 frames per second.
            get { return this.avgFrameRate; }
        }

        /// <summary>
        /// 現在のステータス
        /// </summary>
        public FilterState CurrentStatus
        {
            // Holds what this class last commanded rather than a fresh read from the graph, so it
            // can differ from the graph's real state.
            get { return this.currentStatus; }
        }

        /// <summary>
        /// Write-only. Setting it immediately recomputes the visible band and raises
        /// UpdateCheckAreaBottom; it does not re-clamp the current zoom, which only happens on the
        /// next SetZoom call.
        /// </summary>
        public int CheckAreaBottom
        {
            set
            {
                this.checkAreaBottom = value;
                this.OnUpdateCheckAreaBottom();
            }
        }

        /// <summary>
        /// Write-only switch read by UpdateVideo; while it is true, UpdateVideo returns without
        /// reseeking.
        /// </summary>
        public bool SuspendUpdateVideo
        {
            set
            {
                this.suspendUpdateVideo = value;
            }
        }

        #endregion //プロパティ

        #region コンストラクタ
        /// <summary>
        /// 動画のフィルタグラフを作成し、描画キャンパスに表示する準備をする
        /// </summary>
        /// <param name="chapterData">動画情報</param>
        /// <param name="parent">描画キャンパス</param>
        public PlayMovieFilter(ChapterData chapterData, Control parent)
        {
            this.chapterData = chapterData;
            this.parent = parent;
            this.srcRct = new DsRect();

            FilterGraph filterGraph = new FilterGraph();
            this.graphBuilder = (IGraphBuilder)filterGraph;
            this.mediaControl = (IMediaControl)filterGraph;
            this.mediaEventEx = (IMediaEventEx)filterGraph;
            this.mediaSeeking = (IMediaSeeking)filterGraph;
            this.basicAudio = (IBasicAudio)filterGraph;
            this.vmr9 = (IBaseFilter)new VideoMixingRenderer9();
            this.whiteListManager = new WhiteListManager(this.vmr9);

            try
            {
                this.CreatePlayMovieFilter(chapterData.PathMp4);
            }
            catch
            {
                // 作成できなかったグラフの描画イベントを外す
                this.RemoveHandlers();
                throw;
            }
        }
        #endregion

        #region 解放
        /// <summary>
        /// 再生を停止してリソースを解放
        /// </summary>
        public void Dispose()
        {
            // The graph is stopped before the renderer and graph objects are released, and
            // currentStatus follows so CurrentStatus reads Stopped afterwards.
            if (this.mediaControl != null)
            {
                this.mediaControl.Stop();
                this.currentStatus = FilterState.Stopped;
            }

            // Unhooks the control and SystemEvents handlers; the static DisplaySettingsChanged
            // event would otherwise keep this object reachable.
            if (this.handlersAdded)
            {
                this.RemoveHandlers();
            }

            if (this.vmr9 != null)
            {
                // windowlessCtrl and mixerBitmap are casts of the same vmr9 object, so only vmr9
                // is released and the other two are just cleared.
                if (Marshal.IsComObject(this.vmr9)) Marshal.ReleaseComObject(this.vmr9);
                this.vmr9 = null;
                this.windowlessCtrl = null;
                this.mixerBitmap = null;
            }

            if (this.whiteListManager != null)
            {
                this.whiteListManager = null;
            }

            // These graph interfaces are only cleared here; graphBuilder below is the object
            // released through Marshal.ReleaseComObject.
            this.mediaEventEx = null;
            this.mediaSeeking = null;
            this.mediaControl = null;
            this.basicAudio = null;
            this.frameStep = null;

            if (this.graphBuilder != null)
            {
                if (Marshal.IsComObject(this.graphBuilder)) Marshal.ReleaseComObject(this.graphBuilder);
                this.graphBuilder = null;
                this.mediaControl = null;
            }

            // After disposal the ChapterData property reads null.
            this.chapterData = null;
            this.parent = null;
        }
        #endregion

        #region イベント
        /// <summary>
        /// 再生イベント
        /// </summary>
        public event System.EventHandler Played;
        /// <summary>
        /// The On* methods raise their event only when a handler is attached; PlayClip, PauseClip
        /// and StopClip call them only when isEvent is true.
        /// </summary>
        protected virtual void OnPlayed(System.EventArgs e)
        {
            if (this.Played != null)
            {
                this.Played(this, e);
            }
        }

        /// <summary>
        /// 一時停止イベント 
        /// </summary>
        public event System.EventHandler Paused;
        protected virtual void OnPaused(System.EventArgs e)
        {
            if (this.Paused != null)
            {
                this.Paused(this, e);
            }
        }

        /// <summary>
        /// 停止イベント
        /// </summary>
        public event System.EventHandler Stoped;
        protected virtual void OnStoped(System.EventArgs e)
        {
            if (this.Stoped != null)
            {
                this.Stoped(this, e);
            }
        }

        /// <summary>
        /// Carries the part of the displayed picture, in host control coordinates, that shows the
        /// reserved bottom band; an empty rectangle means none of it is visible.
        /// </summary>
        public delegate void UpdateCheckAreaBottomHandler(object sender, Rectangle dispCheckAreaBottom);
        public event UpdateCheckAreaBottomHandler UpdateCheckAreaBottom;
        protected virtual void OnUpdateCheckAreaBottom()
        {
            // The rectangle is computed even when nobody listens, so this needs windowlessCtrl. It
            // is raised by the CheckAreaBottom setter, by resize or move of the host, and by
            // SetZoom.
            Rectangle checkAreaBottom = this.GetCheckAreaBottomRect();

            if (this.UpdateCheckAreaBottom != null)
            {
                this.UpdateCheckAreaBottom(this, checkAreaBottom);
            }
        }

        #endregion

        #region メソッド
        /// <summary>
        /// パネルの描画イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">発生したイベント引数</param>
        private void ParentControl_Paint(object sender, PaintEventArgs e)
        {
            // In windowless mode the renderer has no window of its own, so each paint of the host
            // asks it to repaint onto the control's device context. Paints from other senders are
            // ignored.
            if (this.windowlessCtrl != null && sender.Equals(this.parent))
            {
                IntPtr hdc = e.Graphics.GetHdc();
                // Repaint errors are swallowed so a failed frame does not break the control's
                // paint, and the finally block always gives the device context back to Graphics.
                try
                {
                    this.windowlessCtrl.RepaintVideo(this.parent.Handle, hdc);
                }
                catch
                {
                }
                finally
                { 
                    e.Graphics.ReleaseHdc(hdc);
                }
            }
        }

        /// <summary>
        /// パネルのリサイズ／移動時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">発生したイベント引数</param>
        private void ParentControl_ResizeMove(object sender, EventArgs e)
        {
            if (this.windowlessCtrl != null)
            {
                // A null source keeps the current source rectangle, and so any zoom; only the
                // destination follows the control's new client area.
                this.windowlessCtrl.SetVideoPosition(null, DsRect.FromRectangle(this.parent.ClientRectangle));

                // 新しく描画する矩形を作る
                int width, height, AsprctRatioX, AsprctRatioY;
                // Only the aspect ratio outputs are used; the native width and height are
                // discarded.
                DsError.ThrowExceptionForHR(this.windowlessCtrl.GetNativeVideoSize(out width, out height, out AsprctRatioX, out AsprctRatioY));

                // Fits the aspect ratio inside the control, letterboxed and centred. For an 800 by
                // 600 panel and a 16:9 ratio, zoom = min(800/16, 600/9) = 50, giving 800 by 450 at
                // X 0, Y 75. dispRct therefore holds where the picture lands in the control, which
                // GetCheckAreaBottomRect relies on.
                double zoom = Math.Min(((double)this.parent.Width / (double)AsprctRatioX), ((double)this.parent.Height / (double)AsprctRatioY));    // アスペクト比に合わせたコントロールとの割合
                int displayWidth = (int)((AsprctRatioX) * zoom);
                int displayHeight = (int)((AsprctRatioY) * zoom);


                this.dispRct.Width = displayWidth;
                this.dispRct.Height = displayHeight;
                this.dispRct.X = (this.parent.Width - displayWidth) / 2;
                this.dispRct.Y = (this.parent.Height - displayHeight) / 2;

                // The visible band depends on dispRct, so it is re-reported after every resize or
                // move.
                this.OnUpdateCheckAreaBottom();
            }

            // CreatePlayMovieFilter calls this with a null sender to set up dispRct, and in that
            // case no refresh happens.
            if (sender is Control)
            {
                ((Control)sender).Refresh();
            }
        }

        /// <summary>
        /// 画面設定の変更イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">発生したイベント引数</param>
        private void SystemEvents_DisplaySettingsChanged(object sender, System.EventArgs e)
        {
            if (this.windowlessCtrl != null)
            {
                // Lets the renderer adapt to a changed display mode or resolution.
                this.windowlessCtrl.DisplayModeChanged();
            }
        }

        /// <summary>
        /// 再生するチャプター指定。実際に動画再生は行われない
        /// </summary >
        /// <param name="pos">チャプター内の再生時間（mSec）</param >
        public void SetPositions(int pos)
        {
            // Milliseconds times TIME_FORMAT_COMVERT gives 100-nanosecond units. The int is
            // promoted to long, so large positions don't overflow: 90,000 ms becomes 900,000,000.
            DsLong fileDuration = new DsLong(pos * TIME_FORMAT_COMVERT);

            // Returns silently when the graph has not been built.
            if (this.mediaControl == null || this.mediaSeeking == null)
            {
                return;
            }

            // Seeks the start position only; the stop position is left as it was.
            mediaSeeking.SetPositions(fileDuration, AMSeekingSeekingFlags.AbsolutePositioning, null, AMSeekingSeekingFlags.NoPositioning);

            // After the first seek, this polls up to five times. Non-zero results other than the
            // intermediate code, including VFW_S_CANT_CUE, retry. A settled non-paused graph ends
            // the loop, while a paused or still-changing graph gets the same seek issued once more
            // and the loop ends.
            for (int retry = 0; retry < 5; retry++)
            {
                // Compares whole milliseconds from CurrentPosition with pos; if the graph already
                // reports a different position, the loop stops without further seeks.
                if (pos != this.CurrentPosition)
                {
                    // 指定した時間以外になっていたら終了
                    break;
                }

                FilterState state;
                // Waits at most 10 ms for the state; 0 means the state was obtained and is
                // settled.
                int cnt = mediaControl.GetState(10, out state);
                if (cnt == VFW_S_CANT_CUE || //キューされていない
                    (cnt != 0 && cnt != VFW_S_STATE_INTERMEDIATE))
                {
                    continue;   //移行中
                }
                else if (cnt == 0 && state != FilterState.Paused)
                {
                    break;      //一時停止中ではない
                }
                
                //PAUSEED から　再生する時間を　直接設定する時と　フリーズさせる条件を避ける
                mediaSeeking.SetPositions(fileDuration, AMSeekingSeekingFlags.AbsolutePositioning, null, AMSeekingSeekingFlags.NoPositioning);
                break;
            }
        }

        /// <summary>
        /// 再生開始
        /// </summary >
        /// <param name="isEvent">ボタンからのイベントの時、通常の呼び出し時</param >
        public void PlayClip(bool isEvent)
        {
            // Returns without raising Played when no graph has been built.
            if (this.mediaControl == null)
            {
                return;
            }

            bool isSuccess = false;

            // 再生待ち
            for (int retryPos = 0; retryPos < 4; retryPos++)
            {
                // Up to four attempts. Each waits about 100 ms for a settled state; if it isn't
                // Running, Run is issued and the state is read again. A null state, meaning it
                // never settled in time, counts as a failed attempt.
                FilterState? state = this.WaitStatusChanging(100);
                if (state.HasValue == true && state.Value != FilterState.Running)
                {
                    // PAUSED or STOPPED状態
                    this.mediaControl.Run();
                    state = WaitStatusChanging(100);
                }

                if (state.HasValue == true && state.Value == FilterState.Running)
                {
                    // Only here is currentStatus set to Running, and Played is raised only for
                    // isEvent callers.
                    isSuccess = true;
                    this.currentStatus = FilterState.Running;
                    if (isEvent)
                    {
                        this.OnPlayed(new System.EventArgs());
                    }

                    break;
                }
            }

            // If no attempt reached Running, the graph is paused and currentStatus is set to
            // Paused; no event is raised.
            if (isSuccess == false)
            {
                this.mediaControl.Pause();
                this.currentStatus = FilterState.Paused;
            }
        }

        /// <summary>
        /// 再生を一時停止
        /// </summary >
        /// <param name="isEvent">ボタンからのイベントの時、通常の呼び出し時</param >
        public void PauseClip(bool isEvent)
        {
            if (this.mediaControl == null)
            {
                return;
            }

            // Same pattern as PlayClip, with five attempts toward Paused. If none succeeds,
            // neither currentStatus nor any event changes, and the graph stays as the last call
            // left it.
            for (int retryPos = 0; retryPos < 5; retryPos++)
            {
                FilterState? state = this.WaitStatusChanging(100);
                if (state.HasValue == true && state.Value != FilterState.Paused)
                {
                    // RUNNING or STOPPED状態
                    this.mediaControl.Pause();
                    state = WaitStatusChanging(100);
                }

                if (state.HasValue == true && state.Value == FilterState.Paused)
                {
                    this.currentStatus = FilterState.Paused;

                    if (isEvent)
                    {
                        this.OnPaused(new System.EventArgs());
                    }
                    return;
                }
            }

        }

        /// <summary>
        /// 再生を停止(選択時間の最初)
        /// </summary >
        /// <param name="isEvent">ボタンからのイベントの時、通常の呼び出し時</param >
        public void StopClip(bool isEvent)
        {
            // Stops at the start of the clip, position 0.
            this.StopClip(0, isEvent);
        }

        /// <summary>
        /// 再生を停止 
        /// </summary >
        /// <param name="pos">チャプター内の再生時間（mSec）</param >
        /// <param name="isEvent">ボタンからのイベントの時、通常の呼び出し時</param >
        public void StopClip(int pos, bool isEvent)
        {
            // Converted as in SetPositions: pos milliseconds times TIME_FORMAT_COMVERT.
            DsLong filePos = new DsLong(pos * TIME_FORMAT_COMVERT);

            if (this.mediaControl == null || this.mediaSeeking == null)
            {
                return;
            }

            // The seek happens before the state change, so the graph lands at pos in both
            // branches.
            mediaSeeking.SetPositions(filePos, AMSeekingSeekingFlags.AbsolutePositioning, null, AMSeekingSeekingFlags.NoPositioning);
            //固まらないようにするため　停止
            //再生が終了した時にフレームで固まる場合があり　Pauseの時はたまに　動くときが多い
            //一番最初に再生位置を更新するとLOGOフィルタリングが停止する
            if (isEvent)
            {
                // For button-driven stops the graph is only paused at pos, yet currentStatus
                // becomes Stopped either way. The graph's own state and CurrentStatus can
                // therefore differ after a button stop.
                mediaControl.Pause();
                this.OnStoped(new System.EventArgs());
            }
            else
            {
                mediaControl.Stop();
            }
            this.currentStatus = FilterState.Stopped;
        }

        /// <summary>
        /// 音量変更
        /// </summary >
        /// <param name="volume">音量（デシベル）</param >
        public void SetVolume(int volume)
        {
            // Passes the value straight to IBasicAudio, whose volume is in hundredths of a
            // decibel, from -10000 (silent) to 0 (full). Requires basicAudio to be set.
            this.basicAudio.put_Volume(volume);
        }

        /// <summary>
        /// 静止画像取得
        /// </summary >
        /// <returns>静止画像</returns>
        public Bitmap GetSnapImage()
        {
            // Returns null when there is no renderer or the renderer hands back no buffer; a
            // failing HRESULT throws after the buffer is freed.
            Bitmap snap = null;
            if (this.windowlessCtrl != null)
            {
                IntPtr buffer = IntPtr.Zero;
                try
                {
                    // フレーム単位でキャプチャーしてビットマップ作成
                    DsError.ThrowExceptionForHR(windowlessCtrl.GetCurrentImage(out buffer));
                    // GetCurrentImage returns a packed DIB, a header followed by pixel data, in
                    // COM-allocated memory that the finally block frees in every case.
                    if (buffer != IntPtr.Zero)
                    {
                        // DIBを生成
                        BitmapInfoHeader bmiHeader2 = new BitmapInfoHeader();
                        // The header gives width, height and bit depth. Row stride is bytes per
                        // pixel times width, so a 32-bit frame 1280 pixels wide gives 4 × 1280 =
                        // 5120 bytes per row; the pixel pointer is a fixed offset into the same
                        // buffer. DIB rows run bottom-up, so the picture is then flipped
                        // vertically, since Rotate180FlipX equals a vertical flip.
                        Marshal.PtrToStructure(buffer, bmiHeader2);

                        //これが無いからラインを切ると楕円になっていた
                        // The DIB's fourth byte is not alpha (VMR-9 leaves it 0), and the buffer is
                        // freed below, so the picture is copied out of it.
                        using (Bitmap dib = new Bitmap(bmiHeader2.Width, bmiHeader2.Height
                            , (bmiHeader2.BitCount / 8) * bmiHeader2.Width
                            , PixelFormat.Format32bppRgb
                            , new System.IntPtr(buffer.ToInt64() + 40)
                            ))
                        {
                            //DIBは上下が逆
                            dib.RotateFlip(RotateFlipType.Rotate180FlipX);
                            snap = new Bitmap(dib);
                        }
                    }
                }
                finally
                {
                    // Runs even when GetCurrentImage throws; freeing IntPtr.Zero does nothing.
                    Marshal.FreeCoTaskMem(buffer);
                }
            }

            return snap;
        }

        /// <summary>
        /// 明るさ調整の可否
        /// </summary >
        /// <returns>true:可</returns>
        public bool IsBrightnessSupport()
        {
            // Asks the VMR9 mixer for stream 0's ProcAmp settings; the returned flags say which
            // properties can be adjusted. Any error, including a failed cast, is logged and
            // treated as not supported.
            bool isBrightnessSupport = false;
            if (this.vmr9 != null)
            {
                try
                {
                    IVMRMixerControl9 pmixer = (IVMRMixerControl9)vmr9;
                    VMR9ProcAmpControl pProcAmp = new VMR9ProcAmpControl();
                    // The size field is filled before the call, as the VMR9 ProcAmp structures
                    // require.
                    pProcAmp.dwSize = Marshal.SizeOf(pProcAmp);
                    pProcAmp.dwFlags = 0;
                    DsError.ThrowExceptionForHR(pmixer.GetProcAmpControl(0, ref pProcAmp));
                    if ((pProcAmp.dwFlags & VMR9ProcAmpControlFlags.Brightness) != 0)
                    {
                        isBrightnessSupport = true;
                    }
                }
                catch (Exception ex)
                {
                    new Loggers().Debug(ex);
                }
            }
            return isBrightnessSupport;
        }

        /// <summary>
        /// 明るさ調整
        /// </summary >
        /// <param name="value">明るさ値</param >
        public void SetBrightness(int value)
        {
            // Support is checked twice: through IsBrightnessSupport, then again from the flags
            // read here. Both return quietly when brightness can't be changed.
            if (this.IsBrightnessSupport() == false)
            {
                return;
            }
            if (this.vmr9 == null)
            {
                return;
            }
            IVMRMixerControl9 pmixer = (IVMRMixerControl9)vmr9;
            VMR9ProcAmpControl pProcAmp = new VMR9ProcAmpControl();
            VMR9ProcAmpControlRange pRange = new VMR9ProcAmpControlRange();

            pProcAmp.dwSize = Marshal.SizeOf(pProcAmp);
            pProcAmp.dwFlags = 0;
            DsError.ThrowExceptionForHR(pmixer.GetProcAmpControl(0, ref pProcAmp));

            if ((pProcAmp.dwFlags & VMR9ProcAmpControlFlags.Brightness) == 0)
            {
                //変更サポート無し
                return;
            }
            pRange.dwProperty = VMR9ProcAmpControlFlags.Brightness;
            pRange.dwSize = Marshal.SizeOf(pRange);
            // Reads the brightness range so the -100 to 100 input can be mapped onto it.
            DsError.ThrowExceptionForHR(pmixer.GetProcAmpControlRange(0, ref pRange));


            // 0 selects the default. Negative values scale toward MinValue and positive values
            // toward MaxValue, with inputs clamped to ±100. For a range of Min 0, Default 50, Max
            // 100, value -40 gives 50 + 50 × -40 / 100 = 30, and value 250 gives 50 + 50 × 100 /
            // 100 = 100.
            if (value == 0)
            {
                pProcAmp.Brightness = pRange.DefaultValue;
            }
            else if (value < 0)
            {
                float diff = pRange.DefaultValue - pRange.MinValue;
                pProcAmp.Brightness = pRange.DefaultValue + (diff * Math.Max(value, -100) / 100);
            }
            else
            {
                float diff = pRange.MaxValue - pRange.DefaultValue;
                pProcAmp.Brightness = pRange.DefaultValue + (diff * Math.Min(value, 100) / 100);
            }

            pProcAmp.dwSize = Marshal.SizeOf(pProcAmp);
            // The structure read by GetProcAmpControl is sent back with only Brightness changed,
            // so the other ProcAmp values keep their current settings.
            pmixer.SetProcAmpControl(0, ref pProcAmp);
        }

        /// <summary>
        /// ビデオ上に重ねて描画するビットマップをセット 
        /// </summary>
        /// <param name="bmp">null:重ねて表示する画像を消去</param>
        /// <param name="clrSrcKey">透明にする色</param>
        /// <param name="alpha">透過率</param>
        public void SetAlphaBitmap(Bitmap bmp, Color clrSrcKey, float alpha)
        {
            // A non-null bitmap is handed to the mixer through a memory DC; null clears the
            // overlay.
            if (bmp != null)
            {
                using (Graphics graph = Graphics.FromImage(bmp))
                {
                    IntPtr graphHDC = IntPtr.Zero;
                    IntPtr shadowDC = IntPtr.Zero;
                    IntPtr hBmp = IntPtr.Zero;
                    try
                    {
                        graphHDC = graph.GetHdc();
                        // The memory DC is made compatible with the bitmap's Graphics DC, and the
                        // GDI copy of the bitmap is selected into it, because the hDC flag makes
                        // the mixer read pixels from alphaBmp.hdc.
                        shadowDC = NativeMethodes.CreateCompatibleDC(graphHDC);
                        hBmp = bmp.GetHbitmap();
                        NativeMethodes.SelectObject(shadowDC, hBmp);
                        VMR9AlphaBitmap alphaBmp = new VMR9AlphaBitmap();
                        alphaBmp.dwFlags =      //ビットマップ
                              VMR9AlphaBitmapFlags.FilterMode |
                              VMR9AlphaBitmapFlags.SrcColorKey |
                              VMR9AlphaBitmapFlags.hDC;
                        alphaBmp.hdc = shadowDC;
                        // The whole bitmap is the source, and rDest spans the full frame in
                        // normalized 0 to 1 coordinates, so the overlay is stretched over the
                        // entire video; pixels of clrSrcKey are drawn transparent.
                        alphaBmp.rSrc = new DsRect(0, 0, bmp.Size.Width, bmp.Size.Height);
                        // 描画する範囲
                        alphaBmp.rDest = new NormalizedRect(0, 0, 1, 1);
                        //透明にする色
                        alphaBmp.clrSrcKey = ColorTranslator.ToWin32(clrSrcKey);
                        //フィルタリングモード
                        alphaBmp.dwFilterMode = VMRMixerPrefs.PointFiltering;
                        //透過率 　0:透明(非表示)　1.0:不透明
                        alphaBmp.fAlpha = alpha;
                        // Any failure in this block is swallowed, and the caller gets no error.
                        DsError.ThrowExceptionForHR(this.mixerBitmap.SetAlphaBitmap(ref alphaBmp));
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Every GDI handle created above is freed here whether or not the call
                        // succeeded. The memory DC goes first, so the bitmap is no longer
                        // selected into it when it is deleted.
                        if (shadowDC != IntPtr.Zero)
                        {
                            NativeMethodes.DeleteDC(shadowDC);
                        }
                        if (hBmp != IntPtr.Zero)
                        {
                            NativeMethodes.DeleteObject(hBmp);
                        }
                        if (graphHDC != IntPtr.Zero)
                        {
                            graph.ReleaseHdc(graphHDC);
                        }
                    }
                }
            }
            else
            {
                // Clearing uses only the Disable flag. Unlike the set path, a failure here throws.
                VMR9AlphaBitmap alphaBmp = new VMR9AlphaBitmap();
                alphaBmp.dwFlags =      //ビットマップクリア
                      VMR9AlphaBitmapFlags.Disable;
                DsError.ThrowExceptionForHR(this.mixerBitmap.SetAlphaBitmap(ref alphaBmp));
            }
        }

        /// <summary>
        /// ズーム表示設定 
        /// </summary>
        /// <param name="centerPos">ズーム表示の中心位置（元の動画表示に対して0.0～1.0）</param>
        /// <param name="scale">ズーム率</param>
        public void SetZoom(PointF centerPos, double scale)
        {
            // Scales below 1 are raised to 1, which restores the full source rectangle.
            double setScale = Math.Max(scale, 1.0d);

            if (setScale > 1)
            {
                // Works in source pixels: centerPos picks a point as a fraction of the source
                // size, and a window of size source / scale is centred on it. For 1280 by 720 at
                // centre (0.5, 0.5) and scale 2, the window is 640 by 360 at (320, 180).
                Rectangle destRect = this.srcRct.ToRectangle();
                // 現在の位置、大きさを計算
                int nowZoomX = (int)(destRect.Width * centerPos.X);
                int nowZoomY = (int)(destRect.Height * centerPos.Y);

                int zoomWidth = (int)(destRect.Width / setScale);
                int zoomHeight = (int)(destRect.Height / setScale);

                int zoomX = nowZoomX - zoomWidth / 2;
                int zoomY = nowZoomY - zoomHeight / 2;

                // 画面サイズ内におさまるように調整
                zoomX = Math.Min(Math.Max(zoomX, destRect.Left), destRect.Right - zoomWidth);
                // Clamping keeps the window inside the source and, vertically, above the reserved
                // band; Min is applied last, so the upper limit wins if the two bounds conflict.
                // With checkAreaBottom 40 and centre Y 1.0, zoomY would be 720 − 180 = 540 but is
                // clamped to 720 − 360 − 40 = 320, so rows 680 to 719 stay out of view.
                zoomY = Math.Min(Math.Max(zoomY, destRect.Top), destRect.Bottom - zoomHeight - checkAreaBottom);

                // Only the source rectangle changes; the destination stays the control's client
                // area, and LetterBox mode keeps the aspect ratio.
                this.windowlessCtrl.SetVideoPosition(DsRect.FromRectangle(new Rectangle(zoomX, zoomY, zoomWidth, zoomHeight)), DsRect.FromRectangle(this.parent.ClientRectangle));
            }
            else
            {
                // 元の大きさに
                this.windowlessCtrl.SetVideoPosition(this.srcRct, DsRect.FromRectangle(this.parent.ClientRectangle));
            }

            // Re-reports the band after any zoom change. When zoomed, the clamp leaves the bottom
            // at or above the band, so the event carries an empty rectangle.
            this.OnUpdateCheckAreaBottom();
        }

        /// <summary>
        /// Re-seeks to the current position so a stopped or paused graph redraws its current frame;
        /// a running graph is left alone. Works on local copies of the two interfaces, and returns
        /// early when either is missing, when updates are suspended, or when the state doesn't
        /// settle within 1 ms.
        /// </summary>
        public void UpdateVideo()
        {
            IMediaControl vmediaControl = this.mediaControl;
            IMediaSeeking vmediaSeek = this.mediaSeeking;

            if (vmediaControl == null || vmediaSeek == null)
            {
                return;
            }
            if (this.suspendUpdateVideo)
            {
                //更新抑制
                return;
            }

            FilterState state;
            int cnt = vmediaControl.GetState(1, out state);
            if (cnt != 0)
            {
                //更新の必要無し
                return;
            }

            long currPTS;
            vmediaSeek.GetCurrentPosition(out currPTS);

            switch (state)
            {
                case FilterState.Stopped:
                    {
                        // For a stopped graph, the seek is followed by StopWhenReady, which cues
                        // data so the frame at that position is shown before the graph stops.
                        vmediaSeek.SetPositions(currPTS   //DS_TIME
                                                , AMSeekingSeekingFlags.AbsolutePositioning    //絶対位置指定
                                                , null                      //開始点も終点も変えない
                                                , AMSeekingSeekingFlags.NoPositioning);
                        vmediaControl.StopWhenReady();     //終点で表示停止
                    }
                    break;
                case FilterState.Paused:
                    {
                        // A paused graph only needs the seek to show the frame again.
                        vmediaSeek.SetPositions(currPTS   //DS_TIME
                         , AMSeekingSeekingFlags.AbsolutePositioning    //絶対位置指定
                         , null                      //開始点も終点も変えない
                         , AMSeekingSeekingFlags.NoPositioning);
                    }
                    break;
            }
        }

        /// <summary>
        /// フレームを指定数分進める
        /// </summary>
        /// <param name="nCnt">進めるフレーム数</param>
        public void StepOneFrame(int nCnt)
        {
            // No-op when GetFrameStepInterface found stepping unsupported. Step is asynchronous
            // and returns before the frames have been shown.
            if (this.frameStep != null)
            {
                this.frameStep.Step(nCnt, null);          //指定フレーム進める
            }
        }

        /// <summary>
        /// 再生速度を設定
        /// </summary>
        /// <param name="rate">再生速度の倍数</param>
        public void SetRate(double rate)
        {
            // Reads the current rate first and sets it only when it differs, so repeated calls
            // with the same rate cause no graph change.
            if (this.mediaSeeking != null)
            {
                //	再生速度取得
                double dbRate;
                mediaSeeking.GetRate(out dbRate);
                //	指定速度と一致でなければ速度設定
                if (dbRate != rate)
                {
                    mediaSeeking.SetRate(rate);
                }
            }
        }

        /// <summary>
        /// 状態変化待ち
        /// </summary>
        /// <param name="msTimeout">ステータス取得のタイムアウト時間</param>
        /// <returns>FilterStateの状態値 取得できなかった場合はnullを返す</returns>
        public FilterState? WaitStatusChanging(int msTimeout)
        {
            // Returns the first settled state, or null if none arrives before msTimeout. Each
            // GetState call can block up to 100 ms, so the call may run somewhat past msTimeout.
            // Requires mediaControl to be set, which PlayClip and PauseClip check beforehand.
            FilterState? filterState = null;
            int firstSystemTick = Environment.TickCount;
            
            //タイムアウトが考慮されていないので　元の状態から　指定時間経過で抜ける
            while ((Environment.TickCount - firstSystemTick) < msTimeout)
            {
                FilterState state;
                // Only 0 counts; VFW_S_STATE_INTERMEDIATE and VFW_S_CANT_CUE keep the loop polling
                // until the time runs out.
                int result = mediaControl.GetState(100, out state);
                if (result == 0)
                {
                    filterState = state;
                    break;
                }
                //IntermediateState:移行中は実行失敗。タイムアウトに到達しない場合など
            }
            return filterState;
        }

        /// <summary>
        /// ビデオ再生の初期化
        /// </summary >
        /// <param name="fileName">ビデオファイル名称</param >
        private void CreatePlayMovieFilter(string fileName)
        {
            //フィルタグラフマネージャから動画再生用のオブジェクトを取得 
            this.ConfigureVMR9InWindowlessMode();
            // Relies on vmr9, graphBuilder, parent, whiteListManager, mediaSeeking and chapterData
            // being set already. The renderer was put into windowless mode just above, before it
            // joins the graph; the capture graph builder serves only as a helper to connect pins
            // inside graphBuilder.
            ICaptureGraphBuilder2 capGraph = new CaptureGraphBuilder2() as ICaptureGraphBuilder2;
            DsError.ThrowExceptionForHR(capGraph.SetFiltergraph(this.graphBuilder));

            // グラフビルダーに再生ファイルを設定 
            IBaseFilter sourceFilter = null;
            // The file name doubles as the source filter's name in the graph.
            DsError.ThrowExceptionForHR(this.graphBuilder.AddSourceFilter(fileName, fileName, out sourceFilter));

            // ビデオ レンダラのフィルタをグラフに追加
            IBaseFilter renderer = (IBaseFilter)this.vmr9;
            DsError.ThrowExceptionForHR(this.graphBuilder.AddFilter(renderer, FILTER_NAME_VIDEO_RENDERER));

            //オーディオレンダラを追加
            IBaseFilter rendererA = null;
            try
            {
                // Audio is optional: if the DirectSound renderer can't be created or added, the
                // error is swallowed and the clip plays silent.
                rendererA = (IBaseFilter)new DSoundRender();
                DsError.ThrowExceptionForHR(this.graphBuilder.AddFilter(rendererA, FILTER_NAME_AUDIO_RENDERER));
            }
            catch 
            {
            }

            //ビデオファイルから直結で繋がる場合は失敗する
            //映像出力を追加
            if (capGraph.RenderStream(null, MediaType.Stream, sourceFilter, null, renderer) != 0 || whiteListManager.CheckResult == false)
            {
                //使用許可済みのVMR9が無い
                SportsDriveRecorder.Properties.Settings.Default.axInstalled = false;
                // Video is mandatory: a non-zero RenderStream result or a failed white-list check
                // clears the axInstalled setting and throws FilterNotFoundException.
                throw new SportsDriveRecorder.Interface.FilterNotFoundException("ホワイトリストで使用を許可されたビデオフィルターが見つかりません。");
            }

            //音声出力を追加
            try
            {
                // Audio connection errors are swallowed too.
                if (rendererA != null)
                {
                    DsError.ThrowExceptionForHR(capGraph.RenderStream(null, MediaType.Audio, sourceFilter, null, rendererA));
                }
            }
            catch
            {
            }

            // A renderer whose first input pin stayed unconnected is removed, so the graph keeps
            // only renderers that received a stream.
            IPin aPin = DsFindPin.ByConnectionStatus(renderer, PinConnectedStatus.Unconnected, 0);
            if (aPin != null)
            {
                if (Marshal.IsComObject(aPin)) Marshal.ReleaseComObject(aPin);
                this.graphBuilder.RemoveFilter(renderer);
            }
            aPin = DsFindPin.ByConnectionStatus(rendererA, PinConnectedStatus.Unconnected, 0);
            if (aPin != null)
            {
                if (Marshal.IsComObject(aPin)) Marshal.ReleaseComObject(aPin);
                this.graphBuilder.RemoveFilter(rendererA);
            }

            
            //アルファ付きBITMAP描画用の設定
            this.mixerBitmap = (IVMRMixerBitmap9)vmr9;

            // Reads the source rectangle into srcRct right after connection and before any zoom,
            // so it holds the full native frame that SetZoom and OriginalSize use.
            DsError.ThrowExceptionForHR(this.windowlessCtrl.GetVideoPosition(this.srcRct, new DsRect()));
            //フレーム送りのインターフェイスを取得
            GetFrameStepInterface();

            // Computes dispRct and reports the bottom band once at start-up; the null sender skips
            // the control refresh.
            ParentControl_ResizeMove(null, null);

            //ビデオ フレーム レートを取得
            aPin = DsFindPin.ByConnectionStatus(renderer, PinConnectedStatus.Connected, 0);
            // The frame rate comes from the connected renderer pin's media type, whose format
            // block may be VideoInfoHeader or VideoInfoHeader2.
            if (aPin != null)
            {
                long timePerFrame = 0;
                AMMediaType mediaType = new AMMediaType();
                //IPinから接続されているメディアタイプ(入力ファイルと実際のデコード後データのフォーマット)を取得する
                aPin.ConnectionMediaType(mediaType);
                if (mediaType.formatType == FormatType.VideoInfo)
                {
                    VideoInfoHeader videoInfo = new VideoInfoHeader();
                    Marshal.PtrToStructure(mediaType.formatPtr, videoInfo);
                    timePerFrame = videoInfo.AvgTimePerFrame;
                }
                else if (mediaType.formatType == FormatType.VideoInfo2)
                {
                    VideoInfoHeader2 videoInfo = new VideoInfoHeader2();
                    Marshal.PtrToStructure(mediaType.formatPtr, videoInfo);
                    timePerFrame = videoInfo.AvgTimePerFrame;
                }
                // avgFrameRate is frames per second times 100. AvgTimePerFrame is in
                // 100-nanosecond units, so 333,667 gives 0.0333667 s, about 29.97 fps, stored as
                // 2997.
                if (timePerFrame > 0)
                {
                    //時刻表示の単位（1秒辺り）
                    double timePerFrameCnv = timePerFrame / 10000000.0;  //sec単位
                    this.avgFrameRate = (int)((1.0 / timePerFrameCnv) * 100);
                }
            }

            // Falls back to the recorded frame rate from chapterData when the media type gave
            // none, using the same ×100 scaling.
            if (this.avgFrameRate == 0)
            {
                this.avgFrameRate = (int)(this.chapterData.GetPictureData(true).Video.RecModeFps * 100);
            }

            //総時間取得
            Int64 vmrDuration;
            // Duration arrives in 100-nanosecond units and is stored in milliseconds.
            mediaSeeking.GetDuration(out vmrDuration);
            this.duration = (int)(vmrDuration / TIME_FORMAT_COMVERT);
        }

        /// <summary>
        /// ビデオ再生で必要なVMR-9のオブジェクトを取得して初期化 
        /// </summary >
        private void ConfigureVMR9InWindowlessMode()
        {
            // The stream count and windowless mode are set before the renderer is connected. The
            // clipping window and LetterBox aspect mode then tie it to the host control, and the
            // handlers are hooked last.
            IVMRFilterConfig9 filterConfig = (IVMRFilterConfig9)this.vmr9;
            //ビデオレンダラのストリーム数を設定
            DsError.ThrowExceptionForHR(filterConfig.SetNumberOfStreams(1));
            //ビデオレンダラの表示モードを設定
            DsError.ThrowExceptionForHR(filterConfig.SetRenderingMode(VMR9Mode.Windowless));
            //ビデオレンダラにウィンドウレスコントロールを取得
            this.windowlessCtrl = (IVMRWindowlessControl9)this.vmr9;
            //ビデオレンダラに関連付けるウィンドウ設定
            DsError.ThrowExceptionForHR(this.windowlessCtrl.SetVideoClippingWindow(this.parent.Handle));
            //ビデオレンダラに比率を変えずに描画するモードを設定
            DsError.ThrowExceptionForHR(this.windowlessCtrl.SetAspectRatioMode(VMR9AspectRatioMode.LetterBox));
            // 必要なイベントを追加
            this.AddHandlers();
        }

        /// <summary>
        /// フレーム送りのインターフェイスを取得
        /// </summary >
        /// <returns>成否</returns>
        private bool GetFrameStepInterface()
        {
            IVideoFrameStep frameStep = null;

            // The frame-step interface is taken from the graph manager itself; CanStep(0, null)
            // returning 0 means single-frame steps are possible.
            frameStep = (IVideoFrameStep)this.graphBuilder;

            // IVideoFrameStepのCanStepメソッドはステップの実行可能性を返します
            // 可能であった場合はS_OK(0)を返します
            if (frameStep.CanStep(0, null) == 0)
            {
                // ステップが実行可能なフィルタであることを記憶する
                this.frameStep = frameStep;
                return true;
            }
            else
            {
                // Without stepping support frameStep stays null, which turns StepOneFrame into a
                // no-op.
                this.frameStep = null;
                return false;
            }
        }

        /// <summary>
        /// イベント追加 
        /// </summary >
        private void AddHandlers()
        {
            // イベントを追加
            //再描画
            this.parent.Paint += new PaintEventHandler(this.ParentControl_Paint);
            //リサイズ・移動イベントを追加
            this.parent.Resize += new EventHandler(this.ParentControl_ResizeMove);
            this.parent.Move += new EventHandler(this.ParentControl_ResizeMove);
            //システム解像度変更
            SystemEvents.DisplaySettingsChanged += new EventHandler(this.SystemEvents_DisplaySettingsChanged);
            // Records the subscription so Dispose and RemoveHandlers unhook only once.
            this.handlersAdded = true;
        }

        /// <summary>
        /// イベント削除 
        /// </summary >
        private void RemoveHandlers()
        {
            // イベントを削除
            if (this.handlersAdded)
            {
                // Cleared first so a second call does nothing. Removing with new delegate
                // instances works because delegates compare by target and method.
                this.handlersAdded = false;
                //再描画
                this.parent.Paint -= new PaintEventHandler(this.ParentControl_Paint);
                //リサイズ・移動イベントを削除
                this.parent.Resize -= new EventHandler(this.ParentControl_ResizeMove);
                this.parent.Move -= new EventHandler(this.ParentControl_ResizeMove);
                //システム解像度変更
                SystemEvents.DisplaySettingsChanged -= new EventHandler(this.SystemEvents_DisplaySettingsChanged);
            }
        }

        /// <summary>
        /// パネルの動画描画チェック範囲取得
        /// </summary >
        /// <returns>チェック範囲</returns>
        private Rectangle GetCheckAreaBottomRect()
        {
            // Returns an empty rectangle unless part of the reserved band is shown.
            Rectangle result = new Rectangle();
            DsRect checkRct = new DsRect();
            //設定されているズーム中の動画表示位置
            windowlessCtrl.GetVideoPosition(checkRct, new DsRect());
            // videoRct is the current source rectangle, so it already reflects any zoom.
            Rectangle videoRct = checkRct.ToRectangle();

            //足りなく見える。原因不明
            float sa = videoRct.Bottom - OriginalSize.Height + checkAreaBottom;
            // sa is how many rows of the reserved band lie inside the source rectangle. Unzoomed,
            // with a 720-row source and checkAreaBottom 40, sa = 720 − 720 + 40 = 40; after
            // SetZoom's clamp the bottom is at most 680, so sa ≤ 0 and nothing is reported.
            if (sa > 0)
            {
                //  動画の描画サイズに換算
                float sablue = sa * ((float)this.DispRct.Height / videoRct.Height);
                // Rows are scaled into control pixels by dispRct.Height / videoRct.Height. For 40
                // rows with 720 source rows shown 540 pixels high, that gives 30, so the result is
                // the bottom 30 pixels of dispRct across its full width.
                result.X = this.DispRct.X;
                result.Y = this.DispRct.Bottom - (int)sablue;
                result.Height = (int)sablue;
                result.Width = this.DispRct.Width;
            }

            return result;
        }
        #endregion //メソッド
    }
}
