/*
 * A WinForms user control that plots G-force (X, Y and combined) and speed against playback
 * position for recorded chapters, with a cursor line at the current position. SetContents picks a
 * play type and loads the chapter list and the position window minValue..maxValue. The Value
 * setter moves the cursor and, in Movie and Adventure modes, moves the window to the chapter
 * holding it. Every change goes through UpdateChart, which discards cached bitmaps and
 * invalidates. OnPaint then rebuilds the composite through DrawChart, which rescales the axes and
 * redraws the axis and series layers only while isSizeChanged is set. The cursor and event lines
 * are painted over the cached composite on every paint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DataLibrary.Db.Types;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Controls
{
    public partial class LineChart : System.Windows.Forms.UserControl
    {
        #region フィールド
        /// <summary>
        /// Composite of the axis layer, the visible series layers and the legend. It is kept
        /// between paints so that moving the cursor costs one DrawImage. UpdateChart sets it to
        /// null so that the next OnPaint rebuilds it.
        /// </summary>
        private Bitmap image = null;
        /// <summary>
        /// Layer holding the background, axis lines, tick labels and time stamps. Its work colour
        /// is made transparent so that the control's BackColor shows through its empty areas.
        /// </summary>
        private Bitmap imageAxis = null;
        /// <summary>
        /// Per-series line layers, each the size of the control. They are drawn once per rebuild
        /// and are switched on or off at compose time by the Visible flags, without being redrawn.
        /// </summary>
        private Bitmap imageGX = null;
        private Bitmap imageGY = null;
        private Bitmap imageG = null;
        private Bitmap imageSpeed = null;
        /// <summary>
        /// When true, DrawChart recomputes both axis ranges and redraws every layer. OnResize and
        /// every forced UpdateChart set it, and DrawChart clears it once the layers are rebuilt.
        /// </summary>
        private bool isSizeChanged = false;

        /// <summary>
        /// Chapters whose camera frames supply the plotted values. It is null until SetContents
        /// runs, and an empty list when the card returns no chapters for an event, surveillance or
        /// adventure request.
        /// </summary>
        private List<ChapterData> chpList = null;
        /// <summary>
        /// Position window shown on the X axis. GetLocation maps minValue to the chart's left edge
        /// and minValue + GetFrameTimeSpan() to its right edge.
        /// </summary>
        private int minValue = 0;
        private int maxValue = 0;

        /// <summary>
        /// G axis range. DrawChart sets maximum to a multiple of 0.5 and minimum to 0.1 or 0,
        /// depending on the peak G found in the window.
        /// </summary>
        private float minimum = MIN_G_Y_DEFAULT;
        private float minimumSpeed = 0f;
        /// <summary>
        /// Cursor position. OnPaint draws it one unit to the right, matching the i + 1 used when
        /// series points are plotted.
        /// </summary>
        private int value = 0;

        private bool visibleG = false;
        private bool visibleX = false;
        private bool visibleY = false;
        private bool visibleV = false;
        private bool visibleLegendAccident = false;

        /// <summary>
        /// Position of the detected event. In Event mode it drives the red line and the centred
        /// time label; in Movie mode it places the status icon. It is -1 when the card yields no
        /// chapters.
        /// </summary>
        private int accidentValue = 0;

        /// <summary>
        /// All four fonts are measured in DrawChart to size the margins around the plot area, so
        /// changing a size also moves and resizes the chart rectangle.
        /// </summary>
        private Font fontG = FontUtil.GetFontEurostileBold(10f);
        private Font fontSpeed = FontUtil.GetFontEurostileBold(10f);
        private Font fontTime = FontUtil.GetFontEurostileBold(10f);
        private Font fontStartTime = FontUtil.GetFontEurostileBold(10f);
        /// <summary>
        /// Chapter whose span is currently shown in Movie and Adventure modes. A value of -1
        /// matches no chapter, so the next Value assignment always recomputes the window.
        /// </summary>
        private int currentIndex = -1;
        private CommonConst.PlayType playType = CommonConst.PlayType.Movie;
        /// <summary>
        /// Starting G maximum, used until the first layer rebuild replaces it with a multiple of
        /// 0.5.
        /// </summary>
        private float maximum = 0.2f;
        /// <summary>
        /// OnLoad replaces this with the cap for the chosen unit, and each DrawChart rebuild
        /// replaces it again with a multiple of 40.
        /// </summary>
        private float maximumSpeed = MAX_SPEED;
        private System.Drawing.Image gStatusImage = null;
        private System.Drawing.Color lineXColor = Color.FromArgb(128, 224, 224);
        private System.Drawing.Color lineYColor = Color.FromArgb(180, 170, 255);
        private System.Drawing.Color lineGColor = Color.Orange;
        private System.Drawing.Color lineVColor = Color.FromArgb(224, 92, 92);
        /// <summary>
        /// Used only for the stretches of the speed line where the sampled frames report no GPS;
        /// these are overdrawn on top of the normal line.
        /// </summary>
        private System.Drawing.Color lineVColorGpsOff = Color.FromArgb(224, 92, 92);
        private System.Drawing.Color plotVColor = Color.White;
        private System.Drawing.Color plotGColor = Color.White;
        private System.Drawing.Color accidentFrameColor = Color.Red;
        private System.Drawing.Color legendBackColor = Color.Black;
        private System.Drawing.Color legendBorderColor = Color.RoyalBlue;
        private int legendBackColorAlpha = 140;
        private System.Drawing.Color currentFrameColor = Color.Yellow;
        /// <summary>
        /// The axis layer is cleared to this colour before drawing, and MakeTransparent later
        /// removes exactly this colour. Anti-aliased text edges are blended against it, which is
        /// why it affects how the text looks.
        /// </summary>
        private System.Drawing.Color workBackColor = Color.Black;
        private string timeFormat = DateFormatTypeUtil.TimeFormatList[DateFormatType.HHmmss];
        /// <summary>
        /// Fixed en-US culture for the time labels, so their formatting does not follow the
        /// machine's regional settings.
        /// </summary>
        private System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");

        /// <summary>チャートの描画領域</summary>
        private RectangleF chart = RectangleF.Empty;
        /// <summary>速度メーター種別</summary>
        private SpeedMeterType speedMeter;

        /// <summary>なし</summary>
        private const string LEGEND_G = "";
        /// <summary>なし</summary>
        private const string LEGEND_KMH = "";
        /// <summary>[s]</summary>
        private const string LEGEND_SECOND = "[s]";
        /// <summary>[m]</summary>
        private const string LEGEND_MINUTE = "[m]";

        /// <summary>Y軸の位置の調整用</summary>
        private const float SPAN_Y = 4f;
        /// <summary>速度Y軸の目盛間隔（40km/h）</summary>
        private const float INCREMENT_SPEED_Y = 40f;
        /// <summary>G値Y軸の目盛間隔</summary>
        private const float INCREMENT_G_Y = 0.5f;
        /// <summary>Y軸の基準最小値（0G）</summary>
        private const float MIN_G_Y_DEFAULT = 0f;
        /// <summary>Y軸の最小値</summary>
        private const float MIN_G_Y_MIN_BASE = 0.5f;

        /// <summary>
        /// G axis floor used instead of 0 when the peak G is at most MIN_G_Y_MIN_BASE. For example,
        /// a 0.3 G peak gives an axis from 0.1 to 0.5.
        /// </summary>
        private const float MIN_G_Y_MIN = 0.1f;

        /// <summary>線の太さ</summary>
        private const float LINE_SIZE = 1f;
        /// <summary>速度Y軸の目盛最大（180km/h）</summary>
        private const int MAX_SPEED = 180;
        /// <summary>速度Y軸の目盛最大（110mph）</summary>
        private const int MAX_SPEED_MPH = 110;
        #endregion

        #region プロパティ
        /// <summary>Y軸の最大値を取得します。</summary>
        public float Maximum
        {
            get { return this.maximum; }
        }
        /// <summary>Y軸の最小値を取得します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("Y軸の最小値を示します。")]
        [System.ComponentModel.DefaultValue(0.0)]
        public float Minimum
        {
            get { return this.minimum; }
        }
        /// <summary>Y軸(速度)の最大値を取得します。</summary>
        public float MaximumSpeed
        {
            get { return this.maximumSpeed; }
        }
        /// <summary>Y軸(速度)の最小値を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("Y軸(速度)の最小値を示します。")]
        [System.ComponentModel.DefaultValue(0.0)]
        public float MinimumSpeed { get { return this.minimumSpeed; } set { this.minimumSpeed = value; } }
        /// <summary>現在の値を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(false)]
        public int Value
        {
            set
            {
                // Stored first, so OnPaint draws the cursor at the new position even when the
                // window stays the same.
                this.value = value;

                // Only a change of chapter forces a layer rebuild. A move inside the same chapter
                // only recomposes from the cached layers.
                bool forceRedraw = false;

                // In Event and Surveillance modes the window is fixed by SetContents, so only
                // these two modes let the window follow the cursor across chapters.
                if (playType == CommonConst.PlayType.Movie ||
                    playType == CommonConst.PlayType.Adventure)
                {
                    if (chpList != null)
                    {
                        int chpIndex = 0;
                        int frameIndex = 0;
                        // Splits the global position into a chapter index and a frame within that
                        // chapter; only the chapter index is used here.
                        PictureDataUtil.GetPictureIndex(chpList, value, out chpIndex, out frameIndex);

                        if (currentIndex != chpIndex)
                        {
                            // The new window starts at the value
                            // PictureDataUtil.GetSumFrameTimeSpan returns for this chapter and
                            // spans that chapter's FrameTimeSpan, so the X axis shows one chapter
                            // at a time.
                            minValue = PictureDataUtil.GetSumFrameTimeSpan(chpList, chpIndex, 0);
                            maxValue = minValue + chpList[chpIndex].FrameTimeSpan;
                            currentIndex = chpIndex;
                            forceRedraw = true;
                        }
                    }
                }

                // When the chapter is unchanged this is a non-forced update: the composite is
                // dropped and rebuilt from the existing layers on the next paint.
                this.UpdateChart(forceRedraw);
            }
        }
        /// <summary>グラフを表示するかどうかを取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("G(合成値)値グラフの表示、非表示を示します。")]
        [System.ComponentModel.DefaultValue(false)]
        public bool VisibleG { get { return this.visibleG; } set { this.visibleG = value; this.UpdateChart(); } }
        /// <summary>グラフを表示するかどうかを取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("G値(X)グラフの表示、非表示を示します。")]
        [System.ComponentModel.DefaultValue(false)]
        public bool VisibleX { get { return this.visibleX; } set { this.visibleX = value; this.UpdateChart(); } }
        /// <summary>グラフを表示するかどうかを取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("G値(Y)グラフの表示、非表示を示します。")]
        [System.ComponentModel.DefaultValue(false)]
        public bool VisibleY { get { return this.visibleY; } set { this.visibleY = value; this.UpdateChart(); } }
        /// <summary>グラフを表示するかどうかを取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("速度グラフの表示、非表示を示します。")]
        [System.ComponentModel.DefaultValue(false)]
        public bool VisibleV { get { return this.visibleV; } set { this.visibleV = value; this.UpdateChart(); } }

        /// <summary>線グラフのラインの色を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("G値(X)グラフの色を示します。")]
        [System.ComponentModel.DefaultValue(typeof(Color), "128, 224, 224")]
        public Color LineXColor { get { return this.lineXColor; } set { this.lineXColor = value; this.UpdateChart(); } }
        /// <summary>線グラフのラインの色を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("G値(Y)グラフの色を示します。")]
        [System.ComponentModel.DefaultValue(typeof(Color), "180, 170, 255")]
        public Color LineYColor { get { return this.lineYColor; } set { this.lineYColor = value; this.UpdateChart(); } }
        /// <summary>線グラフのラインの色を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("G値(合成値)グラフの色を示します。")]
        [System.ComponentModel.DefaultValue(typeof(Color), "Orange")]
        public Color LineGColor { get { return this.lineGColor; } set { this.lineGColor = value; this.UpdateChart(); } }
        /// <summary>線グラフのラインの色を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("速度グラフの色を示します。")]
        [System.ComponentModel.DefaultValue(typeof(Color), "224, 92, 92")]
        public Color LineVColor { get { return this.lineVColor; } set { this.lineVColor = value; this.UpdateChart(); } }
        /// <summary>線グラフのラインの色を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("速度グラフ(GPS未検知)の色を示します。")]
        [System.ComponentModel.DefaultValue(typeof(Color), "224, 92, 92")]
        public Color LineVColorGpsOff { get { return this.lineVColorGpsOff; } set { this.lineVColorGpsOff = value; this.UpdateChart(); } }

        /// <summary>Y軸候補名ラベルのテキストの色を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("速度軸ラベルの色を示します。")]
        [System.ComponentModel.DefaultValue(typeof(Color), "White")]
        public Color PlotVColor { get { return this.plotVColor; } set { this.plotVColor = value; this.UpdateChart(); } }
        /// <summary>Y軸候補名ラベルのテキストの色を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("G値軸ラベルの色を示します。")]
        [System.ComponentModel.DefaultValue(typeof(Color), "White")]
        public Color PlotGColor { get { return this.plotGColor; } set { this.plotGColor = value; this.UpdateChart(); } }

        /// <summary>加速度検知枠のラインの色を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("G検知時フレームの色を示します。")]
        [System.ComponentModel.DefaultValue(typeof(Color), "Red")]
        public Color AccidentFrameColor { get { return this.accidentFrameColor; } set { this.accidentFrameColor = value; this.UpdateChart(true); } }

        /// <summary>G検知種別画像を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("G検知種別画像を示します。")]
        [System.ComponentModel.DefaultValue(null)]
        public System.Drawing.Image GStatusImage { get { return this.gStatusImage; } set { this.gStatusImage = value; this.UpdateChart(); } }

        /// <summary>凡例の表示、非表示を取得、設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("凡例（G検知）の表示、非表示を示します。")]
        [System.ComponentModel.DefaultValue(false)]
        public bool VisibleLegendAccident { get { return this.visibleLegendAccident; } set { this.visibleLegendAccident = value; this.UpdateChart(); } }


        /// <summary>グラフの凡例の背景色を取得または設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("凡例の背景色を示します。")]
        [System.ComponentModel.DefaultValue(typeof(Color), "Black")]
        public Color LegendBackColor { get { return this.legendBackColor; } set { this.legendBackColor = value; this.UpdateChart(); } }
        /// <summary>グラフの凡例の枠線色を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("凡例の枠線色を示します。")]
        [System.ComponentModel.DefaultValue(typeof(Color), "RoyalBlue")]
        public Color LegendBorderColor { get { return this.legendBorderColor; } set { this.legendBorderColor = value; this.UpdateChart(); } }
        /// <summary>グラフの凡例の背景色のアルファ値を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("凡例の背景色のアルファ値を示します。")]
        [System.ComponentModel.DefaultValue(140)]
        public int LegendBackColorAlpha { get { return this.legendBackColorAlpha; } set { this.legendBackColorAlpha = Math.Min(Math.Max(value, 0), 255); this.UpdateChart(); } }

        /// <summary>現在のフレームのラインの色を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("現在のフレームの色を示します。")]
        [System.ComponentModel.DefaultValue(typeof(Color), "Yellow")]
        public Color CurrentFrameColor { get { return this.currentFrameColor; } set { this.currentFrameColor = value; this.UpdateChart(); } }

        /// <summary>中間処理で使用する背景色を取得又は設定します。</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("QTENカスタム")]
        [System.ComponentModel.Description("各描画の中間処理で使用する背景色を示します。文字のアンチエイリアス等に影響します。")]
        [System.ComponentModel.DefaultValue(typeof(Color), "Black")]
        public Color WorkBackColor { get { return this.workBackColor; } set { this.workBackColor = value; this.UpdateChart(); } }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// Turns on double buffering together with UserPaint and AllPaintingInWmPaint. The control
        /// then paints itself only in OnPaint, into an off-screen buffer, which avoids flicker when
        /// the cursor line is repainted on every Value change.
        /// </summary>
        public LineChart()
        {
            this.InitializeComponent();
            SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
        }
        #endregion

        #region イベント

        /// <summary>
        /// Reads the user's date format and speed unit from the application settings. These values
        /// are read only here.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // 凡例位置を初期化
            this.pnlLegend.Location = new Point(0 - this.pnlLegend.Width, 0);

            // The settings integer is cast straight to DateFormatType and used as the key into
            // TimeFormatList.
            this.timeFormat = DateFormatTypeUtil.TimeFormatList[(DateFormatType)Settings.Default.iniDateFormat];
            this.speedMeter = (SpeedMeterType)Settings.Default.iniSpeedMeter;
            // The cap is chosen per unit here. DrawChart overwrites maximumSpeed with a rounded
            // value on every rebuild.
            if (this.speedMeter == SpeedMeterType.KMH)
            {
                this.maximumSpeed = MAX_SPEED;
            }
            else
            {
                this.maximumSpeed = MAX_SPEED_MPH;
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// The layer bitmaps are the size of the control, so a resize must throw them all away and
        /// recompute the chart rectangle.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Set before the forced update so that DrawChart also recomputes the scales, although
            // UpdateChart(true) would set it in any case.
            this.isSizeChanged = true;
            this.UpdateChart(true);
        }

        /// <summary>
        /// Drawing is skipped while either dimension is zero, since a Bitmap with zero width or
        /// height cannot be created.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            if (this.Width > 0 && this.Height > 0)
            {
                // Layers are created only when they are missing. A non-forced UpdateChart keeps
                // them, so the composite can be rebuilt without redrawing the lines.
                if (image == null)
                {
                    // チャートのベース
                    image = new Bitmap(this.Width, this.Height);

                    // 軸と各種テキスト、凡例
                    if (imageAxis == null)
                    {
                        imageAxis = new Bitmap(this.Width, this.Height);
                    }
                    // G(X)
                    if (imageGX == null)
                    {
                        imageGX = new Bitmap(this.Width, this.Height);
                    }
                    // G(Y)
                    if (imageGY == null)
                    {
                        imageGY = new Bitmap(this.Width, this.Height);
                    }
                    // G(Total)
                    if (imageG == null)
                    {
                        imageG = new Bitmap(this.Width, this.Height);
                    }
                    // 速度
                    if (imageSpeed == null)
                    {
                        imageSpeed = new Bitmap(this.Width, this.Height);
                    }

                    using (Graphics g = Graphics.FromImage(image))
                    {
                        this.DrawChart(g, this.Width, this.Height);
                    }
                }
                // The cached composite is drawn first. The event and cursor lines go on top and
                // are never stored in the cache, so moving the cursor does not require a rebuild.
                pe.Graphics.DrawImage(image, 0, 0);

                // With no chapters loaded, including the empty-list fallback, neither line is
                // drawn.
                if (chpList != null && chpList.Count > 0)
                {
                    // G検知時線を描く
                    if (playType == CommonConst.PlayType.Event)
                    {
                        using (Pen pen = new Pen(this.accidentFrameColor))
                        {
                            // Vertical line from maximum down to minimum on the G scale, which is
                            // the full height of the chart.
                            pe.Graphics.DrawLine(pen, GetLocation(accidentValue, maximum), GetLocation(accidentValue, minimum));
                        }
                    }
                    // 現在の位置線を描く
                    using (Pen pen = new Pen(this.currentFrameColor, 1f))
                    {
                        // value + 1 lines the cursor up with the series points, which are plotted
                        // at i + 1.
                        pe.Graphics.DrawLine(pen, GetLocation(value + 1, maximum), GetLocation(value + 1, minimum));
                    }
                }
            }

            base.OnPaint(pe);
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 通常再生用コンテンツのセットを行います。
        /// </summary>
        /// <param name="list">録画データリスト</param>
        public void SetContents(List<ChapterData> list)
        {
            // Movie mode: the window is not read from the card here. The Value setter derives it
            // from the chapter that holds the position.
            this.playType = CommonConst.PlayType.Movie;
            this.chpList = list;
            this.accidentValue = 0;
            // Resetting currentIndex to -1 makes the following Value = 0 recompute minValue and
            // maxValue for the chapter holding position 0. If list is null, the setter skips this
            // and the window stays 0..0.
            this.currentIndex = -1;
            this.minValue = 0;
            this.maxValue = 0;
            // Goes through the property setter rather than the field, so that the chapter window
            // is computed.
            this.Value = 0;
            // Forced, so that the scales and every layer are rebuilt for the new data.
            this.UpdateChart(true);
        }

        /// <summary>
        /// 事故動画/防犯モードの再生様のコンテンツのセットを行います。
        /// </summary>
        /// <param name="cardData">カードデータ</param>
        /// <param name="info">モード情報</param>
        public void SetContents(CardData cardData, MoveProtectInfo info)
        {
            // Any detect status other than SURV is treated as an event recording.
            if (info.Detect != MoveProtectInfo.DetectStatus.SURV)
            {
                // 事故動画の場合
                this.playType = CommonConst.PlayType.Event;
                // GetEventChapter supplies the chapter list, the event position and both window
                // bounds in a single call.
                cardData.GetEventChapter(info, out List<ChapterData> cList, out int accident, out int mini, out int maxi);
                if (cList != null)
                {
                    this.chpList = cList;
                    this.accidentValue = accident;
                    this.minValue = mini;
                    this.maxValue = maxi;
                }
                else
                {
                    // Fallback when no chapters are returned: an empty list with a one-unit
                    // window. GetFrameTimeSpan is then 1, so the X mapping stays finite, and the
                    // time labels that read camera frames are skipped because they need a span
                    // over 1.
                    this.chpList = new List<ChapterData>();
                    this.accidentValue = -1;
                    this.minValue = 0;
                    this.maxValue = 1;
                }
            }
            else
            {
                // 防犯モードの場合
                this.playType = CommonConst.PlayType.Surveillance;
                // Surveillance data comes from GetSurveillanceChapter and uses the same fallback
                // as the event branch.
                cardData.GetSurveillanceChapter(info, out List<ChapterData> cList, out int accident, out int mini, out int maxi);
                if (cList != null)
                {
                    this.chpList = cList;
                    this.accidentValue = accident;
                    this.minValue = mini;
                    this.maxValue = maxi;
                }
                else
                {
                    this.chpList = new List<ChapterData>();
                    this.accidentValue = -1;
                    this.minValue = 0;
                    this.maxValue = 1;
                }
            }
            // In Event and Surveillance modes the Value setter leaves the window alone, so this
            // only puts the cursor at the window start.
            this.Value = this.minValue;
            this.UpdateChart(true);
        }

        /// <summary>
        /// アドベンチャーグラフ再生用コンテンツのセットを行います。
        /// </summary>
        /// <param name="cardData">カードデータ</param>
        /// <param name="info">モード情報</param>
        public void SetContents(CardData cardData, AdvMoveProtectInfo info)
        {
            this.playType = CommonConst.PlayType.Adventure;
            // Adventure data comes from GetAdventureChapter. If the chapter list is null, the same
            // empty-list fallback used for events applies.
            cardData.GetAdventureChapter(info, out List<ChapterData> cList, out int accident, out int mini, out int maxi);
            if (cList != null)
            {
                this.chpList = cList;
                this.accidentValue = accident;
                this.minValue = mini;
                this.maxValue = maxi;
            }
            else
            {
                this.chpList = new List<ChapterData>();
                this.accidentValue = -1;
                this.minValue = 0;
                this.maxValue = 1;
            }
            // Adventure mode is also handled by the Value setter, and currentIndex is not reset in
            // this overload. If the chapter holding minValue differs from currentIndex, the setter
            // replaces the window just read with that chapter's span.
            this.Value = this.minValue;
            this.UpdateChart(true);
        }

        /// <summary>
        /// 指定されたX軸、Y軸の値をチャート上の座標に変換します。
        /// </summary>
        /// <param name="x">X軸に指定する値</param>
        /// <param name="y">Y軸に指定する値</param>
        /// <returns>実際のチャートでの座標位置を示すPointF(X,Y)を返します。</returns>
        public PointF GetLocation(float x, float y)
        {
            // A zero G range is replaced by 1, so the Y division below cannot produce an infinite
            // or undefined coordinate.
            float span = maximum - minimum;
            if (span == 0) span = 1f;

            // X is scaled linearly over the window. Example: chart X 40, width 400, minValue 1000,
            // span 10000 and x 6000 give 40 + 400 * 5000 / 10000 = 240. Y is inverted, so maximum
            // is at the top: chart Y 20, height 200 and G range 0 to 1.0 put y 0.25 at 20 + 200 *
            // 0.75 = 170.
            return new PointF(GetFrameTimeSpan() > 0 ? this.chart.X + this.chart.Width * (x - minValue) / GetFrameTimeSpan() : this.chart.X + this.chart.Width * (x - minValue),
                              this.chart.Y + this.chart.Height * (this.maximum - y) / span);
        }

        /// <summary>
        /// 指定されたX軸、Y軸の値をチャート上の座標に変換します。（速度用なのでY座標が違う）
        /// </summary>
        /// <param name="x">X軸に指定する値</param>
        /// <param name="y">Y軸に指定する値</param>
        /// <returns>実際のチャートでの座標位置を示すPointF(X,Y)を返します。</returns>
        public PointF GetLocationSpeed(float x, float y)
        {
            // Same X mapping as GetLocation, but Y uses the speed range. Example: chart Y 20,
            // height 200 and range 0 to 120 put 30 at 20 + 200 * 90 / 120 = 170.
            float span = maximumSpeed - minimumSpeed;
            if (span == 0) span = 1f;

            return new PointF(GetFrameTimeSpan() > 0 ? this.chart.X + this.chart.Width * (x - minValue) / GetFrameTimeSpan() : this.chart.X + this.chart.Width * (x - minValue),
                              this.chart.Y + this.chart.Height * (this.maximumSpeed - y) / span);
        }

        /// <summary>
        /// 指定された座標をフレーム位置に変換します。（指定エリア外は-1を返却）
        /// </summary>
        /// <param name="pos">座標</param>
        /// <returns>フレーム位置</returns>
        public int GetLocationToX(Point pos)
        {
            // Points outside the chart rectangle, including the margins and label areas, return
            // -1.
            if (!chart.Contains(pos.X, pos.Y)) return -1;

            // Inverse of the X mapping, truncated to an integer. Example: chart X 40, width 400,
            // span 10000 and minValue 1000 turn pos.X 140 into (100 / 400) * 10000 + 1000 = 3500.
            return (int)(((float)pos.X - chart.X) / chart.Width * GetFrameTimeSpan()) + minValue;
        }

        /// <summary>
        /// 指定された座標をフレーム位置に変換します。（フレーム位置内に丸める）
        /// </summary>
        /// <param name="pos">座標</param>
        /// <returns>フレーム位置</returns>
        public int GetLocationToXMarume(Point pos)
        {
            // Unlike GetLocationToX, this accepts any point and clamps the result into
            // minValue..maxValue. A point left of the chart gives minValue, and one right of it
            // gives maxValue.
            return Math.Min(Math.Max((int)(((float)pos.X - chart.X) / chart.Width * GetFrameTimeSpan()) + minValue, minValue), maxValue);
        }
        #endregion

        #region 非公開メソッド
        /// <summary>
        /// Non-forced update. It keeps the layers unless a size change is already pending.
        /// </summary>
        private void UpdateChart()
        {
            this.UpdateChart(false);
        }
        private void UpdateChart(bool isCompulsion)
        {
            // When the update is not forced and no composite exists, nothing has been built yet.
            // Only the Invalidate at the end runs.
            if (isCompulsion || this.image != null)
            {
                // ベースはキャッシュを破棄
                if (this.image != null)
                {
                    this.image.Dispose();
                }
                this.image = null;

                // サイズ変更、G最大値変更の場合は、軸画像もキャッシュを破棄
                if (isCompulsion || this.isSizeChanged)
                {
                    // Each bitmap is disposed before its reference is dropped, because GDI+
                    // bitmaps hold unmanaged resources.
                    if (isCompulsion || this.imageAxis != null)
                    {
                        if (this.imageAxis != null)
                        {
                            this.imageAxis.Dispose();
                        }
                        this.imageAxis = null;
                    }
                    if (isCompulsion || this.imageGX != null)
                    {
                        if (this.imageGX != null)
                        {
                            this.imageGX.Dispose();
                        }
                        this.imageGX = null;
                    }
                    if (isCompulsion || this.imageGY != null)
                    {
                        if (this.imageGY != null)
                        {
                            this.imageGY.Dispose();
                        }
                        this.imageGY = null;
                    }
                    if (isCompulsion || this.imageG != null)
                    {
                        if (this.imageG != null)
                        {
                            this.imageG.Dispose();
                        }
                        this.imageG = null;
                    }
                    if (isCompulsion || this.imageSpeed != null)
                    {
                        if (this.imageSpeed != null)
                        {
                            this.imageSpeed.Dispose();
                        }
                        this.imageSpeed = null;
                    }
                }
            }
            // 強制更新
            if (isCompulsion)
            {
                // Tells DrawChart to recompute the scales and redraw every layer on the next
                // paint, into the blank bitmaps that OnPaint creates.
                this.isSizeChanged = true;
            }

            // Invalidate only queues a repaint. The rebuild itself happens in OnPaint.
            this.Invalidate();
        }
        /// <summary>
        /// 線グラフを描く
        /// </summary>
        private void DrawChart(Graphics g, int w, int h)
        {
            // Pens and brushes are created from the current colours for each rebuild and are
            // disposed when the block ends.
            using (Pen axis = new Pen(this.ForeColor))
            using (Pen backbase = new Pen(this.BackColor))
            using (Pen split = new Pen(Color.DimGray))
            using (SolidBrush brFore = new SolidBrush(this.ForeColor))
            using (SolidBrush brPlot = new SolidBrush(this.PlotGColor))
            using (SolidBrush brPlotV = new SolidBrush(this.PlotVColor))
            {
                // Scale and layer work runs only when flagged. Otherwise the method only
                // recomposes the cached layers below.
                if (this.isSizeChanged)
                {
                    float maxG = 0f;
                    float maxSp = 0f;

                    // Peak G and peak speed are taken only over the frames inside the window. With
                    // no chapters both stay 0, and the defaults below apply.
                    if (chpList != null && chpList.Count > 0)
                    {
                        int chpIndexM;
                        int frameIndexM;
                        // Finds the chapter and frame at each end of the window, so the scan can
                        // cover a partial first chapter and a partial last chapter.
                        PictureDataUtil.GetPictureIndex(chpList, minValue, out chpIndexM, out frameIndexM);

                        int chpIndexX;
                        int frameIndexX;
                        PictureDataUtil.GetPictureIndex(chpList, maxValue, out chpIndexX, out frameIndexX);

                        for (int i = chpIndexM; i <= chpIndexX; i++)
                        {
                            // Only camera 0's frames of each chapter in the range are scanned.
                            var frames = chpList[i].GetPictureData(true).Video.GetCameraFrames(0);
                            foreach (int f in frames.Keys)
                            {
                                // 開始位置が0で無い場合は開始位置より前のファイルを除去
                                if ((i == chpIndexM) &&
                                    (f < frameIndexM))
                                {
                                    continue;
                                }
                                // 終了位置がファイルの最終位置でない場合は終了位置より後のファイルを除去
                                if ((i == chpIndexX) && (f > frameIndexX))
                                {
                                    // Stops at the first key past the window end, so any later
                                    // keys of the last chapter are not scanned.
                                    break;
                                }

                                VideoFrame frame = frames[f];

                                maxG = Math.Max(maxG, (float)frame.GValue);

                                if (speedMeter == SpeedMeterType.KMH)
                                {
                                    maxSp = Math.Max(maxSp, (float)frame.Speed);
                                }
                                else
                                {
                                    maxSp = Math.Max(maxSp, (float)frame.SpeedMPH);
                                }
                            }
                        }
                    }

                    if (speedMeter == SpeedMeterType.KMH)
                    {
                        // The peak is capped at the unit's limit before rounding, so a 250 km/h
                        // reading gives the same axis as 180 km/h.
                        maxSp = Math.Min(maxSp, MAX_SPEED);
                    }
                    else
                    {
                        maxSp = Math.Min(maxSp, MAX_SPEED_MPH);
                    }

                    // With no data or zero G, the peak defaults to 0.5, which yields a 0.1 to 0.5
                    // axis.
                    if (maxG == 0f)
                    {
                        maxG = MIN_G_Y_MIN_BASE;
                    }
                    // G値の最大値は0.5の倍数にする
                    this.maximum = (int)Math.Ceiling((maxG / MIN_G_Y_MIN_BASE)) * MIN_G_Y_MIN_BASE;

                    // 0.5Gの場合は0.1から
                    if (MIN_G_Y_MIN_BASE >= maxG)
                    {
                        // The test uses the raw peak, not the rounded maximum. A 0.73 peak becomes
                        // ceil(1.46) * 0.5 = 1.0 with a floor of 0, while a 0.3 peak becomes 0.5
                        // with a floor of 0.1.
                        minimum = MIN_G_Y_MIN;
                    }
                    else
                    {
                        minimum = MIN_G_Y_DEFAULT;
                    }

                    if (maxSp == 0f)
                    {
                        // A zero peak becomes 10, so the rounding below gives an axis of 40
                        // instead of 0. The formula rounds up to the next multiple of 40 but keeps
                        // exact multiples: 95 gives 120, 120 stays 120, and a capped 180 gives
                        // 200.
                        maxSp = 10;
                    }
                    // 速度の最大値は40の倍数にする
                    this.maximumSpeed = (float)(Math.Floor(((maxSp - 1) / INCREMENT_SPEED_Y)) + 1) * INCREMENT_SPEED_Y;

                    // 軸情報
                    using (Graphics axisg = Graphics.FromImage(imageAxis))
                    {
                        // 余白
                        axisg.Clear(this.workBackColor);
                        // Text is anti-aliased against workBackColor, and that colour is removed
                        // by MakeTransparent after drawing.
                        axisg.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                        // Y軸フォント格納
                        SizeF xyaxis_g = axisg.MeasureString(LEGEND_G, this.fontG);
                        SizeF xyaxis_V = axisg.MeasureString(LEGEND_KMH, this.fontSpeed);
                        // The height of a time string sets the top margin, where the start and end
                        // times are printed.
                        SizeF xyaxis_start_t = axisg.MeasureString("00:00:00", fontStartTime);


                        string unit = LEGEND_SECOND;
                        // Windows longer than 600000 units switch the X unit label to minutes,
                        // matching the 60000 divisor used for the tick text.
                        if (GetFrameTimeSpan() > 600000)
                        {
                            unit = LEGEND_MINUTE;
                        }
                        // 目盛を得る
                        SizeF mintf = axisg.MeasureString(minimum.ToString("f4"), this.fontG);
                        // The width of the widest speed label, formatted with no decimals,
                        // reserves space to the right of the plot for the speed scale.
                        SizeF maxtf = axisg.MeasureString(maximumSpeed.ToString("f0"), this.fontSpeed);

                        // The left margin is the width of the G legend text plus the width of
                        // minimum formatted to four decimals.
                        float plotLeft = xyaxis_g.Width + mintf.Width;
                        float plotTop = xyaxis_start_t.Height;
                        // Vertical text's line height becomes its horizontal extent, so this
                        // reserves width for the rotated speed legend.
                        float strDirVW = xyaxis_V.Height;

                        // チャートの領域情報格納
                        this.chart = new RectangleF(plotLeft, plotTop, w - plotLeft - strDirVW - maxtf.Width - 10, h - plotTop - fontSpeed.Height - 10);

                        // 目盛間隔
                        float gstep = (this.maximum - this.minimum) / 4;
                        // Both Y axes are split into four equal steps and share the same five
                        // gridlines. For example, 0 to 1.0 G steps by 0.25, and 0 to 120 steps by
                        // 30.
                        float vstep = (this.maximumSpeed - this.minimumSpeed) / 4;

                        float split_y = this.chart.Height / 4f;

                        // 背景
                        axisg.DrawRectangle(backbase, 0, 0, w, h);

                        // Y軸ラベル
                        axisg.DrawString(LEGEND_G, this.fontG, brPlot, 2, this.chart.Y + ((this.chart.Height - xyaxis_g.Height) / 2));
                        // DirectionVertical prints the speed legend rotated, to the right of the
                        // speed scale, vertically centred on the chart.
                        using (StringFormat sf = new StringFormat())
                        {
                            sf.FormatFlags = StringFormatFlags.DirectionVertical;
                            axisg.DrawString(LEGEND_KMH, fontSpeed, brPlotV, 2 + this.chart.X + this.chart.Width + maxtf.Width, this.chart.Y + ((this.chart.Height - xyaxis_V.Width) / 2), sf);
                        }

                        // X軸ラベル
                        axisg.DrawString(unit, this.fontTime, brFore, (this.chart.X + this.chart.Width + 10) + 2, chart.Y + chart.Height + 10);

                        // The widest G label is measured so that every G label can be
                        // right-aligned against it.
                        SizeF sizeGText = axisg.MeasureString("+" + maximum.ToString("f2").Replace("-", "- "), this.fontG);
                        SizeF sizeVText = axisg.MeasureString(maximumSpeed.ToString("f0"), this.fontSpeed);

                        // Y軸の目盛
                        for (int i = 0; i < 5; i++)
                        {
                            // G値
                            float value = maximum - (gstep * (float)i);
                            // Minus signs get a trailing space, and non-negative values get a
                            // leading plus. A 0 to 1.0 range is labelled +1.00, +0.75, +0.50,
                            // +0.25 and +0.00 from top to bottom.
                            string txt = value.ToString("f2").Replace("-", "- ");
                            if (value >= 0)
                            {
                                txt = "+" + txt;
                            }
                            SizeF size = axisg.MeasureString(txt, this.fontG);
                            axisg.DrawString(txt, this.fontG, brPlot,
                                        2 + xyaxis_g.Width + sizeGText.Width - size.Width,
                                        this.chart.Y + split_y * (float)i - (fontG.Height / 2));

                            // 速度
                            value = maximumSpeed - (vstep * (float)i);
                            txt = value.ToString("f0");
                            size = axisg.MeasureString(txt, this.fontSpeed);
                            // Speed labels are right-aligned against the width of the maximum
                            // speed label, just right of the plot.
                            axisg.DrawString(txt, this.fontSpeed, brPlotV,
                                        2 + this.chart.X + this.chart.Width + sizeVText.Width - size.Width,
                                        this.chart.Y + split_y * (float)i - (fontSpeed.Height / 2));

                            // 分割線
                            split.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                            // A dotted gridline crosses the full chart width at each of the five
                            // levels, including the top and bottom edges.
                            axisg.DrawLine(split, this.chart.X, this.chart.Y + split_y * (float)i, this.chart.X + this.chart.Width, this.chart.Y + split_y * (float)i);

                            // 目盛線
                            axis.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            // A short solid tick extends 2 px on either side of the left axis at
                            // each level.
                            axisg.DrawLine(axis, this.chart.X - 2f, this.chart.Y + split_y * (float)i, this.chart.X + 2f, this.chart.Y + split_y * (float)i);
                        }

                        // X軸線
                        axisg.DrawLine(axis, this.chart.X, this.chart.Y, this.chart.X, this.chart.Y + this.chart.Height);
                        axisg.DrawLine(axis, this.chart.X, this.chart.Y + this.chart.Height, this.chart.X + this.chart.Width, this.chart.Y + this.chart.Height);

                        // X軸目盛
                        int unitTime = 1000;

                        // Tick spacing grows with the length of the window. For example, 45000
                        // falls under 80000 and gets 10000, giving labels 0, 10, 20, 30 and 40 in
                        // seconds.
                        int total = GetFrameTimeSpan();
                        if (total < 11000)
                        {
                            unitTime = 1000;
                        }
                        else if (total < 16000)
                        {
                            unitTime = 2000;
                        }
                        else if (total < 24000)
                        {
                            unitTime = 3000;
                        }
                        else if (total < 32000)
                        {
                            unitTime = 4000;
                        }
                        else if (total < 40000)
                        {
                            unitTime = 5000;
                        }
                        else if (total < 80000)
                        {
                            unitTime = 10000;
                        }
                        else if (total < 100000)
                        {
                            unitTime = 15000;
                        }
                        else if (total < 130000)
                        {
                            unitTime = 20000;
                        }
                        else if (total < 195000)
                        {
                            unitTime = 30000;
                        }
                        else if (total < 260000)
                        {
                            unitTime = 40000;
                        }
                        else if (total < 325000)
                        {
                            unitTime = 50000;
                        }
                        else if (total < 390000)
                        {
                            unitTime = 60000;
                        }
                        else if (total < 455000)
                        {
                            unitTime = 70000;
                        }
                        else if (total < 520000)
                        {
                            unitTime = 80000;
                        }
                        else if (total < 600000)
                        {
                            unitTime = 90000;
                        }
                        else if (total < 960000)
                        {
                            unitTime = 120000;
                        }
                        else if (total < 2400000)
                        {
                            unitTime = 300000;
                        }
                        else
                        {
                            unitTime = 600000;
                        }

                        if (GetFrameTimeSpan() > 0)
                        {
                            // Ticks start at the window start (t = 0) and step by unitTime up to
                            // and including the end. The labels show time elapsed within the
                            // window, not absolute position. For example, 1200000 steps by 300000
                            // with divisor 60000, giving 0, 5, 10, 15 and 20 minutes.
                            for (int t = 0; t <= GetFrameTimeSpan(); t += unitTime)
                            {
                                int divisor = 1000;
                                if (GetFrameTimeSpan() > 600000)
                                {
                                    divisor = 60000;
                                }
                                string text = (t / divisor).ToString();
                                float x = axisg.MeasureString(text, this.fontTime).Width;
                                // The tick x is proportional to t within the span, and the label
                                // is centred on it using its measured width.
                                float tx = this.chart.X + (this.chart.Width * t / GetFrameTimeSpan());

                                // 分割線
                                split.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                axisg.DrawLine(split, tx, this.chart.Y, tx, this.chart.Y + this.chart.Height);

                                // 目盛線
                                axis.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                axisg.DrawLine(axis, tx, this.chart.Y + this.chart.Height - 1, tx, this.chart.Y + this.chart.Height + 2);

                                axisg.DrawString(text, fontTime, brFore, tx - (x / 2), this.chart.Y + this.chart.Height + 10);
                            }
                        }
                        // Runs only for a span over 1, because these labels read the camera frames
                        // at minValue and maxValue from chpList.
                        if (GetFrameTimeSpan() > 1)
                        {
                            // 時間及び事故
                            DateTime xst_time = PictureDataUtil.GetCameraFrame(chpList, minValue).Time;
                            DateTime xed_time = PictureDataUtil.GetCameraFrame(chpList, maxValue).Time;

                            float xst = this.chart.X - 10;
                            // The end label starts one time-string width before the chart's right
                            // edge, offset 6 px, so it finishes near that edge.
                            float xed = this.chart.X + this.chart.Width - xyaxis_start_t.Width + 6;

                            axisg.DrawString(xst_time.ToString(this.timeFormat, this.cultureInfo), this.fontStartTime, brFore, xst, 0);
                            axisg.DrawString(xed_time.ToString(this.timeFormat, this.cultureInfo), this.fontStartTime, brFore, xed, 0);
                            if (playType == CommonConst.PlayType.Event)
                            {
                                // 事故時刻
                                DateTime x_time = PictureDataUtil.GetCameraFrame(chpList, accidentValue).Time;
                                PointF tf = GetLocation(accidentValue, maximum);
                                tf.X = tf.X - (xyaxis_start_t.Width / 2);
                                // The event time label is centred on the event's x but clamped to
                                // stay between the start and end labels, so the three labels do
                                // not overlap.
                                tf.X = Math.Max(Math.Min(tf.X, (xed - xyaxis_start_t.Width)), xst + xyaxis_start_t.Width);
                                axisg.DrawString(x_time.ToString(this.timeFormat, this.cultureInfo), this.fontStartTime, brFore, tf.X, 0);
                            }
                        }
                    }
                    // Makes every workBackColor pixel transparent, so that the BackColor the
                    // composite is cleared to shows through the empty areas of the axis layer.
                    this.imageAxis.MakeTransparent(this.workBackColor);

                    // 座標情報
                    Dictionary<int, PointF> pos = new Dictionary<int, PointF>();

                    // Every 30th position is sampled. A 10000-unit window therefore gives
                    // ceil(10000 / 30) = 334 points per series.
                    int step = 30;

                    int nstart = -1;
                    int nend = -1;

                    // Maps the first sampled position of each run without GPS to the last sampled
                    // position of that run.
                    Dictionary<int, int> noGpsPoints = new Dictionary<int, int>();

                    // V(速度)
                    for (int i = minValue; i < maxValue; i += step)
                    {
                        VideoFrame frame = PictureDataUtil.GetCameraFrame(chpList, i);

                        // KMHチェック
                        if (speedMeter == SpeedMeterType.KMH)
                        {
                            // Speed is capped at the unit's maximum, and the point is placed at i
                            // + 1, like the cursor.
                            pos[i] = GetLocationSpeed(i + 1, Math.Min(frame.Speed, MAX_SPEED));
                        }
                        else
                        {
                            pos[i] = GetLocationSpeed(i + 1, Math.Min(frame.SpeedMPH, MAX_SPEED_MPH));
                        }

                        // GPS信号が出ている場合
                        if (frame.GPS)
                        {
                            // A sample with GPS closes any open run of samples without GPS and
                            // records it.
                            if (nstart > -1 && nend > -1)
                            {
                                noGpsPoints[nstart] = nend;
                            }
                            nstart = -1;
                            nend = -1;
                            continue;
                        }
                        // GPS信号が出ていなかった場合
                        if (nstart == -1)
                        {
                            nstart = i;
                        }
                        // Extends the open run. A single sample without GPS gives a run whose
                        // start equals its end.
                        nend = i;
                    }
                    // Closes a run that is still open at the end of the window. For example,
                    // samples 0, 30, 60 and 90 with no GPS at 30 and 60 give {30: 60}.
                    if (nstart > -1 && nend > -1)
                    {
                        noGpsPoints[nstart] = nend;
                    }


                    // 速度グラフ用画像作成
                    using (Graphics pg = Graphics.FromImage(imageSpeed))
                    using (Pen pen = new Pen(this.LineVColor, LINE_SIZE))
                    using (Pen pen2 = new Pen(this.LineVColorGpsOff, LINE_SIZE))
                    {
                        // The whole speed line is drawn in the normal colour first. Runs without
                        // GPS are then drawn over it with pen2.
                        pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;

                        // 通常部分を描く
                        this.DrawLines(pg, pen, pos);

                        // GPS未検知部分を描く
                        pen2.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
                        foreach (int nStart in noGpsPoints.Keys)
                        {
                            // Only runs that overlap the window are drawn, clipped to it. A run of
                            // one sample becomes a dot through DrawLines.
                            if (minValue < noGpsPoints[nStart] && maxValue > nStart)
                            {
                                this.DrawLines(pg, pen2, pos, Math.Max(nStart, minValue), Math.Min(noGpsPoints[nStart], maxValue));
                            }
                        }
                    }

                    // G(X軸)
                    pos = new Dictionary<int, PointF>();
                    for (int i = minValue; i < maxValue; i += step)
                    {
                        VideoFrame frame = PictureDataUtil.GetCameraFrame(chpList, i);
                        // Values below the G floor are raised to minimum, so low or negative
                        // readings lie on the bottom edge of the plot.
                        pos[i] = GetLocation(i + 1, Math.Max((float)frame.GX, minimum));
                    }

                    using (Graphics gg = Graphics.FromImage(imageGX))
                    using (Pen pen = new Pen(this.LineXColor, LINE_SIZE))
                    {
                        pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
                        this.DrawLines(gg, pen, pos);
                    }

                    // G(Y軸)
                    pos = new Dictionary<int, PointF>();
                    for (int i = minValue; i < maxValue; i += step)
                    {
                        VideoFrame frame = PictureDataUtil.GetCameraFrame(chpList, i);
                        pos[i] = GetLocation(i + 1, Math.Max((float)frame.GY, minimum));
                    }

                    using (Graphics gg = Graphics.FromImage(imageGY))
                    using (Pen pen = new Pen(this.LineYColor, LINE_SIZE))
                    {
                        pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
                        this.DrawLines(gg, pen, pos);
                    }

                    // G(Total)
                    pos = new Dictionary<int, PointF>();
                    for (int i = minValue; i < maxValue; i += step)
                    {
                        VideoFrame frame = PictureDataUtil.GetCameraFrame(chpList, i);
                        // The combined G uses GValue, the same field the peak scan used to set
                        // maximum.
                        float gt = (float)frame.GValue;

                        pos[i] = GetLocation(i + 1, Math.Max(gt, minimum));
                    }

                    using (Graphics gg = Graphics.FromImage(imageG))
                    using (Pen pen = new Pen(this.LineGColor, LINE_SIZE))
                    {
                        pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
                        this.DrawLines(gg, pen, pos);
                    }

                    // 再生モードが通常のみ
                    if (this.playType == CommonConst.PlayType.Movie && gStatusImage != null)
                    {
                        // Movie mode only: a 16 px status icon is drawn into the axis layer at
                        // accidentValue's x, 7 px below the chart's bottom edge.
                        float imageSize = 16;
                        PointF point = GetLocation(accidentValue, minimum);
                        using (Graphics gg = Graphics.FromImage(imageAxis))
                        {
                            gg.DrawImage(this.gStatusImage, new RectangleF(point.X - imageSize / 2 + 3, point.Y + 7, imageSize, imageSize));
                        }

                    }

                    // Cleared last, so the heavy rebuild happens once per forced update or resize.
                    this.isSizeChanged = false;
                }

                // 画像作成
                g.Clear(this.BackColor);
                // The draw order sets the stacking: axis at the bottom, then G(X), G(Y), combined
                // G and speed, with the legend on top.
                g.DrawImage(imageAxis, 0, 0);

                if (this.visibleX)
                {
                    g.DrawImage(imageGX, 0, 0);
                }
                if (this.visibleY)
                {
                    g.DrawImage(imageGY, 0, 0);
                }
                if (this.visibleG)
                {
                    g.DrawImage(imageG, 0, 0);
                }
                if (this.visibleV)
                {
                    g.DrawImage(imageSpeed, 0, 0);
                }

                // CreateLegend returns a new Bitmap on each call. It is disposed right after
                // drawing, and the legend sits 5 px inside the chart's top-left corner.
                using (Bitmap legendBitmap = CreateLegend())
                {
                    g.DrawImage(legendBitmap, chart.X + 5, chart.Y + 5);
                }

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            }
        }
        /// <summary>
        /// 線グラフのラインを描画します。
        /// </summary>
        /// <param name="g">Graphicsオブジェクト</param>
        /// <param name="pen">描画に使用するPenオブジェクト</param>
        /// <param name="pts">フレーム位置ごとの座標</param>
        private void DrawLines(Graphics g, Pen pen, Dictionary<int, PointF> pts)
        {
            // The default range is the whole window.
            DrawLines(g, pen, pts, minValue, maxValue);
        }
        /// <summary>
        /// 線グラフのラインを描画します。
        /// </summary>
        /// <param name="g">Graphicsオブジェクト</param>
        /// <param name="pen">描画に使用するPenオブジェクト</param>
        /// <param name="pts">フレーム位置ごとの座標</param>
        /// <param name="startIndex">開始位置</param>
        /// <param name="endIndex">終了位置</param>
        private void DrawLines(Graphics g, Pen pen, Dictionary<int, PointF> pts, int startIndex, int endIndex)
        {
            List<PointF> tmp = new List<PointF>();
            foreach (int k in pts.Keys)
            {
                // The range is inclusive at both ends, so the last point of a no-GPS run is drawn
                // as well.
                if (k >= startIndex && k <= endIndex)
                {
                    tmp.Add(pts[k]);
                }
            }

            // Graphics.DrawLines needs at least two points. A lone point is drawn as a 1 px
            // circle, and an empty range draws nothing.
            if (tmp.Count == 1)
            {
                PointF point = tmp[0];
                g.DrawEllipse(pen, point.X - 0.5f, point.Y - 0.5f, 1f, 1f);
            }
            else if (tmp.Count > 1)
            {
                g.DrawLines(pen, tmp.ToArray());
            }
        }

        /// <summary>
        /// 凡例枠を作成します。
        /// </summary>
        private Bitmap CreateLegend()
        {
            // Rows follow the same flags as the series layers, so the legend lists only the lines
            // that are shown. The event row has its own flag.
            Bitmap bmp = null;

            // 各行の表示、非表示切り替え
            this.pnlSpeed.Visible = this.visibleV;
            this.pnlG.Visible = this.visibleG;
            this.pnlGX.Visible = this.visibleX;
            this.pnlGY.Visible = this.visibleY;
            this.pnlAccident.Visible = this.visibleLegendAccident;

            // 記号の色
            lblLineSpeed.ForeColor = this.lineVColor;
            // The symbol colours are copied on every call. The speed symbol always uses the normal
            // colour, not the colour used without GPS.
            lblLineGX.ForeColor = this.lineXColor;
            lblLineGY.ForeColor = this.lineYColor;
            lblLineG.ForeColor = this.lineGColor;
            lblLineAccident.ForeColor = this.accidentFrameColor;

            using (Bitmap legendImage = new Bitmap(this.pnlLegend.Width, this.pnlLegend.Height))
            {
                // The panel sits off-screen (see OnLoad) and appears only through DrawToBitmap.
                // Its magenta back colour from the designer is then made transparent, leaving only
                // the rows.
                this.pnlLegend.DrawToBitmap(legendImage, this.pnlLegend.DisplayRectangle);
                legendImage.MakeTransparent(this.pnlLegend.BackColor);

                bmp = new Bitmap(legendImage.Width, legendImage.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                using (Pen borderPen = new Pen(this.legendBorderColor))
                {
                    // Fills the bitmap with legendBackColor at the clamped alpha, so the chart
                    // shows faintly through. The border rectangle is inset by 1 px so that all
                    // four sides land inside the bitmap.
                    g.Clear(Color.FromArgb(this.legendBackColorAlpha, this.legendBackColor));
                    Rectangle rect = this.pnlLegend.DisplayRectangle;
                    rect.Inflate(-1, -1);
                    g.DrawRectangle(borderPen, rect);
                    g.DrawImage(legendImage, 0, 0);
                }
            }
            // The caller owns the returned Bitmap and must dispose it.
            return bmp;
        }

        /// <summary>
        /// 時間経過を取得します。
        /// </summary>
        /// <returns>時間経過</returns>
        private int GetFrameTimeSpan()
        {
            // Never negative: an empty or reversed window gives 0. GetLocation then falls back to
            // unscaled offsets, and the X tick loop is skipped.
            if (this.maxValue - this.minValue <= 0) return 0;
            return this.maxValue - this.minValue;
        }
        #endregion
    }
}
