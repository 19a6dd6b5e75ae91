/*
 * Shows a speed as a row of digit bitmaps centred in a panel, with a hyphen image while there is
 * no GPS fix. SetContents takes a frame's GPS flag and speed and caps the speed at 180. It then
 * either jumps the displayed value to that speed or starts a timer that steps dispSpeed toward it
 * over about Duration milliseconds. Each change goes through UpdateGraphic, which drops the cached
 * bitmap and invalidates; OnPaint then rebuilds the bitmap with DrawSpeed and draws it.
 * ClearContents stops the animation and resets to the no-fix display.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using DataLibrary.Pictures.Types;

namespace SportsDriveRecorder.Controls
{
    public class SMeterDigital : System.Windows.Forms.Panel
    {
        /// <summary>
        /// 表示する最大速度（km/h）
        /// </summary>
        private const int MAX_SPEED = 180;

        /// <summary>
        /// メーターに表示する速度
        /// </summary>
        private double dispSpeed;

        /// <summary>
        /// 実際に計測した速度
        /// </summary>
        private double realSpeed;

        /// <summary>
        /// 1タイマーの間に加算する速度
        /// </summary>
        private double wkAddSpeed;

        /// <summary>
        /// ムーブ中経過時間
        /// </summary>
        private int wkTimerCnt;

        /// <summary>
        /// GPSが取得済か
        /// </summary>
        private bool isGpsOn = false;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// WinForms timer with a 50 ms interval; it ticks on the UI thread and is disposed together
        /// with components.
        /// </summary>
        private System.Windows.Forms.Timer timer;

        #region Images
        /// <summary>
        /// メーターとして描画するimage
        /// </summary>
        private Bitmap image = null;

        /// <summary>画像数字「0」</summary>
        private readonly Image IMG_0 = Properties.Resources.parts_speed_0;
        /// <summary>画像数字「1」</summary>
        private readonly Image IMG_1 = Properties.Resources.parts_speed_1;
        /// <summary>画像数字「2」</summary>
        private readonly Image IMG_2 = Properties.Resources.parts_speed_2;
        /// <summary>画像数字「3」</summary>
        private readonly Image IMG_3 = Properties.Resources.parts_speed_3;
        /// <summary>画像数字「4」</summary>
        private readonly Image IMG_4 = Properties.Resources.parts_speed_4;
        /// <summary>画像数字「5」</summary>
        private readonly Image IMG_5 = Properties.Resources.parts_speed_5;
        /// <summary>画像数字「6」</summary>
        private readonly Image IMG_6 = Properties.Resources.parts_speed_6;
        /// <summary>画像数字「7」</summary>
        private readonly Image IMG_7 = Properties.Resources.parts_speed_7;
        /// <summary>画像数字「8」</summary>
        private readonly Image IMG_8 = Properties.Resources.parts_speed_8;
        /// <summary>画像数字「9」</summary>
        private readonly Image IMG_9 = Properties.Resources.parts_speed_9;
        /// <summary>画像記号ハイフン</summary>
        private readonly Image IMG_HYPHEN = Properties.Resources.parts_speed_hyphen;
        #endregion

        public SMeterDigital()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.DoubleBuffer, true);		//ダブルバッファ描画を有効にする
            this.SetStyle(ControlStyles.UserPaint, true);		    //OnPaintでの描画をする
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);//WM_ERASEBKGND無視
            // After a resize, OnPaint sees the size mismatch and rebuilds the cached bitmap.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// 表示処理
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // A Bitmap cannot be created with zero width or height, so painting is skipped until
            // the panel has area.
            if (this.Width > 0 && this.Height > 0)
            {
                //初回とサイズ変更時に処理：メーターpanelサイズ分のビットマップを生成
                if (image == null || image.Size != this.Size)
                {
                    if (image != null)
                    {
                        // The stale cache is disposed before it is replaced.
                        image.Dispose();
                    }
                    image = new Bitmap(this.Width, this.Height);
                    using (Graphics gs = Graphics.FromImage(image))
                    {
                        // The cache is redrawn only when it is null or resized; UpdateGraphic
                        // nulls it whenever the value or the GPS state changes.
                        DrawSpeed(gs, this.Width);
                    }
                }
                // Drawn unscaled at the origin, because the bitmap matches the panel size.
                e.Graphics.DrawImage(image, 0, 0);
            }
            base.OnPaint(e);
        }

        /// <summary>アニメーション動作のための期間</summary>
        [Browsable(true)]
        [Category("QTENカスタム"), Description("アニメーションをどれぐらいの時間をかけて行うかを示します。(ミリ秒)")]
        [DefaultValue(100)]
        public int Duration
        {
            // Animation length in milliseconds. SetContents reads it to size the step, and every
            // tick reads it to decide when to stop.
            get { return duration; }
            set { this.duration = value; }
        }

        private int duration = 100;

        private void timer_Tick(object sender, EventArgs e)
        {
            // Elapsed time is counted in timer intervals, not measured: 50, 100, and so on.
            wkTimerCnt += this.timer.Interval;
            this.dispSpeed += this.wkAddSpeed;

            // タイマー時間を超えたら || 符号が反転したら + 最終値を表示に持たせる
            if (wkTimerCnt >= this.duration || Math.Sign(wkAddSpeed) != Math.Sign(realSpeed - dispSpeed))
            {
                // Stops when the count reaches Duration, or when the step's sign no longer matches
                // the remaining gap, meaning dispSpeed has reached or passed realSpeed; a zero gap
                // has sign 0 and also stops. The value then snaps to realSpeed. For example, 0 to
                // 60 in steps of 30 ends on the second tick.
                timer.Stop();
                this.dispSpeed = this.realSpeed;
            }

            // Repaints on every tick, including the final one.
            UpdateGraphic();
        }

        /// <summary>
        /// 表示する速度をセットします
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="flagAnimation"></param>
        public void SetContents(VideoFrame frame, bool flagAnimation)
        {
            // A fix that appears causes a repaint only on the transition, while a missing fix
            // causes a repaint on every call.
            if (frame.GPS)
            {
                if (!isGpsOn)
                {
                    isGpsOn = true;
                    UpdateGraphic();
                }
            }
            else
            {
                isGpsOn = false;
                UpdateGraphic();
            }

            double prevRealSpeed = this.realSpeed;
            // Speeds above 180 are shown as 180; no lower bound is applied here.
            this.realSpeed = Math.Min(frame.Speed, MAX_SPEED);

            if (flagAnimation)
            {
                // An unchanged speed leaves any running animation alone instead of restarting it.
                if (prevRealSpeed != this.realSpeed)
                {
                    // 実際の速度と表示中の速度の差分 ÷ モータ移動中の画面更新回数
                    this.wkAddSpeed = (realSpeed - dispSpeed) * timer.Interval / this.duration;
                    // The step spreads the gap evenly over Duration divided by Interval ticks; for
                    // example, 60 to 40 with 50 ms and 100 ms gives -10 per tick. It starts from
                    // the current dispSpeed, so a new target during an animation continues from
                    // where the display is.
                    wkTimerCnt = 0;
                    this.timer.Start();
                }
            }
            else
            {
                // Without animation, the displayed value jumps straight to the target.
                this.dispSpeed = this.realSpeed;
                UpdateGraphic();
            }
        }

        /// <summary>
        /// 表示する内容をクリア
        /// </summary>
        public void ClearContents()
        {
            this.isGpsOn = false;
            // Stopping the timer keeps later ticks from changing dispSpeed after the reset.
            this.timer.Stop();
            this.realSpeed = 0;
            this.dispSpeed = 0;
            UpdateGraphic();
        }

        /// <summary>
        /// パネル描画用のビットマップをクリアしてpanel再描画
        /// </summary>
        private void UpdateGraphic()
        {
            // Disposing and nulling the cache makes the next OnPaint rebuild it from the current
            // values.
            if (image != null)
            {
                image.Dispose();
            }
            image = null;
            this.Invalidate();
        }

        /// <summary>
        ///  要求された速度のイメージをGraphicsに描画する
        /// </summary>
        /// <param name="g"></param>
        /// <param name="w"></param>
        private void DrawSpeed(Graphics g, int w)
        {
            // 描画用テキスト生成
            string wk = string.Empty;
            if (isGpsOn)
            {
                // The speed is truncated, not rounded, so 59.9 shows as 59. Without a fix, a
                // single hyphen is shown.
                wk = ((int)dispSpeed).ToString();
            }
            else
            {
                wk = "-";
            }

            // 描画する文字列を1文字づつListに入れて持つ
            List<Image> listImage = new List<Image>();
            foreach (char t in wk)
            {
                // One bitmap per character; TextToImage maps any non-digit, such as a minus sign,
                // to the hyphen.
                listImage.Add(TextToImage(t));
            }

            // 表示する文字列の幅を取得
            int allWidth = 0;
            foreach (Image img in listImage)
            {
                allWidth += img.Width;
            }

            // 描画始点(X)
            Point start = new Point((w - allWidth) / 2, 0);

            // 描画
            Rectangle rect;
            // Digits are drawn left to right at natural size from y 0, starting at the x that
            // centres the row. For example, a panel 200 wide with three 30-pixel digits starts at
            // x 55; a row wider than the panel starts at a negative x and is clipped.
            for (int i = 0; i < listImage.Count; i++)
            {
                rect = new Rectangle(start, listImage[i].Size);
                g.DrawImage(listImage[i], rect, new Rectangle(0, 0, listImage[i].Width, listImage[i].Height), GraphicsUnit.Pixel);
                start.X += listImage[i].Width;
            }
        }

        /// <summary>
        /// 引数の文字に対応するImageを返す
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private Image TextToImage(char value)
        {
            Image retImg = null;
            // The returned images are the instance's readonly resource fields, shared by every
            // redraw of this control.
            switch (value)
            {
                case '0':
                    retImg = this.IMG_0;
                    break;
                case '1':
                    retImg = this.IMG_1;
                    break;
                case '2':
                    retImg = this.IMG_2;
                    break;
                case '3':
                    retImg = this.IMG_3;
                    break;
                case '4':
                    retImg = this.IMG_4;
                    break;
                case '5':
                    retImg = this.IMG_5;
                    break;
                case '6':
                    retImg = this.IMG_6;
                    break;
                case '7':
                    retImg = this.IMG_7;
                    break;
                case '8':
                    retImg = this.IMG_8;
                    break;
                case '9':
                    retImg = this.IMG_9;
                    break;
                default:
                    retImg = this.IMG_HYPHEN;
                    break;
            }

            return retImg;
        }

        /// <summary>
        ///  破棄処理
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the timer registered with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container and the 50 ms timer wired to timer_Tick; the timer stays stopped
        /// until SetContents starts an animation.
        /// </summary>
        private void InitializeComponent()
        {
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

    }
}
