/*
 * Groups the chapters of one trip, built from a list of picture data file paths, and finds
 * chapters for event and adventure records. Each path becomes a ChapterData owned by this trip,
 * and Dispose releases them all. ChapterDataList sorts the chapters by start time the first time
 * it is read, and the preview, thumbnail and management info all come from the first chapter of
 * that sorted list. A record matches a trip when this trip's name starts with the trip name taken
 * from the record's file name; its chapter is then found by exact file name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataLibrary.Db.Types;
using DataLibrary.Pictures.Types;
using System.Linq;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// トリップクラス
    /// </summary>
    public class TripData : IDisposable
    {
        #region メンバ変数

        // カードデータの参照
        private CardData parent;
        // アクティブ状態
        private bool isActive;
        // リストがソートされたかどうか
        private bool isSort;
        // トリップ名( 拡張子を除く YYMMDDhhmmss-Cccccc-IIII-w のIIII以外の基本情報 )
        private string tripName;

        // 端末種類
        private TerminalType? terminalType;
        // カット済み動画かどうか
        private bool? isCutVideo;

        // 動画の画像データファイルパスのリスト
        private List<ChapterData> chapterDataList = new List<ChapterData>();

        #endregion

        #region プロパティ

        /// <summary>
        /// カードデータの参照
        /// </summary>
        public CardData Parent
        {
            get { return this.parent; }
        }

        /// <summary>
        /// アクティブ状態
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this.isActive;
            }
            set
            {
                this.isActive = value;
            }
        }

        /// <summary>
        /// 動画の画像データファイルパスのリスト
        /// </summary>
        public List<ChapterData> ChapterDataList
        {
            get
            {
                // 必要時にリストをソート
                if (this.isSort == false)
                {
                    // The sort runs once and never again, which holds because the list is filled
                    // only in the constructor. List.Sort is not stable, so chapters with equal
                    // start times may end up in any order.
                    this.chapterDataList.Sort(delegate (ChapterData x, ChapterData y)
                    {
                        return x.StartTime.CompareTo(y.StartTime);
                    }
                    );
                    this.isSort = true;
                }
                return this.chapterDataList;
            }
        }

        /// <summary>
        /// 端末種類
        /// </summary>
        public TerminalType TerminalType
        {
            get
            {
                if(terminalType == null)
                {
                    // Reads the first element of the field without the sort step, so it is the
                    // earliest chapter only once ChapterDataList has been read. An empty trip
                    // throws here, and the value is cached after the first read.
                    terminalType = this.chapterDataList[0].GetPictureData(true).Video.TerminalType;
                }
                return terminalType.Value;
            }
        }

        /// <summary>
        /// トリップ名( 拡張子を除く YYMMDDhhmmss-Cccccc-IIII-w のIIII以外の基本情報 )
        /// </summary>
        public string TripName
        {
            get { return this.tripName; }
        }

        /// <summary>
        /// カット済み動画かどうか
        /// </summary>
        public bool IsCutVideo
        {
            get
            {
                if (isCutVideo == null)
                {
                    // Follows the same caching and first-chapter rule as TerminalType.
                    isCutVideo = this.chapterDataList[0].GetPictureData(true).Video.IsCutVideo;
                }
                return isCutVideo.Value;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">カードデータ</param>
        /// <param name="pathList">画像データファイルのリスト</param>
        /// <param name="tripName">トリップ名</param>
        public TripData(CardData parent, string[] pathList, string tripName)
            : base()
        {
            // 上位
            this.parent = parent;
            // トリップ名
            this.tripName = tripName;

            // チャプターデータのリスト生成
            this.CreateChapterDataList(pathList);
        }

        /// <summary>
        /// リソース解放
        /// </summary>
        public void Dispose()
        {
            // Each chapter is disposed and the list emptied. Afterwards First in the preview
            // methods throws, so the trip must not be used after Dispose.
            foreach (ChapterData chapter in this.chapterDataList)
            {
                chapter.Dispose();
            }
            this.chapterDataList.Clear();
        }

        /// <summary>
        /// プレビュー画像の取得
        /// </summary>
        /// <param name="isCreate">画像がなかったら新たに作成するかどうか</param>
        /// <returns>プレビュー画像</returns>
        public PictureData GetPictureData(bool isCreate)
        {
            // Goes through ChapterDataList so that the chapter with the earliest start time is
            // used. First throws when the trip has no chapters.
            return this.ChapterDataList.First().GetPictureData(isCreate);
        }

        /// <summary>
        /// プレビュー画像のパスを取得
        /// </summary>
        /// <param name="isCreate">ファイルがなかったら新たに作成するかどうか</param>
        /// <returns>プレビュー画像の絶対パス</returns>
        public string GetPathThumbnail(bool isCreate)
        {
            return this.ChapterDataList.First().GetPathThumbnail(isCreate);
        }

        /// <summary>
        /// 先頭の章の動画管理情報を取得
        /// </summary>
        /// <returns>動画管理情報</returns>
        public VrecMoveManagerInfo GetVrecMoveManagerInfo()
        {
            return this.ChapterDataList.First().VrecMoveManagerInfo;
        }

        /// <summary>
        /// 通常保護の情報から章データを取得
        /// </summary>
        /// <param name="info">通常保護の情報</param>
        /// <returns>章データ</returns>
        public ChapterData GetChapterData(MoveProtectInfo info)
        {
            // Returns null when the trip name does not match or no chapter has the record's file
            // name. If several chapters match, the first one in the list wins.
            ChapterData chapterData = null;

            // トリップ名の判定
            if (this.EqualsTripName(info))
            {
                // ファイル名の判定
                foreach (var chapter in this.chapterDataList)
                {
                    if (chapter.EqualsFileName(info.FileName))
                    {
                        chapterData = chapter;
                        break;
                    }
                }
            }
            return chapterData;
        }

        /// <summary>
        /// アドベンチャー保護の情報から章データを取得
        /// </summary>
        /// <param name="info">アドベンチャー保護の情報</param>
        /// <returns>章データ</returns>
        public ChapterData GetChapterData(AdvMoveProtectInfo info)
        {
            ChapterData chapterData = null;

            // トリップ名の判定
            if (this.EqualsTripName(info))
            {
                // ファイル名の判定
                foreach (var chapter in this.chapterDataList)
                {
                    if (chapter.EqualsFileName(info.FileName))
                    {
                        chapterData = chapter;
                        break;
                    }
                }
            }
            return chapterData;
        }

        /// <summary>
        /// 通常保護の情報のトリップ名を判定
        /// </summary>
        /// <param name="info">通常保護の情報</param>
        /// <returns>有効判定結果</returns>
        public bool EqualsTripName(MoveProtectInfo info)
        {
            // 内蔵情報からトリップ名を取得
            var cmpTripname = FileUtil.GetTripName(info.FileName);

            // トリップ名の判定
            return this.tripName.StartsWith(cmpTripname);
        }

        /// <summary>
        /// アドベンチャー保護の情報のトリップ名を判定
        /// </summary>
        /// <param name="info">アドベンチャー保護の情報</param>
        /// <returns>有効判定結果</returns>
        public bool EqualsTripName(AdvMoveProtectInfo info)
        {
            // 内蔵情報からトリップ名を取得
            var cmpTripname = FileUtil.GetTripName(info.FileName);

            // トリップ名の判定
            return this.tripName.StartsWith(cmpTripname);
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 画像データファイルのリストから、章リストを作成
        /// </summary>
        /// <param name="pathList">画像データファイルのリスト</param>
        private void CreateChapterDataList(string[] pathList)
        {
            // リストクリア
            this.chapterDataList.Clear();

            // A null or empty path array leaves the trip with no chapters, which makes the
            // first-chapter members throw.
            if (pathList != null && pathList.Length != 0)
            {
                // 章の生成
                foreach (string path in pathList)
                {
                    // 章の作成
                    ChapterData chapterData = new ChapterData(this, path);
                    // 章リストに追加
                    this.chapterDataList.Add(chapterData);
                }
            }
        }

        #endregion
    }
}
