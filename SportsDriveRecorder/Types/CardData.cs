/*
 * Loads one recording card, or a single movie file, into trips, chapters and the protected-event
 * and adventure lists, and builds per-chapter picture data and thumbnails on two low-priority
 * background threads. The constructor reads three management files next to the given path, groups
 * the movie files into trips by trip name and consecutive oiban, and then starts the workers. Both
 * workers do one unit of work every 200 ms and favour the tab chosen through SetActiveType. Event
 * and adventure records are tied to their chapter lazily and cached. Thumbnail-ready events are
 * marshalled to UI controls when needed, and Dispose stops the threads and releases the trips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DataLibrary.Util;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// カードデータ
    /// </summary>
    public class CardData : IDisposable
    {
        /// <summary>
        /// スレッドのスリープ時間(ミリ秒)
        /// </summary>
        private const int THREADED_SLEEP_MSEC = 200;

        /// <summary>
        /// 映像データ・ファイル最大リトライ回数
        /// </summary>
        private const int MAX_RETRY_CNT_PICTUREDATA = 5;

        /// <summary>
        /// サムネイルファイル最大リトライ回数
        /// </summary>
        private const int MAX_RETRY_CNT_THUMBNAIL = 5;

        /// <summary>
        /// 使用タブタイプ
        /// </summary>
        public enum ActiveType
        {
            /// <summary>
            /// 動画記録
            /// </summary>
            MovieRec,

            /// <summary>
            /// イベント録画(事故/サーキット)
            /// </summary>
            EventRec,

            /// <summary>
            /// アドベンチャー録画
            /// </summary>
            AdventureRec,
        }
        /// <summary>
        /// イベントサムネイル生成完了デリゲート
        /// </summary>
        /// <param name="sender">送信者情報</param>
        /// <param name="e">イベント情報</param>
        public delegate void CreatedProtectThumbnailHandler(MoveProtectInfo sender, EventArgs e);

        /// <summary>
        /// サーベイランスサムネイル生成完了デリゲート
        /// </summary>
        /// <param name="sender">送信者情報</param>
        /// <param name="e">イベント情報</param>
        public delegate void CreatedSurveillanceThumbnailHandler(MoveProtectInfo sender, EventArgs e);

        /// <summary>
        /// アドベンチャーサムネイル生成完了デリゲート
        /// </summary>
        /// <param name="sender">送信者情報</param>
        /// <param name="e">イベント情報</param>
        public delegate void CreatedAdventureThumbnailHandler(AdvMoveProtectInfo sender, EventArgs e);

        /// <summary>
        /// イベントサムネイル生成完了イベント
        /// </summary>
        public event CreatedProtectThumbnailHandler CreatedProtectThumbnail;

        /// <summary>
        /// イベントサムネイル生成完了イベント
        /// </summary>
        /// <param name="sender">送信者情報</param>
        /// <param name="e">イベント情報</param>
        protected virtual void OnCreatedProtectThumbnail(MoveProtectInfo sender, EventArgs e)
        {
            // Shared raiser pattern: each subscriber is handled on its own. This keeps a
            // subscriber that throws from blocking the ones after it or reaching the worker thread
            // that raised the event.
            if (CreatedProtectThumbnail != null)
            {
                // The invocation list is walked by hand rather than calling the event once. This
                // lets each target be marshalled to its own UI thread as needed.
                foreach (Delegate dlgt in this.CreatedProtectThumbnail.GetInvocationList())
                {
                    // Handlers whose target is a Control created on another thread are run
                    // synchronously through Control.Invoke. The calling worker thread therefore
                    // waits until the UI thread has finished the handler.
                    if (dlgt.Target is Control && ((Control)dlgt.Target).InvokeRequired)
                    {
                        try
                        {
                            ((Control)dlgt.Target).Invoke(dlgt, new object[] { sender, e });
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // Handlers on non-Control targets, or on a control that does not need
                        // marshalling, run on the current thread. Their exceptions are swallowed
                        // like the marshalled ones.
                        try
                        {
                            dlgt.DynamicInvoke(new object[] { sender, e });
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// サーベイランスサムネイル生成完了イベント
        /// </summary>
        public event CreatedSurveillanceThumbnailHandler CreatedSurveillanceThumbnail;

        /// <summary>
        /// サーベイランスサムネイル生成完了イベント
        /// </summary>
        /// <param name="sender">送信者情報</param>
        /// <param name="e">イベント情報</param>
        protected virtual void OnCreatedSurveillanceThumbnail(MoveProtectInfo sender, EventArgs e)
        {
            // Same per-subscriber marshalling and exception swallowing as
            // OnCreatedProtectThumbnail, but for surveillance thumbnails.
            if (CreatedSurveillanceThumbnail != null)
            {
                foreach (Delegate dlgt in this.CreatedSurveillanceThumbnail.GetInvocationList())
                {
                    if (dlgt.Target is Control && ((Control)dlgt.Target).InvokeRequired)
                    {
                        try
                        {
                            ((Control)dlgt.Target).Invoke(dlgt, new object[] { sender, e });
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            dlgt.DynamicInvoke(new object[] { sender, e });
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// アドベンチャーサムネイル生成完了イベント
        /// </summary>
        public event CreatedAdventureThumbnailHandler CreatedAdventureThumbnail;

        /// <summary>
        /// アドベンチャーサムネイル生成完了イベント
        /// </summary>
        /// <param name="sender">送信者情報</param>
        /// <param name="e">イベント情報</param>
        protected virtual void OnCreatedAdventureThumbnail(AdvMoveProtectInfo sender, EventArgs e)
        {
            // Same per-subscriber marshalling and exception swallowing as the other raisers, but
            // with an adventure record as the sender.
            if (CreatedAdventureThumbnail != null)
            {
                foreach (Delegate dlgt in this.CreatedAdventureThumbnail.GetInvocationList())
                {
                    if (dlgt.Target is Control && ((Control)dlgt.Target).InvokeRequired)
                    {
                        try
                        {
                            ((Control)dlgt.Target).Invoke(dlgt, new object[] { sender, e });
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            dlgt.DynamicInvoke(new object[] { sender, e });
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// イベント情報を基にチャプタ情報を取得
        /// </summary>
        /// <param name="info">イベント情報</param>
        /// <returns>参照されたチャプタ情報/null(該当データ無し)</returns>
        public ChapterData GetEventChapterData(MoveProtectInfo info)
        {
            // The chapter is cached on the record. Once resolved, later calls return it without
            // searching the trips again.
            ChapterData chp = info.EventChapter;
            if (chp == null)
            {
                // Surveillance records and all other detect types go to different setters. In the
                // shown code both setters search the trips the same way.
                if (info.Detect != MoveProtectInfo.DetectStatus.SURV) // サーベイランスではない場合
                {
                    this.SetEventChapterData(info);
                }
                else
                {
                    this.SetSurveillanceChapterData(info);
                }
                // The cache is read again after the setter runs. If no trip matched, it stays
                // null, this call returns null, and the search repeats on the next call.
                chp = info.EventChapter;
            }
            return chp;
        }

        /// <summary>
        /// アドベンチャー情報を基にチャプタ情報を取得
        /// </summary>
        /// <param name="info">アドベンチャー情報</param>
        /// <returns>参照されたチャプタ情報/null(該当データ無し)</returns>
        public ChapterData GetAdventureChapterData(AdvMoveProtectInfo info)
        {
            // Same lazy lookup and caching as GetEventChapterData, without a detect-type branch.
            ChapterData chp = info.EventChapter;
            if (chp == null)
            {
                this.SetAdventureChapterData(info);
                chp = info.EventChapter;
            }
            return chp;
        }

        /// <summary>
        /// 再生タブタイプの設定
        /// </summary>
        /// <param name="type">再生タブタイプ</param>
        public void SetActiveType(ActiveType type, TripData trip)
        {
            // The tab type is stored first. Both worker threads read this field on every pass, so
            // the new priority applies from their next 200 ms iteration.
            this.activeType = type;

            // With a null trip only the tab type changes and every trip keeps its IsActive flag.
            // Otherwise exactly the trips equal to the argument become active and all others
            // become inactive.
            if (trip != null)
            {
                foreach (TripData data in this.tripList)
                {
                    if (data.Equals(trip))
                    {
                        data.IsActive = true;
                    }
                    else
                    {
                        data.IsActive = false;
                    }
                }
            }
        }

        /// <summary>
        /// イベントサムネイルファイルパスを取得する
        /// </summary>
        /// <param name="isCreate">生成要フラグ</param>
        /// <param name="info">イベント情報</param>
        /// <returns>サムネイルパス/null(該当データ無し)</returns>
        public string GetPathProtectThumbnail(bool isCreate, MoveProtectInfo info)
        {
            // Resolving the chapter also caches it on the record. A record with no matching
            // chapter gives null whether or not creation was asked for.
            ChapterData chp = this.GetEventChapterData(info);
            if (chp == null)
            {
                return null;
            }

            // An existing path is returned as-is. Generation runs only when no path is stored yet
            // and isCreate is true; a call with isCreate false just reports the current value.
            if (String.IsNullOrEmpty(info.PathThumbnail))
            {
                // The retry count goes up before the attempt. An exception or a missing output
                // file therefore still uses up one of the MAX_RETRY_CNT_THUMBNAIL tries that
                // MakeThumbnail allows.
                if (isCreate)
                {
                    // 作る場合のみ
                    info.RetryCntThumbnail++;
                    try
                    {
                        // The event frame is the event's offset from the chapter start. A zero or
                        // negative value skips the timestamp lookup and leaves the seek at the
                        // start of the movie.
                        int eventFrame = GetEventFrame(info, chp);
                        int seek = 0;
                        if (eventFrame > 0)
                        {
                            // The frame offset is turned into a movie timestamp through the
                            // chapter's picture data. The clamp below then keeps the seek inside
                            // the file.
                            seek = ((int)PictureDataUtil.GetMovieTimeStamp(chp.GetPictureData(true), eventFrame));

                            // 動画より長い場合、フレームは動画の終わりに合わせる
                            try
                            {
                                // A throwaway Control is passed only to build the filter for
                                // reading the duration. If opening the movie fails, the catch
                                // keeps the unclamped seek and generation still goes ahead.
                                using (PlayMovieFilter movie = new PlayMovieFilter(chp, new Control()))
                                {
                                    seek = Math.Min(seek, movie.Duration);
                                }
                            }
                            catch
                            {
                            }
                        }

                        // 作成失敗時、リトライ回数*500だけ前のサムネイルを流用
                        seek -= 500 * (info.RetryCntThumbnail - 1);

                        // Each retry moves the grab point 500 earlier than the first try. For
                        // example, a seek of 12000 becomes 12000, 11500, 11000, 10500 and 10000 on
                        // attempts one to five, since the counter was already incremented before
                        // this line.
                        string pathThumbnail = this.ffmpeg.SaveThumbnail(chp.PathMp4, seek, CommonConst.DIR_PATH_THUMB);
                        // Only a first result is stored and announced. If PathThumbnail became
                        // non-null while ffmpeg was running, the new file path is dropped and no
                        // event is raised.
                        if (info.PathThumbnail == null) // 次対応のためのnullチェック
                        {
                            // Success is judged by the output file actually existing, not by
                            // SaveThumbnail returning a path. A missing file is only logged, and
                            // the retry counter stays raised.
                            if (File.Exists(pathThumbnail))
                            {
                                info.PathThumbnail = pathThumbnail;

                                this.OnCreatedProtectThumbnail(info, new EventArgs());
                            }
                            else
                            {
                                Loggers loggers = new Loggers();
                                loggers.Debug(new Exception("サムネイルの生成に失敗しました。(イベント)path=" + chp.PathMp4));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Loggers loggers = new Loggers();
                        loggers.Debug(new Exception("サムネイルの生成に失敗しました。(イベント)path=" + chp.PathMp4));
                        loggers.Debug(ex);
                    }
                }
            }

            return info.PathThumbnail;
        }

        /// <summary>
        /// サーベイランスサムネイルファイルパスを取得する
        /// </summary>
        /// <param name="isCreate">生成要フラグ</param>
        /// <param name="info">イベント情報</param>
        /// <returns>サムネイルパス/null(該当データ無し)</returns>
        public string GetPathSurveillanceThumbnail(bool isCreate, MoveProtectInfo info)
        {
            // Mirrors GetPathProtectThumbnail step for step. The only difference is that success
            // raises CreatedSurveillanceThumbnail.
            ChapterData chp = this.GetEventChapterData(info);
            if (chp == null)
            {
                return null;
            }

            if (String.IsNullOrEmpty(info.PathThumbnail))
            {
                if (isCreate)
                {
                    // 作る場合のみ
                    info.RetryCntThumbnail++;
                    try
                    {
                        int eventFrame = GetEventFrame(info, chp);
                        int seek = 0;
                        if (eventFrame > 0)
                        {
                            seek = ((int)PictureDataUtil.GetMovieTimeStamp(chp.GetPictureData(true), eventFrame));

                            // 動画より長い場合、フレームは動画の終わりに合わせる
                            try
                            {
                                using (PlayMovieFilter movie = new PlayMovieFilter(chp, new Control()))
                                {
                                    seek = Math.Min(seek, movie.Duration);
                                }
                            }
                            catch
                            {
                            }
                        }

                        // 作成失敗時、リトライ回数*500だけ前のサムネイルを流用
                        seek -= 500 * (info.RetryCntThumbnail - 1);

                        string pathThumbnail = this.ffmpeg.SaveThumbnail(chp.PathMp4, seek, CommonConst.DIR_PATH_THUMB);
                        if (info.PathThumbnail == null) // 次対応のためのnullチェック
                        {
                            if (File.Exists(pathThumbnail))
                            {
                                info.PathThumbnail = pathThumbnail;

                                this.OnCreatedSurveillanceThumbnail(info, new EventArgs());
                            }
                            else
                            {
                                Loggers loggers = new Loggers();
                                loggers.Debug(new Exception("サムネイルの生成に失敗しました。(イベント)path=" + chp.PathMp4));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Loggers loggers = new Loggers();
                        loggers.Debug(new Exception("サムネイルの生成に失敗しました。(イベント)path=" + chp.PathMp4));
                        loggers.Debug(ex);
                    }
                }
            }

            return info.PathThumbnail;
        }

        /// <summary>
        /// アドベンチャーサムネイルファイルパスを取得する
        /// </summary>
        /// <param name="isCreate">生成要フラグ</param>
        /// <param name="info">アドベンチャー情報</param>
        /// <returns>サムネイルパス/null(該当データ無し)</returns>
        public string GetPathAdventureThumbnail(bool isCreate, AdvMoveProtectInfo info)
        {
            // Adventure thumbnails have no event frame. The grab point is based on frame 0 of the
            // chapter's picture data, then clamped and shifted back by the retry offset like the
            // event version.
            ChapterData chp = this.GetAdventureChapterData(info);
            if (chp == null)
            {
                return null;
            }

            if (String.IsNullOrEmpty(info.PathThumbnail))
            {
                if (isCreate)
                {
                    // 作る場合のみ
                    info.RetryCntThumbnail++;
                    try
                    {
                        int seek = 0;
                        // GetMovieTimeStamp is asked for frame 0, so the first-try seek is the
                        // first frame's timestamp rather than a fixed zero.
                        seek = ((int)PictureDataUtil.GetMovieTimeStamp(chp.GetPictureData(true), 0));

                        // 動画より長い場合、フレームは動画の終わりに合わせる
                        try
                        {
                            using (PlayMovieFilter movie = new PlayMovieFilter(chp, new Control()))
                            {
                                seek = Math.Min(seek, movie.Duration);
                            }
                        }
                        catch
                        {
                        }

                        // 作成失敗時、リトライ回数*500だけ前のサムネイルを流用
                        seek -= 500 * (info.RetryCntThumbnail - 1);

                        string pathThumbnail = this.ffmpeg.SaveThumbnail(chp.PathMp4, seek, CommonConst.DIR_PATH_THUMB);
                        if (info.PathThumbnail == null) // 次対応のためのnullチェック
                        {
                            if (File.Exists(pathThumbnail))
                            {
                                info.PathThumbnail = pathThumbnail;

                                this.OnCreatedAdventureThumbnail(info, new EventArgs());
                            }
                            else
                            {
                                Loggers loggers = new Loggers();
                                loggers.Debug(new Exception("サムネイルの生成に失敗しました。(イベント)path=" + chp.PathMp4));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Loggers loggers = new Loggers();
                        loggers.Debug(new Exception("サムネイルの生成に失敗しました。(イベント)path=" + chp.PathMp4));
                        loggers.Debug(ex);
                    }
                }
            }

            return info.PathThumbnail;
        }

        /// <summary>
        /// イベントチャプタからイベントフレームを求める
        /// ※イベントが含まれていないチャプタの場合は0を返す
        /// </summary>
        /// <param name="info">イベント情報</param>
        /// <param name="chp">チャプタ情報</param>
        /// <returns>イベントフレーム</returns>
        public int GetEventFrame(MoveProtectInfo info, ChapterData chp)
        {
            if (chp == null)
            {
                return 0;
            }

            // Both stamps are unsigned. The subtraction wraps when the event stamp is smaller, and
            // the cast back to int restores the signed difference; for example, 100 − 150 gives
            // −50.
            uint eventTimeStamp = info.TimeStamp;
            uint chapterTimeStamp = chp.TimeStamp;
            // Example: an event stamp of 5300 on a chapter stamped 5000 gives frame 300, the
            // offset of the event inside that chapter. The method does not check that the event
            // actually falls within the chapter.
            int eventFrame = ((int)(eventTimeStamp - chapterTimeStamp));

            return eventFrame;
        }

        /// <summary>
        /// イベントチャプタの取得を行う
        /// </summary>
        /// <param name="info">イベント情報</param>
        /// <param name="chpList">取得したチャプタ情報</param>
        /// <param name="eventSumTimeSpan">チャプタ上のイベントフレーム</param>
        /// <param name="startSumTimeSpan">チャプタ上のイベント発生元フレーム</param>
        /// <param name="endSumTimeSpan">チャプタ上のイベント確定フレーム</param>
        public void GetEventChapter(MoveProtectInfo info,
            out List<ChapterData> chpList, out int eventSumTimeSpan, out int startSumTimeSpan, out int endSumTimeSpan)
        {
            // The out values are reset first, so an unresolved event comes back as a null list and
            // three zero spans.
            chpList = null;
            eventSumTimeSpan = 0;
            startSumTimeSpan = 0;
            endSumTimeSpan = 0;

            ChapterData chp = this.GetEventChapterData(info);
            if (chp == null)
            {
                // 該当しない場合
                return;
            }
            // eventFrame is relative to the event's own chapter. It seeds both the backward span
            // (frames before the event) and the forward span (the chapter's remaining frames).
            int eventFrame = this.GetEventFrame(info, chp);
            int chapterIndex = chp.Parent.ChapterDataList.IndexOf(chp);
            int oiban = chp.Oiban;
            List<ChapterData> frontList = new List<ChapterData>();
            ChapterData prevOiban = chp;
            ChapterData prevChapter = chp.PrevChapterData;
            // prevTimeSpan counts frames already available before the event. Each earlier chapter
            // added grows it by that chapter's FrameTimeSpan; for example, 300 plus a 1800-frame
            // chapter gives 2100.
            int prevTimeSpan = eventFrame;
            while (prevChapter != null)
            {
                // The backward walk stops as soon as enough lead-in is collected. A chapter is
                // added only while the count is still below EVENT_TIME_SPAN_FRONT, so at most one
                // chapter overshoots the window.
                if (prevTimeSpan >= CommonConst.EVENT_TIME_SPAN_FRONT)
                {
                    // イベント位置より前のフレーム集計が追加分の場合
                    // ループ終了
                    break;
                }
                // Chapters are joined only across a continuous oiban run. A gap in numbering ends
                // the walk even when PrevChapterData exists.
                if (!prevChapter.IsOibanContinuFront(prevOiban.Oiban))
                {
                    // 直線で直前のチャプタでは無い場合
                    // ループ終了
                    break;
                }
                // 取得対象チャプタを保持
                frontList.Insert(0, prevChapter);

                // 次集計用のフレーム位置を更新
                prevTimeSpan += prevChapter.FrameTimeSpan;

                // 次チャプタの取得
                prevOiban = prevChapter;
                prevChapter = prevChapter.PrevChapterData;
            }

            List<ChapterData> backList = new List<ChapterData>();
            ChapterData backOiban = chp;
            ChapterData nextChapter = chp.NextChapterData;
            // The forward count starts with the frames left in the event's chapter after the
            // event. For example, an 1800-frame chapter with the event at 300 starts at 1500.
            int nextTimeSpan = backOiban.FrameTimeSpan - eventFrame;
            while (nextChapter != null)
            {
                // Forward counterpart of the lead-in check. Chapters are appended while fewer than
                // EVENT_TIME_SPAN_BACK frames follow the event, and only across continuous oibans.
                if (nextTimeSpan >= CommonConst.EVENT_TIME_SPAN_BACK)
                {
                    // イベント位置より後のフレーム集計が追加分の場合
                    // ループ終了
                    break;
                }
                if (!nextChapter.IsOibanContinuBack(backOiban.Oiban))
                {
                    // 直線で直後のチャプタでは無い場合
                    // ループ終了
                    break;
                }
                // 取得対象チャプタを保持
                backList.Add(nextChapter);

                // 次集計用のフレーム位置を更新
                nextTimeSpan += nextChapter.FrameTimeSpan;

                // 次チャプタの取得
                backOiban = nextChapter;
                nextChapter = nextChapter.NextChapterData;
            }

            // The result list is in playback order: earlier chapters, then the event chapter, then
            // later chapters.
            chpList = new List<ChapterData>();
            chpList.AddRange(frontList);
            chpList.Add(chp);
            chpList.AddRange(backList);

            // The event position is recomputed against the first chapter in the list. It therefore
            // becomes an offset from the start of the combined clip instead of from the event's
            // own chapter.
            eventSumTimeSpan = GetEventFrame(info, chpList[0]);
            // The window start is EVENT_TIME_SPAN_FRONT before the event and is clamped at zero.
            // It stays at zero when too little lead-in exists, for example when the event is near
            // the start of an isolated chapter.
            startSumTimeSpan = eventSumTimeSpan - CommonConst.EVENT_TIME_SPAN_FRONT;
            startSumTimeSpan = Math.Max(startSumTimeSpan, 0);
            endSumTimeSpan = eventSumTimeSpan + CommonConst.EVENT_TIME_SPAN_BACK;
            // The window end is EVENT_TIME_SPAN_BACK after the event, capped at the total frames
            // of the collected chapters.
            endSumTimeSpan = Math.Min(endSumTimeSpan, PictureDataUtil.GetTotalFrameTimeSpan(chpList));
        }

        /// <summary>
        /// サーベイランスチャプタの取得を行う
        /// </summary>
        /// <param name="info">イベント情報</param>
        /// <param name="chpList">取得したチャプタ情報</param>
        /// <param name="eventSumTimeSpan">チャプタ上のイベントフレーム</param>
        /// <param name="startSumTimeSpan">チャプタ上のイベント発生元フレーム</param>
        /// <param name="endSumTimeSpan">チャプタ上のイベント確定フレーム</param>
        public void GetSurveillanceChapter(MoveProtectInfo info,
            out List<ChapterData> chpList, out int eventSumTimeSpan, out int startSumTimeSpan, out int endSumTimeSpan)
        {
            chpList = null;
            eventSumTimeSpan = 0;
            startSumTimeSpan = 0;
            endSumTimeSpan = 0;

            ChapterData chp = this.GetEventChapterData(info);
            if (chp == null)
            {
                // 該当しない場合
                return;
            }
            // Surveillance clips only look forward. No earlier chapters are gathered, so the list
            // always begins with the event's own chapter.
            int eventFrame = this.GetEventFrame(info, chp);
            int chapterIndex = chp.Parent.ChapterDataList.IndexOf(chp);
            int oiban = chp.Oiban;

            List<ChapterData> backList = new List<ChapterData>();
            ChapterData backOiban = chp;
            ChapterData nextChapter = chp.NextChapterData;
            int nextTimeSpan = backOiban.FrameTimeSpan - eventFrame;
            // The walk stops once SURV_TIME_SPAN_BACK frames after the event are covered or the
            // oiban run breaks. The logic is the same as the forward walk in GetEventChapter.
            while (nextChapter != null)
            {
                if (nextTimeSpan >= CommonConst.SURV_TIME_SPAN_BACK)
                {
                    // イベント位置より後のフレーム集計が追加分の場合
                    // ループ終了
                    break;
                }
                if (!nextChapter.IsOibanContinuBack(backOiban.Oiban))
                {
                    // 直線で直後のチャプタでは無い場合
                    // ループ終了
                    break;
                }
                // 取得対象チャプタを保持
                backList.Add(nextChapter);

                // 次集計用のフレーム位置を更新
                nextTimeSpan += nextChapter.FrameTimeSpan;

                // 次チャプタの取得
                backOiban = nextChapter;
                nextChapter = nextChapter.NextChapterData;
            }

            chpList = new List<ChapterData>();
            chpList.Add(chp);
            chpList.AddRange(backList);

            eventSumTimeSpan = GetEventFrame(info, chpList[0]);
            // The window starts exactly at the event, since nothing before it is collected. The
            // clamp to zero only matters when the event frame is negative.
            startSumTimeSpan = eventSumTimeSpan;
            startSumTimeSpan = Math.Max(startSumTimeSpan, 0);
            // The end is SURV_TIME_SPAN_BACK after the event, capped at the combined length of the
            // collected chapters.
            endSumTimeSpan = eventSumTimeSpan + CommonConst.SURV_TIME_SPAN_BACK;
            endSumTimeSpan = Math.Min(endSumTimeSpan, PictureDataUtil.GetTotalFrameTimeSpan(chpList));
        }

        /// <summary>
        /// アドベンチャーチャプタの取得を行う
        /// </summary>
        /// <param name="info">アドベンチャー情報</param>
        /// <param name="chpList">取得したチャプタ情報</param>
        /// <param name="eventSumTimeSpan">チャプタ上のイベントフレーム</param>
        /// <param name="startSumTimeSpan">チャプタ上のイベント発生元フレーム</param>
        /// <param name="endSumTimeSpan">チャプタ上のイベント確定フレーム</param>
        public void GetAdventureChapter(AdvMoveProtectInfo info,
            out List<ChapterData> chpList, out int eventSumTimeSpan, out int startSumTimeSpan, out int endSumTimeSpan)
        {
            chpList = null;
            // eventSumTimeSpan starts at −1 and no later step assigns it, so every return path
            // gives −1 here.
            eventSumTimeSpan = -1;
            startSumTimeSpan = 0;
            endSumTimeSpan = 0;

            ChapterData chp = this.GetAdventureChapterData(info);
            if (chp == null)
            {
                // 該当しない場合
                return;
            }

            List<ChapterData> frontList = new List<ChapterData>();
            ChapterData nowOiban = chp;
            AdvMoveProtectInfo nextInfo = info;
            // Walks backward through adventure records rather than chapters. Each step asks
            // GetFrontAdventure for a record that continues the current one in the same trip, and
            // the loop ends when none is found.
            while (nextInfo != null)
            {
                nextInfo = this.GetFrontAdventure(nextInfo);
                if (nextInfo != null)
                {
                    // Neighbouring records whose chapter cannot be resolved are skipped in the
                    // list. The walk still continues from them.
                    nowOiban = this.GetAdventureChapterData(nextInfo);
                    if (nowOiban != null)
                    {
                        frontList.Insert(0, nowOiban);
                    }
                }
            }

            List<ChapterData> backList = new List<ChapterData>();
            nowOiban = chp;
            nextInfo = info;
            // Forward counterpart: chapters of later continuing records are appended in order
            // until no continuing record remains.
            while (nextInfo != null)
            {
                nextInfo = this.GetBackAdventure(nextInfo);
                if (nextInfo != null)
                {
                    nowOiban = this.GetAdventureChapterData(nextInfo);
                    if (nowOiban != null)
                    {
                        backList.Add(nowOiban);
                    }
                }
            }

            chpList = new List<ChapterData>();
            chpList.AddRange(frontList);
            chpList.Add(chp);
            chpList.AddRange(backList);

            startSumTimeSpan = 0;
            // Adventure clips span the whole collected run, from frame 0 to the total frame count
            // of every chapter gathered.
            endSumTimeSpan = PictureDataUtil.GetTotalFrameTimeSpan(chpList);
        }

        /// <summary>
        /// 指定したアドベンチャーの前方に連続したアドベンチャーを取得する
        /// </summary>
        /// <param name="nowInfo">検索対象のアドベンチャー情報</param>
        /// <returns>該当するアドベンチャー情報/null(該当無し)</returns>
        private AdvMoveProtectInfo GetFrontAdventure(AdvMoveProtectInfo nowInfo)
        {
            AdvMoveProtectInfo advInfo = null;

            // advMoveProtectList is sorted by DateTime in the constructor. When several records
            // qualify, the earliest-dated one is returned.
            foreach (AdvMoveProtectInfo info in this.advMoveProtectList)
            {
                // A neighbour must share the trip name derived from the file name and pass the
                // record's own oiban-continuity test against the current oiban.
                if (FileUtil.GetTripName(info.FileName) == FileUtil.GetTripName(nowInfo.FileName) // 同一トリップ
                    && info.IsOibanContinuFront(nowInfo.Oiban))
                {
                    advInfo = info;
                    break;
                }
            }

            return advInfo;
        }

        /// <summary>
        /// 指定したアドベンチャーの後方に連続したアドベンチャーを取得する
        /// </summary>
        /// <param name="nowInfo">検索対象のアドベンチャー情報</param>
        /// <returns>該当するアドベンチャー情報/null(該当無し)</returns>
        private AdvMoveProtectInfo GetBackAdventure(AdvMoveProtectInfo nowInfo)
        {
            AdvMoveProtectInfo advInfo = null;

            // Same search as GetFrontAdventure, using the backward continuity test to find the
            // record that follows.
            foreach (AdvMoveProtectInfo info in this.advMoveProtectList)
            {
                if (FileUtil.GetTripName(info.FileName) == FileUtil.GetTripName(nowInfo.FileName) // 同一トリップ
                    && info.IsOibanContinuBack(nowInfo.Oiban))
                {
                    advInfo = info;
                    break;
                }
            }

            return advInfo;
        }

        /// <summary>
        /// vrecファイル読み込み
        /// </summary>
        /// <param name="path">vrecファイルパス</param>
        /// <returns>読み込み判定(true:読み込み成功, false:読み込み失敗)</returns>
        private bool ReadDataVrec(string path)
        {
            // A missing file is not an error: the list simply stays empty and false is returned.
            if (!File.Exists(path))
            {
                return false;
            }

            bool result = false;
            // 録画管理ファイル
            using (FileStream f = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // ヘッダー取得
                byte[] headerByte = new byte[64];
                // The first 64 bytes are a header. Only its first byte is examined, to decide
                // whether reading continues and how invalid records are treated.
                f.Read(headerByte, 0, headerByte.Length);

                // データ部取得
                f.Seek(64, SeekOrigin.Begin);
                // The body is a sequence of fixed 80-byte records starting at offset 64, each
                // parsed by VrecMoveManagerInfo.
                byte[] bodyByte = new byte[80];
                // Reading ends at the first short read, so a trailing partial record is ignored.
                while (true)
                {
                    // データ終端チェック
                    if (f.Read(bodyByte, 0, bodyByte.Length) < bodyByte.Length)
                    {
                        break;
                    }
                    // 最終データ判定
                    if (headerByte[0] != 0 && headerByte[0] != 1)
                    {
                        // Any header flag other than 0 or 1 ends reading before any record is
                        // parsed.
                        break;
                    }

                    VrecMoveManagerInfo info = new VrecMoveManagerInfo(bodyByte);
                    // Only records reporting IsInfoEnable are kept. An invalid record is skipped
                    // unless the header flag is 1 and the record reports its stop flag, in which
                    // case reading ends.
                    if (info.IsInfoEnable)
                    {
                        this.vrecList.Add(info);
                    }
                    else if (headerByte[0] == 1 && info.IsReadStopFlag)
                    {
                        // バックアッブ時に原因不明で途中からNULLが発生することがあるが回避用
                        break;
                    }
                }
                // True means the file was opened and scanned; it is returned even if no record was
                // kept.
                result = true;
            }

            return result;
        }

        /// <summary>
        /// prctファイル読み込み
        /// </summary>
        /// <param name="path">prctファイルパス</param>
        /// <returns>読み込み判定(true:読み込み成功, false:読み込み失敗)</returns>
        private bool ReadDataPrct(string path)
        {
            // The three event sections are read from one open stream. Each section call seeks by
            // itself, so their order here does not affect the data read.
            if (!File.Exists(path))
            {
                return false;
            }

            bool result = false;
            // 保護録画管理ファイル
            using (FileStream f = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // 減速イベントデータ取得
                this.ReadDataPrctData(f, MoveProtectInfo.DetectStatus.G);
                // サーベイランスイベントデータ取得
                this.ReadDataPrctData(f, MoveProtectInfo.DetectStatus.SURV);
                // スワイプイベントデータ取得
                this.ReadDataPrctData(f, MoveProtectInfo.DetectStatus.SW);

                result = true;
            }

            return result;
        }

        /// <summary>
        /// prctファイル内のイベントデータ読み込み
        /// </summary>
        /// <param name="f">ファイルストリーム</param>
        /// <param name="detect">イベント種別</param>
        private void ReadDataPrctData(FileStream f, MoveProtectInfo.DetectStatus detect)
        {
            // Layout: a 512-byte header followed by 512-byte records, with fixed slots of 10 G
            // records, then 10 SURV records, then 5 SW records.
            int headerSize = 512;
            int recordSize = 512;
            int maxDetailG = 10;
            int maxDetailSurv = 10;
            int maxDetailSw = 5;

            // ヘッダー取得
            byte[] headerByte = new byte[headerSize];
            // The header is read again for every section, so each call gets the same flag byte no
            // matter what was read before.
            f.Seek(0, SeekOrigin.Begin);
            f.Read(headerByte, 0, headerByte.Length);

            // データ部取得
            int startSeek = headerSize;
            int endSeek = 0;
            // Slot ranges: G covers 512–5632, SURV covers 5632–10752 and SW covers 10752–13312.
            // Each is 512 plus the earlier slots, plus the record size times the slot count.
            switch (detect)
            {
                case MoveProtectInfo.DetectStatus.G:
                    startSeek = headerSize;
                    endSeek = startSeek + (recordSize * maxDetailG);
                    break;
                case MoveProtectInfo.DetectStatus.SURV:
                    startSeek = headerSize + (recordSize * maxDetailG);
                    endSeek = startSeek + (recordSize * maxDetailSurv);
                    break;
                case MoveProtectInfo.DetectStatus.SW:
                    startSeek = headerSize + (recordSize * maxDetailG) + (recordSize * maxDetailSurv);
                    endSeek = startSeek + (recordSize * maxDetailSw);
                    break;
            }
            f.Seek(startSeek, SeekOrigin.Begin);
            byte[] recordByte = new byte[recordSize];
            while (true)
            {
                // データ終端チェック
                if (f.Read(recordByte, 0, recordByte.Length) < recordByte.Length)
                {
                    break;
                }
                // 領域終端判定
                if (f.Position > endSeek)
                {
                    break;
                }
                // 最終データ判定
                if (headerByte[0] != 0 && headerByte[0] != 1)
                {
                    break;
                }

                // The detect type is passed in so each record knows which section it came from.
                // Surveillance records later follow a different chapter and thumbnail path.
                MoveProtectInfo info = new MoveProtectInfo(recordByte, detect);
                // Disabled records are skipped. When the header flag is 1 and the record reports
                // its stop flag, the rest of the section is ignored.
                if (info.IsInfoEnable)
                {
                    this.moveProtectList.Add(info);
                }
                else if (headerByte[0] == 1 && info.IsReadStopFlag)
                {
                    // バックアッブ時に原因不明で途中からNULLが発生することがあるが回避用
                    break;
                }
            }
        }

        /// <summary>
        /// advPrctファイル読み込み
        /// </summary>
        /// <param name="path">advPrctファイルパス</param>
        /// <returns>読み込み判定(true:読み込み成功, false:読み込み失敗)</returns>
        private bool ReadDataAdvPrct(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }

            bool result = false;
            // アドベンチャー録画管理ファイル
            using (FileStream f = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // The adventure file uses the same 512-byte header and 512-byte records, in a
                // single section.
                int headerSize = 512;
                int recordSize = 512;

                // ヘッダー取得
                byte[] headerByte = new byte[headerSize];
                f.Seek(0, SeekOrigin.Begin);
                f.Read(headerByte, 0, headerByte.Length);

                // データ部取得
                int startSeek = headerSize;
                // 131584 equals 512 + 256 × 512, so with the after-read position check at most 256
                // records are parsed.
                int endSeek = 131584;
                f.Seek(startSeek, SeekOrigin.Begin);
                byte[] recordByte = new byte[recordSize];
                while (true)
                {
                    // データ終端チェック
                    if (f.Read(recordByte, 0, recordByte.Length) < recordByte.Length)
                    {
                        break;
                    }
                    // 領域終端判定
                    if (f.Position > endSeek)
                    {
                        break;
                    }

                    // Unlike the other readers, the header flag is not consulted. Invalid records
                    // are only skipped and never end the scan.
                    AdvMoveProtectInfo info = new AdvMoveProtectInfo(recordByte);
                    if (info.IsInfoEnable)
                    {
                        this.advMoveProtectList.Add(info);
                    }
                }
                result = true;
            }

            return result;
        }

        /// <summary>
        /// スレッド処理(映像データ作成)
        /// </summary>
        private void ThreadedPictureData()
        {
            // The worker runs until nothing is left to build or disposal is flagged. The flag is
            // checked only between passes, so a pass already started finishes.
            while (true)
            {
                if (this.isDispose)
                {
                    return;
                }
                // 空処理時間削減の為、200ms間隔で処理する
                Thread.Sleep(THREADED_SLEEP_MSEC);

                // Each pass builds at most one item and returns to the top. This way a tab change
                // or trip activation takes effect within one 200 ms cycle.
                bool isMake = false;
                switch (this.activeType)
                {
                    case ActiveType.MovieRec:
                        #region 動画記録
                        // MovieRec priority: chapters of active trips in list order first, then
                        // the first chapter of every trip.
                        foreach (TripData tData in this.tripList)
                        {
                            if (tData.IsActive)
                            {
                                // アクティブなトリップについて
                                foreach (ChapterData chp in tData.ChapterDataList)
                                {
                                    // RWD/FFを考慮したチャプタ全データの受け渡し順で取得する
                                    if (this.MakePictureData(chp))
                                    {
                                        isMake = true;
                                        break;
                                    }
                                }
                            }
                            if (isMake)
                            {
                                break;
                            }
                        }
                        if (!isMake)
                        {
                            foreach (TripData tData in this.tripList)
                            {
                                // 先頭チャプタを取得する
                                if (tData.ChapterDataList.Count > 0)
                                {
                                    ChapterData chp = tData.ChapterDataList.First();
                                    if (this.MakePictureData(chp))
                                    {
                                        isMake = true;
                                        break;
                                    }
                                }
                            }
                        }
                        #endregion
                        break;
                    // EventRec priority: chapters of protected events in DateTime order. Resolving
                    // each event's chapter here also fills the chapter cache.
                    case ActiveType.EventRec:
                        #region イベント
                        foreach (MoveProtectInfo info in this.moveProtectList)
                        {
                            ChapterData chp = this.GetEventChapterData(info);
                            if (this.MakePictureData(chp))
                            {
                                isMake = true;
                                break;
                            }
                        }
                        #endregion
                        break;
                    // AdventureRec priority: chapters of adventure records in DateTime order.
                    case ActiveType.AdventureRec:
                        #region アドベンチャー
                        foreach (AdvMoveProtectInfo info in this.advMoveProtectList)
                        {
                            ChapterData chp = this.GetAdventureChapterData(info);
                            if (this.MakePictureData(chp))
                            {
                                isMake = true;
                                break;
                            }
                        }
                        #endregion
                        break;
                }
                // Fallback for every tab: any chapter of any trip still lacking picture data.
                if (!isMake)
                {
                    foreach (TripData tData in this.tripList)
                    {
                        // 各チャプタを返却
                        foreach (ChapterData chp in tData.ChapterDataList)
                        {
                            if (this.MakePictureData(chp))
                            {
                                isMake = true;
                                break;
                            }
                        }
                        if (isMake)
                        {
                            break;
                        }
                    }
                }
                // The thread ends for good when a full pass finds nothing to build. Later
                // additions are not picked up unless a new worker is started.
                if (!isMake)
                {
                    // 作成対象が無くなった場合は終了
                    break;
                }
            }
        }

        /// <summary>
        /// スレッド処理(サムネイル作成)
        /// </summary>
        private void ThreadedThumbnail()
        {
            // Same scheduling as the picture-data worker, but the unit of work is a thumbnail. It
            // covers chapters, protected events and adventures.
            while (true)
            {
                if (this.isDispose)
                {
                    return;
                }
                // 空処理時間削減の為、200ms間隔で処理する
                Thread.Sleep(THREADED_SLEEP_MSEC);

                bool isMake = false;
                switch (this.activeType)
                {
                    case ActiveType.MovieRec:
                        #region 動画記録
                        foreach (TripData tData in this.tripList)
                        {
                            if (tData.IsActive)
                            {
                                // アクティブなトリップについて
                                foreach (ChapterData chp in tData.ChapterDataList)
                                {
                                    // RWD/FFを考慮したチャプタ全データの受け渡し順で取得する
                                    if (this.MakeThumbnail(chp))
                                    {
                                        isMake = true;
                                        break;
                                    }
                                }
                            }
                            if (isMake)
                            {
                                break;
                            }
                        }
                        if (!isMake)
                        {
                            foreach (TripData tData in this.tripList)
                            {
                                // 先頭チャプタを取得する
                                if (tData.ChapterDataList.Count > 0)
                                {
                                    ChapterData chp = tData.ChapterDataList.First();
                                    if (this.MakeThumbnail(chp))
                                    {
                                        isMake = true;
                                        break;
                                    }
                                }
                            }
                        }
                        #endregion
                        break;
                    case ActiveType.EventRec:
                        #region イベント
                        foreach (MoveProtectInfo info in this.moveProtectList)
                        {
                            if (this.MakeThumbnail(info))
                            {
                                isMake = true;
                                break;
                            }
                        }
                        #endregion
                        break;
                    case ActiveType.AdventureRec:
                        #region アドベンチャー
                        foreach (AdvMoveProtectInfo info in this.advMoveProtectList)
                        {
                            if (this.MakeThumbnail(info))
                            {
                                isMake = true;
                                break;
                            }
                        }
                        #endregion
                        break;
                }
                if (!isMake)
                {
                    foreach (TripData tData in this.tripList)
                    {
                        // 各チャプタを返却
                        foreach (ChapterData chp in tData.ChapterDataList)
                        {
                            if (this.MakeThumbnail(chp))
                            {
                                isMake = true;
                                break;
                            }
                        }
                        if (isMake)
                        {
                            break;
                        }
                    }
                }
                // After all trips' chapters, thumbnails still missing for events and then
                // adventures are made regardless of tab. Nothing is left to the active tab alone.
                if (!isMake)
                {
                    foreach (MoveProtectInfo info in this.moveProtectList)
                    {
                        if (this.MakeThumbnail(info))
                        {
                            isMake = true;
                            break;
                        }
                    }
                }
                if (!isMake)
                {
                    foreach (AdvMoveProtectInfo info in this.advMoveProtectList)
                    {
                        if (this.MakeThumbnail(info))
                        {
                            isMake = true;
                            break;
                        }
                    }
                }
                // The thumbnail worker stops once no chapter, event or adventure needs a thumbnail
                // or every one has used up its retries.
                if (!isMake)
                {
                    // 作成対象が無くなった場合は終了
                    break;
                }
            }
        }

        /// <summary>
        /// 映像データを作成する
        /// </summary>
        /// <param name="chp">チャプタ情報</param>
        /// <returns>作成判定(true:作成した, false:しない)</returns>
        private bool MakePictureData(ChapterData chp)
        {
            // Returns true when an attempt was made, not when it succeeded. The caller treats that
            // as one unit of work for the current pass.
            bool isMake = false;
            // An attempt is made only for chapters under MAX_RETRY_CNT_PICTUREDATA retries whose
            // GetPictureData(false) gives null. This class only reads the retry counter and never
            // raises it.
            if (chp != null && chp.RetryCntPictureData < MAX_RETRY_CNT_PICTUREDATA
                && chp.GetPictureData(false) == null)
            {
                chp.GetPictureData(true);
                isMake = true;
            }
            return isMake;
        }

        /// <summary>
        /// サムネイルファイルを作成する
        /// </summary>
        /// <param name="chp">チャプタ情報</param>
        /// <returns>作成判定(true:作成した, false:しない)</returns>
        private bool MakeThumbnail(ChapterData chp)
        {
            // Same rule for chapter thumbnails, using the chapter's own retry counter and
            // GetPathThumbnail.
            bool isMake = false;
            if (chp != null && chp.RetryCntThumbnail < MAX_RETRY_CNT_THUMBNAIL
                && String.IsNullOrEmpty(chp.GetPathThumbnail(false)))
            {
                chp.GetPathThumbnail(true);
                isMake = true;
            }
            return isMake;
        }

        /// <summary>
        /// サムネイルファイルを作成する
        /// </summary>
        /// <param name="info">イベント情報</param>
        /// <returns>作成判定(true:作成した, false:しない)</returns>
        private bool MakeThumbnail(MoveProtectInfo info)
        {
            bool isMake = false;
            // The chapter is resolved before the null check on info, so a null info would fail in
            // GetEventChapterData first.
            ChapterData chp = this.GetEventChapterData(info);
            if (chp != null && info != null && info.RetryCntThumbnail < MAX_RETRY_CNT_THUMBNAIL)
            {
                if (info.Detect != MoveProtectInfo.DetectStatus.SURV) // サーベイランスではない場合
                {
                    // The first call, with false, only checks for a stored path. The second call,
                    // with true, generates one and raises the retry counter, so at most five
                    // attempts with counts 0 to 4 are made per event.
                    if (String.IsNullOrEmpty(this.GetPathProtectThumbnail(false, info)))
                    {
                        this.GetPathProtectThumbnail(true, info);
                        isMake = true;
                    }
                }
                else
                {
                    // Surveillance records go through the surveillance getter so that the matching
                    // completion event is raised.
                    if (String.IsNullOrEmpty(this.GetPathSurveillanceThumbnail(false, info)))
                    {
                        this.GetPathSurveillanceThumbnail(true, info);
                        isMake = true;
                    }
                }
            }
            return isMake;
        }

        /// <summary>
        /// サムネイルファイルを作成する
        /// </summary>
        /// <param name="info">アドベンチャー情報</param>
        /// <returns>作成判定(true:作成した, false:しない)</returns>
        private bool MakeThumbnail(AdvMoveProtectInfo info)
        {
            bool isMake = false;
            // Adventure counterpart: the same check-then-create pattern and the same five-attempt
            // cap, counted on the adventure record.
            ChapterData chp = this.GetAdventureChapterData(info);
            if (chp != null && info != null && info.RetryCntThumbnail < MAX_RETRY_CNT_THUMBNAIL)
            {
                if (String.IsNullOrEmpty(this.GetPathAdventureThumbnail(false, info)))
                {
                    this.GetPathAdventureThumbnail(true, info);
                    isMake = true;
                }
            }
            return isMake;
        }

        /// <summary>
        /// 指定したイベント情報に該当するチャプタ情報を設定する
        /// </summary>
        /// <param name="info">イベント情報</param>
        private void SetEventChapterData(MoveProtectInfo info)
        {
            ChapterData chp = null;
            // The first trip whose name matches and which can place the record in one of its
            // chapters wins. Trips are in start-time order after construction.
            foreach (TripData tData in this.tripList)
            {
                if (tData.EqualsTripName(info))
                {
                    // 記録日時から探索する
                    ChapterData oiban = tData.GetChapterData(info);
                    if (oiban != null)
                    {
                        chp = oiban;
                        break;
                    }
                }
            }
            // When no chapter is found, EventChapter is left unchanged rather than set to null.
            // The lookup is retried on later calls.
            if (chp == null)
            {
                return;
            }
            info.EventChapter = chp;
        }

        /// <summary>
        /// 指定したサーベイランス情報に該当するチャプタ情報を設定する
        /// </summary>
        /// <param name="info">サーベイランス情報</param>
        private void SetSurveillanceChapterData(MoveProtectInfo info)
        {
            ChapterData chp = null;
            foreach (TripData tData in this.tripList)
            {
                if (tData.EqualsTripName(info))
                {
                    // 記録日時から探索する
                    ChapterData oiban = tData.GetChapterData(info);
                    if (oiban != null)
                    {
                        chp = oiban;
                        break;
                    }
                }
            }
            if (chp == null)
            {
                return;
            }
            info.EventChapter = chp;
        }

        /// <summary>
        /// 指定したアドベンチャー情報に該当するチャプタ情報を設定する
        /// </summary>
        /// <param name="info">アドベンチャー情報</param>
        private void SetAdventureChapterData(AdvMoveProtectInfo info)
        {
            // Same first-match search over the trips for adventure records.
            ChapterData chp = null;
            foreach (TripData tData in this.tripList)
            {
                if (tData.EqualsTripName(info))
                {
                    // 記録日時から探索する
                    ChapterData oiban = tData.GetChapterData(info);
                    if (oiban != null)
                    {
                        chp = oiban;
                        break;
                    }
                }
            }
            if (chp == null)
            {
                return;
            }

            info.EventChapter = chp;
        }

        /// <summary>
        /// 使用タブタイプ
        /// </summary>
        private ActiveType activeType = ActiveType.MovieRec;

        /// <summary>
        /// トリップ情報リスト
        /// </summary>
        private List<TripData> tripList = new List<TripData>();

        /// <summary>
        /// 動画保護情報リスト
        /// </summary>
        private List<MoveProtectInfo> moveProtectList = new List<MoveProtectInfo>();

        /// <summary>
        /// 録画管理情報リスト
        /// </summary>
        private List<VrecMoveManagerInfo> vrecList = new List<VrecMoveManagerInfo>();

        /// <summary>
        /// アドベンチャー動画管理情報リスト
        /// </summary>
        private List<AdvMoveProtectInfo> advMoveProtectList = new List<AdvMoveProtectInfo>();

        /// <summary>
        /// 映像データ・ファイルスレッド
        /// </summary>
        private Thread wkThreadPctData = null;

        /// <summary>
        /// サムネイルファイルスレッド
        /// </summary>
        private Thread wkThreadThumbnail = null;

        /// <summary>
        /// ffmpegユーティリティ
        /// </summary>
        private FfmpegUtil ffmpeg = new FfmpegUtil();

        /// <summary>
        /// 閲覧ファイルパス
        /// </summary>
        private string openSourcePath = null;

        /// <summary>
        /// 破棄判定
        /// </summary>
        private bool isDispose = false;

        /// <summary>
        /// 使用タブタイプを取得する
        /// </summary>
        public ActiveType DispActiveType
        {
            // Returns the tab type last set through SetActiveType, with MovieRec as the default.
            get { return this.activeType; }
        }

        /// <summary>
        /// パス対象ファイル種別対応のトリップ情報リストを取得する
        /// </summary>
        public List<TripData> TripList
        {
            // Returns the internal list itself, not a copy, so changes made by callers are seen by
            // the worker threads.
            get { return this.tripList; }
        }

        /// <summary>
        /// 映像保護情報リストを取得する
        /// </summary>
        /// <value>動画保護情報リスト</value>
        public List<MoveProtectInfo> MoveProtectList
        {
            // The internal list, sorted by DateTime during construction.
            get { return this.moveProtectList; }
        }

        /// <summary>
        /// 録画管理情報リストを取得する
        /// </summary>
        /// <value>動画管理情報リスト</value>
        public List<VrecMoveManagerInfo> VrecList
        {
            // The internal list of records kept from the vrec file, in file order.
            get { return this.vrecList; }
        }

        /// <summary>
        /// アドベンチャー動画管理情報リストを取得する
        /// </summary>
        /// <value>アドベンチャー動画管理情報リスト</value>
        public List<AdvMoveProtectInfo> AdvMoveProtectList
        {
            // The internal adventure list, sorted by DateTime during construction.
            get { return this.advMoveProtectList; }
        }

        /// <summary>
        /// 取得パスを取得する
        /// </summary>
        public string OpenSourcePath
        {
            // The exact path passed to the constructor, whether a card location or a single file.
            get { return this.openSourcePath; }
        }

        /// <summary>
        /// カード情報のインスタンスを初期化する
        /// </summary>
        /// <param name="path">取得対象パス</param>
        public CardData(string path) : this(path, true)
        {
        }

        /// <summary>
        /// カード情報のインスタンスを初期化する
        /// </summary>
        /// <param name="path">取得対象パス</param>
        /// <param name="isRunThreaded">スレッド処理実施判定</param>
        public CardData(string path, bool isRunThreaded)
        {
            // メンバの初期化
            string parentPath = null;
            string fileName = null;
            // The path is split into folder and file name. The folder is where the three
            // management files are looked up.
            FileUtil.GetFileName(path, out parentPath, out fileName);
            // Card mode is chosen when the path has no file name or names one of the three
            // management files (compared upper-cased). Any other file name is opened as a single
            // movie.
            if (String.IsNullOrEmpty(fileName) || fileName.ToUpper() == CommonConst.FILE_NAME_VREC
                || fileName.ToUpper() == CommonConst.FILE_NAME_PRCT || fileName.ToUpper() == CommonConst.FILE_NAME_ADVP)
            {
                #region カード全体/イベント
                // カード全体/イベント
                string vrecPath = FileUtil.CombinePath(parentPath, CommonConst.FILE_NAME_VREC);
                string prctPath = FileUtil.CombinePath(parentPath, CommonConst.FILE_NAME_PRCT);
                string advPath = FileUtil.CombinePath(parentPath, CommonConst.FILE_NAME_ADVP);

                // All movie files are gathered from the given path and bucketed by trip name. A
                // SortedList keeps the trip names in sorted key order.
                List<string> pathList = FileUtil.GetMoveFiles(path);
                SortedList<string, List<string>> tripCopyList = new SortedList<string, List<string>>();
                foreach (string tripPath in pathList)
                {
                    // 同じトリップ名で同じおいばんのファイルは重複として除外する
                    string tripName = FileUtil.GetTripName(tripPath);
                    // Duplicates are dropped: a path is added only if its trip name has no file
                    // with the same oiban yet. The first path seen for a given trip name and oiban
                    // is kept.
                    if (tripCopyList.ContainsKey(tripName))
                    {
                        int tripOiban = FileUtil.GetOiban(tripPath);
                        bool equals = true;
                        foreach (string tripCopy in tripCopyList[tripName])
                        {
                            int copyOiban = FileUtil.GetOiban(tripCopy);
                            if (copyOiban == tripOiban)
                            {
                                equals = false;
                                break;
                            }
                        }
                        if (equals)
                        {
                            tripCopyList[tripName].Add(tripPath);
                        }
                    }
                    else
                    {
                        List<string> newTrip = new List<string>();
                        newTrip.Add(tripPath);
                        tripCopyList[tripName] = newTrip;
                    }
                }

                // Management files are read before any TripData is built. A missing file just
                // leaves its list empty.
                this.ReadDataVrec(vrecPath);
                this.ReadDataPrct(prctPath);
                this.ReadDataAdvPrct(advPath);

                List<MoveProtectInfo> movListOiban = new List<MoveProtectInfo>();
                // Events are reordered by DateTime into a new list that replaces the field. The
                // thread priority scans and the adventure neighbour search rely on this
                // chronological order.
                movListOiban.AddRange(this.moveProtectList.OrderBy(prct => prct.DateTime));
                this.moveProtectList = movListOiban;

                List<AdvMoveProtectInfo> advListOiban = new List<AdvMoveProtectInfo>();
                advListOiban.AddRange(this.advMoveProtectList.OrderBy(advPrct => advPrct.DateTime));
                this.advMoveProtectList = advListOiban;

                foreach (string tripName in tripCopyList.Keys)
                {
                    List<string> tripPathCopyOiban = new List<string>();
                    // Within one trip name, files are ordered by oiban so that runs of consecutive
                    // numbers can be cut into separate trips.
                    tripPathCopyOiban.AddRange(tripCopyList[tripName].OrderBy(x => FileUtil.GetOiban(x)));

                    List<string> tripCopy = new List<string>();
                    string preTripPath = string.Empty;
                    foreach (string tripPath in tripPathCopyOiban)
                    {
                        if (String.IsNullOrEmpty(preTripPath))
                        {
                            tripCopy.Add(tripPath);
                            preTripPath = tripPath;
                            continue;
                        }

                        // A file extends the current run only when its oiban is exactly one higher
                        // than the previous one. For example, oibans 3, 4, 5, 7, 8 become two
                        // trips, [3, 4, 5] and [7, 8].
                        int tmpPreTripOiban = FileUtil.GetOiban(preTripPath);
                        int tripOiban = FileUtil.GetOiban(tripPath);

                        // 同じトリップ名でもおいばん飛びは別データ
                        if (tmpPreTripOiban + 1 == tripOiban)
                        {
                            tripCopy.Add(tripPath);
                            preTripPath = tripPath;
                            continue;
                        }

                        // A gap closes the run as its own TripData under the shared trip name. A
                        // new run then starts with the current file.
                        TripData tripData = new TripData(this, tripCopy.ToArray(), tripName);
                        this.tripList.Add(tripData);
                        tripCopy.Clear();
                        tripCopy.Add(tripPath);

                        preTripPath = tripPath;
                    }

                    // The last open run is flushed after the loop, so every file ends up in
                    // exactly one trip.
                    if (tripCopy.Count > 0)
                    {
                        TripData tripData = new TripData(this, tripCopy.ToArray(), tripName);
                        this.tripList.Add(tripData);
                    }
                }

                // Trips are ordered by their first chapter's StartTime. Every trip must have at
                // least one chapter here, since First() throws on an empty list.
                this.tripList.Sort((x, y) => x.ChapterDataList.First().StartTime.CompareTo(y.ChapterDataList.First().StartTime));
                #endregion
            }
            else
            {
                #region トリップ/ファイル
                // Single-file mode: one trip with an empty trip name. No management files are
                // read, so the event and adventure lists stay empty.
                List<string> pathList = new List<string>();
                pathList.Add(path);
                TripData tripData = new TripData(this, pathList.ToArray(), String.Empty);
                this.tripList.Add(tripData);
                #endregion
            }

            // The path is stored before the workers start, so it is already set when they begin.
            this.openSourcePath = path;

            // The workers are started only after all lists are built. Passing false to the
            // constructor gives a loaded object with no background generation.
            if (isRunThreaded)
            {
                #region スレッドサポート
                // スレッド処理(映像データ作成)
                this.wkThreadPctData = new Thread(this.ThreadedPictureData);
                // Background threads do not keep the process alive. BelowNormal priority keeps
                // generation behind UI work.
                this.wkThreadPctData.IsBackground = true;
                this.wkThreadPctData.Priority = System.Threading.ThreadPriority.BelowNormal;
                this.wkThreadPctData.Start();

                // スレッド処理(サムネイル作成)
                this.wkThreadThumbnail = new Thread(this.ThreadedThumbnail);
                this.wkThreadThumbnail.IsBackground = true;
                this.wkThreadThumbnail.Priority = System.Threading.ThreadPriority.BelowNormal;
                this.wkThreadThumbnail.Start();
                #endregion
            }
        }

        #region IDisposable メンバ

        /// <summary>
        /// インスタンスが使用したリソースを開放する
        /// </summary>
        public void Dispose()
        {
            // The flag is set under the lock and the workers read it at the top of each pass. A
            // worker that is sleeping or mid-pass gets up to 500 ms to notice it before being
            // aborted.
            lock (this)
            {
                this.isDispose = true;

                // Each thread gets a short Join for a clean exit and is then aborted and dropped,
                // so Dispose waits at most about one second for both threads.
                if (this.wkThreadPctData != null && this.wkThreadPctData.IsAlive)
                {
                    this.wkThreadPctData.Join(500);
                    this.wkThreadPctData.Abort();
                    this.wkThreadPctData = null;
                }
                if (this.wkThreadThumbnail != null && this.wkThreadThumbnail.IsAlive)
                {
                    this.wkThreadThumbnail.Join(500);
                    this.wkThreadThumbnail.Abort();
                    this.wkThreadThumbnail = null;
                }
            }

            // Any running ffmpeg process is killed and the utility is released after the threads
            // are stopped.
            this.ffmpeg.KillProcess();
            this.ffmpeg = null;

            // Every trip is disposed and the list is emptied. The same list object remains in use
            // by anyone holding a reference from TripList.
            foreach (TripData tData in this.tripList)
            {
                tData.Dispose();
            }
            this.tripList.Clear();
            // A full collection is forced after releasing the trips.
            GC.Collect();
        }

        #endregion
    }
}
