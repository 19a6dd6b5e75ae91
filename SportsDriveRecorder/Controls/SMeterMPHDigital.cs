/*
 * Shows a speed as a row of digit images centred in the panel, or a single hyphen image when the
 * frame has no GPS fix. SetContents caps the frame's speed at MAX_SPEED, then either shows it at
 * once or starts the timer, whose ticks step dispSpeed toward realSpeed over Duration
 * milliseconds. Every change goes through UpdateGraphic, which drops the cached bitmap and
 * invalidates the panel. OnPaint then rebuilds that bitmap once with DrawSpeed and reuses it until
 * the next change or resize. ClearContents stops any running step and returns to the hyphen display.
 */
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SportsDriveRecorder.Controls {
    /// <summary>スピードメーター</summary>
    public class SMeterMPHDigital : Panel {

        #region 定数

        /// <summary>
        /// 最速
        /// </summary>
        private const int MAX_SPEED = 110;

        #region 画像リソース

        /// <summary>数値パーツ 0</summary>
        readonly Image IMG_0 = Resources.parts_speed_0;
        /// <summary>数値パーツ 1</summary>
        readonly Image IMG_1 = Resources.parts_speed_1;
        /// <summary>数値パーツ 2</summary>
        readonly Image IMG_2 = Resources.parts_speed_2;
        /// <summary>数値パーツ 3</summary>
        readonly Image IMG_3 = Resources.parts_speed_3;
        /// <summary>数値パーツ 4</summary>
        readonly Image IMG_4 = Resources.parts_speed_4;
        /// <summary>数値パーツ 5</summary>
        readonly Image IMG_5 = Resources.parts_speed_5;
        /// <summary>数値パーツ 6</summary>
        readonly Image IMG_6 = Resources.parts_speed_6;
        /// <summary>数値パーツ 7</summary>
        readonly Image IMG_7 = Resources.parts_speed_7;
        /// <summary>数値パーツ 8</summary>
        readonly Image IMG_8 = Resources.parts_speed_8;
        /// <summary>数値パーツ 9</summary>
        readonly Image IMG_9 = Resources.parts_speed_9;
        /// <summary>数値パーツ -</summary>
        readonly Image IMG_HYPHEN = Resources.parts_speed_hyphen;

        #endregion

        #endregion

        #region 変数

        /// <summary>D/P速度</summary>
        private double dispSpeed;
        /// <summary>実際の速度</summary>
        private double realSpeed;
        /// <summary>実際の速度との加算値</summary>
        private double wkAddSpeed;
        /// <summary>タイマのカウント</summary>
        private int wkTimerCnt = 0;
        /// <summary>ピクチャデータGPS状態</summary>
        private bool isGpsOn;
        /// <summary>アニメーションをどれぐらいの時間をかけて行うかを示します。</summary>
        private int duration = 100;
        /// <summary>画像</summary>
        private Bitmap image = null;

        #endregion

        #region プロパティ

        /// <summary>
        /// アニメーションをどれぐらいの時間をかけて行うかを示します。(ミリ秒)
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("アニメーションをどれぐらいの時間をかけて行うかを示します。(ミリ秒)")]
        [DefaultValue(100)]
        public int Duration {
            // SetContents reads this to size each step and timer_Tick uses it as the cutoff. With
            // the 50 ms timer interval, the default of 100 gives two steps. A new value takes
            // effect at the next animated SetContents.
            get { return this.duration; }
            set { this.duration = value; }
        }
        #endregion

        /// <summary>スピードメーターのコンストラクタ</summary>
        public SMeterMPHDigital() {
            InitializeComponent();
            // All three styles together let OnPaint draw the whole face in one pass with no
            // separate background erase, so the digits do not flicker while the timer repaints
            // every 50 ms.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// 描画する
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e) {
            // A Bitmap cannot have a zero size, so nothing is drawn until the panel has an area.
            if (this.Width > 0 && this.Height > 0) {
                // The cache is rebuilt on first paint, after UpdateGraphic or after a resize, so
                // DrawSpeed runs once per change rather than on every repaint.
                if (this.image == null || this.image.Size != this.Size) {
                    if (this.image != null) {
                        this.image.Dispose();
                    }
                    this.image = new Bitmap(this.Width, this.Height);
                    using (Graphics g = Graphics.FromImage(this.image)) {
                        DrawSpeed(g, this.Width);
                    }
                }
                e.Graphics.DrawImage(this.image, 0, 0);
            }
            base.OnPaint(e);
        }

        /// <summary>タイマ処理</summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void timer_Tick(object sender, EventArgs e) {
            this.wkTimerCnt += this.timer.Interval;
            this.dispSpeed += this.wkAddSpeed;
            // Stops when Duration has elapsed, or when the remaining gap reaches zero or changes
            // sign (the step reached or overshot the target), and snaps dispSpeed to realSpeed.
            // Example: 30 to 40 with a 50 ms interval and Duration 100 gives a step of 5, so the
            // ticks show 35, then 40, and stop at 100 ms.
            if (this.wkTimerCnt >= this.duration || Math.Sign(this.wkAddSpeed) != Math.Sign(this.realSpeed - this.dispSpeed)) {
                this.timer.Stop();
                this.dispSpeed = this.realSpeed;
            }
            UpdateGraphic();
        }

        /// <summary>
        /// コンテンツを設定します。
        /// </summary>
        /// <param name="frame">VideoFrame</param>
        /// <param name="flagAnimation">アニメーションを使用するか</param>
        public void SetContents(VideoFrame frame, bool flagAnimation) {

            // Without GPS the hyphen is drawn whatever the speed, so a repaint is requested here, as it
            // is when GPS comes back.
            // The speed is still stored below, so the next GPS frame animates from it.
            if (frame.GPS) {
                if (!this.isGpsOn) {
                    this.isGpsOn = true;
                    UpdateGraphic();
                }
            } else {
                this.isGpsOn = false;
                UpdateGraphic();
            }
            // Holds the previous target, so an unchanged speed does not restart the animation.
            double wk = this.realSpeed;
            this.realSpeed = Math.Min(frame.SpeedMPH, MAX_SPEED);
            if (flagAnimation) {
                if (wk != this.realSpeed) {                     
                    // The step is the gap from the currently shown speed, split into Duration /
                    // Interval parts. A value that arrives mid-animation therefore continues from
                    // what is on screen instead of jumping.
                    this.wkAddSpeed = (this.realSpeed - this.dispSpeed) * this.timer.Interval / this.duration;
                    this.wkTimerCnt = 0;
                    this.timer.Start();
                }
            } else {
                // If an earlier run is still ticking, its next tick overshoots the now-equal
                // target, fails the sign check, stops the timer and snaps back to realSpeed.
                this.dispSpeed = this.realSpeed;
                UpdateGraphic();
            }
        }

        /// <summary>
        /// コンテンツを削除します。
        /// </summary>
        public void ClearContents() {
            this.isGpsOn = false;
            // The timer is stopped first, so no pending tick can move dispSpeed away from the
            // reset value.
            this.timer.Stop();
            this.realSpeed = 0;
            this.dispSpeed = 0;
            UpdateGraphic();
        }

        #region private

        /// <summary>
        /// 再描画を行います。
        /// </summary>
        private void UpdateGraphic() {
            // The old bitmap is disposed before being dropped. Invalidate makes OnPaint build a
            // new one from the current dispSpeed and isGpsOn.
            if (this.image != null) {
                this.image.Dispose();
            }
            this.image = null;
            this.Invalidate();
        }

        /// <summary>
        /// 速度を描画します。
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="width"></param>
        private void DrawSpeed(Graphics graphics, int width) {
            string text = string.Empty;
            if (this.isGpsOn) {
                // The speed is truncated, not rounded: 35.9 shows as 35.
                text = ((int)this.dispSpeed).ToString();
            } else {
                text = "-";
            }

            List<Image> images = new List<Image>();
            // Each character maps to one image. TextToImage returns the hyphen for any non-digit,
            // so a minus sign also shows as the hyphen.
            foreach (char c in text) {
                images.Add(TextToImage(c));
            }
            int imagesWidth = 0;
            foreach (Image image in images) {
                imagesWidth += image.Width;
            }
            // Centres the row using integer division, with the top at y = 0. A 200-pixel panel
            // with two 40-pixel digits starts at x = 60.
            Point point = new Point((width - imagesWidth) / 2, 0);
            for (int i = 0; i < images.Count; i++) {
                graphics.DrawImage(
                    images[i],  //描画イメージ
                    new Rectangle(point, images[i].Size), //描画位置・サイズ
                    new Rectangle(0, 0, images[i].Width, images[i].Height), //切り取り位置・サイズ
                    GraphicsUnit.Pixel //ピクセル単位を使用
                );
                // Each image is drawn at its own size, so digits of different widths sit edge to
                // edge.
                point.X += images[i].Width;
            }
        }

        /// <summary>
        /// テキストを画像に変換します。
        /// </summary>
        /// <param name="value">テキスト</param>
        /// <returns>イメージ</returns>
        private Image TextToImage(char value) {
            Image result = null;
            switch(value) {
                case '0': result = this.IMG_0; break;
                case '1': result = this.IMG_1; break;
                case '2': result = this.IMG_2; break;
                case '3': result = this.IMG_3; break;
                case '4': result = this.IMG_4; break;
                case '5': result = this.IMG_5; break;
                case '6': result = this.IMG_6; break;
                case '7': result = this.IMG_7; break;
                case '8': result = this.IMG_8; break;
                case '9': result = this.IMG_9; break;
                default: result = this.IMG_HYPHEN; break;
            }
            return result;
        }
        #endregion


        #region Component Designer generated code

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endregion

        #region Windows フォーム デザイナ生成のコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
// 
// timer
// 
            this.timer.Interval = 50;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Created in InitializeComponent with a 50 ms Interval and wired to timer_Tick. It belongs
        /// to components, which Dispose releases.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
