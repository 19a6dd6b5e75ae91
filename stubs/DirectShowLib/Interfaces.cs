// Stand-in for DirectShowLib's COM interfaces (DirectShow is Windows-only): plain managed
// interfaces holding only the members the program calls; every method returns an HRESULT.
using System;

namespace DirectShowLib
{
    /// <summary>
    /// Empty here, whereas DirectShow's IBaseFilter carries state, clock and pin methods, so any
    /// object can be added to the graph as a filter.
    /// </summary>
    public interface IBaseFilter
    {
    }

    public interface IPin
    {
        int ConnectionMediaType(AMMediaType pmt);
    }

    /// <summary>
    /// Holds only the three graph-building methods that are called, out of the many that
    /// DirectShow's IGraphBuilder defines.
    /// </summary>
    public interface IGraphBuilder
    {
        int AddFilter(IBaseFilter pFilter, string pName);
        int RemoveFilter(IBaseFilter pFilter);
        int AddSourceFilter(string lpcwstrFileName, string lpcwstrFilterName, out IBaseFilter ppFilter);
    }

    public interface ICaptureGraphBuilder2
    {
        int SetFiltergraph(IGraphBuilder pfg);
        int RenderStream(DsGuid PinCategory, DsGuid MediaType, object pSource, IBaseFilter pfCompressor, IBaseFilter pfRenderer);
    }

    public interface IMediaControl
    {
        int Run();
        int Pause();
        int Stop();
        int GetState(int msTimeout, out FilterState pfs);
        int StopWhenReady();
    }

    public interface IMediaEventEx
    {
        int GetEvent(out EventCode lEventCode, out IntPtr lParam1, out IntPtr lParam2, int msTimeout);
        int FreeEventParams(EventCode lEvCode, IntPtr lParam1, IntPtr lParam2);
        int SetNotifyWindow(IntPtr hwnd, int lMsg, IntPtr lInstanceData);
    }

    public interface IMediaSeeking
    {
        int GetDuration(out long pDuration);
        int GetCurrentPosition(out long pCurrent);
        int SetPositions(DsLong pCurrent, AMSeekingSeekingFlags dwCurrentFlags, DsLong pStop, AMSeekingSeekingFlags dwStopFlags);
        int SetRate(double dRate);
        int GetRate(out double pdRate);
    }

    /// <summary>宣言のみ使われる（AacSoundPlayer）。</summary>
    public interface IMediaPosition
    {
    }

    public interface IBasicAudio
    {
        int put_Volume(int lVolume);
    }

    public interface IVideoFrameStep
    {
        int Step(int dwFrames, object pStepObject);
        int CanStep(int bMultiple, object pStepObject);
    }

    public interface IVMRFilterConfig9
    {
        int SetNumberOfStreams(int dwMaxStreams);
        int SetRenderingMode(VMR9Mode Mode);
    }

    public interface IVMRWindowlessControl9
    {
        int GetNativeVideoSize(out int lpWidth, out int lpHeight, out int lpARWidth, out int lpARHeight);
        int SetVideoPosition(DsRect lpSRCRect, DsRect lpDSTRect);
        int GetVideoPosition(DsRect lpSRCRect, DsRect lpDSTRect);
        int SetAspectRatioMode(VMR9AspectRatioMode AspectRatioMode);
        int SetVideoClippingWindow(IntPtr hwnd);
        int RepaintVideo(IntPtr hwnd, IntPtr hdc);
        int DisplayModeChanged();
        int GetCurrentImage(out IntPtr lpDib);
    }

    public interface IVMRMixerBitmap9
    {
        int SetAlphaBitmap(ref VMR9AlphaBitmap pBmpParms);
    }

    public interface IVMRMixerControl9
    {
        int SetProcAmpControl(int dwStreamID, ref VMR9ProcAmpControl lpClrControl);
        int GetProcAmpControl(int dwStreamID, ref VMR9ProcAmpControl lpClrControl);
        int GetProcAmpControlRange(int dwStreamID, ref VMR9ProcAmpControlRange lpClrControl);
    }
}
