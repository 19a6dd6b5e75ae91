/*
 * Links one recorded chapter video file to its trip and, when one exists, to the matching
 * VrecMoveManagerInfo record. From that record, or failing it from a PictureData built from the
 * file, it lazily derives the chapter's start time, timestamp and frame spacing. Values that
 * cannot be derived are returned as defaults without being cached, so later reads try again.
 * PictureData and the thumbnail are each created on demand, counted in retry counters and
 * announced through an event; handlers that belong to Windows Forms controls are marshalled to the
 * UI thread. Neighbouring chapters are found through the parent trip's ChapterDataList, and
 * chapter numbers wrap between 9999 and 1 when judging whether two chapters are consecutive.
 */
using DataLibrary.Pictures.Types;
using DataLibrary.Util;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Util;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// SharedデータとチャプターMP4データを関連付ける用のクラス
    /// </summary>
    public class ChapterData : IDisposable
    {
        /// <summary>解析対象のトリップ情報</summary>
        private TripData parent;

        /// <summary>移動ファイルのパス</summary>
        private string pathMove;

        /// <summary>実体（mp4）ファイルのパス</summary>
        private string pathMp4;

        /// <summary>Shared用のFileInfo情報</summary>
        private VrecMoveManagerInfo vmmInfo = null;

        /// <summary>開始時間</summary>
        private DateTime? startTime = null;

        /// <summary>タイムスタンプ</summary>
        private uint? timeStamp = null;

        /// <summary>フレーム時間の時間差</summary>
        private int? frameTimeSpan = null;

        /// <summary>生成されたPictureData</summary>
        private PictureData picture = null;

        /// <summary>サムネイルのパス</summary>
        private string pathThumbnail = null;

        /// <summary>
        /// Thumbnail extraction helper owned by this chapter; Dispose kills its process and sets it
        /// to null, so GetPathThumbnail with isCreate true must not be called after Dispose.
        /// </summary>
        private FfmpegUtil ffmpeg = new FfmpegUtil();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">解析対象のトリップ情報</param>
        /// <param name="path">ファイルのパス</param>
        public ChapterData(TripData parent, string path)
        {
            this.parent = parent;
            this.pathMove = path;
            // Both paths start as the same file path; Oiban and thumbnail extraction read pathMp4,
            // while PictureData is built from pathMove.
            this.pathMp4 = path;

            // Scans the grandparent's record list for entries whose trip name and chapter number
            // match this file; if several match, the last one wins, and with none vmmInfo stays
            // null so the time properties fall back to PictureData.
            foreach (VrecMoveManagerInfo info in parent.Parent.VrecList)
            {
                if (this.EqualsFileName(info.FileName))
                {
                    this.vmmInfo = info;
                }
            }
        }


        /// <summary>解析対象のトリップ情報</summary>
        public TripData Parent
        {
            get { return this.parent; }
        }

        /// <summary>移動ファイルのパス</summary>
        public string PathMove
        {
            get { return this.pathMove; }
        }

        /// <summary>実体（mp4）ファイルのパス</summary>
        public string PathMp4
        {
            get { return this.pathMp4; }
        }

        /// <summary>おおよそのチャプター番号（撮影開始から）</summary>
        public int Oiban
        {
            // Recomputed from the file path on every read rather than stored.
            get { return FileUtil.GetOiban(this.pathMp4); }
        }

        /// <summary>前のチャプターデータ</summary>
        public ChapterData PrevChapterData
        {
            get
            {
                // 先頭フレームの場合はnullを返す
                if (this.parent.ChapterDataList.First() == this)
                {
                    return null;
                }

                int idx = this.parent.ChapterDataList.IndexOf(this);
                return this.parent.ChapterDataList[idx - 1];
            }
        }

        /// <summary>次のチャプターデータ</summary>
        public ChapterData NextChapterData
        {
            get
            {
                // 最終フレームの場合はnullを返す
                if (this.parent.ChapterDataList.Last() == this)
                {
                    return null;
                }

                int idx = this.parent.ChapterDataList.IndexOf(this);
                return this.parent.ChapterDataList[idx + 1];
            }
        }

        /// <summary>Shared用のFileInfo情報</summary>
        public VrecMoveManagerInfo VrecMoveManagerInfo
        {
            get { return this.vmmInfo; }
        }

        /// <summary>撮影開始日時</summary>
        public DateTime StartTime
        {
            get
            {
                if (this.startTime == null)
                {
                    DateTime upTime;

                    if(this.vmmInfo != null)
                    {
                        // The matched record's time is preferred because it needs no file parsing;
                        // PictureData is created only when no record was matched.
                        upTime = this.vmmInfo.DateTime;
                    }
                    else
                    {
                        PictureData pictureData = this.GetPictureData(true);
                        if (pictureData == null)
                        {
                            // 画像データを生成できない場合は保持せず、次回に再取得する
                            return DateTime.MinValue;
                        }
                        upTime = pictureData.StartTime;
                    }

                    this.startTime = upTime;
                }

                return (DateTime)this.startTime;
            }
        }

        /// <summary>タイムスタンプ</summary>
        public uint TimeStamp
        {
            get
            {
                if (this.timeStamp == null)
                {
                    uint tm;

                    if (this.vmmInfo != null)
                    {
                        tm = this.vmmInfo.TimeStamp;
                    }
                    else
                    {
                        PictureData pictureData = this.GetPictureData(true);
                        if (pictureData == null)
                        {
                            // 画像データを生成できない場合は保持せず、次回に再取得する
                            return 0;
                        }
                        // Without a record, the timestamp is taken from the camera frame
                        // GetCameraFrames returns for arguments 0, 0, true.
                        tm = pictureData.Video.GetCameraFrames(0, 0, true).TimeStamp;
                    }

                    this.timeStamp = tm;
                }

                return (uint)this.timeStamp;
            }
        }

        /// <summary>フレーム時間の時間差</summary>
        public int FrameTimeSpan
        {
            get
            {
                if (this.frameTimeSpan == null)
                {
                    int tm = 0;
                    // The difference to the next chapter's timestamp is used only when a next
                    // chapter exists, is numbered exactly one after this one (9999 followed by 1
                    // counts), and has its own record; otherwise this chapter's PictureData
                    // supplies the span. Example: this TimeStamp 2000 and next 5000 give 3000.
                    if (this.NextChapterData != null &&
                        this.NextChapterData.IsOibanContinuBack(this.Oiban) == true &&
                        this.NextChapterData.vmmInfo != null)
                    {
                        // this.TimeStamp may itself come from PictureData when this chapter has no
                        // record; both reads cache their values for later calls.
                        tm = (int)(this.NextChapterData.TimeStamp - this.TimeStamp);
                    }
                    else
                    {
                        PictureData pictureData = this.GetPictureData(true);
                        if (pictureData == null)
                        {
                            // 画像データを生成できない場合は保持せず、次回に再取得する
                            return 0;
                        }
                        tm = pictureData.GetFrameTimeSpan;
                    }

                    this.frameTimeSpan = tm;
                }

                return (int)this.frameTimeSpan;
            }
        }

        public delegate void CreatedPictureDataHandler(ChapterData sender, EventArgs e);
        public event CreatedPictureDataHandler CreatedPictureData;

        /// <summary>内部フィールドpictureの生成完了通知</summary>
        protected virtual void OnCreatedPictureData(EventArgs e)
        {
            // Subscribers are called one at a time from the invocation list. A control that needs
            // cross-thread access is called through Invoke, which blocks until the UI thread has
            // run the handler, and any exception from that call is discarded. All other handlers
            // run on the calling thread via DynamicInvoke, where an exception reaches the caller
            // wrapped in a TargetInvocationException.
            if (this.CreatedPictureData != null)
            {
                // CreatedPictureDataイベントを取得
                Delegate[] delegates = this.CreatedPictureData.GetInvocationList();
                foreach (Delegate handler in delegates)
                {
                    if (handler.Target is System.Windows.Forms.Control)
                    {
                        // 呼び出し先がコントロールの場合、Invokeが必要かチェック
                        System.Windows.Forms.Control control = handler.Target as System.Windows.Forms.Control;
                        if (control.InvokeRequired)
                        {
                            try
                            {
                                // 必要な場合はInvokeを使用して、UIスレッドから呼び出す
                                control.Invoke(handler, new object[] { this, e });
                            }
                            catch { }
                        }
                        else
                        {
                            // 不要な場合はそのまま呼び出す
                            handler.DynamicInvoke(new object[] { this, e });
                        }
                    }
                    else
                    {
                        // それ以外の場合はそのまま呼び出す
                        handler.DynamicInvoke(new object[] { this, e });
                    }
                }
            }
        }

        /// <summary>
        /// Counts creation attempts, including the successful one, and is never reset; failing
        /// twice and then succeeding leaves 3.
        /// </summary>
        private int retryCntPictureData = 0;

        public int RetryCntPictureData
        {
            get { return this.retryCntPictureData; }
        }

        /// <summary>
        /// Returns the cached PictureData if there is one; with isCreate false it never creates one
        /// and may return null. With isCreate true, each call made while nothing is cached makes
        /// one attempt and logs any exception or null result.
        /// </summary>
        public PictureData GetPictureData(bool isCreate)
        {
            if (this.picture == null)
            {
                if (isCreate == true)
                {
                    this.retryCntPictureData++;

                    PictureData picture = null;
                    try
                    {
                        // Built from pathMove with a fresh SettingInfo's FileInfoData on every
                        // attempt.
                        picture = new PictureData(this.pathMove, RecType.MOVMangaer, new SettingInfo().FileInfoData);
                    }
                    catch (Exception ex)
                    {
                        new Loggers().Debug(ex);
                    }

                    // 生成済みでないことをチェック
                    if (this.picture == null)
                    {
                        if (picture != null)
                        {
                            // Only the first instance to be stored is kept and announced; if
                            // another call stored one in the meantime, this one is dropped.
                            this.picture = picture;
                            this.OnCreatedPictureData(new EventArgs());
                        }
                        else
                        {
                            new Loggers().Debug(new Exception("画像データの生成に失敗しました。path=" + this.pathMove));
                        }
                    }
                }
            }

            return this.picture;
        }

        /// <summary>サムネイルのパス</summary>
        public string GetPathThumbnail(bool isCreate)
        {
            // Follows the same pattern as GetPictureData: a cached path is returned as is,
            // isCreate false never creates, and each creating call increments retryCntThumbnail
            // and logs failures. Success requires that the file named by SaveThumbnail exists.
            if (String.IsNullOrEmpty(this.pathThumbnail))
            {
                if (isCreate == true)
                {
                    this.retryCntThumbnail++;

                    // サムネイル生成
                    string path = null;
                    try
                    {
                        // Extracts a frame at position 0 of the mp4 into the thumbnail directory;
                        // if an exception was logged, path stays null and the File.Exists check
                        // below is false.
                        path = this.ffmpeg.SaveThumbnail(this.pathMp4, 0, CommonConst.DIR_PATH_THUMB);
                    }
                    catch (Exception ex)
                    {
                        new Loggers().Debug(ex);
                    }

                    // 生成済みでないことをチェック
                    if (this.pathThumbnail == null)
                    {
                        if (System.IO.File.Exists(path))
                        {
                            PictureData pictureData = this.GetPictureData(true);
                            // GetPictureData(true) here may itself create PictureData and raise
                            // CreatedPictureData before the thumbnail event. For cut videos, the
                            // bottom 10 pixel rows of the image are painted black.
                            if (pictureData != null && pictureData.Video.IsCutVideo)
                            {
                                using (Bitmap bitmap = new Bitmap(path))
                                {
                                    using (Graphics graphics = Graphics.FromImage(bitmap))
                                    {
                                        Brush brush = Brushes.Black;
                                        // 下部の領域を黒で埋める
                                        graphics.FillRectangle(brush, 0, (bitmap.Height - 10), bitmap.Width, 10);
                                    }

                                    // The edited image is written to a new file beside the
                                    // original, e.g. "thumb.jpg" becomes "thumb_edit.jpeg", and
                                    // that new path is the one stored.
                                    path = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + "_edit" + ".jpeg");
                                    bitmap.Save(path, ImageFormat.Jpeg);
                                }
                            }

                            // Stored and announced only after any editing, so handlers receive the
                            // final path.
                            this.pathThumbnail = path;
                            this.OnCreatedThumbnail(new EventArgs());
                        }
                        else
                        {
                            new Loggers().Debug(new Exception("サムネイルの生成に失敗しました。path=" + this.pathMp4));
                        }
                    }
                }
            }

            return this.pathThumbnail;
        }

        private int retryCntThumbnail = 0;

        public int RetryCntThumbnail
        {
            get { return this.retryCntThumbnail; }
        }

        public delegate void CreatedThumbnailHandler(ChapterData sender, EventArgs e);
        public event CreatedThumbnailHandler CreatedThumbnail;

        /// <summary>サムネイルの生成完了通知</summary>
        protected virtual void OnCreatedThumbnail(EventArgs e)
        {
            if (this.CreatedThumbnail != null)
            {
                // CreatedThumbnailイベントを取得
                Delegate[] delegates = this.CreatedThumbnail.GetInvocationList();
                foreach (Delegate handler in delegates)
                {
                    if (handler.Target is System.Windows.Forms.Control)
                    {
                        // 呼び出し先がコントロールの場合、Invokeが必要かチェック
                        System.Windows.Forms.Control control = handler.Target as System.Windows.Forms.Control;
                        if (control.InvokeRequired)
                        {
                            try
                            {
                                // 必要な場合はInvokeを使用して、UIスレッドから呼び出す
                                control.Invoke(handler, new object[] { this, e });
                            }
                            catch { }
                        }
                        else
                        {
                            // 不要な場合はそのまま呼び出す
                            handler.DynamicInvoke(new object[] { this, e });
                        }
                    }
                    else
                    {
                        // それ以外の場合はそのまま呼び出す
                        handler.DynamicInvoke(new object[] { this, e });
                    }
                }
            }
        }

        public void Dispose()
        {
            this.ffmpeg.KillProcess();
            this.ffmpeg = null;
        }

        public bool EqualsFileName(string path)
        {
            bool isMatch = false;
            // A match needs both the trip name taken from path to equal the parent's TripName and
            // the chapter number to equal this chapter's Oiban; if either differs, the result is
            // false.
            string reTripName = FileUtil.GetTripName(path);
            int reOiban = FileUtil.GetOiban(path);

            if (reTripName == this.parent.TripName && reOiban == this.Oiban)
            {
                isMatch = true;
            }

            return isMatch;
        }

        public bool IsOibanContinuFront(int oiban)
        {
            bool isResult = false;
            // Checks whether oiban directly follows this chapter; numbers wrap after 9999, so for
            // Oiban 9999 the following number is 1.
            int val = this.Oiban + 1;

            if (val > 9999)
            {
                val = 1;
            }
            if (oiban == (val))
            {
                isResult = true;
            }
            return isResult;
        }

        public bool IsOibanContinuBack(int oiban)
        {
            bool isResult = false;
            // Checks whether oiban directly precedes this chapter; for Oiban 1 the preceding
            // number is 9999. FrameTimeSpan calls this on the next chapter with this chapter's
            // number to test that the two are consecutive.
            int val = this.Oiban - 1;

            if (val < 1)
            {
                val = 9999;
            }
            if (oiban == val)
            {
                isResult = true;
            }
            return isResult;
        }

    }
}
