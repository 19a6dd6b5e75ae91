/*
 * Implements a slider drawn entirely from images. A hidden WinForms TrackBar holds the integer
 * range and position, and the public Decimal properties scale these by 10^DecimalPlaces. Painting
 * stacks up to five full-size bitmap layers: background with track, played part, two overridable
 * overlays, and thumb. DrawImage builds each layer lazily and caches it until UpdateTrackbar or
 * UpdateSlide disposes it. Value changes flow from the hidden TrackBar's ValueChanged through
 * UpdateSlide to this control's ValueChanged event. A left-button drag inside the thumb's band
 * turns cursor X into a value, and a timer repositions a tooltip showing the formatted value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// ImageBaseオブジェクトを含んだTrackBar
    /// </summary>
    public class ImageTrackBar : UserControl
    {
        // ----------------------------- 定数定義
        private const int TOOLTIP_HEIGHT = 20; // ツールチップ高さ

        // ----------------------------- コンポーネント
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hidden (Visible is false in InitializeComponent); it only stores Minimum, Maximum and
        /// Value and raises ValueChanged, while all drawing is done by this control.
        /// </summary>
        private System.Windows.Forms.TrackBar trcBase;
        /// <summary>
        /// Shown above the control while dragging; its Tag records the text last shown so
        /// OnMouseMove can tell when the displayed value is stale.
        /// </summary>
        protected System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Restarted from OnMouseMove during a drag; timer_Tick re-shows the tooltip and then stops
        /// the timer, so it fires once per restart.
        /// </summary>
        private System.Windows.Forms.Timer timer;

        // ----------------------------- フィールド

        // オーナードロー用の値
        private int decimalPlaces = 0; // 小数値を0の場合は整数になる
        /// <summary>
        /// Source images as assigned through the properties; they are scaled into the cached
        /// bitmaps below, and only those cached bitmaps are disposed by this control.
        /// </summary>
        private Image orgImgSlide = null;
        private Image orgImgSlidePast = null;
        private Image orgImgSlidePastInactive = null;
        private Image orgImgThumb = null;
        private Image orgImgBack = null;

        private Bitmap image = null;
        /// <summary>
        /// Cached layers, each the full control size and drawn at (0,0) by DrawImage; null means
        /// the layer is rebuilt on the next paint.
        /// </summary>
        private Bitmap imageBack = null;
        private Bitmap imageSlidePast = null;
        private Bitmap imageSlideEtc = null;
        private Bitmap imageLayer = null;
        private Bitmap imageThumb = null;
        /// <summary>
        /// The played-track image scaled to the whole slide rectangle; it survives UpdateSlide, so
        /// a value change only re-crops it, and rescaling happens only after UpdateTrackbar(true).
        /// </summary>
        private Bitmap imageScaleSlidePast = null;
        private bool tooltipVisible = true;
        /// <summary>
        /// Horizontal insets of the thumb band: it starts marginLeftWidth pixels from the left and
        /// ends marginRightWidth pixels before the right edge.
        /// </summary>
        private int marginLeftWidth = 10;
        private int marginRightWidth = 10;
        private int thumbLocationY = 5;
        private int slideLocationY = 7;

        /// <summary>
        /// Set by a left press inside the thumb band and cleared by any left MouseUp, real or
        /// synthesized; SetCursorPosToTrcBaseValue ignores positions while it is false.
        /// </summary>
        private bool mouseCapture = false;   // マウスキャプチャ有無
        /// <summary>
        /// Last tooltip position; ShowToolTip uses it to place an intermediate midpoint, and
        /// timer_Tick re-shows the tooltip there.
        /// </summary>
        private Point tooltipPos = new Point(0, 0);

        // ----------------------------- プロパティ

        #region DecimalPlacesプロパティ
        /// <summary>
        /// DecimalPlacesプロパティ (0:指定しない。整数として扱う)
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("表示する小数点以下の桁数を示します。")]
        [DefaultValue(0)]
        public virtual int DecimalPlaces
        {
            get { return decimalPlaces; }
            // Only stored; trcBase keeps its integers, so changing this reinterprets the existing
            // range, e.g. Maximum 100 reads as MaxValue 10 with one place and 100 with none.
            set { decimalPlaces = value; }
        }
        #endregion

        #region MaxValueプロパティ
        /// <summary>
        /// MaxValueプロパティ
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("トラックバーで使用する範囲の最大値です。")]
        [DefaultValue(typeof(Decimal), "10")]
        public virtual Decimal MaxValue
        {
            // Divides the stored integer by 10^DecimalPlaces, e.g. 105 with two places reads as
            // 1.05.
            get { return (Decimal)trcBase.Maximum / (Decimal)Math.Pow(10, decimalPlaces); }
            // Scales to TrackBar units with truncation toward zero: with DecimalPlaces 1, 10.57
            // becomes 105.7 and then 105.
            set { trcBase.Maximum = Decimal.ToInt32(value * (Decimal)Math.Pow(10, decimalPlaces)); }
        }
        #endregion

        #region MinValueプロパティ
        /// <summary>
        /// MinValueプロパティ
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("トラックバーで使用する範囲の最小値です。")]
        [DefaultValue(typeof(Decimal), "0")]
        public virtual Decimal MinValue
        {
            get { return (Decimal)trcBase.Minimum / (Decimal)Math.Pow(10, decimalPlaces); }
            // Same scaling and truncation as MaxValue, applied to the TrackBar's Minimum.
            set { trcBase.Minimum = Decimal.ToInt32(value * (Decimal)Math.Pow(10, decimalPlaces)); }
        }
        #endregion

        #region TooltipVisibleプロパティ
        /// <summary>
        /// TooltipVisibleプロパティ
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("ツールチップの表示・非表示を示します。")]
        [DefaultValue(true)]
        public bool TooltipVisible
        {
            get { return tooltipVisible; }
            set { tooltipVisible = value; }
        }
        #endregion

        #region MarginLeftWidthプロパティ
        /// <summary>
        /// MarginLeftWidthプロパティ
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("左余白の幅です。")]
        [DefaultValue(10)]
        public int MarginLeftWidth
        {
            get { return marginLeftWidth; }
            set 
            {
                marginLeftWidth = value;
                // The band's left edge moves the slide rectangle and every thumb position, so all
                // cached layers are dropped.
                UpdateTrackbar(true);
            }
        }
        #endregion

        #region MarginRightWidthプロパティ
        /// <summary>
        /// MarginRightWidthプロパティ
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("右余白の幅です。")]
        [DefaultValue(10)]
        public int MarginRightWidth
        {
            get { return marginRightWidth; }
            set
            {
                marginRightWidth = value;
                UpdateTrackbar(true);
            }
        }
        #endregion

        #region ThumbLocationYプロパティ
        /// <summary>
        /// ThumbLocationYプロパティ
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("つまみ表示位置(Y軸)を示します。")]
        [DefaultValue(5)]
        public int ThumbLocationY
        {
            get { return thumbLocationY; }
            // Only the layers tied to the thumb's position are dropped; the background stays
            // cached, because its slide rectangle does not use the thumb's Y.
            set { thumbLocationY = value; UpdateSlide(); }
        }
        #endregion

        #region SlideLocationYプロパティ
        /// <summary>
        /// SlideLocationYプロパティ
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("スライダーの表示位置(Y軸)を示します。")]
        [DefaultValue(7)]
        public int SlideLocationY
        {
            get { return slideLocationY; }
            set 
            {
                slideLocationY = value;
                // The track is drawn into the background layer at this Y, so a full rebuild is
                // needed.
                UpdateTrackbar(true);
            }
        }
        #endregion

        #region ThumbImageプロパティ
        /// <summary>
        /// ThumbImageプロパティ
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("トラックバーのつまみに表示されるイメージです。")]
        [DefaultValue(null)]
        public Image ThumbImage
        {
            get { return orgImgThumb; }
            // The thumb's width enters GetSlideRectangle and GetThumbMoveRectangle, and its height
            // sets the band's height, so every layer is rebuilt.
            set { orgImgThumb = value; UpdateTrackbar(true); }
        }
        #endregion

        #region SlideImageプロパティ
        /// <summary>
        /// SlideImageプロパティを取得または設定します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("トラックに表示されるスライダー（未再生部分）のイメージです。")]
        [DefaultValue(null)]
        public Image SlideImage
        {
            get { return orgImgSlide; }
            set 
            {
                orgImgSlide = value;
                // The unplayed track is part of the background layer, and its height also sets the
                // slide rectangle's height for the played image.
                UpdateTrackbar(true);
            }
        }
        #endregion

        #region SlidePastImageプロパティ
        /// <summary>
        /// SlidePastImageプロパティを取得または設定します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("トラックに表示されるスライダー（再生済み部分）のイメージです。")]
        [DefaultValue(null)]
        public Image SlidePastImage
        {
            get { return orgImgSlidePast; }
            set 
            {
                orgImgSlidePast = value;
                UpdateTrackbar(true);
            }
        }
        #endregion

        #region SlidePastImageInactiveプロパティ
        /// <summary>
        /// SlidePastImageInactiveプロパティを取得または設定します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("トラックに表示されるスライダー（再生済み部分：非アクティブ）のイメージです。")]
        [DefaultValue(null)]
        public Image SlidePastImageInactive
        {
            get { return orgImgSlidePastInactive; }
            set 
            {
                orgImgSlidePastInactive = value;
                // Used only while Enabled is false; OnEnabledChanged forces a rebuild so the
                // cached scaled image switches between this and SlidePastImage.
                UpdateTrackbar(true);
            }
        }
        #endregion

        #region Valueプロパティ
        /// <summary>
        /// Valueプロパティ
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("トラックバーの現在位置です。")]
        [DefaultValue(0)]
        public virtual Decimal Value
        {
            get { return (Decimal)trcBase.Value / (Decimal)Math.Pow(10, decimalPlaces); }
            set
            {
                // Converted like MaxValue, e.g. 3.47 with one place becomes 34.
                int v = Decimal.ToInt32(value * (Decimal)Math.Pow(10, decimalPlaces));
                // Clamped into [Minimum, Maximum] before assignment, so out-of-range input pins to
                // the nearer end instead of reaching the TrackBar.
                trcBase.Value = Math.Max(Math.Min(v, trcBase.Maximum), trcBase.Minimum);
                // Assigning a changed value already fires trcBase_ValueChanged, which calls
                // UpdateSlide and raises ValueChanged; this call also redraws when the value is
                // unchanged.
                UpdateSlide();
            }
        }
        #endregion

        #region BackImageプロパティ
        /// <summary>
        /// BackImageプロパティ
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("背景に表示されるイメージです。")]
        [DefaultValue(null)]
        public Image BackImage
        {
            get { return orgImgBack; }
            set 
            {
                orgImgBack = value;
                UpdateTrackbar(true);
            }
        }
        #endregion

        #region IsMouseCaptureプロパティ
        /// <summary>
        /// IsMouseCaptureプロパティ
        /// </summary>
        [Browsable(false)]
        public bool IsMouseCapture
        {
            // Read-only; true while a thumb drag started by OnMouseDown is in progress.
            get { return mouseCapture; }
        }
        #endregion

        // ----------------------------- コンストラクタ

        /// <summary>
        /// ImageTrackBarクラスの新しいインスタンスを初期化します。
        /// </summary>
        public ImageTrackBar()
        {
            InitializeComponent();

            // Double-buffered user painting, with all painting done in WM_PAINT, so the stacked
            // layers in OnPaint are composed off-screen without a separate background erase.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        // ----------------------------- イベント
        #region ValueChangedイベント(参照:System.EventHandler)
        /// <summary>
        /// ValueChangedイベント
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("Value プロパティが変わった時に発生します。")]
        public event System.EventHandler ValueChanged;

        /// <summary>
        /// System.Windows.Forms.TrackBar.ValueChanged イベントをDelegateで実装されているメソッドに渡すためのメゾットです。
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
        #endregion

        // ----------------------------- 処理

        #region OnPaintイベント
        /// <summary>
        /// コントロールの Paint() を処理します。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws the cached layers, rebuilding any that are null, at the control's current
            // size.
            DrawImage(e.Graphics, Width, Height);

            // スライダーをドラッグ中にマウスを左クリックを放した状態でマウスを
            // ウィンドウ外に移動した場合、MouseCaptureがTrueのままで次にマウスを
            // 左クリックすると左クリックを放した扱いになり、かつ、マウスの座標も
            // 移動されてしまう不具合を防止するための処理
            if (mouseCapture && (Control.MouseButtons & MouseButtons.Left) != MouseButtons.Left)
            {
                // The synthesized MouseUp clears mouseCapture and deactivates the tooltip;
                // OnMouseUp here uses only its Button.
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }

            base.OnPaint(e);
        }
        #endregion

        #region OnResizeイベント
        /// <summary>
        /// コントロールの Resize() を処理します。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Every layer bitmap is sized to the control, so any resize drops all caches.
            UpdateTrackbar(true);
        }
        #endregion

        #region OnMouseDownイベント
        /// <summary>
        /// コントロールの MouseDown() を処理します。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Hit-tests the live cursor position rather than e.Location. The band is only as tall
            // as the thumb image, so with no ThumbImage its height is 0 and no drag can start.
            if (Enabled && e.Button == MouseButtons.Left && IsCursorToThumbMoveRectangle())
            {
                mouseCapture = true;
                // Moves the value to the click position at once, before any mouse move.
                SetCursorPosToTrcBaseValue(e.Location);
                ShowToolTip();
            }

            base.OnMouseDown(e);
        }
        #endregion

        #region OnMouseMoveイベント
        /// <summary>
        /// コントロールの MouseMove() を処理します。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (mouseCapture && e.Button == MouseButtons.Left)
            {
                // 左クリックを放した場合はMouseCaptureをfalseにする
                if ((Control.MouseButtons & MouseButtons.Left) != MouseButtons.Left)
                {
                    // After this, mouseCapture is false, so the following
                    // SetCursorPosToTrcBaseValue leaves the value unchanged.
                    OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                }
                SetCursorPosToTrcBaseValue(e.Location);
                ShowToolTip();

                // ツールチップの描画はタイマーで描かないとダブルバッファにより描画がおかしくなることがあるので、タイマーで描く
                // この為、左クリックしたまま少し移動の様な動作をすると、一瞬ツールチップが位置がおかしくなる場合がある
                // ツールチップの情報が異なる場合は再度描写を行う
                if (toolTip.Tag != null && toolTip.Tag.ToString() != this.ToString())
                {
                    timer.Stop();
                    timer.Start();
                }
            }

            base.OnMouseMove(e);
        }
        #endregion

        #region OnMouseUpイベント
        /// <summary>
        /// コントロールの MouseUp() を処理します。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Any left MouseUp clears capture and hides the tooltip by deactivating it, even
                // without a drag; ShowToolTip reactivates it on the next drag.
                mouseCapture = false;
                toolTip.Active = false;
            }
            base.OnMouseUp(e);
        }
        #endregion

        #region OnMouseEnterイベント
        /// <summary>
        /// コントロールの MouseEnter() を処理します。
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            // スライダーをドラッグ中にマウスを左クリックを放した状態でマウスをウィンドウ外に移動した
            // 場合、MouseCaptureがTrueのままで次にマウスを左クリックすると左クリックを放した扱いになり、
            // かつ、マウスの座標も移動されてしまう不具合を防止するための処理
            if (mouseCapture && (Control.MouseButtons & MouseButtons.Left) != MouseButtons.Left)
            {
                // Same recovery as in OnPaint: it ends a drag whose button was released while the
                // cursor was elsewhere.
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }

            base.OnMouseEnter(e);
        }
        #endregion

        #region OnEnabledChanged
        /// <summary>
        /// EnabledChanged イベントを OnEnabledChanged() で処理します。
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Enabled chooses between SlidePastImage and SlidePastImageInactive in DrawSlidePast,
            // and the scaled result is cached, so every layer is rebuilt.
            UpdateTrackbar(true);
        }
        #endregion

        #region トラックバー値変更時処理
        /// <summary>
        /// トラックバーの値が変わった際の処理
        /// </summary>
        /// <param name="sender">イベント発生対象</param>
        /// <param name="e">EventArgsオブジェクト</param>
        private void trcBase_ValueChanged(object sender, System.EventArgs e)
        {
            // Runs for every change of the hidden TrackBar's value, including changes made through
            // Value; the value-dependent layers are dropped before subscribers run.
            UpdateSlide();
            OnValueChanged(new EventArgs());
        }
        #endregion

        #region タイマー
        /// <summary>
        /// タイマー
        /// </summary>
        /// <param name="sender">イベント発生対象</param>
        /// <param name="e">EventArgsオブジェクト</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // ツールチップの描写位置を2度に分けて移動しないと、ツールチップの表示が固定位置に固定されてしまうためこの処理を実施
            if (toolTip.Active)
            {
                toolTip.Show(this.ToString(), this, tooltipPos.X + 1, tooltipPos.Y);
                toolTip.Show(this.ToString(), this, tooltipPos);
                // Recording the text actually shown lets OnMouseMove detect a tooltip that lags
                // the current value.
                toolTip.Tag = this.ToString();
            }
            // One-shot: the timer stops after each tick, whether or not the tooltip was active.
            timer.Stop();
        }
        #endregion

        // ----------------------------- 関数
        #region ToStringメソッド
        /// <summary>
        /// 現在のValueをDecimalPlacesの桁数で書式化して、
        /// 文字列として返します。
        /// </summary>
        /// <returns>現在の数値を表す文字列</returns>
        public override string ToString()
        {
            // Builds a fixed-point format such as {0:F2}; with DecimalPlaces 2, Value 1.5 gives
            // 1.50, and with 0 places no fractional digits are shown.
            return String.Format("{0:F" + decimalPlaces.ToString() + "}", Value);
        }
        #endregion

        #region IsCursorToThumbMoveRectangleメソッド
        /// <summary>
        /// カーソル位置がThumb移動可能範囲内にあれば、真を返します。
        /// そうでなければ偽を返します。
        /// </summary>
        /// <returns>カーソル位置が有効範囲の場合は真、そうでなければ偽</returns>
        public bool IsCursorToThumbMoveRectangle()
        {
            // Cursor.Position is in screen coordinates; it is converted to client coordinates to
            // match the band rectangle.
            Point mp = PointToClient(Cursor.Position);
            return GetThumbMoveRectangle().Contains(mp);
        }
        #endregion

        #region DrawSlideEtc付随定型処理メゾット
        /// <summary>
        /// スライダー画像をここで削除し再描画を行います。
        /// DrawSlideEtcを上書きして、DrawSlideTickを割り当てた場合は、
        /// UpdateSlideTickを呼び出してください。
        /// </summary>
        protected void UpdateSlideEtc()
        {
            if (imageSlideEtc != null)
            {
                imageSlideEtc.Dispose();
            }
            imageSlideEtc = null;
            // Only drops the overlay; DrawImage calls DrawSlideEtc again on the next paint because
            // the field is null.
            Invalidate();
        }
        #endregion

        #region DrawLayer付随定型処理メゾット
        /// <summary>
        /// スライダー画像をここで削除し再描画を行います。
        /// DrawSlideEtcを上書きして、DrawSlideTickを割り当てた場合は、
        /// UpdateSlideTickを呼び出してください。
        /// </summary>
        protected void UpdateLayer()
        {
            if (imageLayer != null)
            {
                imageLayer.Dispose();
            }
            imageLayer = null;
            // The layer overlay is not dropped by UpdateSlide, so an override of DrawLayer that
            // depends on changing state must call this to be redrawn.
            Invalidate();
        }
        #endregion

        #region DrawSlideEtcメゾット
        /// <summary>
        /// スライダー以外の描画をここで行います。
        /// DrawSlideEtc処理を定義する場合、
        /// プログラム起動時に、UpdateSlideEtcを一度呼ぶ処理を
        /// 記述してください。
        /// </summary>
        /// <param name="w">描画範囲の幅</param>
        /// <param name="h">描画範囲の高さ</param>
        /// <returns>スライダー描画画像</returns>
        protected virtual Bitmap DrawSlideEtc(int w, int h)
        {
            // Returning null leaves this layer empty. An override returns a control-size bitmap,
            // which DrawImage caches, draws at (0,0) above the played track, and later disposes.
            return null;
        }
        #endregion

        #region DrawLayerメゾット
        /// <summary>
        /// スライダー以外の描画をここで行います。
        /// DrawSlideEtc処理を定義する場合、
        /// プログラム起動時に、UpdateSlideEtcを一度呼ぶ処理を
        /// 記述してください。
        /// </summary>
        /// <param name="w">描画範囲の幅</param>
        /// <param name="h">描画範囲の高さ</param>
        /// <returns>スライダー描画画像</returns>
        protected virtual Bitmap DrawLayer(int w, int h)
        {
            // Same contract as DrawSlideEtc, but drawn between the SlideEtc overlay and the thumb.
            // It is rebuilt only after UpdateLayer or UpdateTrackbar(true), not on value changes.
            return null;
        }
        #endregion

        #region スライダー更新処理メゾット
        /// <summary>
        /// スライダーを再描画を行います。
        /// </summary>
        protected void UpdateSlide()
        {
            // Drops the layers that depend on Value: the played-track crop, the thumb and, through
            // UpdateSlideEtc, the SlideEtc overlay. The background, the layer overlay and the
            // scaled played image stay cached.
            if (imageSlidePast != null)
            {
                imageSlidePast.Dispose();
            }
            imageSlidePast = null;

            if (imageThumb != null)
            {
                imageThumb.Dispose();
            }
            imageThumb = null;
            UpdateSlideEtc();

            Invalidate();
        }
        #endregion

        #region 値からTrackBarのPoint.X座標値を取得する処理
        /// <summary>
        /// 値からTrackBarのPoint.X座標値を取得します。
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>X座標値</returns>
        protected int GetValueToThumbPointX(int value)
        {
            int ret = 0;
            Size ts = GetThumbSize();
            Rectangle mr = GetThumbMoveRectangle();
            // s is the leftmost thumb centre and w is how far the centre can travel. With Width
            // 150, margins of 10 and a thumb 10 wide, the band is x 10, width 130, so s is 15 and
            // w is 120.
            int s = mr.X + ts.Width / 2;
            int w = mr.Width - ts.Width;
            // A range with Maximum equal to Minimum would divide by zero, so the thumb then sits
            // at the left end.
            if (trcBase.Maximum - trcBase.Minimum > 0)
            {
                double p = (double)(value - trcBase.Minimum) / (trcBase.Maximum - trcBase.Minimum);
                // With the example above, value 50 in 0..100 gives p 0.5 and x = 60 + 15 = 75.
                ret = (int)(w * p) + s;
            }
            else
            {
                ret = s;
            }
            return ret;
        }
        #endregion

        #region スライダー領域取得処理
        /// <summary>
        /// スライダー領域を取得します。
        /// </summary>
        /// <returns>スライダー領域</returns>
        protected Rectangle GetSlideRectangle()
        {
            Size thumbSize = GetThumbSize();
            // The slide spans the thumb centre's travel: in the example, x = 10 + 5 = 15 and width
            // = 150 - 15 - 10 - 5 = 120, matching s and w in GetValueToThumbPointX.
            int x = marginLeftWidth + thumbSize.Width / 2;
            int y = slideLocationY;
            // Math.Max keeps the width at zero or above when the control is narrower than the
            // margins plus the thumb.
            int width = Math.Max(Width - x - marginRightWidth - thumbSize.Width / 2, 0);
            int height = (orgImgSlide != null) ? orgImgSlide.Height : 0;

            return new Rectangle(x, y, width, height);
        }
        #endregion

        #region TrackBarのThumbのサイズ(幅と高さ)を取得する処理
        /// <summary>
        /// TrackBarのThumbのサイズ(幅と高さ)を取得します。
        /// 取得できない場合は、両方とも0を返します。
        /// </summary>
        /// <returns>Thumb幅と高さ</returns>
        protected Size GetThumbSize()
        {
            Size ret;
            // Without a thumb image the size is 0x0, so the band has zero height and the slide
            // spans the whole band.
            if (orgImgThumb != null)
            {
                ret = orgImgThumb.Size;
            }
            else
            {
                ret = new Size(0, 0);
            }

            return ret;
        }
        #endregion

        #region UpdateTrackbarメゾット
        /// <summary>
        /// isCompulsionがtrueでその際は背景とスライダー画像を再作成を行い、 
        /// 右端まで表示するか否かを判断し再描画します。
        /// </summary>
        /// <param name="isCompulsion">背景作り直すならtrue</param>
        private void UpdateTrackbar(bool isCompulsion)
        {
            // With isCompulsion false, only the image field is released; with true, every cached
            // layer is also released.
            if (isCompulsion || image != null)
            {
                if (image != null)
                {
                    image.Dispose();
                }
                image = null;

                // A forced update nulls every cache, so the next OnPaint rebuilds each layer at
                // the current size and settings; Dispose also relies on this to free the bitmaps.
                if (isCompulsion)
                {
                    if (imageBack != null)
                    {
                        imageBack.Dispose();
                    }
                    imageBack = null;

                    if (imageSlidePast != null)
                    {
                        imageSlidePast.Dispose();
                    }
                    imageSlidePast = null;

                    if (imageScaleSlidePast != null)
                    {
                        imageScaleSlidePast.Dispose();
                    }
                    imageScaleSlidePast = null;

                    if (imageSlideEtc != null)
                    {
                        imageSlideEtc.Dispose();
                    }
                    imageSlideEtc = null;

                    if (imageLayer != null)
                    {
                        imageLayer.Dispose();
                    }
                    imageLayer = null;

                    if (imageThumb != null)
                    {
                        imageThumb.Dispose();
                    }
                    imageThumb = null;
                }

                // Requests a repaint, and OnPaint rebuilds whatever was dropped.
                Invalidate();
            }
        }
        #endregion

        #region DrawImageメゾット
        /// <summary>
        /// 描画を行います。
        /// </summary>
        /// <param name="g">描画先のGraphicsオブジェクト</param>
        /// <param name="w">描画範囲の幅</param>
        /// <param name="h">描画範囲の高さ</param>
        private void DrawImage(Graphics g, int w, int h)
        {
            // Each missing layer is rebuilt here. A builder may return null (no source image, or a
            // default override), in which case it is called again on the next paint.
            if (imageBack == null)
            {
                imageBack = DrawBack(w, h);
            }
            if (imageSlidePast == null)
            {
                imageSlidePast = DrawSlidePast(w, h);
            }
            if (imageSlideEtc == null)
            {
                imageSlideEtc = DrawSlideEtc(w, h);
            }
            if (imageLayer == null)
            {
                imageLayer = DrawLayer(w, h);
            }
            if (imageThumb == null)
            {
                imageThumb = DrawThumb(w, h);
            }

            // Layers are drawn in a fixed order (background, played track, SlideEtc, layer,
            // thumb), each full-size at (0,0), so later layers cover earlier ones where they are
            // opaque.
            if (imageBack != null)
            {
                g.DrawImage(imageBack, 0, 0);
            }
            if (imageSlidePast != null)
            {
                g.DrawImage(imageSlidePast, 0, 0);
            }
            if (imageSlideEtc != null)
            {
                g.DrawImage(imageSlideEtc, 0, 0);
            }
            if (imageLayer != null)
            {
                g.DrawImage(imageLayer, 0, 0);
            }
            if (imageThumb != null)
            {
                g.DrawImage(imageThumb, 0, 0);
            }
        }
        #endregion

        #region DrawBackメゾット
        /// <summary>
        /// 指定した範囲の背景の描画を行います。
        /// </summary>
        /// <param name="w">描画範囲の幅</param>
        /// <param name="h">描画範囲の高さ</param>
        /// <returns>描画範囲に合わせて再作成された背景画像</returns>
        private Bitmap DrawBack(int w, int h)
        {
            // 背景画像、背景スライダー画像共に無いならば、nullを返す
            if (orgImgBack == null && orgImgSlide == null) return null;

            // The background is scaled to the full width at its own height and drawn from the top.
            // The unplayed track is then scaled into GetSlideRectangle and drawn over it.
            Bitmap ret = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(ret))
            {
                // 背景画像処理
                if (orgImgBack != null)
                {
                    Rectangle r_b = new Rectangle(0, 0, w, orgImgBack.Height);
                    using (Bitmap work = ImageUtil.ScaleImage(orgImgBack, r_b.Size,
                        orgImgBack.Width / 2, orgImgBack.Height / 2))
                    {
                        g.DrawImage(work, r_b);
                    }
                }

                // スライダー画像処理
                if (orgImgSlide != null)
                {
                    Rectangle r_s = GetSlideRectangle();

                    using (Bitmap work = ImageUtil.ScaleImage(orgImgSlide, r_s.Size,
                        orgImgSlide.Width / 2, orgImgSlide.Height / 2))
                    {
                        g.DrawImage(work, r_s);
                    }
                }
            }
            return ret;
        }
        #endregion

        #region DrawSlidePastメゾット
        /// <summary>
        /// 指定した範囲のスライダー（再生済み部分）の描画を行います。
        /// </summary>
        /// <param name="w">描画範囲の幅</param>
        /// <param name="h">描画範囲の高さ</param>
        /// <returns>描画範囲に合わせて再作成されたスライダー画像</returns>
        private Bitmap DrawSlidePast(int w, int h)
        {
            Image usePastImage = orgImgSlidePast;
            // The inactive image is used only when the control is disabled and that image is set;
            // otherwise the normal played image is used even when disabled.
            if (Enabled == false && orgImgSlidePastInactive != null)
            {
                usePastImage = orgImgSlidePastInactive;
            }
            if (usePastImage == null) return null;

            // The scaled image covers the whole slide rectangle, so a value change only needs the
            // crop below.
            if (imageScaleSlidePast == null)
            {
                imageScaleSlidePast = new Bitmap(w, h);
                using (Graphics g = Graphics.FromImage(imageScaleSlidePast))
                {
                    Rectangle r_s = GetSlideRectangle();
                    using (Bitmap work = ImageUtil.ScaleImage(usePastImage, r_s.Size,
                        usePastImage.Width / 2, usePastImage.Height / 2))
                    {
                        g.DrawImage(work, r_s);
                    }
                }
            }

            Bitmap ret = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(ret))
            {
                int x = GetValueToThumbPointX(trcBase.Value);
                // Copies only the columns left of the thumb centre, so the played image ends at
                // the thumb; in the example, value 50 crops at x 75. Source and destination
                // rectangles match, so no scaling happens here.
                g.DrawImage(imageScaleSlidePast, new Rectangle(0, 0, x, h), new Rectangle(0, 0, x, h), GraphicsUnit.Pixel);
            }
            return ret;
        }
        #endregion

        #region DrawThumbメゾット
        /// <summary>
        /// TrackBarのThumb(つまみ)をイメージ付きで描画します。
        /// </summary>
        /// <param name="w">描画範囲の幅</param>
        /// <param name="h">描画範囲の高さ</param>
        /// <returns>描画範囲に合わせて再作成されたTrackBarのサムネイル画像</returns>
        private Bitmap DrawThumb(int w, int h)
        {
            // Without a thumb image there is no thumb layer.
            if (orgImgThumb == null) return null;

            Bitmap ret = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(ret))
            {
                // Centred horizontally on GetValueToThumbPointX and placed at thumbLocationY, so
                // it depends on Value and is dropped by UpdateSlide.
                Rectangle r_t = GetThumbRectangle();

                using (Bitmap work = ImageUtil.ScaleImage(orgImgThumb, r_t.Size,
                    orgImgThumb.Width / 2, orgImgThumb.Height / 2))
                {
                    g.DrawImage(work, r_t);
                }
            }

            return ret;
        }
        #endregion

        #region ツールチップ表示処理
        /// <summary>
        /// ツールチップを表示します
        /// </summary>
        private void ShowToolTip()
        {
            // Skipped entirely when TooltipVisible is false.
            if (tooltipVisible)
            {
                int x = this.PointToClient(System.Windows.Forms.Cursor.Position).X;
                Rectangle mr = GetThumbMoveRectangle();
                // X follows the cursor but is clamped to the band. Y is -TOOLTIP_HEIGHT, which
                // puts the tooltip above the control's top edge.
                x = Math.Min(Math.Max(x, mr.X), mr.X + mr.Width);
                Point p = new Point(x, -TOOLTIP_HEIGHT);
                // Nothing is done while the position is unchanged and the tooltip is already
                // active.
                if (p != tooltipPos || toolTip.Active == false)
                {
                    if (toolTip.Active == false)
                    {
                        // On the first show after deactivation, earlier tooltip associations are
                        // cleared before it is shown at the target point.
                        toolTip.RemoveAll();
                        toolTip.Active = true;
                        toolTip.Show(this.ToString(), this, p.X, p.Y);
                    }
                    // Shows at the midpoint between the old and new X before the final position, a
                    // two-step move like the one in timer_Tick.
                    toolTip.Show(this.ToString(), this, (tooltipPos.X + p.X) / 2, tooltipPos.Y);
                    tooltipPos = p;
                    toolTip.Show(this.ToString(), this, tooltipPos);
                    toolTip.Tag = this.ToString();
                }
            }
        }
        #endregion

        #region Thumbの描画Point.X位置座標値から値に変換する処理
        /// <summary>
        /// Thumbの描画Point.X位置座標値から値に変換します。
        /// </summary>
        /// <param name="x">X位置座標値</param>
        /// <returns>値</returns>
        private int GetThumbPointXToValue(int x)
        {
            Size ts = GetThumbSize();
            Rectangle mr = GetThumbMoveRectangle();
            int s = mr.X + ts.Width / 2;
            int w = mr.Width - ts.Width;

            // Inverse of GetValueToThumbPointX: with the same example, cursor x 75 gives p = (75 -
            // 15) / 120 = 0.5 and value 50.
            double p = (double)(x - s) / w;
            // The result is rounded to the nearest step and clamped. Cursor x 5 gives a negative p
            // and clamps to Minimum; x 145 gives about 108 and clamps to Maximum 100.
            return Math.Min(Math.Max(
                (int)Math.Round((trcBase.Maximum - trcBase.Minimum) * p) +
                trcBase.Minimum, trcBase.Minimum), trcBase.Maximum);
        }
        #endregion

        #region カーソルの座標値から、TrackBarのValueを設定する処理
        /// <summary>
        /// カーソルの座標値から、TrackBarのValueを設定します。
        /// </summary>
        /// <returns>－</returns>
        private void SetCursorPosToTrcBaseValue(Point mp)
        {
            // Positions are ignored unless a drag is active.
            if (mouseCapture == false) return;

            int v = GetThumbPointXToValue(mp.X);
            // Converted back to decimal units so the Value setter's rescaling, clamping and
            // UpdateSlide apply; v 34 with one place becomes 3.4 and returns as 34.
            Value = (Decimal)v / (Decimal)Math.Pow(10, decimalPlaces);
        }
        #endregion

        #region 移動範囲領域取得処理
        /// <summary>
        /// 移動範囲領域を取得します。
        /// </summary>
        /// <returns>移動範囲領域</returns>
        private Rectangle GetThumbMoveRectangle()
        {
            int x = marginLeftWidth;
            int y = thumbLocationY;
            // The band runs from marginLeftWidth to marginRightWidth before the right edge, at
            // thumbLocationY and as tall as the thumb image; hit testing and tooltip clamping use
            // it.
            int width = Math.Max(Width - x - marginRightWidth, 0);
            int height = (orgImgThumb == null ? 0 : orgImgThumb.Height);

            return new Rectangle(x, y, width, height);
        }
        #endregion

        #region Thumb領域取得処理
        /// <summary>
        /// Thumb領域を取得します。
        /// </summary>
        /// <returns>Thumb領域</returns>
        private Rectangle GetThumbRectangle()
        {
            Size thumbSize = GetThumbSize();
            return new Rectangle(GetValueToThumbPointX(trcBase.Value) - thumbSize.Width / 2, 
                thumbLocationY, thumbSize.Width, thumbSize.Height);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// 使用中のリソースを解除します。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Disposes every cached layer bitmap; the source images assigned through the
                // properties are not disposed here.
                UpdateTrackbar(true);
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.trcBase = new System.Windows.Forms.TrackBar();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.trcBase)).BeginInit();
            this.SuspendLayout();

            // 
            // trcBase
            // 
            this.trcBase.Location = new System.Drawing.Point(0, 0);
            this.trcBase.Name = "trcBase";
            this.trcBase.Size = new System.Drawing.Size(130, 45);
            this.trcBase.TabIndex = 0;
            this.trcBase.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trcBase.Visible = false;
            this.trcBase.ValueChanged += new System.EventHandler(this.trcBase_ValueChanged);
            // 
            // toolTip
            // 
            this.toolTip.UseAnimation = false;
            this.toolTip.UseFading = false;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // ImageTrackBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "ImageTrackBar";
            this.Size = new System.Drawing.Size(150, 30);
            ((System.ComponentModel.ISupportInitialize)(this.trcBase)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
