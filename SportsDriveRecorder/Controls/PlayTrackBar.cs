/*
 * Provides a playback track bar whose value is a cumulative frame time span in milliseconds, drawn
 * through the image layers of the ImageTrackBar base. SetContents loads a PlayMovieValueInfo that
 * the value, the movie-cut selection and the stopwatch state all read and write, so the control
 * and its caller share that one object. Every value change goes through OnPictureDataIndexChanged,
 * which raises PictureDataIndexChanged only when the info's CurrentIndex differs from the last
 * index raised. DrawLayer places event, stopwatch and cut-start markers over the track, and
 * DrawSlideEtc shades the selected cut range from a cached, scaled slider image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataLibrary.Db.Types;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// 再生用トラックバーコントロールです。イメージベースのコントロールです。
    /// </summary>
    public class PlayTrackBar : ImageTrackBar
    {
        #region プロパティ

        /// <summary>
        /// 再生情報リストのインデックスが変わった時に発生します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("現在の画像再生情報リストのインデックスが変わった時に発生します。")]
        public event EventHandler PictureDataIndexChanged;

        /// <summary>
        /// レイヤーの表示位置(Y軸)を示します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("レイヤーの表示位置(Y軸)を示します。")]
        [DefaultValue(15)]
        public int MarkerLocationY
        {
            get { return markerLocationY; }
            set
            {
                // UpdateLayer runs after the field is set so the marker layer is redrawn at the
                // new height.
                markerLocationY = value;
                UpdateLayer();
            }
        }
        /// <summary>
        /// マーカーイメージを示します。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("マーカーイメージを示します。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Marker Marker
        {
            get { return this.marker; }
        }
        /// <summary>
        /// トラックに表示されるスライダー（映像切り取り）のイメージです。
        /// </summary>
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("トラックに表示されるスライダー（映像切り取り）のイメージです。")]
        [DefaultValue(null)]
        public Image SlideSelectImage
        {
            get { return orgImgSlideSelect; }
            set
            {
                // Replacing the image drops the cached scaled copy, so the next DrawSlideEtc
                // rebuilds it from this image.
                orgImgSlideSelect = value;
                UpdateSlideSelect();
            }
        }

        /// <summary>
        /// 小数点以下の桁数の設定は禁止します。
        /// 再生位置はフレーム数で指定するため整数のみです。
        /// </summary>
        [Browsable(false)]
        public new int DecimalPlaces
        {
            get { return base.DecimalPlaces; }
            // The setter is private and empty, so assigning this property does nothing; the limits
            // come only from SetContents, which writes the base properties directly.
            private set { }
        }
        /// <summary>
        /// 現在の値の上限の設定は禁止します。
        /// 再生中に変更しないためです。
        /// </summary>
        [Browsable(false)]
        public new decimal MaxValue
        {
            get { return base.MaxValue; }
            private set { }
        }
        /// <summary>
        /// 現在の値の下限の設定は禁止します。
        /// 再生中に変更しないためです。
        /// </summary>
        [Browsable(false)]
        public new decimal MinValue
        {
            get { return base.MinValue; }
            private set { }
        }
        /// <summary> 現在の値の取得・設定を行います。</summary>
        public override decimal Value
        {
            get {
                // Convert.ToInt32 rounds half to even, so a base value of 2.5 is stored as 2 and
                // 3.5 as 4, and the shared info always holds a whole number.
                valueInfo.CurrentValue = Convert.ToInt32(base.Value);
                return valueInfo.CurrentValue;
            }
            set
            {
                valueInfo.CurrentValue = Convert.ToInt32(value);
                base.Value = valueInfo.CurrentValue;
                // The event check runs on every assignment, but the event is raised only if the
                // new value moved CurrentIndex away from the last index raised.
                OnPictureDataIndexChanged(new EventArgs());
            }
        }
        /// <summary> 現在選択している映像切り取り開始のフレームを示す合計時間(TimeSpan)をミリ秒で示します。</summary>
        [Browsable(false)]
        public int SelectStartSumFrameTS
        {
            get { return selectStartSumFrameTS; }
        }
        /// <summary> 現在選択している映像切り取り終了のフレームを示す合計時間(TimeSpan)をミリ秒で示します。</summary>
        [Browsable(false)]
        public int SelectEndSumFrameTS
        {
            get { return selectEndSumFrameTS; }
        }
        /// <summary> 映像切り取り選択の有無を示します。</summary>
        [Browsable(false)]
        public bool SelectFrame
        {
            get { return selectFrame; }
            set
            {
                selectFrame = value;
                if (value)
                {
                    // Turning the selection on anchors the cut start at the current position and
                    // sets the end to that start plus CommonConst.MAX_CUTMOVIE. Turning it off
                    // clears both ends to null.
                    this.selectStartSumFrameTS = valueInfo.CurrentValue;
                    this.valueInfo.StartValueMovieCut = this.selectStartSumFrameTS;
                    valueInfo.EndValueMovieCut = this.selectStartSumFrameTS + CommonConst.MAX_CUTMOVIE;
                }
                else
                {
                    valueInfo.StartValueMovieCut = null;
                    valueInfo.EndValueMovieCut = null;
                }
                // Both layers are redrawn, because the cut-start marker and the shaded range
                // depend on this flag.
                UpdateLayer();
                UpdateSlideEtc();
            }
        }
        [Browsable(false)]
        public StopWatchStatus SwStatus {
			get { return swStatus; } 
        }

        #endregion

        /// <summary>
        /// The info object is shared with the caller once SetContents replaces it, so writes such
        /// as CurrentValue and the cut and stopwatch values are visible to the caller.
        /// </summary>
        private PlayMovieValueInfo valueInfo = new PlayMovieValueInfo();
        private Image orgImgSlideSelect;
        private int selectStartSumFrameTS;
        private int selectEndSumFrameTS;
        private bool selectFrame;
        /// <summary>
        /// A value of -1 means no index has been raised yet, so the next check fires for any
        /// non-negative CurrentIndex.
        /// </summary>
        private int prevIndex = -1;
        private int markerLocationY = 15;
        private Marker marker = new Marker();
        private Bitmap imageScaleSlideSelect;
        private StopWatchStatus swStatus = StopWatchStatus.Stop;
        /// <summary>
        /// A value of -1 means no position. DrawLayer skips the start and stop markers while their
        /// position is negative.
        /// </summary>
        private int swStartSumFrameTS = -1;
        private List<int> swLapSumFrameTSList = new List<int>();
        private int swStopSumFrameTS = -1;
        private IContainer components = null;

        /// <summary> PlayTrackBarのインスタンスを初期化します。</summary>
        public PlayTrackBar()
        {
            InitializeComponent();
        }
        protected override void OnValueChanged(EventArgs e)
        {
            // The shared info is synced before the index check, so handlers of
            // PictureDataIndexChanged see the new position.
            valueInfo.CurrentValue = Convert.ToInt32(base.Value);
            OnPictureDataIndexChanged(e);
            base.OnValueChanged(e);
        }
        protected virtual void OnPictureDataIndexChanged(EventArgs e)
        {
            // Handlers run only on an index change, so moving inside the same picture does not
            // raise the event.
            if (prevIndex != valueInfo.CurrentIndex)
            {
                PictureDataIndexChanged?.Invoke(this, e);
                prevIndex = valueInfo.CurrentIndex;
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode)
            {
                // In the designer this sets a Start state with every position at 0, so a lap-start
                // marker shows at the left end as a preview.
                SetStopWatchData(StopWatchStatus.Start, 0, new List<int>(), 0, 0);
            }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The cached slider image matches the control size, so it is discarded and rebuilt on
            // resize.
            UpdateSlideSelect();
        }
        /// <summary> 指定された再生情報のコントロールの内容を設定します。</summary>
        /// <param name="info">再生情報。</param>
        public void SetContents(PlayMovieValueInfo info)
        {
            prevIndex = -1;
            // This runs before valueInfo is replaced, so the null cut range and the redraw apply
            // to the info object that was loaded before.
            SelectFrame = false;
            valueInfo = info;
            // The base limits are set before Value so the incoming CurrentValue fits the new
            // range.
            base.MinValue = info.MinValue;
            base.MaxValue = info.MaxValue;
            this.Value = info.CurrentValue;
            // prevIndex was reset to -1, so the event normally fires once during the Value
            // assignment, and this call fires again only if the index still differs.
            OnPictureDataIndexChanged(new EventArgs());
        }
        /// <summary> 指定した再生情報のインデックスとフレーム数からバーの位置を再計算し
        /// 指定された値に設定しなおします。</summary>
        /// <param name="pictureIndex">再生情報のインデックス。</param>
        /// <param name="frame">フレーム数。</param>
        public void SetTrackBarValue(int pictureIndex, int frame)
        {
            int frameTS = PictureDataUtil.GetSumFrameTimeSpan(valueInfo.ChapterDataList, pictureIndex, frame);
            // The time span is clamped to the base range. For example, a result of 12000 with
            // MaxValue 10000 becomes 10000, and a negative result with MinValue 0 becomes 0.
            frameTS = Math.Max(Math.Min(frameTS, (int)base.MaxValue), (int)base.MinValue);
            this.Value = frameTS;
        }

        public void SetStopWatchData(StopWatchStatus status, int startSumFrameTimeSpan, List<int> lapSumFrameTimeSpanList, int stoptLapSumFrameTimeSpan, int lastLapSumFrameTimeSpan) {
			swStatus = status;
			swStartSumFrameTS = startSumFrameTimeSpan;
			// The list is stored by reference, not copied, so later changes the caller makes to it
			// appear on the next redraw.
			swLapSumFrameTSList = lapSumFrameTimeSpanList;
			swStopSumFrameTS = stoptLapSumFrameTimeSpan;
			
			// Only the Start state publishes the last lap position to the shared info. Every other
			// state clears it to null.
			if (status == StopWatchStatus.Start) {
				valueInfo.StartValueStopwatch = lastLapSumFrameTimeSpan;
			} else {
				valueInfo.StartValueStopwatch = null;
			}
            
			UpdateLayer();
		}

        /// <summary> カメラ本体から見た現在のフレームの時間を文字列で取得します。</summary>
        /// <returns>年月日 時分秒.ミリ秒</returns>
        public override string ToString()
        {
            string ret = "";
            if (valueInfo.CurrentPictureData != null)
            {
                // The format comes from the saved date-format setting. The en-US culture keeps
                // month names and separators the same whatever the system culture is.
                string dateFormat = DateFormatTypeUtil.DateTimeFormatDotList[(DateFormatType)Properties.Settings.Default.iniDateFormat];
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
                // The current value is mapped back to the camera frame at that cumulative time
                // span, and that frame's timestamp is formatted.
                ret = PictureDataUtil.GetCameraFrame(valueInfo.ChapterDataList, (int)this.Value).Time.ToString(dateFormat, culture);
            }
            return ret;
        }
        /// <summary> レイヤーを描画して返します。</summary>
        /// <param name="w">幅。</param>
        /// <param name="h">高さ。</param>
        /// <returns>指定した大きさのイメージ。</returns>
        protected override Bitmap DrawLayer(int w, int h)
        {
            // Markers are written in a fixed order, and a later marker at the same key replaces an
            // earlier one. The priority from low to high is event, lap start, laps, stop, then cut
            // start. SortedList draws in ascending key order, so a marker further right is painted
            // over one to its left.
            var lstTS_image = new SortedList<int, Image>();// キーがフレームタイムスパン(マーカー位置)、値がマーカーイメージ
            if (valueInfo.PlayType == CommonConst.PlayType.Event)
            {
                if (valueInfo.EventValue != null)
                {
                    // A negative event value puts no event marker on the track.
                    if (valueInfo.EventValue >= 0)
                    {
                        Image mi = null;
                        switch (valueInfo.ProtectInfo.Detect)
                        {
                            case MoveProtectInfo.DetectStatus.G:
                                mi = marker.GSensor;
                                break;
                            case MoveProtectInfo.DetectStatus.SW:
                                mi = marker.ExtSW;
                                break;
                        }
                        if (mi != null)
                        {
                            lstTS_image[(int)valueInfo.EventValue] = mi;
                        }
                    }
                }
            }

            // In the Ready state no start or lap marker is drawn. The stop marker below also needs
            // the Stop state.
            if (swStatus != StopWatchStatus.Ready) {
				var lapStart = (Image)marker.LapStart;
				if (lapStart != null && swStartSumFrameTS >= 0) {
					lstTS_image[swStartSumFrameTS] = lapStart;
				}
				var findStopWatchIndex = marker.Lap;
				for (int i = 0; i < swLapSumFrameTSList.Count; i++) { 
					// The lap image is taken by list position, so the i-th lap time uses the i-th
					// entry of Marker.Lap.
					var findStopWatch = (Image)findStopWatchIndex[i];
					if (findStopWatch != null){
						lstTS_image[swLapSumFrameTSList[i]] = findStopWatch;
					}
                }
			}

			if (swStatus == StopWatchStatus.Stop) {
				var lapStop = (Image)marker.LapStop;
				if (lapStop != null && swStopSumFrameTS >= 0) {
					lstTS_image[swStopSumFrameTS] = lapStop;
				}
			}

			if (this.selectFrame)
            {
                var image = (Image)marker.CutStart;
                if (image != null)
                {
                    lstTS_image[selectStartSumFrameTS] = image;
                }
            }

            Bitmap bmpDims = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmpDims))
            {
                foreach (KeyValuePair<int, Image> kvps in lstTS_image)
                {
                    // The marker is centred on the thumb position for its time span. For example,
                    // a 10-pixel-wide image whose key maps to x = 100 is drawn from x = 95.
                    int x = GetValueToThumbPointX(kvps.Key) - (kvps.Value.Width / 2);
                    g.DrawImage(kvps.Value, x, markerLocationY, kvps.Value.Width, kvps.Value.Height);
                }
            }
            return bmpDims;
        }
        /// <summary> 映像切り取りレイヤーを描画して返します。</summary>
        /// <param name="w">幅。</param>
        /// <param name="h">高さ。</param>
        /// <returns>指定した大きさのイメージ。</returns>
        protected override Bitmap DrawSlideEtc(int w, int h)
        {
            // レイヤーイメージの作製
            if (this.orgImgSlideSelect == null)
            {
                return null;
            }
            if (this.selectFrame == false)
            {
                return null;
            }

            // The scaled slider image covers the whole slide rectangle. It is built once and
            // reused until UpdateSlideSelect discards it.
            if (this.imageScaleSlideSelect == null)
            {
                imageScaleSlideSelect = new Bitmap(w, h);
                using (Graphics g = Graphics.FromImage(imageScaleSlideSelect))
                {
                    Rectangle rc = GetSlideRectangle();
                    using (Bitmap image = ImageUtil.ScaleImage(orgImgSlideSelect, rc.Size, orgImgSlideSelect.Width / 2, orgImgSlideSelect.Height / 2))
                    {
                        g.DrawImage(image, rc);
                    }
                }
            }

            Bitmap bmpDims = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmpDims))
            {
                // The end never comes before the start. For example, with start 5000 and value
                // 3000, the end is 5000 and the shaded width is zero.
                selectEndSumFrameTS = Math.Max(Decimal.ToInt32(this.Value), selectStartSumFrameTS);
                GetThumbSize();
                int start = this.GetValueToThumbPointX(selectStartSumFrameTS);
                int end = this.GetValueToThumbPointX(selectEndSumFrameTS);
                // Source and destination are the same rectangle, so only the columns between the
                // start and end thumb positions are copied from the full-length image.
                g.DrawImage(imageScaleSlideSelect, new Rectangle(start, 0, end - start, h), new Rectangle(start, 0, end - start, h), GraphicsUnit.Pixel);
            }
            return bmpDims;
        }
        /// <summary> トラックに表示されるスライダー（映像切り取り）のイメージを更新後、再描画を行います。</summary>
        protected void UpdateSlideSelect()
        {
            if (imageScaleSlideSelect != null)
            {
                imageScaleSlideSelect.Dispose();
            }
            // The field is set to null after disposal so DrawSlideEtc rebuilds it instead of
            // reusing a disposed bitmap.
            imageScaleSlideSelect = null;
            UpdateSlideEtc();
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && imageScaleSlideSelect != null)
            {
                imageScaleSlideSelect.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.toolTip.OwnerDraw = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "PlayTrackBar";
            this.Size = new Size(150, 40);
            this.ResumeLayout(false);
        }

        /// <summary> 高いマーカーの非表示</summary>
        public static readonly Decimal HIDE_MARKER = new Decimal(10, 0, 0, true, 1);
    }

    /// <summary>
    /// Holds the marker images set in the designer. Lap has a fixed set of nine slots.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Marker
    {
		[Browsable(true)]
		[Description("映像切り取りマーカー「開始」を示します。")]
		[DefaultValue(null)]
		public Image CutStart { get; set; }

		[Browsable(true)]
		[Description("検知種別マーカー「オート記録(G検知)」を示します。")]
		[DefaultValue(null)]
		public Image GSensor { get; set; }

		[Browsable(true)]
		[Description("検知種別マーカー「マニュアル記録(スイッチ)」を示します。")]
		[DefaultValue(null)]
		public Image ExtSW { get; set; }

		[Browsable(true)]
		[Description("ストップウォッチマーカー「Start」を示します。")]
		[DefaultValue(null)]
		public Image LapStart { get; set; }

		[Browsable(true)]
		[Description("ストップウォッチマーカー「Stop」を示します。")]
		[DefaultValue(null)]
		public Image LapStop { get; set; }

		[Browsable(true)]
		[Description("ストップウォッチマーカー「Lap1」～「Lap9」を示します。")]
		public Image[] Lap {
			get { return lap; }
			set {
				// Assigning copies into the existing nine slots. Extra source entries are ignored,
				// and a shorter array leaves the remaining slots as they were.
				for (int i = 0; i < lap.Length; i++) { 
					if(i >= value.Length) break;
					lap[i] = value[i];
				}
			}
		}
		private Image[] lap = new Image[9];
	}

}
