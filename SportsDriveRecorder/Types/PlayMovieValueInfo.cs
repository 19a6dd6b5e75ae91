/*
 * Holds the playback-bar state for one video: an ordered chapter list, a fixed min/max range,
 * optional stopwatch and cut bounds, and a current position. Constructors fill the list and range
 * either directly or from the card data for an event, surveillance or adventure record. When the
 * card returns no list, they fall back to an empty list with range 0 to 1 and event value -1.
 * StartValue and EndValue narrow the range by the optional bounds and are cached until a bound
 * setter clears them. CurrentValue is clamped into that narrowed range, and its chapter index and
 * frame are resolved lazily through PictureDataUtil.GetPictureIndex and cached until the position
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DataLibrary.Db.Types;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// プレイ画面の再生バーの表示内容クラス
    /// </summary>
    public class PlayMovieValueInfo
    {
        // 保護情報
        private MoveProtectInfo protectInfo;
        // アドベンチャー情報
        private AdvMoveProtectInfo advProtectInfo;

        // 現在値
        private int currentValue = 0;
        /// <summary>
        /// Null means the index and frame must be resolved again from currentValue. Both are
        /// cleared together whenever the position changes, and the first read after construction
        /// resolves them because currentIndex starts null.
        /// </summary>
        private int? currentIndex;
        private int? currentFrame = 0;
        // イベント値
        private int? eventValue;
        // 開始値（最小値）
        private int minValue;
        // 終了値（最大値）
        private int maxValue;

        // ストップウォッチ開始値
        private int? startValueStopwatch;
        // カット開始値
        private int? startValueMovieCut;
        // カット終了値
        private int? endValueMovieCut;
        // 開始値
        private int? startValue;
        // 終了値
        private int? endValue;
        // 開始画像Index
        private int? startFrameIndex;
        // 終了画像Index
        private int? endFrameIndex;

        // 再生種類
        private CommonConst.PlayType playType = CommonConst.PlayType.Movie;
        /// <summary>
        /// 再生種類
        /// </summary>
        public CommonConst.PlayType PlayType
        {
            get { return playType; }
        }

        // 動画の画像データファイルパスのリスト
        private List<ChapterData> chapterDataList = new List<ChapterData>();
        /// <summary>
        /// 動画の画像データファイルパスのリスト
        /// </summary>
        public List<ChapterData> ChapterDataList
        {
            get { return chapterDataList; }
        }

        /// <summary>
        /// 保護情報
        /// </summary>
        public MoveProtectInfo ProtectInfo
        {
            get { return protectInfo; }
        }

        /// <summary>
        /// アドベンチャー情報
        /// </summary>
        public AdvMoveProtectInfo AdvProtectInfo
        {
            get { return advProtectInfo; }
        }

        /// <summary>
        /// 現在値
        /// </summary>
        public int CurrentValue
        {
            get
            {
                return currentValue;
            }
            set
            {
                // Clamps into the effective range before storing. Example: with StartValue 100 and
                // EndValue 500, assigning 600 stores 500 and assigning 40 stores 100. Reading
                // StartValue and EndValue here also builds their caches.
                var val = Math.Min(Math.Max(value, this.StartValue), this.EndValue);
                // Only a real change drops the cached index and frame, so assigning the same value
                // again keeps the earlier lookup.
                if (currentValue != val)
                {
                    this.currentIndex = null;
                    this.currentFrame = null;
                    this.currentValue = val;
                }
            }
        }

        /// <summary>
        /// 現在の画像のIndex
        /// </summary>
        public int CurrentIndex
        {
            get
            {
                // Both caches are filled by one lookup, so a missing value in either triggers a
                // single GetPictureIndex call that refreshes index and frame together.
                // CurrentFrame follows the same rule.
                if (currentIndex.HasValue == false || currentFrame.HasValue == false)
                {
                    PictureDataUtil.GetPictureIndex(chapterDataList, currentValue, out var index, out var frame);
                    this.currentIndex = index;
                    this.currentFrame = frame;
                }
                return this.currentIndex.Value;
            }
        }

        /// <summary>
        /// 現在の画像のフレーム
        /// </summary>
        public int CurrentFrame
        {
            get
            {
                if (currentIndex.HasValue == false || currentFrame.HasValue == false)
                {
                    PictureDataUtil.GetPictureIndex(chapterDataList, currentValue, out var index, out var frame);
                    this.currentIndex = index;
                    this.currentFrame = frame;
                }
                return this.currentFrame.Value;
            }
        }

        /// <summary>
        /// イベント値
        /// </summary>
        public int? EventValue
        {
            get { return this.eventValue; }
        }

        /// <summary>
        /// 開始値（最小値）
        /// </summary>
        public int MinValue
        {
            get { return minValue; }
        }

        /// <summary>
        /// 終了値（最大値）
        /// </summary>
        public int MaxValue
        {
            get { return maxValue; }
        }

        /// <summary>
        /// ストップウォッチ開始値
        /// </summary>
        public int? StartValueStopwatch
        {
            get
            {
                return this.startValueStopwatch;
            }
            set
            {
                // Changing the stopwatch start invalidates the cached start value and start index.
                // CurrentValue is not re-clamped here, so it moves into the new range only on its
                // next assignment.
                this.startValue = null;
                this.startFrameIndex = null;
                this.startValueStopwatch = value;
            }
        }

        /// <summary>
        /// カット開始値
        /// </summary>
        public int? StartValueMovieCut
        {
            get
            {
                return this.startValueMovieCut;
            }
            set
            {
                this.startValue = null;
                this.startFrameIndex = null;
                this.startValueMovieCut = value;
            }
        }

        /// <summary>
        /// カット終了値
        /// </summary>
        public int? EndValueMovieCut
        {
            get
            {
                return this.endValueMovieCut;
            }
            set
            {
                // Clearing endValue and endFrameIndex makes EndValue and EndFrameIndex recompute
                // from the new cut end on their next read.
                this.endValue = null;
                this.endFrameIndex = null;
                this.endValueMovieCut = value;
            }
        }

        /// <summary>
        /// 開始値
        /// </summary>
        public int StartValue
        {
            get
            {
                // The start is the largest of minValue and whichever of the stopwatch and cut
                // starts are set. Example: minValue 0, stopwatch 120 and cut start 80 give 120.
                // With neither set, it is simply minValue.
                if (startValue.HasValue == false)
                {
                    // 開始値の計算
                    int calcStartValue = this.minValue;
                    // ストップウォッチの開始時間を指定
                    if (this.startValueStopwatch.HasValue)
                    {
                        calcStartValue = Math.Max(calcStartValue, this.startValueStopwatch.Value);
                    }
                    // カット開始時間を指定
                    if (this.startValueMovieCut.HasValue)
                    {
                        calcStartValue = Math.Max(calcStartValue, startValueMovieCut.Value);
                    }
                    this.startValue = calcStartValue;
                }
                return this.startValue.Value;
            }
        }

        /// <summary>
        /// 終了値
        /// </summary>
        public int EndValue
        {
            get
            {
                // The end is the smaller of maxValue and the cut end when one is set; the
                // stopwatch start has no effect here. Example: maxValue 900 with cut end 700 gives
                // 700.
                if (endValue.HasValue == false)
                {
                    // 終了値の計算
                    int calcEndValue = this.maxValue;
                    // カット終了時間を指定
                    if (this.endValueMovieCut.HasValue)
                    {
                        calcEndValue = Math.Min(calcEndValue, endValueMovieCut.Value);
                    }
                    this.endValue = calcEndValue;
                }
                return this.endValue.Value;
            }
        }

        /// <summary>
        /// 開始位置の画像Index（フレーム番号は常に0扱い）
        /// </summary>
        public int StartFrameIndex
        {
            get
            {
                if (startFrameIndex.HasValue == false)
                {
                    // Only the chapter index is kept, and the frame found for StartValue is
                    // discarded, which is why the frame counts as 0.
                    PictureDataUtil.GetPictureIndex(this.chapterDataList, this.StartValue, out var index, out var frame);
                    this.startFrameIndex = index;
                }
                return this.startFrameIndex.Value;
            }
        }

        /// <summary>
        /// 終了位置の画像Index（フレーム番号は常に0扱い）
        /// </summary>
        public int EndFrameIndex
        {
            get
            {
                if (endFrameIndex.HasValue == false)
                {
                    PictureDataUtil.GetPictureIndex(this.chapterDataList, this.EndValue, out var index, out var frame);
                    this.endFrameIndex = index;
                }
                return this.endFrameIndex.Value;
            }
        }

        /// <summary>
        /// 最大画像Index（MaxValueの画像）
        /// </summary>
        public int MaxIndex
        {
            // Derived from the list size, so an empty chapter list gives -1.
            get { return this.chapterDataList.Count - 1; }
        }

        /// <summary>
        /// 現在の章
        /// </summary>
        public ChapterData CurrentChapterData
        {
            get
            {
                ChapterData data = null;
                // Returns null instead of indexing when the resolved index is not below the list
                // count, for example when the list is empty.
                if (this.CurrentIndex < this.chapterDataList.Count)
                {
                    data = this.chapterDataList[this.CurrentIndex];
                }
                return data;
            }
        }

        /// <summary>
        /// 現在の画像データ
        /// </summary>
        [Browsable(false)]
        public PictureData CurrentPictureData
        {
            get
            {
                var data = this.CurrentChapterData;
                PictureData pictureData = null;
                if (data != null)
                {
                    // Passing true asks the chapter to create its picture data if it has none yet.
                    // Null comes back only when there is no current chapter.
                    pictureData = data.GetPictureData(true);
                }
                return pictureData;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PlayMovieValueInfo()
            : base()
        {
            this.playType = CommonConst.PlayType.Movie;
            this.chapterDataList = new List<ChapterData>();
            this.minValue = 0;
            // The default range 0 to 1 keeps StartValue no greater than EndValue even with no
            // chapters, so the clamp in CurrentValue has a valid range.
            this.maxValue = 1;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="list">動画パターンのリスト</param>
        public PlayMovieValueInfo(List<ChapterData> list)
        {
            this.playType = CommonConst.PlayType.Movie;
            this.chapterDataList = list;
            this.minValue = 0;
            // The total duration of the supplied list becomes the upper bound. currentValue keeps
            // its field default of 0, which equals minValue.
            this.maxValue = PictureDataUtil.GetTotalFrameTimeSpan(chapterDataList);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cardData">カードデータ</param>
        /// <param name="info">保護情報</param>
        public PlayMovieValueInfo(CardData cardData, MoveProtectInfo info)
            : base()
        {
            // 保護情報
            this.protectInfo = info;

            // イベント動画データのリスト
            List<ChapterData> list;
            // Any detect status other than SURV is treated as an event recording. SURV records use
            // the surveillance lookup, which yields the same set of outputs.
            if (info.Detect != MoveProtectInfo.DetectStatus.SURV)
            {
                this.playType = CommonConst.PlayType.Event;
                cardData.GetEventChapter(info, out list, out var eventValue, out var minValue, out var maxValue);
                if (list != null)
                {
                    this.chapterDataList = list;
                    this.eventValue = eventValue;
                    this.minValue = minValue;
                    this.maxValue = maxValue;
                }
                else
                {
                    this.chapterDataList = new List<ChapterData>();
                    // Same fallback as the parameterless constructor, except that eventValue is
                    // set to -1 instead of being left null.
                    this.eventValue = -1;
                    this.minValue = 0;
                    this.maxValue = 1;

                }
            }
            else
            {
                this.playType = CommonConst.PlayType.Surveillance;
                cardData.GetSurveillanceChapter(info, out list, out var eventValue, out var minValue, out var maxValue);
                if (list != null)
                {
                    this.chapterDataList = list;
                    this.eventValue = eventValue;
                    this.minValue = minValue;
                    this.maxValue = maxValue;
                }
                else
                {
                    this.chapterDataList = new List<ChapterData>();
                    this.eventValue = -1;
                    this.minValue = 0;
                    this.maxValue = 1;
                }
            }

            // 現在値
            currentValue = minValue;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cardData">カードデータ</param>
        /// <param name="info">アドベンチャー情報</param>
        public PlayMovieValueInfo(CardData cardData, AdvMoveProtectInfo info)
            : base()
        {
            // Adventure records always use the adventure chapter lookup with no surveillance
            // branch, and the fallback below matches the other constructors. Afterwards the
            // position starts at the range minimum.
            this.playType = CommonConst.PlayType.Adventure;

            // アドベンチャー情報
            this.advProtectInfo = info;

            // イベント動画データのリスト
            List<ChapterData> list;
            cardData.GetAdventureChapter(info, out list, out var eventValue, out var minValue, out var maxValue);
            if (list != null)
            {
                this.chapterDataList = list;
                this.eventValue = eventValue;
                this.minValue = minValue;
                this.maxValue = maxValue;
            }
            else
            {
                this.chapterDataList = new List<ChapterData>();
                this.eventValue = -1;
                this.minValue = 0;
                this.maxValue = 1;
            }

            // 現在値
            currentValue = minValue;
        }
    }
}
