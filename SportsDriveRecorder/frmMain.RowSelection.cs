/*
 * Part of the main form. It reacts to a row chosen in one of three lists: trip records, event
 * records and surveillance records. For each, it loads that row's movie chapters into the player,
 * map track, stopwatch and charts, after checking that the files exist and have the expected
 * version. The three selection methods share the isSelectRowChanging flag and the same order of
 * steps: pause, confirm with LapResetAndMessage, clear the old display, check files, then load the
 * new contents. The rest saves a frame with overlaid text, writes an ASS subtitle file, opens the
 * settings dialogs and clears playback when a locked session is unlocked.
 */
using DataLibrary.Db.Types;
using DataLibrary.Pictures.Types;
using DataLibrary.Util;

using DirectShowLib;

using Microsoft.Win32;

using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SportsDriveRecorder
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// 記録一覧の選択行変更（動画・チャプター・地図の軌跡ポリラインの更新）
        /// </summary>
        /// <param name="recIndex"></param>
        /// <param name="chpIndex"></param>
        /// <returns>処理許可</returns>
        bool ChangeRecSelectRow(int recIndex, int chpIndex)
        {

            // A nested call for a row that is already selected, made while a change is still
            // running (for example from grid events raised below), returns true at once and does
            // nothing else.
            if (dgvRec.Rows[recIndex].Selected && isSelectRowChanging)
            {
                return true;
            }
            // Cleared in the finally block, so every early return below also releases it.
            isSelectRowChanging = true;

            try
            {                
                // 再生を一時停止
                this.playMoviePanel.Pause();

                // 選択メッセージの表示（トリム中は固定）
                if (!LapResetAndMessage())
                {
                    // LapResetAndMessage refused the change, so the grid goes back to its previous
                    // row. isLoading is raised only around that revert, then restored to its
                    // earlier value rather than to false.
                    bool flag = this.isLoading;
                    this.isLoading = true;
                    this.dgvRec.SelectBeforeRow();
                    this.isLoading = flag;
                    return false;
                }

                if (!dgvRec.Rows[recIndex].Selected)
                {
                    // 選択行の変更
                    dgvRec.CurrentCell = dgvRec.Rows[recIndex].Cells[0];
                    // Runs only when the call did not come from the grid's own selection. Setting
                    // CurrentCell first moves the focus cell to the row, and Invalidate repaints
                    // the row highlight.
                    dgvRec.Rows[recIndex].Selected = true;
                    dgvRec.Invalidate();
                }

                // 前の選択行に対する処理
                foreach (var trip in cardData.TripList)
                {
                    // Removing the handler from every chapter of every trip undoes the
                    // subscription made at the end of the previous selection. Removing a handler
                    // that was never attached has no effect, so this step never fails.
                    foreach (var chp in trip.ChapterDataList)
                    {
                        chp.CreatedPictureData -= Chapter_CreatedPictureData;
                    }
                }
                // Everything showing the old trip is cleared before the new one loads. If a check
                // below fails, the player, map and chapter table are therefore left empty.
                this.btnCut.Checked = false;
                this.playMoviePanel.ClearContents();
                this.UpdateGraphs(false);
                this.UpdateDateTimeLabel();
                webMapControl.RemoveMyCar();
                webMapControl.RemovePolyLine();
                this.tblChapter.Rows.Clear();

                // 不要なくなったメモリ解放
                System.GC.Collect();

                // The grid row index is used directly as the index into TripList, so the rows of
                // dgvRec must stay in TripList order.
                TripData tripData = cardData.TripList[recIndex];

                // 存在チェック
                foreach (var chp in tripData.ChapterDataList)
                {
                    // Every chapter of the trip must have its MP4 file. A single missing file
                    // stops the whole selection.
                    if (!File.Exists(chp.PathMp4))
                    {
                        BeginPlayMoveNotFound();
                        return false;
                    }
                }

                // Only the chapter at chpIndex is version-checked here, whereas the event and
                // surveillance paths check every chapter in their list.
                if (!CheckFileVersion(tripData.ChapterDataList[chpIndex]))
                {
                    // 動画ファイルが読めない場合
                    playMoviePanel.ClearContents(false);
                    MessageBox.Show(Properties.Resources.MessageBoxNotFileRead, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                this.cardData.SetActiveType(CardData.ActiveType.MovieRec, tripData);
                // The start position passed to the player is the value GetSumFrameTimeSpan returns
                // for chpIndex, so playback begins at the chosen chapter rather than at the trip
                // start.
                var sumMilliseconds = PictureDataUtil.GetSumFrameTimeSpan(tripData.ChapterDataList, chpIndex, 0);
                this.playMoviePanel.SetContents(this.cardData, tripData.ChapterDataList, sumMilliseconds);

                // 存在チェック
                foreach (var chp in tripData.ChapterDataList)
                {
                    // The files are checked again after SetContents. If one is gone by now, false
                    // is returned with no message, and the chapter list, map and charts are not
                    // filled.
                    if (!File.Exists(chp.PathMp4))
                    {
                        return false;
                    }
                }

                // チャプター一覧更新
                UpdateChapterList(tripData, chpIndex);

                DrawPolyline(tripData);

                // Example: with three rows, recIndex 0 gives IsPrevTrip false and IsNextTrip true,
                // while recIndex 2 gives IsPrevTrip true and IsNextTrip false.
                if (recIndex > 0)
                {
                    this.playMoviePanel.IsPrevTrip = true;
                }
                else
                {
                    this.playMoviePanel.IsPrevTrip = false;
                }
                if (recIndex < dgvRec.Rows.Count - 1)
                {
                    this.playMoviePanel.IsNextTrip = true;
                }
                else
                {
                    this.playMoviePanel.IsNextTrip = false;
                }

                // The stopwatch and both charts get the same chapter list as the player.
                // UpdateGraphs runs again so they draw the new data instead of the cleared state.
                this.stopWatchDialog.SetContents(tripData.ChapterDataList);
                this.lineChart.SetContents(tripData.ChapterDataList);
                this.circleChart.SetContents(tripData.ChapterDataList);
                this.UpdateGraphs(false);
                this.UpdateDateTimeLabel();

                foreach (var chp in tripData.ChapterDataList)
                {
                    // Only the chapters of the trip now shown are subscribed. The loop at the top
                    // removes this subscription on the next selection.
                    chp.CreatedPictureData += Chapter_CreatedPictureData;
                }

                // Moves the player to the chosen chapter's time. notifyTabInfo reads the chapter
                // list that SetContents gave the player.
                this.notifyTabInfo("C", chpIndex);
            }
            finally { isSelectRowChanging = false; }
            return true;
        }


        /// <summary>
        /// イベント一覧の選択行変更（動画・地図の軌跡ポリラインの更新）
        /// </summary>
        /// <param name="index"></param>
        /// <returns>true:評価  false:終了</returns>
        bool ChangeEventSelectRow(int index)
        {

            // Unlike the trip list, this guard returns false when a nested call arrives for the
            // already selected row while a change is running.
            if (dgvEvent.Rows[index].Selected && isSelectRowChanging)
            {
                return false;
            }
            isSelectRowChanging = true;

            try
            {                
                // 再生を一時停止
                this.playMoviePanel.Pause();

                // 選択メッセージの表示（トリム中は固定）
                if (!LapResetAndMessage())
                {
                    // Same revert as in the trip list: the event grid returns to its previous row
                    // while isLoading is temporarily true.
                    bool flag = this.isLoading;
                    this.isLoading = true;
                    this.dgvEvent.SelectBeforeRow();
                    this.isLoading = flag;
                    return false;
                }

                if (!dgvEvent.Rows[index].Selected)
                {
                    // 選択行の変更
                    dgvEvent.CurrentCell = dgvEvent.Rows[index].Cells[0];
                    // The grid row is selected here only when the call did not come from the grid
                    // itself.
                    dgvEvent.Rows[index].Selected = true;
                    dgvEvent.Invalidate();
                }

                // 前の選択行に対する処理
                foreach (var trip in cardData.TripList)
                {
                    foreach (var chp in trip.ChapterDataList)
                    {
                        // Handlers are removed from the chapters of every trip, because the event
                        // chapters subscribed below come from cardData, not from the trip list.
                        chp.CreatedPictureData -= Chapter_CreatedPictureData;
                    }
                }
                // Unlike the trip path, the cut button and the chapter table are left as they are
                // here.
                this.playMoviePanel.ClearContents();
                this.UpdateGraphs(false);
                this.UpdateDateTimeLabel();
                webMapControl.RemoveMyCar();
                webMapControl.RemovePolyLine();

                // 不要なくなったメモリ解放
                System.GC.Collect();

                // INDEX: 0:RESV_CONT1, 1:RESV_CONT2, 2:RESV_CONT3, 3:RESV_LAP, 4:RESV_COUNT
                int idxTemp;            // RESV_CONT1, RESV_CONT2, RESV_CONT3 のどれかが 3（RESV_FULL)であること
                // idxStart and idxEnd are only passed on to DrawPolylineEvent, and idxTemp is not
                // read in this method.
                int idxStart;           // RESV_LAP の chapter 紐付け開始
                int idxEnd;             // RESV_LAP の chapter 紐付け終了

                // 行選択されたものを元にチャプターのリストを作る
                MoveProtectInfo moveProtectInfo = (MoveProtectInfo)((DataRowView)this.dgvEvent.Rows[index].DataBoundItem).Row[this.colEventMoveProtectInfo];

                // Eventエリアの場合はパスが異なるので、それ用の関数を実行
                cardData.GetEventChapter(moveProtectInfo, out List<ChapterData> chpList, out idxTemp, out idxStart, out idxEnd);

                // 存在チェック
                foreach (var chp in chpList ?? new List<ChapterData>())
                {
                    // The ?? fallback lets a null list skip this loop, so null and empty lists
                    // reach the warning below instead of throwing.
                    if (!File.Exists(chp.PathMp4))
                    {
                        BeginPlayMoveNotFound();
                        return false;
                    }
                }

                // CheckFileVersion returns true for an empty list, so the Count check is what
                // makes an empty result show the warning.
                if (chpList == null || chpList.Count == 0 || !CheckFileVersion(chpList))
                {
                    // 動画ファイルが読めない場合
                    playMoviePanel.ClearContents(false);
                    MessageBox.Show(Properties.Resources.MessageBoxNotFileRead, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }


                // The event list has no single trip, so null is passed and the player is given the
                // MoveProtectInfo, which it resolves against cardData.
                this.cardData.SetActiveType(CardData.ActiveType.EventRec, null);
                this.playMoviePanel.SetContents(this.cardData, moveProtectInfo);

                // 存在チェック
                foreach (var chp in chpList)
                {
                    if (!File.Exists(chp.PathMp4))
                    {
                        return false;
                    }
                }

                // Only part of the chapters, from idxStart to idxEnd, is drawn as the map track.
                DrawPolylineEvent(chpList, idxStart, idxEnd);


                if (index > 0)
                {
                    this.playMoviePanel.IsPrevTrip = true;
                }
                else
                {
                    this.playMoviePanel.IsPrevTrip = false;
                }
                // The previous and next flags depend on the event grid's own row count, not on the
                // trip count.
                if (index < this.dgvEvent.Rows.Count - 1)
                {
                    this.playMoviePanel.IsNextTrip = true;
                }
                else
                {
                    this.playMoviePanel.IsNextTrip = false;
                }

                // The stopwatch and charts receive cardData and the MoveProtectInfo, the same pair
                // given to the player.
                this.stopWatchDialog.SetContents(cardData, moveProtectInfo);
                this.lineChart.SetContents(cardData, moveProtectInfo);
                this.circleChart.SetContents(cardData, moveProtectInfo);
                this.UpdateGraphs(false);
                this.UpdateDateTimeLabel();

                foreach (var chp in chpList)
                {
                    // These chapters are unsubscribed again by the loop near the start of the next
                    // selection.
                    chp.CreatedPictureData += Chapter_CreatedPictureData;
                }
            }
            finally { isSelectRowChanging = false; }
            return true;
        }


        /// <summary>
        /// 監視記録一覧の選択行変更（動画・地図の軌跡ポリラインの更新）
        /// </summary>
        /// <param name="index"></param>
        /// <returns>true:評価  false:終了</returns>
        bool ChangeSurveillanceSelectRow(int index)
        {

            // Same guard as the event list. A nested call for the row already selected returns
            // false.
            if (dgvSurveillance.Rows[index].Selected && isSelectRowChanging)
            {
                return false;
            }
            isSelectRowChanging = true;

            try
            {                
                // 再生を一時停止
                this.playMoviePanel.Pause();

                // 選択メッセージの表示（トリム中は固定）
                if (!LapResetAndMessage())
                {
                    // The surveillance grid goes back to its previous row when LapResetAndMessage
                    // refuses the change.
                    bool flag = this.isLoading;
                    this.isLoading = true;
                    this.dgvSurveillance.SelectBeforeRow();
                    this.isLoading = flag;
                    return false;
                }

                if (!dgvSurveillance.Rows[index].Selected)
                {
                    // 選択行の変更
                    dgvSurveillance.CurrentCell = dgvSurveillance.Rows[index].Cells[0];
                    // The grid row is selected only when the call did not come from the grid's own
                    // selection.
                    dgvSurveillance.Rows[index].Selected = true;
                    dgvSurveillance.Invalidate();
                }

                // 前の選択行に対する処理
                foreach (var trip in cardData.TripList)
                {
                    foreach (var chp in trip.ChapterDataList)
                    {
                        // Handlers are removed from every trip's chapters before the surveillance
                        // chapters are subscribed below.
                        chp.CreatedPictureData -= Chapter_CreatedPictureData;
                    }
                }
                this.playMoviePanel.ClearContents();
                this.UpdateGraphs(false);
                this.UpdateDateTimeLabel();
                webMapControl.RemoveMyCar();
                webMapControl.RemovePolyLine();

                // 不要なくなったメモリ解放
                System.GC.Collect();

                // INDEX: 0:RESV_CONT1, 1:RESV_CONT2, 2:RESV_CONT3, 3:RESV_LAP, 4:RESV_COUNT
                int idxTemp;            // RESV_CONT1, RESV_CONT2, RESV_CONT3 のどれかが 3（RESV_FULL)であること
                // Only idxStart and idxEnd are used later, for the map track range.
                int idxStart;           // RESV_LAP の chapter 紐付け開始
                int idxEnd;             // RESV_LAP の chapter 紐付け終了

                // 行選択されたものを元にチャプターのリストを作る
                MoveProtectInfo moveProtectInfo = (MoveProtectInfo)((DataRowView)this.dgvSurveillance.Rows[index].DataBoundItem).Row[this.colSurveillanceMoveProtectInfo];

                // Surveillanceエリアの場合はパスが異なるので、それ用の関数を実行
                cardData.GetSurveillanceChapter(moveProtectInfo, out List<ChapterData> chpList, out idxTemp, out idxStart, out idxEnd);


                // 存在チェック
                foreach (var chp in chpList ?? new List<ChapterData>())
                {
                    // A null list is treated as empty here, and the check below then shows the
                    // warning.
                    if (!File.Exists(chp.PathMp4))
                    {
                        BeginPlayMoveNotFound();
                        return false;
                    }
                }

                // Null, empty or version-mismatched chapter lists all end with the same warning
                // and a false result.
                if (chpList == null || chpList.Count == 0 || !CheckFileVersion(chpList))
                {
                    // 動画ファイルが読めない場合
                    playMoviePanel.ClearContents(false);
                    MessageBox.Show(Properties.Resources.MessageBoxNotFileRead, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // Surveillance rows are also shown with the EventRec active type, and only the
                // chapter lookup above differs from the event path.
                this.cardData.SetActiveType(CardData.ActiveType.EventRec, null);
                this.playMoviePanel.SetContents(this.cardData, moveProtectInfo);

                // 存在チェック
                foreach (var chp in chpList)
                {
                    // This second check after SetContents returns false with no message when a
                    // file has vanished meanwhile.
                    if (!File.Exists(chp.PathMp4))
                    {
                        return false;
                    }
                }

                // The map shows the idxStart to idxEnd range of the surveillance chapters.
                DrawPolylineEvent(chpList, idxStart, idxEnd);


                if (index > 0)
                {
                    this.playMoviePanel.IsPrevTrip = true;
                }
                else
                {
                    this.playMoviePanel.IsPrevTrip = false;
                }
                // Example: with five surveillance rows, index 4 sets IsNextTrip to false.
                if (index < this.dgvSurveillance.Rows.Count - 1)
                {
                    this.playMoviePanel.IsNextTrip = true;
                }
                else
                {
                    this.playMoviePanel.IsNextTrip = false;
                }

                // The stopwatch and charts take the same MoveProtectInfo as the player.
                this.stopWatchDialog.SetContents(cardData, moveProtectInfo);
                this.lineChart.SetContents(cardData, moveProtectInfo);
                this.circleChart.SetContents(cardData, moveProtectInfo);
                this.UpdateGraphs(false);
                this.UpdateDateTimeLabel();

                foreach (var chp in chpList)
                {
                    // These handlers stay attached until the next selection of any list removes
                    // them.
                    chp.CreatedPictureData += Chapter_CreatedPictureData;
                }
            }
            finally { isSelectRowChanging = false; }
            return true;
        }

        /// <summary>
        /// Only tab id "C" has an effect, and any other id is ignored.
        /// </summary>
        void notifyTabInfo(string tabId, int index)
        {
            if (tabId == "C")
            {//-------チャプター選択
                // 選択されたインデックスから、合計時間 ms を求める
                int movieMS = PictureDataUtil.GetSumFrameTimeSpan(playMoviePanel.ChapterDataList, index, 0);

                // Setting Value moves the playback position to the chapter's start time within the
                // loaded list.
                this.playMoviePanel.Value = movieMS;
            }
        }

        /// <summary>
        /// 画像の保存。
        /// </summary>
        /// <param name="fileName"></param>
        void SavePictureCapture(string fileName
            , bool chkDatetime, bool chkSpeed, bool chkAcceleration, bool chkPoint)
        {
            // The text starts at 18 point bold in the form's font family. The font is swapped
            // below for narrow images, so this variable is reassigned and disposed separately.
            Font font = new Font(Font.FontFamily, 18, FontStyle.Bold);
            Color foreColor = Color.White;
            Color backColor = Color.Black;

            // フレーム
            VideoFrame frame = PictureDataUtil.GetCameraFrame(this.playMoviePanel.ChapterDataList, this.playMoviePanel.Value);
            // The subtitle text comes from the camera frame at the player's current position,
            // using the same formatter as the ASS export.
            string subtitles = this.GetSubtitlesText(frame
                , chkDatetime, chkSpeed, chkAcceleration, chkPoint);

            // The current image is written to a temporary BMP and reloaded, so the text is drawn
            // onto a separate bitmap rather than onto the image the panel returned.
            string tempPath = FileUtil.CombinePath(CommonConst.DIR_PATH_TMP, Path.GetRandomFileName());

            // The panel's image is disposed right after it is written out.
            using (Bitmap originalBitmap = this.playMoviePanel.GetCurrentOrgImage())
            {
                originalBitmap.Save(tempPath, System.Drawing.Imaging.ImageFormat.Bmp);
            }

            // A Bitmap loaded from a file keeps that file open until it is disposed, so the
            // temporary file is deleted only after this using block.
            using (Bitmap tempBitmap = new Bitmap(tempPath))
            {
                using (Graphics db = Graphics.FromImage(tempBitmap))
                {
                    // Anti-aliasing is set before any text is drawn. With all four flags false the
                    // subtitle is empty and the image is saved without text.
                    db.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    if (!string.IsNullOrEmpty(subtitles))
                    {
                        // For images no wider than LONG_MODE_IMAGE_WIDTH, the font drops to 8
                        // point. The 18 point font is disposed before it is replaced.
                        if (tempBitmap.Width <= LONG_MODE_IMAGE_WIDTH)
                        {
                            font.Dispose();
                            font = new Font(Font.FontFamily, 8, FontStyle.Bold);
                        }

                        // Measuring with the bitmap width as the limit wraps long text, so the
                        // height can cover several lines.
                        SizeF fontSize = db.MeasureString(subtitles, font, tempBitmap.Width, StringFormat.GenericDefault);
                        using (SolidBrush foreBrush = new SolidBrush(foreColor))
                        using (SolidBrush backBrush = new SolidBrush(backColor))
                        {
                            // The text block sits at the left edge with its bottom 10 pixels above
                            // the image bottom. Example: a 720 pixel high image with 20 pixel high
                            // text starts at y 690.
                            PointF point = new PointF(0, tempBitmap.Height - fontSize.Height - 10.0F);

                            // 指定座標から左右上下に黒い文字を描画してアウトライン風に見せる
                            db.DrawString(subtitles, font, backBrush, new RectangleF(point.X - 1, point.Y, fontSize.Width, fontSize.Height), StringFormat.GenericDefault);
                            // Black copies shifted one pixel left, right, up and down form the
                            // outline behind the white text.
                            db.DrawString(subtitles, font, backBrush, new RectangleF(point.X + 1, point.Y, fontSize.Width, fontSize.Height), StringFormat.GenericDefault);
                            db.DrawString(subtitles, font, backBrush, new RectangleF(point.X, point.Y - 1, fontSize.Width, fontSize.Height), StringFormat.GenericDefault);
                            db.DrawString(subtitles, font, backBrush, new RectangleF(point.X, point.Y + 1, fontSize.Width, fontSize.Height), StringFormat.GenericDefault);

                            // 指定座標に白い文字を描画する
                            db.DrawString(subtitles, font, foreBrush, new RectangleF(point, fontSize), StringFormat.GenericDefault);
                        }
                    }
                }
                // The result is written as JPEG to the caller's fileName, whatever extension it
                // has.
                tempBitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            // The font is disposed here because it may be either the 18 point or the 8 point
            // instance.
            font.Dispose();

            // 一時ファイル削除
            File.Delete(tempPath);
        }

        /// <summary>
        /// ASS字幕ファイルの作成。
        /// </summary>
        /// <param name="chp"></param>
        /// <returns></returns>
        string CreateAssSubtitle(ChapterData chp
            , bool chkDatetime, bool chkSpeed, bool chkAcceleration, bool chkPoint)
        {
            // 戻り値＝出力したファイル名
            string retFile = string.Empty;

            // The builder holds the whole ASS script and is written to disk in one piece at the
            // end.
            StringBuilder sb = new StringBuilder();

            // As in the frame capture, video no wider than LONG_MODE_IMAGE_WIDTH gets the smaller
            // font, here 13 instead of 24.
            int defafultFontSize = 24;
            if (this.playMoviePanel.OriginalSize.Width <= LONG_MODE_IMAGE_WIDTH)
            {
                defafultFontSize = 13;
            }

            sb.AppendLine("[Script Info]");
            sb.AppendLine("ScriptType: v4.00+");
            sb.AppendLine("Collisions: Normal");
            sb.AppendLine("ScaledBorderAndShadow: Yes");
            // PlayResX and PlayResY equal the video's original size, so style sizes and margins
            // are in the video's own pixels.
            sb.AppendLine("PlayResX: " + this.playMoviePanel.OriginalSize.Width.ToString());
            sb.AppendLine("PlayResY: " + this.playMoviePanel.OriginalSize.Height.ToString());
            sb.AppendLine("Timer: 100.0000");
            sb.AppendLine("WrapStyle: 0");
            sb.AppendLine();
            sb.AppendLine("[V4+ Styles]");
            sb.AppendLine("Format: Name, Fontname, Fontsize, PrimaryColour, SecondaryColour, OutlineColour, BackColour, Bold, Italic, Underline, StrikeOut, ScaleX, ScaleY, Spacing, Angle, BorderStyle, Outline, Shadow, Alignment, MarginL, MarginR, MarginV, Encoding");
            // Each appended value fills one field, in the order of the Format line above. Bold is
            // -1 (on), BorderStyle 1 with Outline 2 gives an outlined text, Alignment 1 places it
            // at the bottom left, and the last value 128 is the encoding field.
            sb.Append("Style: Default,")
                .Append("MS UI Gothic,")
                .Append(defafultFontSize.ToString() + ",")
                .Append("&H00f8ffff,")
                .Append("&H0000ffff,")
                .Append("&H00000000,")
                .Append("&H00000000,")
                .Append("-1,")
                .Append("0,")
                .Append("0,")
                .Append("0,")
                .Append("100,")
                .Append("100,")
                .Append("0,")
                .Append("0.00,")
                .Append("1,")
                .Append("2,")
                .Append("0,")
                .Append("1,")
                .Append("0,")
                .Append("0,")
                .Append("0,")
                .Append("128")
                .AppendLine();
            // Each Dialogue line added below follows this Format order, with empty Actor and
            // Effect fields.
            sb.AppendLine();
            sb.AppendLine("[Events]");
            sb.AppendLine("Format: Layer, Start, End, Style, Actor, MarginL, MarginR, MarginV, Effect, Text");

            // The camera frames come back keyed and sorted. Each key is turned into a movie
            // timestamp in milliseconds.
            SortedDictionary<int, VideoFrame> dict = chp.GetPictureData(true).Video.GetCameraFrames(0);
            // A prev of -1 marks that no frame has been seen yet. The first frame only starts the
            // first interval.
            int prev = -1;
            VideoFrame prevFrame = null;
            foreach (var key in dict.Keys)
            {
                VideoFrame frame = dict[key];
                int ms = (int)PictureDataUtil.GetMovieTimeStamp(chp.GetPictureData(true), key);

                // Each dialogue line shows the previous frame's text from that frame's timestamp
                // until the current one. The last frame therefore opens an interval that is never
                // written.
                if (prev == -1)
                {
                    prev = ms;
                    prevFrame = frame;
                    continue;
                }
                // A frame whose timestamp is not later than prev is skipped and prev is kept, so
                // no line with zero or negative length is written.
                if (prev < ms)
                {
                    // Example: prev 61500 and ms 62000 give "0:01:01.50" to "0:01:02.00", since
                    // the last field is milliseconds divided by 10, in hundredths.
                    TimeSpan from = new TimeSpan(0, 0, 0, 0, prev);
                    TimeSpan to = new TimeSpan(0, 0, 0, 0, ms);

                    //Dialogue: 0,0:03:25.92,0:03:28.96,Default,,0000,0000,0000,,{\pos(480,0)}秒数123.123
                    sb.AppendLine(string.Format("Dialogue: 0,{0},{1},Default,,0000,0000,0000,,{2}",
                        string.Format("{0:0}:{1:00}:{2:00}.{3:00}", (int)from.TotalHours, from.Minutes, from.Seconds, from.Milliseconds / 10),
                        string.Format("{0:0}:{1:00}:{2:00}.{3:00}", (int)to.TotalHours, to.Minutes, to.Seconds, to.Milliseconds / 10),
                        this.GetSubtitlesText(prevFrame
                            , chkDatetime, chkSpeed, chkAcceleration, chkPoint)));

                    // The current frame becomes the start of the next interval only after its line
                    // is written.
                    prev = ms;
                    prevFrame = frame;
                }
            }

            // The file goes into a folder under the common application data folder, named by
            // CommonConst.DIR_PATH_COMPANY_NAME and then by the executable's name without
            // extension. The folder is created when missing.
            string tempPath = Path.Combine(Environment.GetFolderPath(
                Environment.SpecialFolder.CommonApplicationData), CommonConst.DIR_PATH_COMPANY_NAME);
            tempPath = Path.Combine(tempPath, Path.GetFileNameWithoutExtension(
                                           this.GetType().Assembly.Location));
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }

            // A random file name with the extension changed to .ass gives a new file on each call.
            // It is not deleted here, so the caller owns it.
            retFile = FileUtil.CombinePath(tempPath, Path.GetRandomFileName());
            retFile = Path.ChangeExtension(retFile, "ass");
            // Encoding.UTF8 writes a byte order mark at the start of the file.
            using (StreamWriter sw = new StreamWriter(retFile, false, Encoding.UTF8))
            {
                sw.Write(sb.ToString());
            }
            // The full path of the written file is returned.
            return retFile;
        }

        /// <summary>
        /// フレームから文字情報を生成する。
        /// </summary>
        /// <param name="frame"></param>
        /// <returns></returns>
        string GetSubtitlesText(VideoFrame frame
            , bool chkDatetime, bool chkSpeed, bool chkAcceleration, bool chkPoint)
        {
            // Each enabled item is added as two spaces, a label and a full-width colon, in a fixed
            // order: time, speed, acceleration, position. With all flags false the result is
            // empty.
            string subtitles = string.Empty;

            // The time uses the form's dateFormat and dateTimeCultureInfo.
            if (chkDatetime)
            {
                subtitles += "  " + string.Format("{0}：", Properties.Resources.SubtitlesTime);
                subtitles += frame.Time.ToString(this.dateFormat, this.dateTimeCultureInfo);
            }
            if (chkSpeed)
            {
                // speedMeter picks the unit. Example: with only chkSpeed set and the KMH type, a
                // speed of 42 gives two spaces, the speed label, "：42[km/h]".
                if (this.speedMeter == SpeedMeterType.KMH)
                {
                    subtitles += "  " + string.Format("{0}：", Properties.Resources.SubtitlesSpeed) + frame.Speed.ToString() + "[km/h]";
                }
                else
                {
                    subtitles += "  " + string.Format("{0}：", Properties.Resources.SubtitlesSpeed) + frame.SpeedMPH.ToString() + "[MPH]";
                }
            }
            // The G value is always written with three decimals, for example 0.25 as "0.250[G]".
            if (chkAcceleration)
            {
                subtitles += "  " + string.Format("{0}：", Properties.Resources.SubtitlesAcceleration) + frame.GValue.ToString("0.000") + "[G]";
            }
            if (chkPoint)
            {
                // 小数点6桁まで
                double tempLatitude = KmlUtil.ConvS2D(frame.Latitude, 6);
                // Both coordinates are written with exactly six decimals after ConvS2D, and
                // latitude and longitude end up in one item.
                double tempLongitude = KmlUtil.ConvS2D(frame.Longitude, 6);

                subtitles += "  " + string.Format("{0}：", Properties.Resources.SubtitlesLatitude) + tempLatitude.ToString("0.000000")
                        + string.Format("  {0}：", Properties.Resources.SubtitlesLongitude) + tempLongitude.ToString("0.000000");
            }
            // This string is used both for the captured image and for each ASS dialogue line.
            return subtitles;
        }

        void EditSetting()
        {

            // The drive selection dialog is disposed with this using block, after the config
            // dialog below has closed too.
            using (CardDriveSelectDialog dialog = new CardDriveSelectDialog())
            {
                // With no removable drive found, a warning is shown and nothing else happens.
                if (dialog.GetRemovableDrives().Length == 0)
                {
                    MessageBox.Show(Properties.Resources.MessageBoxNotFindDrive, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                // The dialog starts at the folder saved from the last successful edit. It opens at
                // the screen position of the setting button's top-left corner.
                dialog.DirPathCard = Properties.Settings.Default.pathDirSetting;
                dialog.Location = this.btnSetting.PointToScreen(new Point(0, 0));

                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // The setting file is looked for directly in the chosen folder.
                string tempPath = Util.FileUtil.CombinePath(dialog.DirPathCard, CommonConst.FILE_NAME_SETTING_READ);
                try
                {
                    SettingInfo settingInfo = null;
                    if (!File.Exists(tempPath))
                    {
                        MessageBox.Show(Properties.Resources.MessageBoxUnableReadSetup, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        settingInfo = new SettingInfo();
                        settingInfo.Load_SETINF(tempPath);
                        // The loaded FileInfo must equal, item by item, the FileInfo of a fresh
                        // SettingInfo. A null or different value drops the loaded settings.
                        if (settingInfo.FileInfo == null || !settingInfo.FileInfo.SequenceEqual(new SettingInfo().FileInfo))
                        {
                            // 読み込んだファイルがSTM-ADだった場合はアウト
                            settingInfo = null;
                            MessageBox.Show(Properties.Resources.MessageBoxUnableReadSetup, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        }
                    }

                    // The config dialog opens even when loading failed, with SettingInfo null,
                    // after the warning has been shown.
                    using (ConfigDialog configDialog = new ConfigDialog())
                    {
                        configDialog.DefaultDirPath = dialog.DirPathCard;
                        configDialog.SettingInfo = settingInfo;

                        if (configDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            // The folder is remembered only when the config dialog ends with OK.
                            Properties.Settings.Default.pathDirSetting = dialog.DirPathCard;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from loading or from the config dialog is logged as a warning
                    // with its message, logged again in full at debug level, and reported with the
                    // generic read warning.
                    Loggers loggers = new Loggers();
                    loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                    loggers.Debug(ex);
                    MessageBox.Show(Properties.Resources.MessageBoxUnableReadSetup, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Returns whatever the model selection dialog returns. The dialog is placed at the setting
        /// button and gets the settings folder path.
        /// </summary>
        DialogResult ShowConfigModelSelectDialog(string path)
        {
            DialogResult result = DialogResult.None;
            using (ConfigModelSelectDialog dialog = new ConfigModelSelectDialog())
            {
                dialog.DirPathSetting = path;
                dialog.Location = this.btnSetting.PointToScreen(new Point(0, 0));
                result = dialog.ShowDialog(this);
            }
            return result;
        }

        /// <summary>
        /// 互換性チェック。
        /// </summary>
        /// <param name="chpList"></param>
        /// <returns></returns>
        private bool CheckFileVersion(List<ChapterData> chpList)
        {
            // Every chapter must carry exactly ResTemplId.FILE_VERSION, and the first mismatch
            // returns false. An empty list returns true, so callers check for emptiness
            // themselves.
            foreach (var chp in chpList)
            {
                string version = chp.GetPictureData(true).Video.FileVersion;
                if (ResTemplId.FILE_VERSION != version)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 互換性チェック。
        /// </summary>
        /// <param name="chp"></param>
        /// <returns></returns>
        private bool CheckFileVersion(ChapterData chp)
        {
            // The same version test for one chapter, used by the trip path for the selected
            // chapter only.
            string version = chp.GetPictureData(true).Video.FileVersion;
            if (ResTemplId.FILE_VERSION != version)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 瞬間ＧＰシークバーの色を取得する。
        /// </summary>
        /// <param name="maxG"></param>
        /// <param name="imgDefault"></param>
        /// <param name="imgPushed"></param>
        private static void GetMaxGImage(double maxG, out System.Drawing.Image imgDefault, out System.Drawing.Image imgPushed)
        {
            // Any maxG other than the six listed steps keeps the default image and a null pushed
            // image.
            imgDefault = Properties.Resources.button_default; imgPushed = null;

            // These float literals are exact in binary, so a double holding exactly 0.5, 1.0 and
            // so on matches.
            if (maxG == 0.5f)
            {
                imgDefault = Properties.Resources.button_05g; imgPushed = Properties.Resources.button_05g_click;
            }
            else if (maxG == 1.0f)
            {
                imgDefault = Properties.Resources.button_10g; imgPushed = Properties.Resources.button_10g_click;
            }
            else if (maxG == 1.5f)
            {
                imgDefault = Properties.Resources.button_15g; imgPushed = Properties.Resources.button_15g_click;
            }
            else if (maxG == 2.0f)
            {
                imgDefault = Properties.Resources.button_20g; imgPushed = Properties.Resources.button_20g_click;
            }
            else if (maxG == 2.5f)
            {
                imgDefault = Properties.Resources.button_25g; imgPushed = Properties.Resources.button_25g_click;
            }
            else if (maxG == 3.0f)
            {
                imgDefault = Properties.Resources.button_30g; imgPushed = Properties.Resources.button_30g_click;
            }
        }

        void DispViewerSettings()
        {
            try
            {
                // Playback is paused before anything else, even when the mutex below is busy.
                this.playMoviePanel.Pause();

                // WaitOne with a zero timeout does not wait. When the mutex cannot be taken at
                // once, a warning is shown and the method returns without releasing it.
                if (!mutex.WaitOne(0, false))
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.MessageBoxSettingMutex, CommonConst.APP_TITLE), Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                try
                {
                    // カードとローカル同時読み込み不可になってます
                    using (SportsDriveRecorder.Dialogs.ViewerSettingDialog dialog = new SportsDriveRecorder.Dialogs.ViewerSettingDialog())
                    {
                        // The dialog starts from the form's current setting values.
                        dialog.Language = this.settingLanguage;
                        dialog.DateFormat = this.settingDateFormat;
                        dialog.TimeZone = this.settingTimeZone;
                        dialog.SummerTime = this.settingSummerTime;
                        dialog.SpeedMeter = this.settingSpeedMeter;
                        dialog.Location = this.btnOpenFile.PointToScreen(new Point(0, 0));
                        dialog.MainForm = this;
                        DialogResult dialogResult = dialog.ShowDialog(this);
                        // The dispViewerSettings flag is cleared once the dialog has been shown,
                        // whatever its result.
                        if (Properties.Settings.Default.dispViewerSettings)
                        {
                            Properties.Settings.Default.dispViewerSettings = false;
                        }
                        // Both OK and Ignore copy the dialog's values back into the form. Only OK
                        // also sets isRestart and closes the form.
                        if (dialogResult == DialogResult.OK || dialogResult == DialogResult.Ignore)
                        {
                            settingLanguage = dialog.Language;
                            settingDateFormat = dialog.DateFormat;
                            settingTimeZone = dialog.TimeZone;
                            settingSummerTime = dialog.SummerTime;
                            settingSpeedMeter = dialog.SpeedMeter;
                            if (dialogResult == DialogResult.OK)
                            {
                                isRestart = true;
                                this.Close();
                            }
                        }
                    }
                }
                finally
                {
                    // The mutex is released only on the path that acquired it, including when the
                    // dialog throws.
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and their message is shown to the user as a warning.
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Only WM_WTSSESSION_CHANGE messages are inspected here, and every message is still
            // passed on to base.WndProc.
            if (m.Msg == WM_WTSSESSION_CHANGE)
            {//-------RDP感知処理
                switch (m.WParam.ToInt32())
                {
                    case 0x7:   // WTS_SESSION_LOCK
                        break;
                    case 0x8:   // WTS_SESSION_UNLOCK
                        // On unlock, an open full-screen dialog is disposed and its reference
                        // cleared.
                        if (dialogFullscreen != null)
                        {
                            dialogFullscreen.Dispose();
                            dialogFullscreen = null;
                        }
                        // If something was loaded outside the initial display mode, the player,
                        // charts, meters and GPS icon are reset, and the user is told to choose
                        // the data again.
                        if (dispMode != CommonConst.DispMode.Init && this.playMoviePanel.CurrentPictureData != null)
                        {
                            this.playMoviePanel.ClearContents(false);
                            this.lineChart.SetContents(null);
                            this.circleChart.SetContents(null);
                            this.sMeterAnalog.ClearContents();
                            this.sMeterDigital.ClearContents();
                            this.pctGps.Image = SportsDriveRecorder.Properties.Resources.parts_gps_off;
                            MessageBox.Show(this, "データが一時的に読み込めない状態となっていたため、再生を停止しました。" +
                                "他のトリップ/チャプター/イベントを選択してください。" + 
                                "ファイル選択の場合は、ファイルを再読み込みしてください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                        }
                        break;
                    // Remote control only writes a console line, and lock does nothing.
                    case 0x9:   // WTS_SESSION_REMOTE_CONTROL
                        Console.WriteLine("PCがRDP制御されました");
                        break;
                }
            }
            base.WndProc(ref m);
        }

        private void dgvSurveillance_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvEvent_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components. They are disposed only on an
            // explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
