/*
 * Draws an analog speedometer as a meter background image with a needle image rotated over it, for
 * speeds from 0 up to 180 km/h. UpdateImgeHand prepares control-sized needle bitmaps, for GPS on
 * and GPS off, so the needle's pivot sits on the meter centre at a size scaled to the meter
 * radius. On each paint, DrawHand turns the displayed speed into an angle with GetAngle and draws
 * a rotated copy. SetContents takes the speed from a frame and either jumps to it or starts the
 * timer, whose ticks step the displayed speed toward the real speed over Duration milliseconds.
 * Changing any property that affects the geometry rebuilds the needle bitmaps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DataLibrary.Pictures.Types;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// スピードメーターイメージコントロールです。
    /// </summary>
    public class SMeterAnalog : Panel
    {
        /// <summary>
        /// The top of the scale. Incoming speeds are capped here, and GetAngle spreads the two
        /// correction angles over this range.
        /// </summary>
        private const int MAX_SPEED = 180; // 最高速度(km/h)

        /// <summary>
        /// メーターのイメージです。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("メーターのイメージです。")]
        [DefaultValue(null)]
        public Image MeterImage
        {
            get { return imgMeter; }
            set { 
                imgMeter = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 針のイメージです。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("針のイメージです。")]
        [DefaultValue(null)]
        public Image HandImage
        {
            get { return imgOrgHand; }
            set
            {
                imgOrgHand = value;
                // The prepared needle bitmaps depend on this image, so they are rebuilt before the
                // repaint.
                UpdateImgeHand();
                this.Invalidate();
            }
        }
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("針のイメージです。")]
        [DefaultValue(null)]
        public Image HandImageGpsOff
        {
            get { return imgOrgHandGpsOff; }
            set
            {
                imgOrgHandGpsOff = value;
                UpdateImgeHand();
                this.Invalidate();
            }
        }
        /// <summary>
        /// 針イメージの透過色です。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("針イメージの透過色です。")]
        [DefaultValue(typeof(Color), "0, 0, 0")]
        public Color BackColorHand
        {
            get { return backColorHand; }
            set
            {
                backColorHand = value;
                UpdateImgeHand();
                this.Invalidate();
            }
        }
        /// <summary>
        /// 針の画像を速度0km/hに合わせるための補正角度です。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("針の画像を速度0km/hに合わせるための補正角度です。")]
        [DefaultValue(-123D)]
        public double RevisionAngleHand_0km
        {
            get { return revisionAngleHand_0km; }
            set
            {
                revisionAngleHand_0km = value;
                UpdateImgeHand();
                this.Invalidate();
            }
        }
        /// <summary>
        /// 針の画像を速度180km/hに合わせるための補正角度です。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("針の画像を速度180km/hに合わせるための補正角度です。")]
        [DefaultValue(123D)]
        public double RevisionAngleHand_180km
        {
            get { return revisionAngleHand_180km; }
            set
            {
                revisionAngleHand_180km = value;
                UpdateImgeHand();
                this.Invalidate();
            }
        }
        /// <summary>
        /// アニメーションをどれぐらいの時間をかけて行うかを示します。(ミリ秒)
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("アニメーションをどれぐらいの時間をかけて行うかを示します。(ミリ秒)")]
        [DefaultValue(100)]
        public int Duration
        {
            get { return duration; }
            set
            {
                duration = value;
                if (DesignMode)
                {
                    this.realSpeed = 0;
                    // In the designer, setting Duration moves the needle to a speed equal to the
                    // new duration, capped at 180, as a preview.
                    this.dispSpeed = Math.Min(value, MAX_SPEED);
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 針イメージの中心座標を示します。
        /// 指定された座標を中心に針が回転します。
        /// 座標は針イメージの実サイズを基準とします。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("針イメージの中心座標を示します。\n指定された座標を中心に針が回転します。\n座標は針イメージの実サイズを基準とします。")]
        public Point PosHandCenter
        {
            get { return posHandCenter; }
            set
            {
                posHandCenter = value;
                UpdateImgeHand();
                if (DesignMode)
                {
                    this.realSpeed = 0;
                    this.dispSpeed = MAX_SPEED;
                    this.wkTimerCnt = 0;
                    // The designer preview sweeps the needle from 180 down to 0. With the 50 ms
                    // interval and a duration of 100, each tick moves it by -90 km/h, so the sweep
                    // takes two ticks.
                    this.wkAddSpeed = (this.realSpeed - this.dispSpeed) * this.timer.Interval / this.duration;
                    this.timer.Start();
                }
                this.Invalidate();
            }
        }
        /// <summary>
        /// メーターイメージの中心座標を示します。
        /// 指定された座標に針イメージを表示します。
        /// 座標はコントロールのサイズを基準とします。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("メーターイメージの中心座標を示します。\n指定された座標に針イメージを表示します。\n座標はコントロールのサイズを基準とします。")]
        public Point PosMeterCenter
        {
            get { return posMeterCenter; }
            set
            {
                posMeterCenter = value;
                UpdateImgeHand();
                if (DesignMode)
                {
                    this.realSpeed = 0;
                    this.dispSpeed = MAX_SPEED;
                    this.wkTimerCnt = 0;
                    this.wkAddSpeed = (this.realSpeed - this.dispSpeed) * this.timer.Interval / this.duration;
                    this.timer.Start();
                }
                this.Invalidate();
            }
        }
        /// <summary>
        /// メーターイメージの半径を示します。
        /// 指定された半径に合わせて針イメージを拡縮します。
        /// 半径はコントロールのサイズを基準とします。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("メーターイメージの半径を示します。\n指定された半径に合わせて針イメージを拡縮します。\n半径はコントロールのサイズを基準とします。")]
        public int MeterRadius
        {
            get { return meterRadius; }
            set
            {
                meterRadius = value;
                UpdateImgeHand();
                if (DesignMode)
                {
                    this.realSpeed = 0;
                    this.dispSpeed = MAX_SPEED;
                    this.wkTimerCnt = 0;
                    this.wkAddSpeed = (this.realSpeed - this.dispSpeed) * this.timer.Interval / this.duration;
                    this.timer.Start();
                }
                this.Invalidate();
            }
        }

        private Image imgMeter;
        private Image imgOrgHand;
        private Image imgOrgHandGpsOff;
        private Bitmap imgHand;
        private Bitmap imgHandGpsOff;
        private Color backColorHand = Color.FromArgb(  0,  0,  0);
        private double revisionAngleHand_0km = -123;
        private double revisionAngleHand_180km = 123;
        /// <summary>
        /// dispSpeed is the speed the needle shows, and realSpeed is the target. The timer moves
        /// dispSpeed by wkAddSpeed per tick, and wkTimerCnt adds up the elapsed milliseconds.
        /// </summary>
        private double dispSpeed;
        private double realSpeed;
        private double wkAddSpeed;
        private int wkTimerCnt;
        private int duration = 100;
        private Point posHandCenter = new Point(0, 0);
        private Point posMeterCenter = new Point(0, 0);
        private int meterRadius = 10;
        private bool isGpsOn = true;
        private IContainer components = null;
        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// SMeterAnalogオブジェクトを初期化します。
        /// </summary>
        public SMeterAnalog()
        {
            InitializeComponent();

            // These styles make the whole control paint in OnPaint into a back buffer, which
            // avoids flicker while the needle animates.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// 描画を行います。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawHand(e.Graphics);
            base.OnPaint(e);
        }
        private void timer_Tick(object sender, EventArgs e)
        {
            this.wkTimerCnt += this.timer.Interval;
            this.dispSpeed += this.wkAddSpeed;
            // The animation stops once Duration has elapsed or once the remaining gap changes sign
            // against the step. For example, a 0 to 90 move with a 100 ms duration steps by 45:
            // after the first tick it shows 45, and after the second tick the count reaches 100
            // and it snaps to 90.
            if (this.wkTimerCnt >= this.duration || Math.Sign(this.wkAddSpeed) != Math.Sign(this.realSpeed - this.dispSpeed))
            { 
                this.timer.Stop();
                this.dispSpeed = this.realSpeed;
            }
            // Refresh repaints right away rather than queueing an invalidation, so each tick is
            // drawn before the next one.
            this.Refresh();
        }

        /// <summary>
        /// 指定されたフレーム情報を設定します。
        /// </summary>
        /// <param name="frame">フレーム情報。</param>
        /// <param name="flagAnimation">True=アニメーションを有効, False=アニメーションを無効。</param>
        public void SetContents(VideoFrame frame, bool flagAnimation)
        {
            bool wasGpsOn = isGpsOn;
            isGpsOn = frame.GPS;
            // A repaint is requested when GPS is off now or was off before, so switching between
            // the needle images is drawn even if the speed stays the same.
            if (!frame.GPS || !wasGpsOn)
            {
                this.Invalidate();
            }
            double oldSpeed = this.realSpeed;
            this.realSpeed = Math.Min(frame.Speed, MAX_SPEED);
            if (flagAnimation)
            {
                if (oldSpeed != this.realSpeed)
                {
                    // The step is measured from the speed now shown, not the old target. A new
                    // speed that arrives during an animation therefore continues from where the
                    // needle is.
                    this.wkAddSpeed = (this.realSpeed - this.dispSpeed) * this.timer.Interval / this.duration;
                    this.wkTimerCnt = 0;
                    this.timer.Start();
                }
            }
            else
            {
                this.dispSpeed = this.realSpeed;
                this.Invalidate();
            }
        }
        /// <summary>
        /// フレーム情報をクリアします。
        /// </summary>
        public void ClearContents()
        {
            // Resetting puts the GPS flag back to on, stops any animation and puts the needle at 0
            // at once.
            isGpsOn = true;
            this.timer.Stop();
            this.realSpeed = 0;
            this.dispSpeed = 0;
            this.Invalidate();
        }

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
            // With no needle image, a non-positive X in either centre, or a hand centre Y of zero,
            // no needle bitmaps are prepared, and DrawHand draws only the meter.
            if (this.imgOrgHand == null || this.posHandCenter.X <= 0 || this.posHandCenter.Y == 0 || this.posMeterCenter.X <= 0)
            {
                imgHand = null;
                imgHandGpsOff = null;
                return;
            }
            imgHand = new Bitmap(this.Width, this.Height);
            imgHandGpsOff = new Bitmap(this.Width, this.Height);
            using (Graphics g = Graphics.FromImage(imgHand))
            using (Graphics gOff = Graphics.FromImage(imgHandGpsOff))
            {
                g.Clear(this.backColorHand);
                gOff.Clear(this.backColorHand);
            }
            // The bitmap is made transparent before the needle is drawn, so only the empty
            // background turns transparent, not needle pixels of that color.
            imgHand.MakeTransparent(this.backColorHand);
            imgHandGpsOff.MakeTransparent(this.backColorHand);
            using (Graphics g = Graphics.FromImage(imgHand))
            using (Graphics gOff = Graphics.FromImage(imgHandGpsOff))
            {
                // The scale maps the hand centre's Y distance onto the meter radius. For example,
                // radius 50 and hand centre Y 100 give 0.5, so a 20x120 needle is drawn as 10x60,
                // offset so that its pivot lands exactly on the meter centre.
                float ratio = (float)this.meterRadius / (float)this.posHandCenter.Y;
                float wposHandCenterX = this.posHandCenter.X * ratio;
                float wposHandCenterY = this.posHandCenter.Y * ratio;
                float wx = this.posMeterCenter.X - wposHandCenterX;
                float wy = this.posMeterCenter.Y - wposHandCenterY;
                float wsizeH = this.imgOrgHand.Width * ratio;
                float wsizeV = this.imgOrgHand.Height * ratio;
                g.DrawImage(this.imgOrgHand, wx, wy, wsizeH, wsizeV);
                if (imgOrgHandGpsOff == null)
                {
                    // Without a GPS-off image, the GPS-off bitmap gets the normal needle, so both
                    // states look the same.
                    gOff.DrawImage(this.imgOrgHand, wx, wy, wsizeH, wsizeV);
                }
                else
                {
                    gOff.DrawImage(this.imgOrgHandGpsOff, wx, wy, wsizeH, wsizeV);
                }
            }
        }
        private void DrawHand(Graphics g)
        {
            if (this.imgHand == null)
            {
                if (this.imgMeter != null)
                {
                    g.DrawImage(this.imgMeter, 0, 0, this.Width, this.Height);
                }
                return;
            }
            Bitmap imgHandExtra;
            // The GPS-off needle is used only when GPS is off and that bitmap exists.
            if (!isGpsOn && imgHandGpsOff != null)
            {
                imgHandExtra = this.imgHandGpsOff;
            }
            else
            {
                imgHandExtra = this.imgHand;
            }
            double deg = this.GetAngle(this.dispSpeed);
            // A new rotated bitmap is made on every paint and disposed after drawing. The needle
            // turns about the meter centre, which is where UpdateImgeHand put the pivot.
            using (Bitmap bmp = this.RotateBitmap(imgHandExtra, (float)deg, this.posMeterCenter.X, this.posMeterCenter.Y, this.backColorHand))
            {
                if (this.imgMeter != null)
                {
                    g.DrawImage(this.imgMeter, 0, 0, this.Width, this.Height);
                }
                g.DrawImage(bmp, 0, 0);
            }
        }
        private double GetAngle(double speed)
        {
            // The angle is linear in speed. With the defaults of -123 and 123, each km/h adds
            // 246/180 degrees, so 0 km/h gives -123°, 90 km/h gives 0° and 180 km/h gives 123°.
            double deg = (this.revisionAngleHand_180km - this.revisionAngleHand_0km) / 180;
            return speed * deg + this.revisionAngleHand_0km;
        }
        private Bitmap RotateBitmap(Image src, float angle, int x, int y, Color transparentColor)
        {
            Bitmap dest = new Bitmap(src.Width, src.Height);
            using (Graphics g = Graphics.FromImage(dest))
            {
                // 透過色で塗りつぶす
                g.Clear(transparentColor);
            }
            dest.MakeTransparent(transparentColor);
            using (Graphics g = Graphics.FromImage(dest))
            {
                // 回転イメージを作る
                g.TranslateTransform(-x, -y);
                g.RotateTransform(angle, MatrixOrder.Append); // 指定角度だけ時計回りに回転
                g.TranslateTransform(x, y, MatrixOrder.Append);
                g.InterpolationMode = InterpolationMode.HighQualityBilinear; // なめらかに描画されるようにする
                g.DrawImageUnscaled(src, 0, 0);
            }
            return dest;
        }

        protected override void OnResize(EventArgs eventargs)
        {
            // The needle bitmaps are the size of the control, so they are rebuilt on resize,
            // except at zero width or height, where no bitmap can be made.
            if (this.Width > 0 && this.Height > 0)
            {
                UpdateImgeHand();
            }
            this.Invalidate();
            base.OnResize(eventargs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                if (imgHand != null)
                {
                    imgHand.Dispose();
                }
                if (imgHandGpsOff != null)
                {
                    imgHandGpsOff.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.timer.Interval = 50;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.Size = new Size(170, 120);
            this.ResumeLayout(false);
        }
    }
}
