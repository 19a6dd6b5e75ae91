// Stand-in for DirectShowLib's enums, structures, GUID constants and helpers (DirectShow is
// Windows-only): only the members the program uses.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    public enum FilterState
    {
        Stopped,
        Paused,
        Running
    }

    /// <summary>
    /// Only EC_COMPLETE is defined, out of DirectShow's many event codes, so no other event can be
    /// queued or told apart.
    /// </summary>
    public enum EventCode
    {
        Complete = 0x01
    }

    [Flags]
    public enum AMSeekingSeekingFlags
    {
        NoPositioning = 0x00,
        AbsolutePositioning = 0x01
    }

    public enum PinConnectedStatus
    {
        Unconnected,
        Connected
    }

    public enum VMR9Mode
    {
        Windowless = 0x02
    }

    public enum VMR9AspectRatioMode
    {
        LetterBox = 1
    }

    [Flags]
    public enum VMR9AlphaBitmapFlags
    {
        Disable = 0x01,
        hDC = 0x02,
        SrcColorKey = 0x08,
        FilterMode = 0x20
    }

    [Flags]
    public enum VMR9ProcAmpControlFlags
    {
        Brightness = 0x01
    }

    public enum VMRMixerPrefs
    {
        PointFiltering = 0x2000
    }

    /// <summary>左上右下で表す矩形。</summary>
    public class DsRect
    {
        internal int left, top, right, bottom;

        public DsRect()
        {
        }

        public DsRect(int left, int top, int right, int bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        public static DsRect FromRectangle(Rectangle r)
        {
            return new DsRect(r.Left, r.Top, r.Right, r.Bottom);
        }

        public Rectangle ToRectangle()
        {
            return Rectangle.FromLTRB(this.left, this.top, this.right, this.bottom);
        }

        internal void Set(Rectangle r)
        {
            this.left = r.Left;
            this.top = r.Top;
            this.right = r.Right;
            this.bottom = r.Bottom;
        }
    }

    /// <summary>REFERENCE_TIME（100ns 単位）の参照渡し用。</summary>
    public class DsLong
    {
        internal readonly long Value;

        public DsLong(long value)
        {
            this.Value = value;
        }

        public static implicit operator DsLong(long value)
        {
            return new DsLong(value);
        }
    }

    public class DsGuid
    {
        internal readonly Guid Value;

        public DsGuid(Guid value)
        {
            this.Value = value;
        }

        public static implicit operator DsGuid(Guid value)
        {
            return new DsGuid(value);
        }
    }

    public struct NormalizedRect
    {
        internal float left, top, right, bottom;

        public NormalizedRect(float left, float top, float right, float bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }

    public struct VMR9AlphaBitmap
    {
        public VMR9AlphaBitmapFlags dwFlags;
        public IntPtr hdc;
        public DsRect rSrc;
        public NormalizedRect rDest;
        public float fAlpha;
        public int clrSrcKey;
        public VMRMixerPrefs dwFilterMode;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct VMR9ProcAmpControl
    {
        public int dwSize;
        public VMR9ProcAmpControlFlags dwFlags;
        public float Brightness;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct VMR9ProcAmpControlRange
    {
        public int dwSize;
        public VMR9ProcAmpControlFlags dwProperty;
        public float MinValue;
        public float MaxValue;
        public float DefaultValue;
    }

    /// <summary>BITMAPINFOHEADER（40 バイト）。GetCurrentImage の DIB の先頭。</summary>
    [StructLayout(LayoutKind.Sequential)]
    public class BitmapInfoHeader
    {
        public int Size;
        public int Width;
        public int Height;
        public short Planes;
        public short BitCount;
        public int Compression;
        public int ImageSize;
        public int XPelsPerMeter;
        public int YPelsPerMeter;
        public int ClrUsed;
        public int ClrImportant;
    }

    /// <summary>接続のメディアタイプ。formatPtr は CoTaskMem で、受け取った側のもの。</summary>
    public class AMMediaType
    {
        public Guid formatType;
        public IntPtr formatPtr;
    }

    /// <summary>この代替が書くフォーマットブロック（1 フレームの時間のみ）。</summary>
    [StructLayout(LayoutKind.Sequential)]
    public class VideoInfoHeader
    {
        public long AvgTimePerFrame;
    }

    /// <summary>
    /// Holds only AvgTimePerFrame, unlike the native VIDEOINFOHEADER2, and nothing in these stubs
    /// writes a block of this type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class VideoInfoHeader2
    {
        public long AvgTimePerFrame;
    }

    public static class MediaType
    {
        public static readonly Guid Stream = new Guid("e436eb83-524f-11ce-9f53-0020af0ba770");
        public static readonly Guid Audio = new Guid("73647561-0000-0010-8000-00aa00389b71");
    }

    public static class FormatType
    {
        public static readonly Guid VideoInfo = new Guid("05589f80-c356-11ce-bf01-00aa0055595a");
        public static readonly Guid VideoInfo2 = new Guid("f72a76a0-eb0a-11d0-ace4-0000c0cc16ba");
    }

    public static class DsResults
    {
        /// <summary>VFW_S_STATE_INTERMEDIATE: 状態の移行が終わっていない（成功の HRESULT）。</summary>
        public const int S_StateIntermediate = 0x00040237;
    }

    public static class DsError
    {
        /// <summary>失敗の HRESULT（負の値）を COMException にして投げる。</summary>
        public static void ThrowExceptionForHR(int hr)
        {
            if (hr < 0)
            {
                throw new COMException(string.Format("HRESULT 0x{0:X8}", hr), hr);
            }
        }
    }
}
