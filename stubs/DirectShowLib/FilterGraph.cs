// Stand-in for DirectShow's filter graph manager, capture graph builder, source filter and
// DirectSound renderer (DirectShow is Windows-only). No media is decoded and no sound is played: the
// graph reads the MP4's facts (Mp4Info), keeps state and a clock-driven position, hands
// EC_COMPLETE to the notify window at the end, and has its video renderer repainted while running.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DirectShowLib
{
    public class FilterGraph : IGraphBuilder, IMediaControl, IMediaEventEx, IMediaSeeking, IBasicAudio, IVideoFrameStep, IMediaPosition
    {
        internal const int E_ABORT = unchecked((int)0x80004004);
        internal const int E_FAIL = unchecked((int)0x80004005);
        internal const int VFW_E_CANNOT_RENDER = unchecked((int)0x80040218);
        internal const int VFW_E_UNKNOWN_FILE_TYPE = unchecked((int)0x80040240);

        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        private readonly List<IBaseFilter> filters = new List<IBaseFilter>();
        private readonly Queue<EventCode> events = new Queue<EventCode>();
        private FilterState state;
        /// <summary>stamp 時点の位置（100ns 単位）</summary>
        private long position;
        private long stamp = Stopwatch.GetTimestamp();
        private double rate = 1.0;
        private bool completed;
        private IntPtr notifyWindow, notifyData;
        private int notifyMessage;
        private Timer timer;

        /// <summary>現在位置（100ns 単位）。実行中は経過時間×速度で進み、総時間で止まる。</summary>
        internal long Position
        {
            get
            {
                long pos = this.position;
                if (this.state == FilterState.Running)
                {
                    pos += (long)((Stopwatch.GetTimestamp() - this.stamp) * this.rate * 10000000.0 / Stopwatch.Frequency);
                }
                return Math.Min(pos, this.Duration);
            }
        }

        private long Duration
        {
            get
            {
                SourceFilter source = this.filters.Find(f => f is SourceFilter) as SourceFilter;
                return source == null ? 0 : source.Info.Duration;
            }
        }

        #region IGraphBuilder
        /// <summary>
        /// DirectShow builds a source filter for any media type it has a parser for, but this stub
        /// reads only MP4 files, and any failure while reading becomes VFW_E_UNKNOWN_FILE_TYPE.
        /// </summary>
        public int AddSourceFilter(string lpcwstrFileName, string lpcwstrFilterName, out IBaseFilter ppFilter)
        {
            ppFilter = null;
            try
            {
                ppFilter = new SourceFilter(Mp4Info.Read(lpcwstrFileName));
            }
            catch (Exception)
            {
                return VFW_E_UNKNOWN_FILE_TYPE;
            }
            return this.AddFilter(ppFilter, lpcwstrFilterName);
        }

        public int AddFilter(IBaseFilter pFilter, string pName)
        {
            this.filters.Add(pFilter);
            if (pFilter is VideoMixingRenderer9)
            {
                ((VideoMixingRenderer9)pFilter).Graph = this;
            }
            return 0;
        }

        public int RemoveFilter(IBaseFilter pFilter)
        {
            this.filters.Remove(pFilter);
            return 0;
        }
        #endregion

        #region IMediaControl
        public int Run()
        {
            this.completed = false;
            return this.SetState(FilterState.Running);
        }

        public int Pause()
        {
            return this.SetState(FilterState.Paused);
        }

        public int Stop()
        {
            return this.SetState(FilterState.Stopped);
        }

        public int StopWhenReady()
        {
            return this.SetState(FilterState.Stopped);
        }

        public int GetState(int msTimeout, out FilterState pfs)
        {
            // 状態は即座に変わるので、移行中（VFW_S_STATE_INTERMEDIATE）は返さない
            pfs = this.state;
            return 0;
        }

        private int SetState(FilterState newState)
        {
            // 実行中はタイマーでレンダラを再描画させ、終端を調べる
            if (newState == FilterState.Running && this.timer == null)
            {
                this.timer = new Timer();
                this.timer.Interval = 66;
                this.timer.Tick += this.Timer_Tick;
            }
            this.position = this.Position;
            this.stamp = Stopwatch.GetTimestamp();
            this.state = newState;
            if (this.timer != null)
            {
                this.timer.Enabled = newState == FilterState.Running;
            }
            this.Repaint();
            return 0;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            this.Repaint();
            if (!this.completed && this.Position >= this.Duration)
            {
                // 終端に達した：EC_COMPLETE を積み、通知ウィンドウにメッセージを送る
                this.completed = true;
                this.events.Enqueue(EventCode.Complete);
                Control window = this.notifyWindow == IntPtr.Zero ? null : Control.FromHandle(this.notifyWindow);
                if (window != null)
                {
                    object[] message = { Message.Create(this.notifyWindow, this.notifyMessage, IntPtr.Zero, this.notifyData) };
                    window.BeginInvoke(new MethodInvoker(() => WndProc.Invoke(window, message)));
                }
            }
        }

        private void Repaint()
        {
            foreach (IBaseFilter filter in this.filters)
            {
                if (filter is VideoMixingRenderer9)
                {
                    ((VideoMixingRenderer9)filter).Invalidate();
                }
            }
        }
        #endregion

        #region IMediaEventEx
        /// <summary>
        /// msTimeout is ignored. When the queue is empty this returns E_ABORT at once, where
        /// DirectShow would wait up to the timeout first, and both event parameters are always
        /// zero.
        /// </summary>
        public int GetEvent(out EventCode lEventCode, out IntPtr lParam1, out IntPtr lParam2, int msTimeout)
        {
            lParam1 = IntPtr.Zero;
            lParam2 = IntPtr.Zero;
            if (this.events.Count == 0)
            {
                lEventCode = 0;
                return E_ABORT;
            }
            lEventCode = this.events.Dequeue();
            return 0;
        }

        public int FreeEventParams(EventCode lEvCode, IntPtr lParam1, IntPtr lParam2)
        {
            return 0;
        }

        public int SetNotifyWindow(IntPtr hwnd, int lMsg, IntPtr lInstanceData)
        {
            this.notifyWindow = hwnd;
            this.notifyMessage = lMsg;
            this.notifyData = lInstanceData;
            return 0;
        }
        #endregion

        #region IMediaSeeking
        public int GetDuration(out long pDuration)
        {
            pDuration = this.Duration;
            return 0;
        }

        public int GetCurrentPosition(out long pCurrent)
        {
            pCurrent = this.Position;
            return 0;
        }

        /// <summary>
        /// Only absolute positioning is honoured here, and relative or other seeking flags leave
        /// the position unchanged. An out-of-range position is clamped to 0 through the duration
        /// rather than rejected.
        /// </summary>
        public int SetPositions(DsLong pCurrent, AMSeekingSeekingFlags dwCurrentFlags, DsLong pStop, AMSeekingSeekingFlags dwStopFlags)
        {
            // 停止位置は扱わない
            if (pCurrent != null && (dwCurrentFlags & AMSeekingSeekingFlags.AbsolutePositioning) != 0)
            {
                this.position = Math.Max(0, Math.Min(pCurrent.Value, this.Duration));
                this.stamp = Stopwatch.GetTimestamp();
                this.completed = false;
                this.Repaint();
            }
            return 0;
        }

        /// <summary>
        /// The new rate takes effect immediately and is not checked, so a zero or negative value is
        /// stored as given.
        /// </summary>
        public int SetRate(double dRate)
        {
            this.position = this.Position;
            this.stamp = Stopwatch.GetTimestamp();
            this.rate = dRate;
            return 0;
        }

        public int GetRate(out double pdRate)
        {
            pdRate = this.rate;
            return 0;
        }
        #endregion

        public int put_Volume(int lVolume)
        {
            // 音は出さない（DirectSound レンダラの代替）
            return 0;
        }

        #region IVideoFrameStep
        /// <summary>
        /// Always reports that stepping is possible, whatever the graph's state or the step count.
        /// </summary>
        public int CanStep(int bMultiple, object pStepObject)
        {
            return 0;
        }

        /// <summary>
        /// The step is done as an absolute seek of dwFrames × TimePerFrame, so it also works while
        /// running. No EC_STEP_COMPLETE event is queued, although DirectShow sends one when a step
        /// finishes.
        /// </summary>
        public int Step(int dwFrames, object pStepObject)
        {
            SourceFilter source = this.filters.Find(f => f is SourceFilter) as SourceFilter;
            long frame = source == null ? 0 : source.Info.TimePerFrame;
            return this.SetPositions(this.Position + dwFrames * frame, AMSeekingSeekingFlags.AbsolutePositioning, null, AMSeekingSeekingFlags.NoPositioning);
        }
        #endregion
    }

    /// <summary>ファイルのソースフィルター。読んだ MP4 の情報を持つ。</summary>
    internal sealed class SourceFilter : IBaseFilter
    {
        internal readonly Mp4Info Info;

        internal SourceFilter(Mp4Info info)
        {
            this.Info = info;
        }
    }

    /// <summary>DirectSound オーディオレンダラの代替。音は出さない。</summary>
    public class DSoundRender : IBaseFilter
    {
        internal bool Connected;
    }

    public class CaptureGraphBuilder2 : ICaptureGraphBuilder2
    {
        public int SetFiltergraph(IGraphBuilder pfg)
        {
            return 0;
        }

        /// <summary>ソースの映像を VMR に、音声を DSoundRender に繋ぐ。その流れが無ければ失敗。</summary>
        public int RenderStream(DsGuid PinCategory, DsGuid MediaType, object pSource, IBaseFilter pfCompressor, IBaseFilter pfRenderer)
        {
            SourceFilter source = pSource as SourceFilter;
            if (source != null && source.Info.HasVideo && pfRenderer is VideoMixingRenderer9)
            {
                ((VideoMixingRenderer9)pfRenderer).Connect(source.Info);
                return 0;
            }
            if (source != null && source.Info.HasAudio && pfRenderer is DSoundRender)
            {
                ((DSoundRender)pfRenderer).Connected = true;
                return 0;
            }
            return FilterGraph.VFW_E_CANNOT_RENDER;
        }
    }

    /// <summary>レンダラの入力ピン。</summary>
    internal sealed class Pin : IPin
    {
        private readonly Mp4Info video;

        internal Pin(Mp4Info video)
        {
            this.video = video;
        }

        public int ConnectionMediaType(AMMediaType pmt)
        {
            if (this.video != null)
            {
                // フォーマットブロックは受け取った側のもの（CoTaskMem）
                pmt.formatType = FormatType.VideoInfo;
                pmt.formatPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(VideoInfoHeader)));
                VideoInfoHeader header = new VideoInfoHeader();
                header.AvgTimePerFrame = this.video.TimePerFrame;
                Marshal.StructureToPtr(header, pmt.formatPtr, false);
            }
            return 0;
        }
    }

    public static class DsFindPin
    {
        /// <summary>レンダラの入力ピンが指定の接続状態なら返す。それ以外は null。</summary>
        public static IPin ByConnectionStatus(IBaseFilter vSource, PinConnectedStatus vStat, int iIndex)
        {
            VideoMixingRenderer9 vmr = vSource as VideoMixingRenderer9;
            DSoundRender audio = vSource as DSoundRender;
            if (iIndex != 0 || (vmr == null && audio == null))
            {
                return null;
            }
            bool connected = vmr != null ? vmr.Video != null : audio.Connected;
            if (connected != (vStat == PinConnectedStatus.Connected))
            {
                return null;
            }
            return new Pin(vmr == null ? null : vmr.Video);
        }
    }
}
