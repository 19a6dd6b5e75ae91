/*
 * Plots lateral and longitudinal g values as points inside a circle over a background image, with
 * a marker at the playback position and an optional trail of earlier points. CircleChart keeps
 * four bitmaps of the control's size: the scaled background, the trail, the marker, and a
 * composite that OnPaint draws and rebuilds only after it has been dropped. SetContents chooses
 * the chapter list and the minValue..maxValue range to sample, and SetMarkerValue moves the marker
 * and sets the play status. Both end in UpdateChart, which disposes layers and sets isDispChanged
 * so DrawChart re-renders them. LineColor pairs an offset behind the marker with the colour for
 * trail segments that far back, and CustomLabel is a Label with a changed text-rendering hint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using static SportsDriveRecorder.Const.CommonConst;

namespace SportsDriveRecorder.Controls {
    /// <summary>G値ラインの色</summary>
    public class LineColor {

        /// <summary>フレーム</summary>
        private int frame;
        /// <summary>G値ラインの色</summary>
        private Color gLineColor;

        /// <summary>
        /// 再生時のフレームの指定ミリ秒前まで軌跡を表示します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("再生時のフレームの指定ミリ秒前まで軌跡を表示します。")]
        public int Frame {
            // Compared with a sample's position minus markerValue, so the useful values are zero
            // or negative. GetLineColor and DrawLines read these from lineColorList.
            get { return this.frame; }
            set { this.frame = value; }
        }

        /// <summary>
        /// Gライン軌跡の色を示します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("Gライン軌跡の色を示します。")]
        public Color GLineColor {
            get { return this.gLineColor; }
            set { this.gLineColor = value; }
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="frame">再生時のフレームの指定ミリ秒前</param>
        /// <param name="color">G値ラインの色</param>
        public LineColor(int frame, Color color) {
            // Assigned through the properties with no check on sign or ordering.
            this.Frame = frame;
            this.GLineColor = color;
        }
    }

    /// <summary>円グラフ</summary>
    public class CircleChart : Panel {

        #region 定数

        /// <summary>G点の大きさ</summary>
        private const int G_POINT_SIZE = 8;

        /// <summary>ラインペンの大きさ</summary>
        private const float G_LINE_PEN_SIZE = 2.0F;

        #endregion

        #region 変数

        /// <summary>円の中心</summary>
        private Point circleCenter = new Point(100, 100);
        /// <summary>円の直径</summary>
        private Size circleSize = new Size(130, 130);
        /// <summary>再生状態</summary>
        private PlayStatus playStatus;
        /// <summary>現在のチャプター(Index値)</summary>
        private int currentIndex = -1;
        /// <summary>チャプターイメージ</summary>
        private Image imgChart;
        /// <summary>タイプ</summary>
        private PlayType recType = PlayType.Movie;

        /// <summary>G値ラインを表示するか</summary>
        private bool lineVisible;
        /// <summary>G値ラインの色</summary>
        private LineColor[] lineColorList = new LineColor[] {
            new LineColor(-160,     Color.FromArgb(255, 165, 0)),
            new LineColor(-330,     Color.FromArgb(244, 159, 5)),
            new LineColor(-500,     Color.FromArgb(234, 153, 10)),
            new LineColor(-660,     Color.FromArgb(224, 147, 15)),
            new LineColor(-830,     Color.FromArgb(214, 142, 20)),
            new LineColor(-1000,    Color.FromArgb(204, 136, 25)),
            new LineColor(-1160,    Color.FromArgb(193, 130, 30)),
            new LineColor(-1330,    Color.FromArgb(183, 125, 35)),
            new LineColor(-1500,    Color.FromArgb(173, 119, 40)),
            new LineColor(-1660,    Color.FromArgb(163, 113, 45)),
            new LineColor(-2500,    Color.FromArgb(153, 108, 51)),
            new LineColor(-3330,    Color.FromArgb(142, 102, 56)),
            new LineColor(-4160,    Color.FromArgb(132, 96, 61)),
            new LineColor(-5000,    Color.FromArgb(122, 90, 66)),
            new LineColor(-5830,    Color.FromArgb(112, 85, 71)),
            new LineColor(-6660,    Color.FromArgb(102, 79, 76)),
            new LineColor(-7500,    Color.FromArgb(91,  73, 81)),
            new LineColor(-8330,    Color.FromArgb(81,  68, 86)),
            new LineColor(-9160,    Color.FromArgb(71,  62, 91)),
            new LineColor(-10000,   Color.FromArgb(61,  56, 96))
        };

        /// <summary>G値マーカーを表示するか</summary>
        private bool markerVisible;
        /// <summary>マーカの色</summary>
        private Color markerColor = Color.FromArgb(255, 255, 0);
        /// <summary>最大G値</summary>
        private double maxG = 1.0D;

        #region 画像系

        /// <summary>描画用画像</summary>
        private Bitmap image = null;
        /// <summary>描画用画像(ライン)</summary>
        private Bitmap imageLine = null;
        /// <summary>描画用画像(マーカー)</summary>
        private Bitmap imageMarker = null;
        /// <summary>描画用画像(チャプターイメージ)</summary>
        private Bitmap imageChart = null;

        #endregion

        /// <summary>表示変更</summary>
        private bool isDispChanged = false;

        /// <summary>チャプターリスト</summary>
        private List<ChapterData> chpList;

        /// <summary>チャプターの最小値</summary>
        private int minValue;
        /// <summary>チャプターの最大値</summary>
        private int maxValue;
        /// <summary>マーカー値(sumFrameTimeSpanの値)</summary>
        private int markerValue;
        #endregion

        #region プロパティ

        /// <summary>
        /// グラフのイメージを示します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("グラフのイメージです。")]
        [DefaultValue(null)]
        public Image ChartImage {
            get { return this.imgChart; }
            set {
                this.imgChart = value;
                // Forced because the background is copied into imageChart only while a rebuild is
                // pending.
                UpdateChart(true);
            }
        }

        /// <summary>
        /// 円の中心の座標を示します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("円の中心の座標を示します。")]
        [DefaultValue(typeof(Point), "100, 100")]
        public Point CircleCenter {
            get { return this.circleCenter; }
            set {
                this.circleCenter = value;
                // Moving the centre moves every plotted point, so the trail and marker layers must
                // be redrawn, not just recomposited.
                UpdateChart(true);
            }
        }

        /// <summary>
        /// 円の直径を示します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("円の直径を示します。")]
        [DefaultValue(typeof(Size), "130, 130")]
        public Size CircleSize {
            get { return this.circleSize; }
            set {
                this.circleSize = value;
                // GetLocation uses Width/2 and Height/2 as the radii reached by a g value of MaxG.
                UpdateChart(true);
            }
        }

        /// <summary>
        /// G値ラインを表示するかどうかを示します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("G値ラインを表示するかどうかを示します。")]
        [DefaultValue(false)]
        public bool LineVisible {
            get { return this.lineVisible; }
            set {
                this.lineVisible = value;
                // Only recomposites from the existing layers. The trail layer is re-rendered only
                // if a rebuild is already pending.
                UpdateChart();
            }
        }

        /// <summary>
        /// G値ラインの色を示します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("G値ラインの色を示します。")]
        public LineColor[] LineColorList {
            get { return this.lineColorList; }
            set {
                // Used as given. GetLineColor expects the nearest offset first and increasingly
                // negative offsets after it, and the last entry's offset sets how far back the
                // trail reaches in Play.
                this.lineColorList = value;
                UpdateChart();
            }
        }

        /// <summary>
        /// G値マーカーを表示するかどうかを示します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("G値マーカーを表示するかどうかを示します。")]
        [DefaultValue(false)]
        public bool MarkerVisible {
            get { return this.markerVisible; }
            set {
                this.markerVisible = value;
                UpdateChart();
            }
        }

        /// <summary>
        /// G値マーカーの色を示します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("G値マーカーの色を示します。")]
        [DefaultValue(typeof(Color), "255, 255, 0")]
        public Color MarkerColor {
            get { return this.markerColor; }
            set {
                this.markerColor = value;
                UpdateChart();
            }
        }

        /// <summary>
        /// 最大G値を示します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("最大G値を示します。")]
        [DefaultValue(1.0D)]
        public double MaxG {
            get { return this.maxG; }
            set {
                this.maxG = value;
                // MaxG is the g value that lands on the circle's edge. Larger readings are clamped
                // to the edge in GetLocation.
                UpdateChart(true);
            }
        }
        #endregion

        /// <summary>アクセラレーションコントロールのコンストラクタ</summary>
        public CircleChart() {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// 描画する
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e) {
            if (this.Width > 0 && this.Height > 0) {
                // The layers take Width and Height at creation and keep that size until
                // UpdateChart disposes them.
                if (this.image == null) {
                    this.image = new Bitmap(this.Width, this.Height);
                    if (this.imageLine == null) {
                        this.imageLine = new Bitmap(this.Width, this.Height);
                    }
                    if (this.imageMarker == null) {
                        this.imageMarker = new Bitmap(this.Width, this.Height);
                    }
                    if (this.imageChart == null) {
                        this.imageChart = new Bitmap(this.Width, this.Height);
                    }
                    using (Graphics g = Graphics.FromImage(this.image)) {
                        DrawChart(g, this.Width, this.Height);
                    }
                }
                // In the designer, draws a sample trail through the centre and the points at ±1 on
                // each axis with Stop status, so every segment takes the first colour. Positive y
                // plots upward because GetLocation subtracts it from the centre.
                if (this.DesignMode) {
                    this.imageLine?.Dispose();
                    this.imageLine = new Bitmap(this.Width, this.Height);
                    this.playStatus = PlayStatus.Stop;
                    Dictionary<int, PointF> pts = new Dictionary<int, PointF>();
                    pts.Add(0, GetLocation(0.0F, 0.0F));
                    pts.Add(1, GetLocation(1.0F, 0.0F));
                    pts.Add(2, GetLocation(0.0F, 1.0F));
                    pts.Add(3, GetLocation(-1.0F, 0.0F));
                    pts.Add(4, GetLocation(0.0F, -1.0F));
                    // ラインのみを作成
                    using (Graphics g = Graphics.FromImage(this.imageLine)) {
                        DrawLines(g, pts, 0, 4);
                    }
                    // Gラインと軌跡を作る
                    using (Graphics g = Graphics.FromImage(this.image)) {
                        if (this.lineVisible) {
                            g.DrawImage(this.imageLine, 0, 0);
                        }
                    }
                }
                e.Graphics.DrawImage(this.image, 0, 0);
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// マーカ値を設定します。
        /// </summary>
        /// <param name="sumFrameTimeSpan">sumFrameTimeSpan</param>
        /// <param name="status">再生状態</param>
        public void SetMarkerValue(int sumFrameTimeSpan, PlayStatus status) {
            // markerValue is in the same accumulated frame-time units as minValue and maxValue.
            // Trail colours and the marker position are both measured from it.
            this.markerValue = sumFrameTimeSpan;
            this.playStatus = status;
            // Only Movie playback follows the marker across chapters; for the other PlayType
            // values, the range set by SetContents stays fixed.
            if (this.recType == PlayType.Movie && this.chpList != null) {
                int index, chpFrameIndex;
                PictureDataUtil.GetPictureIndex(this.chpList, this.markerValue, out index, out chpFrameIndex);
                // The range is recomputed only when the marker enters another chapter. It starts
                // at GetSumFrameTimeSpan for that index and spans that chapter's FrameTimeSpan; a
                // start of 6000 with a span of 3000 gives 6000..9000.
                if (this.currentIndex != index) {
                    this.minValue = PictureDataUtil.GetSumFrameTimeSpan(this.chpList, index, 0);
                    this.maxValue = this.minValue + this.chpList[index].FrameTimeSpan;
                    this.currentIndex = index;
                }
            }
            // Forced, so every marker move resamples the trail and redraws the marker; in Play
            // this is what slides the coloured trail along.
            UpdateChart(true);
        }

        /// <summary>
        /// コンテンツを設定します。
        /// </summary>
        /// <param name="list">チャプターリスト</param>
        public void SetContents(List<ChapterData> list) {
            this.recType = PlayType.Movie;
            this.chpList = list;
            // -1 matches no chapter index, so the SetMarkerValue call below always recomputes
            // minValue and maxValue.
            this.currentIndex = -1;
            this.minValue = 0;
            this.maxValue = 0;
            // NotReady keeps DrawChart from compositing the trail and marker until the caller sets
            // a real play status.
            SetMarkerValue(0, PlayStatus.NotReady);
            UpdateChart(true);
        }

        /// <summary>
        /// コンテンツを設定します。
        /// </summary>
        /// <param name="cardData">CardData</param>
        /// <param name="info">MoveProtectInfo</param>
        public void SetContents(CardData cardData, MoveProtectInfo info) {
            List<ChapterData> chpList;
            int index, minValue, maxValue;
            // Any detect status other than SURV is handled as an event recording.
            if (info.Detect != MoveProtectInfo.DetectStatus.SURV) {
                this.recType = PlayType.Event;
                cardData.GetEventChapter(info, out chpList, out index, out minValue, out maxValue);
            } else {
                this.recType = PlayType.Surveillance;
                cardData.GetSurveillanceChapter(info, out chpList, out index, out minValue, out maxValue);
            }
            // With no chapters, the empty list makes DrawChart stop after the background, and the
            // 0..1 range keeps maxValue above minValue.
            if (chpList != null) {
                this.chpList = chpList;
                this.minValue = minValue;
                this.maxValue = maxValue;
            } else {
                this.chpList = new List<ChapterData>();
                this.minValue = 0;
                this.maxValue = 1;
            }
            // The marker starts at the range start, which for these recordings comes from CardData
            // rather than zero.
            SetMarkerValue(this.minValue, PlayStatus.NotReady);
            UpdateChart(true);
        }

        /// <summary>
        /// コンテンツを設定します。
        /// </summary>
        /// <param name="cardData">CardData</param>
        /// <param name="info">AdvMoveProtectInfo</param>
        public void SetContents(CardData cardData, AdvMoveProtectInfo info) {
            this.recType = PlayType.Adventure;
            List<ChapterData> chpList;
            int index, minValue, maxValue;
            cardData.GetAdventureChapter(info, out chpList, out index, out minValue, out maxValue);
            if (chpList != null) {
                this.chpList = chpList;
                this.minValue = minValue;
                this.maxValue = maxValue;
            } else {
                this.chpList = new List<ChapterData>();
                this.minValue = 0;
                this.maxValue = 1;
            }
            SetMarkerValue(this.minValue, PlayStatus.NotReady);
            UpdateChart(true);
        }

        #region private

        /// <summary>
        /// 再描画を行います。
        /// </summary>
        private void UpdateChart() {
            // Non-forced form, used by appearance properties that do not move any plotted point.
            UpdateChart(false);
        }

        /// <summary>
        /// 再描画を行います。
        /// </summary>
        /// <param name="isCompulsion">強制再描画</param>
        private void UpdateChart(bool isCompulsion) {
            // Without force, nothing is disposed unless a composite exists. With force, everything
            // is dropped even before the first paint.
            if (isCompulsion || this.image != null) {
                if (this.image != null) {
                    this.image.Dispose();
                }
                this.image = null;
                // 変更フラグが立っているか、強制再描画の場合
                if (isCompulsion || this.isDispChanged) {
                    // Gラインを閉じる
                    if (this.imageLine != null) {
                        // The layers are dropped only when forced or when a rebuild is pending;
                        // OnPaint recreates them empty and DrawChart refills them.
                        this.imageLine.Dispose();
                        this.imageLine = null;
                    }
                    // Gマーカーを閉じる
                    if (this.imageMarker != null) {
                        this.imageMarker.Dispose();
                        this.imageMarker = null;
                    }
                    // 背景を閉じる
                    if (this.imageChart != null) {
                        this.imageChart.Dispose();
                        this.imageChart = null;
                    }
                }
            }
            // The flag is set after disposal so the next paint re-copies the background and
            // resamples the trail. SetMarkerValue rebuilds all four bitmaps, while MarkerColor
            // with nothing pending rebuilds only the composite and draws the new marker colour
            // over the kept marker layer.
            if (isCompulsion) {
                this.isDispChanged = true;
            }
            this.Invalidate();
        }

        /// <summary>
        /// グラフとG値を描画します。
        /// </summary>
        /// <param name="g"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        private void DrawChart(Graphics g, int w, int h) {
            // The background is scaled to the whole control, not to CircleSize, and copied only
            // while a rebuild is pending. Without imgChart the layer stays transparent.
            if (this.isDispChanged && this.imgChart != null) {
                using (Graphics gc = Graphics.FromImage(this.imageChart)) {
                    gc.DrawImage(this.imgChart, 0, 0, this.Width, this.Height);
                }
            }
            g.DrawImage(this.imageChart, 0, 0);
            if (this.chpList == null || this.chpList.Count == 0) {
                return;
            }
            g.SmoothingMode = SmoothingMode.HighSpeed;
            if (this.isDispChanged && this.lineVisible) {
                // 取得対象の座標値
                Dictionary<int, PointF> pts = new Dictionary<int, PointF>();
                // 対象を飛び飛びにし次の座標により早く繋がるようにする
                int span = 30;
                // Samples every 30 units from minValue up to but excluding maxValue, so a 0..100
                // range gives keys 0, 30, 60 and 90. Each key is plotted from the GX and GY of the
                // frame GetCameraFrame returns for it.
                for (int i = this.minValue; i < this.maxValue; i += span) {
                    pts[i] = GetLocation(PictureDataUtil.GetCameraFrame(this.chpList, i).GX, PictureDataUtil.GetCameraFrame(this.chpList, i).GY);
                }
                using (Graphics g2 = Graphics.FromImage(this.imageLine)) {
                    DrawLines(g2, pts);
                }
                // Cleared only after the trail is rendered, so while lines are hidden the rebuild
                // stays pending and runs once they are shown.
                this.isDispChanged = false;
            }
            if (this.markerVisible) {
                SolidBrush br = null;
                using (Graphics g2 = Graphics.FromImage(this.imageMarker)) {
                    using (br = new SolidBrush(this.markerColor)) {
                        PointF pt = GetLocation(PictureDataUtil.GetCameraFrame(this.chpList, this.markerValue).GX, PictureDataUtil.GetCameraFrame(this.chpList, this.markerValue).GY);
                        // The G_POINT_SIZE circle is centred on the point, 4 pixels out on each
                        // side.
                        g2.FillEllipse(br, pt.X - G_POINT_SIZE * 0.5F, pt.Y - G_POINT_SIZE * 0.5F, G_POINT_SIZE, G_POINT_SIZE);
                    }
                }
            }
            // In NotReady the layers may still be rendered but are not composited, so only the
            // background shows.
            if (this.playStatus != PlayStatus.NotReady) {
                if (this.lineVisible) {
                    g.DrawImage(this.imageLine, 0, 0);
                }
                if (this.markerVisible) {
                    g.DrawImage(this.imageMarker, 0, 0);
                }
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
        }

        /// <summary>
        /// ラインを描画を行います
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="pts">座標値</param>
        private void DrawLines(Graphics g, Dictionary<int, PointF> pts) {
            if (this.chpList == null) {
                return;
            }
            int startIndex = 0, endIndex = 0;
            // The window shown depends on play status. Play keeps only the last entry's offset
            // behind the marker (marker 12000 with -10000 gives 2000..12000), Pause shows from the
            // range start to the marker, and Stop shows the whole range. Any other status leaves
            // 0..0.
            switch (this.playStatus) {
                case PlayStatus.Play:
                    startIndex = this.markerValue + this.lineColorList.Last().Frame;
                    endIndex = this.markerValue;
                    break;
                case PlayStatus.Pause:
                    startIndex = this.minValue;
                    endIndex = this.markerValue;
                    break;
                case PlayStatus.Stop:
                    startIndex = this.minValue;
                    endIndex = this.maxValue;
                    break;
            }
            DrawLines(g, pts, startIndex, endIndex);
        }

        /// <summary>
        /// ラインを描きます
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="pts">Dictionary</param>
        /// <param name="startIndex">開始インデックス</param>
        /// <param name="endIndex">終了インデックス</param>
        private void DrawLines(Graphics g, Dictionary<int, PointF> pts, int startIndex, int endIndex) {
            using (Pen pen = new Pen(Color.Empty, G_LINE_PEN_SIZE)) {
                pen.LineJoin = LineJoin.Bevel;
                List<int> keyList = new List<int>();
                foreach (int key in pts.Keys) {
                    // The early break assumes keys arrive in ascending order, as DrawChart inserts
                    // them. Both ends of the window are inclusive.
                    if (key > endIndex) {
                        break;
                    }
                    if (key >= startIndex) {
                        keyList.Add(key);
                    }
                }
                // A lone sample is drawn as a one-pixel circle, since a line needs two points.
                if (keyList.Count == 1) {
                    PointF nowPt;
                    pen.Color = GetLineColor(keyList[0]);
                    nowPt = pts[keyList[0]];
                    g.DrawEllipse(pen, nowPt.X - 0.5F, nowPt.Y - 0.5F, 1.0F, 1.0F);
                } else if (keyList.Count > 1) {
                    PointF prevPt;
                    // prevPt starts at the first point, so the first pass draws a zero-length
                    // segment. Each later segment runs from the previous sample to this one and
                    // takes its end point's colour.
                    prevPt = pts[keyList.First()];
                    foreach (int key in keyList) {
                        pen.Color = GetLineColor(key);
                        // Color.Empty means the point lies outside the trail, so the segment is
                        // skipped, but the point still starts the next segment.
                        if (pen.Color != Color.Empty) {
                            g.DrawLine(pen, prevPt, pts[key]);
                        }
                        prevPt = pts[key];
                    }
                }
            }
        }

        /// <summary>
        /// GライングラフのPointFを取得します。
        /// </summary>
        /// <param name="x">x値</param>
        /// <param name="y">y値</param>
        /// <returns>PointF</returns>
        private PointF GetLocation(double x, double y) {

            // 最大値を1.0としたリミット値を求める
            double wkX = x / this.maxG;
            double wkY = y / this.maxG;

            // 求める距離が最大値を超える場合、距離が一定値となる座標に丸め込む
            double distance = Math.Sqrt(wkX * wkX + wkY * wkY);
            // Readings beyond MaxG are pulled onto the edge along the same direction: (2, 0) with
            // MaxG 1 becomes (1, 0).
            if (distance > 1.0D) {
                double temp = 1.0D / distance;
                wkX *= temp;
                wkY *= temp;
            }

            // GのXYを円グラフのライン直径に合わせて変換
            wkX *= this.circleSize.Width / 2;
            // The radius uses integer division, so a 131-pixel width gives 65.
            wkY *= this.circleSize.Height / 2;

            // 円グラフから中心点をずらす
            wkX += this.circleCenter.X;
            // Screen y grows downward, so g is subtracted to plot upward. With centre (100, 100),
            // size 130 and MaxG 1, g (0.5, 0.5) maps to (132.5, 67.5).
            wkY = this.circleCenter.Y - wkY;

            // 返す
            return new PointF((float)wkX, (float)wkY);
        }

        /// <summary>
        /// 指定のsumFrameTimeSpanに対してのラインカラーを取得します。
        /// </summary>
        /// <param name="sumFrameTS">sumFrameTimeSpan値</param>
        /// <returns>Color</returns>
        private Color GetLineColor(int sumFrameTS) {
            Color color = Color.Empty;
            int diff = sumFrameTS - this.markerValue;
            switch (this.playStatus) {
                case PlayStatus.Play:
                    // The first entry whose offset is at or below diff wins, so entry order sets
                    // the bands. With the default table, a sample 300 behind the marker skips -160
                    // and takes the -330 colour, a sample at the marker takes the first colour,
                    // and anything ahead of the marker or past the last offset stays Empty.
                    if (diff >= this.lineColorList.Last().Frame && diff <= 0) {
                        foreach (LineColor lineColor in this.lineColorList) {
                            if (diff >= lineColor.Frame) {
                                color = lineColor.GLineColor;
                                break;
                            }
                        }
                    }
                    break;
                case PlayStatus.Pause:
                    // Pause colours only samples up to the marker, all in the first colour. Stop
                    // colours every sample that way, and other statuses return Empty.
                    if (diff <= 0) {
                        color = this.lineColorList[0].GLineColor;
                    }
                    break;
                case PlayStatus.Stop:
                    color = this.lineColorList[0].GLineColor;
                    break;
            }
            return color;
        }

        /// <summary>
        /// フレーム値を取得します。
        /// </summary>
        /// <returns>フレーム値</returns>
        private int GetFrameTimeSpan() {
            // Never negative: an empty or inverted range gives 0.
            if ((this.maxValue - this.minValue) <= 0) {
                return 0;
            }
            return this.maxValue - this.minValue;
        }


        #endregion


        #region Component Designer generated code

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing) {
            // components stays null here because this class's InitializeComponent never creates
            // it, so only the layer bitmaps and the base disposal are released.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (disposing) {
                this.image?.Dispose();
                this.imageLine?.Dispose();
                this.imageMarker?.Dispose();
                this.imageChart?.Dispose();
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
            this.SuspendLayout();
// 
// AccelerationControl
// 
            this.AutoSize = true;
            this.Name = "AccelerationControl";
            this.Size = new System.Drawing.Size(220, 190);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        #endregion
    }

    public class CustomLabel : Label {
        public CustomLabel() {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs e) {
            // Applied to the Graphics that is passed on to base.OnPaint, where the label draws its
            // content.
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases; nothing is added to it.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components;
    }
}
