/*
 * Draws a speedometer needle over a meter image and animates it toward each new speed. Setting the
 * hand image, centers, radius or transparent color rebuilds control-sized needle bitmaps for GPS
 * on and GPS off, scaled and placed so the needle's pivot lies on the meter center. SetContents
 * stores the target speed, capped at 110, and either jumps to it or starts the timer. The timer's
 * ticks step the displayed speed toward the target over Duration milliseconds. Each paint maps the
 * displayed speed to an angle between the two revision angles and rotates the prepared needle
 * about the meter center.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataLibrary.Pictures.Types;

namespace SportsDriveRecorder.Controls
{
    public partial class SMeterMPHAnalog : Panel
    {
        #region プロパティ

        [Browsable(true)]
        [Category("QTENカスタム"), Description("メーターのイメージです。")]
        [DefaultValue(null)]
        public Image MeterImage
        {
            set
            {
                imgMeter = value;
                Invalidate();
            }
            get { return imgMeter; }
        }

        [Browsable(true)]
        [Category("QTENカスタム"), Description("針のイメージです。")]
        [DefaultValue(null)]
        public Image HandImage
        {
            // Both needle bitmaps derive from this image, so they are rebuilt before the repaint.
            set
            {
                imgOrgHand = value;
                UpdateImgeHand();
                Invalidate();
            }
            get { return imgOrgHand; }
        }

        [Browsable(true)]
        [Category("QTENカスタム"), Description("針のイメージです。")]
        [DefaultValue(null)]
        public Image HandImageGpsOff
        {
            // When this is null, the GPS-off bitmap is drawn from HandImage instead.
            set
            {
                imgOrgHandGpsOff = value;
                UpdateImgeHand();
                Invalidate();
            }
            get { return imgOrgHandGpsOff; }
        }

        [Browsable(true)]
        [Category("QTENカスタム"), Description("針イメージの透過色です。")]
        [DefaultValue(typeof(Color), "0, 0, 0")]
        public Color BackColorHand
        {
            // The needle bitmaps are cleared to this color and it is then made transparent, so the
            // blank area around the needle does not hide the meter.
            set
            {
                backColorHand = value;
                UpdateImgeHand();
                Invalidate();
            }
            get { return backColorHand; }
        }

        [Browsable(true)]
        [Category("QTENカスタム"), Description("針の画像を速度0mileに合わせるための補正角度です。")]
        [DefaultValue(-123d)]
        public double RevisionAngleHand_0mile
        {
            // Needle angle in degrees at 0 MPH; GetAngle interpolates linearly between this and
            // the 110 MPH angle.
            set
            {
                revisionAngleHand_0mile = value;
                UpdateImgeHand();
                Invalidate();
            }
            get { return revisionAngleHand_0mile; }
        }

        [Browsable(true)]
        [Category("QTENカスタム"), Description("針の画像を速度110MPHに合わせるための補正角度です。")]
        [DefaultValue(123d)]
        public double RevisionAngleHand_110mile
        {
            set
            {
                revisionAngleHand_110mile = value;
                UpdateImgeHand();
                Invalidate();
            }
            get { return revisionAngleHand_110mile; }
        }

        [Browsable(true)]
        [Category("QTENカスタム"), Description("アニメーションをどれぐらいの時間をかけて行うかを示します。(ミリ秒)")]
        [DefaultValue(100)]
        public int Duration
        {
            set
            {
                // In the designer, the new value capped at 110 is also shown directly as the
                // needle position, with a target of zero.
                duration = value;
                if (DesignMode)
                {
                    realSpeed = 0;
                    dispSpeed = Math.Min(value, MAX_SPEED);
                    Invalidate();
                }
            }
            get { return duration; }
        }

        [Browsable(true)]
        [Category("QTENカスタム"), Description("針イメージの中心座標を示します。\n指定された座標を中心に針が回転します。\n座標は針イメージの実サイズを基準とします。")]
        public Point PosHandCenter
        {
            set
            {
                posHandCenter = value;
                UpdateImgeHand();
                // In the designer, the needle is set to 110 and animated back to 0 as a preview:
                // with the 50 ms interval and 100 ms duration the step is -55, so two ticks reach
                // 0.
                if (DesignMode)
                {
                    realSpeed = 0;
                    dispSpeed = MAX_SPEED;
                    wkTimerCnt = 0;
                    wkAddSpeed = ((realSpeed - dispSpeed) * timer.Interval / duration);
                    timer.Start();
                }
                Invalidate();
            }
            get { return posHandCenter; }
        }

        [Browsable(true)]
        [Category("QTENカスタム"), Description("メーターイメージの中心座標を示します。\n指定された座標に針イメージを表示します。\n座標はコントロールのサイズを基準とします。")]
        public Point PosMeterCenter
        {
            set
            {
                posMeterCenter = value;
                UpdateImgeHand();
                if (DesignMode)
                {
                    realSpeed = 0;
                    dispSpeed = MAX_SPEED;
                    wkTimerCnt = 0;
                    wkAddSpeed = ((realSpeed - dispSpeed) * timer.Interval / duration);
                    timer.Start();
                }
                Invalidate();
            }
            get { return posMeterCenter; }
        }

        [Browsable(true)]
        [Category("QTENカスタム"), Description("メーターイメージの半径を示します。\n指定された半径に合わせて針イメージを拡縮します。\n半径はコントロールのサイズを基準とします。")]
        public int MeterRadius
        {
            // Length in control pixels that the part of the needle image above its pivot is scaled
            // to.
            set
            {
                meterRadius = value;
                UpdateImgeHand();
                if (DesignMode)
                {
                    realSpeed = 0;
                    dispSpeed = MAX_SPEED;
                    wkTimerCnt = 0;
                    wkAddSpeed = ((realSpeed - dispSpeed) * timer.Interval / duration);
                    timer.Start();
                }
                Invalidate();
            }
            get { return meterRadius; }
        }

        #endregion

        #region メンバー変数

        /// <summary>
        /// Frame speeds are capped to this value, the top of the scale used by GetAngle.
        /// </summary>
        private const int MAX_SPEED = 110;                                  // 最高速度

        Image imgMeter;                                         // メーター外見
        Image imgOrgHand;                                       // 針外見(リサイズ前)
        Image imgOrgHandGpsOff;                                       // GPSOff時の針外見(リサイズ前)
        /// <summary>
        /// Control-sized needle bitmaps built by UpdateImgeHand and disposed by it before each
        /// rebuild.
        /// </summary>
        Bitmap imgHand;                                         // 針外見(リサイズ後)
        Bitmap imgHandGpsOff;                                         // GPSOff時の針外見(リサイズ後)
        Color backColorHand = Color.FromArgb(0, 0, 0);        // 針イメージの透過色
        double revisionAngleHand_0mile = -123;                  // 針の画像を速度0mileに合わせるための補正角度
        double revisionAngleHand_110mile = 123;                 // 針の画像を速度110マイルに合わせるための補正角度
        int duration = 100;                                     // アニメーションの時間
        /// <summary>
        /// dispSpeed is where the needle is drawn and realSpeed is the target; each tick adds
        /// wkAddSpeed to dispSpeed while wkTimerCnt counts the elapsed interval milliseconds.
        /// </summary>
        double dispSpeed;                                   // 表示位置のスピード
        double realSpeed;                    	                        // 現在のスピード
        double wkAddSpeed = 0;                                          // 移動させるのにあと何ずつ動かすかを表示位置のスピードに足した値
        int wkTimerCnt = 0;                                             // タイマーのカウント
        Point posHandCenter = new Point(0, 0);                      // 針イメージの中心座標
        Point posMeterCenter = new Point(0, 0);                     // メーターイメージの中心座標
        int meterRadius = 10;                                           // メーターイメージの半径
        /// <summary>
        /// Cleared by SetContents when a frame has no GPS, which switches DrawHand to the GPS-off
        /// bitmap.
        /// </summary>
        bool isGpsOn = true;

        #endregion

        #region コンストラクター

        public SMeterMPHAnalog()
        {
            InitializeComponent();

            // ちらつき低減用
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }
        #endregion

        #region イベント

        /// <summary>
        /// Draws before base.OnPaint, so Paint event handlers draw on top of the needle.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawHand(e.Graphics);

            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            if (Width > 0 && Height > 0)
            {
                UpdateImgeHand();
            }
            Invalidate();
            base.OnResize(eventargs);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Counts nominal interval time rather than measured time, so a late tick still counts
            // as a full interval.
            wkTimerCnt += timer.Interval;
            dispSpeed += wkAddSpeed;

            //設定時間、最終値、行き過ぎ、をチェック
            if (wkTimerCnt >= duration || Math.Sign(wkAddSpeed) != Math.Sign(realSpeed - dispSpeed))
            {
                // Stops when the duration is used up or the step has reached or passed the target,
                // because the remaining difference is then zero or of opposite sign; for example,
                // stepping 55 by -55 to 0 gives sign 0, which differs from -1, and the needle
                // snaps to realSpeed.
                timer.Stop();
                dispSpeed = realSpeed;
            }
            // Refresh repaints at once, so each step is drawn before the next tick.
            Refresh();

        }
        #endregion

        #region メソッド

        /// <summary>
        /// With animation, the step is computed from the current displayed position, so an update
        /// during a running animation retargets from where the needle is: going from 20 to 40 gives
        /// 10 per 50 ms tick over 100 ms. An unchanged target does not restart the timer.
        /// </summary>
        public void SetContents(VideoFrame frame, bool flagAnimation)
        {
            if (frame.GPS)
            {
                if (!isGpsOn)
                {
                    isGpsOn = true;
                    Invalidate();
                }
            }
            else
            {
                isGpsOn = false;
                // Repaints for the GPS-off needle even when the speed is unchanged.
                Invalidate();
            }

            double oldSpped = realSpeed;
            realSpeed = Math.Min(frame.SpeedMPH, MAX_SPEED);
            if (flagAnimation)
            {
                if (oldSpped != realSpeed)
                {
                    wkAddSpeed = ((realSpeed - dispSpeed) * timer.Interval / duration);
                    wkTimerCnt = 0;
                    timer.Start();
                }
            }
            else
            {
                dispSpeed = realSpeed;
                Invalidate();
            }
        }

        public void ClearContents()
        {
            isGpsOn = true;
            // The timer is stopped first so a pending tick cannot move the needle away from zero.
            timer.Stop();
            realSpeed = 0;
            dispSpeed = 0;
            Invalidate();
        }

        /// <summary>
        /// 針の画像を作り直します。
        /// </summary>
        private void UpdateImgeHand()
        {
            if (imgHand != null)
            {
                imgHand.Dispose();
            }
            if (imgHandGpsOff != null)
            {
                imgHandGpsOff.Dispose();
            }
            // 色々設定が足りないときは、便宜上日背景色扱いとします。
            if (imgOrgHand == null
             || posHandCenter.X <= 0
             || posHandCenter.Y == 0
             || posMeterCenter.X <= 0)
            {
                // With no needle bitmap, DrawHand draws only the meter image.
                imgHand = null;
                imgHandGpsOff = null;
                return;
            }
            // Sized to the control at rebuild time, because DrawHand draws these bitmaps at the
            // origin across the whole control.
            imgHand = new Bitmap(Width, Height);
            imgHandGpsOff = new Bitmap(Width, Height);
            using (Graphics g = Graphics.FromImage(imgHand))
            using (Graphics h = Graphics.FromImage(imgHandGpsOff))
            {
                g.Clear(backColorHand);
                h.Clear(backColorHand);
            }
            // Clearing to the key color and then making it transparent leaves a fully transparent
            // bitmap to draw the needle onto.
            imgHand.MakeTransparent(backColorHand);
            imgHandGpsOff.MakeTransparent(backColorHand);

            // 上で透過色でクリアしているので、背景は設定しなくてもＯＫ
            using (Graphics g = Graphics.FromImage(imgHand))
            using (Graphics h = Graphics.FromImage(imgHandGpsOff))
            {
                // 針外見のリサイズ後サイズ取得
                float wkRatio = (float)meterRadius / (float)posHandCenter.Y;
                // The ratio maps the pivot's height in the source image to meterRadius: a pivot at
                // (10, 80) with radius 60 gives 0.75 and a scaled pivot of (7.5, 60).
                float wkHandCenterX = posHandCenter.X * wkRatio;
                float wkHandCenterY = posHandCenter.Y * wkRatio;

                // 針外見描画座標から求めたメーター座標
                float drawX = posMeterCenter.X - wkHandCenterX;
                // Subtracting the scaled pivot makes it land on posMeterCenter; with center (85,
                // 90) and the pivot above, the image is drawn at (77.5, 30).
                float drawY = posMeterCenter.Y - wkHandCenterY;

                // 針外見描画サイズ
                float drawWidth = imgOrgHand.Width * wkRatio;
                float drawHeight = imgOrgHand.Height * wkRatio;

                // 針外見を描画
                g.DrawImage(imgOrgHand, drawX, drawY, drawWidth, drawHeight);

                // Falling back to the normal image keeps imgHandGpsOff populated after every
                // rebuild.
                if (imgOrgHandGpsOff == null)
                {
                    h.DrawImage(imgOrgHand, drawX, drawY, drawWidth, drawHeight);
                }
                else
                {
                    h.DrawImage(imgOrgHandGpsOff, drawX, drawY, drawWidth, drawHeight);
                }
            }
        }

        /// <summary>
        /// 針を描画します。
        /// </summary>
        /// <param name="g">描画対象となるGraphics</param>
        private void DrawHand(Graphics g)
        {
            if (imgHand == null)
            {
                if (imgMeter != null)
                {
                    g.DrawImage(imgMeter, 0, 0, Width, Height);
                }
                return;
            }

            Bitmap wkHand;
            if (!isGpsOn && imgHandGpsOff != null)
            {
                wkHand = imgHandGpsOff;
            }
            else
            {
                wkHand = imgHand;
            }

            double wkAngle = GetAngle(dispSpeed);

            // A rotated copy is made on every paint and disposed after drawing; the meter image is
            // stretched to the control first so the needle lies on top.
            using (var bitmap = RotateBitmap(wkHand, (float)wkAngle, posMeterCenter.X, posMeterCenter.Y, backColorHand)) 
            {
                if (imgMeter != null)
                {
                    g.DrawImage(imgMeter, 0, 0, Width, Height);
                }
                g.DrawImage(bitmap, 0, 0);
            }
        }

        private double GetAngle(double speed)
        {
            // Linear over 0 to 110: with the defaults -123 and 123, each MPH adds about 2.24
            // degrees, so 0 gives -123, 55 gives 0 and 110 gives 123.
            double wkUnit = (revisionAngleHand_110mile - revisionAngleHand_0mile) / 110;

            double angle = speed * wkUnit + revisionAngleHand_0mile;

            return angle;
        }


        /// <summary>
        /// Returns a new bitmap the size of src, which the caller must dispose, holding src rotated
        /// by angle degrees about (x, y); positive angles turn clockwise on screen because the y
        /// axis points down.
        /// </summary>
        private Bitmap RotateBitmap(Image src, float angle, int x, int y, Color transparentColor)
        {
            // Imageだと透過色を指定したときに真っ黒になってしまうので4bit付のBitmapにして背景色をクリアしておく
            Bitmap retBitmap = new Bitmap(src.Width, src.Height);

            using (Graphics g = Graphics.FromImage(retBitmap))
            {
                g.Clear(transparentColor);
            }

            // Makes the cleared color transparent so the areas the rotated needle does not cover
            // show the meter beneath.
            retBitmap.MakeTransparent(transparentColor);

            using (Graphics g = Graphics.FromImage(retBitmap))
            {
                // 画像の中心を回転軸に設定する。
                // デフォルトの回転軸は、画像の左上が原点となる。
                // 画像の中心を回転軸にすると回転軸より左にある画像のX座標はマイナスになるので、g.DrawImage();でクリッピングされてしまう。
                // それを回避するため画像の中心を回転軸にしたいけど、DrawImage()のX座標はプラスとする処理を行っている。
                // 手順としては
                // ①画像の中心が原点となるように画像をマイナスに移動する。
                // ②原点中心で画像を回転します。
                // ③画像を元の座標に戻す。
                g.TranslateTransform(-x, -y);
                // Append applies each transform after the previous one, so points are moved to the
                // origin, rotated and moved back, which rotates them about (x, y).
                g.RotateTransform((angle), System.Drawing.Drawing2D.MatrixOrder.Append);
                g.TranslateTransform(x, y, System.Drawing.Drawing2D.MatrixOrder.Append);

                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;

                // 画像に回転アトリビュートが有効になっていて妙な切り出しをするのでUnscaledを使用
                g.DrawImageUnscaled(src, 0, 0);
            }

            return retBitmap;
        }
        #endregion
    }
}
