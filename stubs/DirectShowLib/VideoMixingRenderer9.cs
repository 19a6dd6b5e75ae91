// Stand-in for DirectShow's Video Mixing Renderer 9 in windowless mode (DirectShow is Windows-only).
// It decodes nothing: the "frame" is a plain picture of the clip's native size, a grey fill (lighter
// or darker with the ProcAmp brightness) with the graph's position, drawn letterboxed into the
// destination on repaint and handed back as a packed DIB by GetCurrentImage. Overlays are accepted
// and not drawn.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DirectShowLib
{
    public class VideoMixingRenderer9 : IBaseFilter, IVMRFilterConfig9, IVMRWindowlessControl9, IVMRMixerBitmap9, IVMRMixerControl9
    {
        /// <summary>所属するグラフ（位置の取得元）</summary>
        internal FilterGraph Graph;
        /// <summary>接続された映像（未接続は null）</summary>
        internal Mp4Info Video;
        private IntPtr window;
        private Rectangle source, destination;
        private float brightness;

        internal void Connect(Mp4Info video)
        {
            this.Video = video;
            this.source = new Rectangle(0, 0, video.Width, video.Height);
        }

        /// <summary>クリッピングウィンドウに再描画させる。</summary>
        internal void Invalidate()
        {
            Control control = this.window == IntPtr.Zero ? null : Control.FromHandle(this.window);
            if (control != null)
            {
                control.Invalidate();
            }
        }

        /// <summary>ネイティブサイズの座標でフレームを描く。</summary>
        private void DrawFrame(Graphics g)
        {
            int grey = 48 + (int)(this.brightness / 2);
            using (SolidBrush fill = new SolidBrush(Color.FromArgb(grey, grey, grey)))
            using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(this.Video.Height / 8, 1), GraphicsUnit.Pixel))
            {
                g.FillRectangle(fill, 0, 0, this.Video.Width, this.Video.Height);
                TimeSpan position = TimeSpan.FromTicks(this.Graph == null ? 0 : this.Graph.Position);
                g.DrawString(position.ToString(@"mm\:ss\.fff"), font, Brushes.White, this.Video.Width / 20f, this.Video.Height / 20f);
            }
        }

        #region IVMRFilterConfig9
        /// <summary>
        /// Both settings are ignored: a single stream is always drawn in the windowless style,
        /// whatever mode is asked for.
        /// </summary>
        public int SetNumberOfStreams(int dwMaxStreams)
        {
            return 0;
        }

        public int SetRenderingMode(VMR9Mode Mode)
        {
            return 0;
        }
        #endregion

        #region IVMRWindowlessControl9
        public int SetVideoClippingWindow(IntPtr hwnd)
        {
            this.window = hwnd;
            return 0;
        }

        public int SetAspectRatioMode(VMR9AspectRatioMode AspectRatioMode)
        {
            // 常にレターボックスで描く
            return 0;
        }

        public int DisplayModeChanged()
        {
            return 0;
        }

        /// <summary>
        /// The aspect-ratio outputs simply repeat the pixel size, so pixel aspect in the clip is
        /// not taken into account.
        /// </summary>
        public int GetNativeVideoSize(out int lpWidth, out int lpHeight, out int lpARWidth, out int lpARHeight)
        {
            lpWidth = lpARWidth = this.Video == null ? 0 : this.Video.Width;
            lpHeight = lpARHeight = this.Video == null ? 0 : this.Video.Height;
            return 0;
        }

        public int SetVideoPosition(DsRect lpSRCRect, DsRect lpDSTRect)
        {
            if (lpSRCRect != null)
            {
                this.source = lpSRCRect.ToRectangle();
            }
            if (lpDSTRect != null)
            {
                this.destination = lpDSTRect.ToRectangle();
            }
            this.Invalidate();
            return 0;
        }

        public int GetVideoPosition(DsRect lpSRCRect, DsRect lpDSTRect)
        {
            if (lpSRCRect != null)
            {
                lpSRCRect.Set(this.source);
            }
            if (lpDSTRect != null)
            {
                lpDSTRect.Set(this.destination);
            }
            return 0;
        }

        /// <summary>描画先の矩形を黒で塗り、元矩形のフレームを縦横比を保って中央に描く。</summary>
        public int RepaintVideo(IntPtr hwnd, IntPtr hdc)
        {
            using (Graphics g = Graphics.FromHdc(hdc))
            {
                g.FillRectangle(Brushes.Black, this.destination);
                if (this.Video == null || this.source.Width <= 0 || this.source.Height <= 0)
                {
                    return 0;
                }
                float scale = Math.Min((float)this.destination.Width / this.source.Width, (float)this.destination.Height / this.source.Height);
                float x = this.destination.X + (this.destination.Width - this.source.Width * scale) / 2;
                float y = this.destination.Y + (this.destination.Height - this.source.Height * scale) / 2;
                g.SetClip(new RectangleF(x, y, this.source.Width * scale, this.source.Height * scale));
                g.TranslateTransform(x - this.source.X * scale, y - this.source.Y * scale);
                g.ScaleTransform(scale, scale);
                this.DrawFrame(g);
            }
            return 0;
        }

        /// <summary>現在のフレームを packed DIB（BITMAPINFOHEADER＋下から上への 32bit 画素）で返す。CoTaskMem は呼び出し側が解放する。</summary>
        public int GetCurrentImage(out IntPtr lpDib)
        {
            lpDib = IntPtr.Zero;
            if (this.Video == null)
            {
                return FilterGraph.E_FAIL;
            }
            int width = this.Video.Width, height = this.Video.Height;
            using (Bitmap frame = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(frame))
                {
                    this.DrawFrame(g);
                }
                BitmapInfoHeader header = new BitmapInfoHeader();
                header.Size = Marshal.SizeOf(header);
                header.Width = width;
                header.Height = height;
                header.Planes = 1;
                header.BitCount = 32;
                header.ImageSize = width * height * 4;
                lpDib = Marshal.AllocCoTaskMem(header.Size + header.ImageSize);
                Marshal.StructureToPtr(header, lpDib, false);
                BitmapData data = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                byte[] row = new byte[width * 4];
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(data.Scan0 + (height - 1 - y) * data.Stride, row, 0, row.Length);
                    Marshal.Copy(row, 0, lpDib + header.Size + y * row.Length, row.Length);
                }
                frame.UnlockBits(data);
            }
            return 0;
        }
        #endregion

        public int SetAlphaBitmap(ref VMR9AlphaBitmap pBmpParms)
        {
            // 重ね描きは受け付けるだけで描かない
            return 0;
        }

        #region IVMRMixerControl9
        public int GetProcAmpControl(int dwStreamID, ref VMR9ProcAmpControl lpClrControl)
        {
            lpClrControl.dwFlags = VMR9ProcAmpControlFlags.Brightness;
            lpClrControl.Brightness = this.brightness;
            return 0;
        }

        /// <summary>
        /// The range is fixed at -100 to 100 with a default of 0, whatever the property or display
        /// driver, and only brightness is ever honoured.
        /// </summary>
        public int GetProcAmpControlRange(int dwStreamID, ref VMR9ProcAmpControlRange lpClrControl)
        {
            lpClrControl.MinValue = -100;
            lpClrControl.MaxValue = 100;
            lpClrControl.DefaultValue = 0;
            return 0;
        }

        public int SetProcAmpControl(int dwStreamID, ref VMR9ProcAmpControl lpClrControl)
        {
            this.brightness = lpClrControl.Brightness;
            this.Invalidate();
            return 0;
        }
        #endregion
    }
}
