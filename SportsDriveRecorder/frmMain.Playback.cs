/*
 * Wires the main form's playback controls to playMoviePanel and to the dialogs around it: frame
 * selection, zoom, snapshot export, KMZ route export, the stopwatch, full-screen display, map
 * marker clicks and trip-to-trip navigation. A typical path runs from a button click or a panel
 * event into playMoviePanel, the settings store or a dialog. The result then flows back through
 * UpdateTopButtons, UpdateGraphs and UpdateDateTimeLabel so the buttons, graphs and labels match
 * the panel. Handlers that change grid selections save isLoading, set it to true and restore the
 * saved value in finally, so a nested call keeps an outer true. Many handlers catch every
 * exception, log it and show its message in a warning box rather than letting it leave the UI
 * event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;

using SportsDriveRecorder.Properties;
using WebMapControl;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using DataLibrary;
using CommonConst = SportsDriveRecorder.Const.CommonConst;
using DataLibrary.Db.Types;
using DataLibrary.Pictures.Types;
using DataLibrary.Util;

namespace SportsDriveRecorder
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class frmMain : Form
    {
        #region フレームを選択するかどうかのボタンが変更された時の処理

        /// <summary>
        /// フレームを選択するかどうかのボタンが変更された時の処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnCut_CheckedChanged(object sender, EventArgs e)
        {
            // The click is not trusted for the button state; playMoviePanel.SelectFrame decides
            // whether the cut button is shown as checked.
            try
            {
                // Copying the panel state back into the button makes the button follow the panel.
                // If the click toggled it to a different value, this assignment flips it back and
                // the handler runs once more with matching values.
                btnCut.Checked = playMoviePanel.SelectFrame;
                //日時表示更新
                UpdateDateTimeLabel();
                //ボタン状態更新
                UpdateTopButtons();
            }
            catch (Exception ex)
            {
                // Shared error pattern: log the method name and message as a warning, log the full
                // exception at debug level, then show only the message to the user with OK as the
                // default button.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion フレームを選択するかどうかのボタンが変更された時の処理

        #region スナップショットボタンがクリックされたときの処理

        /// <summary>
        /// スナップショットボタンがクリックされたときの処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnSnapShot_Click(object sender, EventArgs e)
        {
            // The outer try covers opening the dialog and copying settings. The inner try around
            // SavePictureCapture gives a save failure its own message and exit path.
            try
            {
                // Pausing first keeps the frame that SavePictureCapture captures from moving on
                // while the dialog is open.
                playMoviePanel.Pause();

                // The current picture's video decides two things: whether the dialog opens in
                // cut-video form, and whether the checkbox choices are written back to the
                // settings.
                VideoInfo video = playMoviePanel.CurrentPictureData.Video;

                // エクスポートダイアログ表示
                using (ExportPictureDialog dialog = new ExportPictureDialog(dispMode, video.IsCutVideo))
                {
                    // ダイアログを開く
                    dialog.PathExport = Settings.Default.pathDirSnapShot;

                    // The four overlay checkboxes start from the last choices stored in the
                    // application settings.
                    dialog.ChkDatetime = Settings.Default.expDlgDatetime;
                    dialog.ChkSpeed = Settings.Default.expDlgSpeed;
                    dialog.ChkAcceleration = Settings.Default.expDlgAcceleration;
                    dialog.ChkPoint = Settings.Default.expDlgPoint;
                    // Anchors the dialog at the top-left corner of the snapshot button, in screen
                    // coordinates.
                    dialog.Location = btnSnapShot.PointToScreen(new Point(0, 0));

                    // ダイアログを開く
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // アプリケーションの設定を保存
                        if (!video.IsCutVideo)
                        {
                            // Checkbox choices are remembered only for non-cut videos, so choices
                            // made while exporting a cut video leave the stored defaults as they
                            // were.
                            Settings.Default.expDlgDatetime = dialog.ChkDatetime;
                            Settings.Default.expDlgSpeed = dialog.ChkSpeed;
                            Settings.Default.expDlgAcceleration = dialog.ChkAcceleration;
                            Settings.Default.expDlgPoint = dialog.ChkPoint;
                        }

                        // The export folder is stored before the save is tried, so it is
                        // remembered even when the save then fails.
                        Settings.Default.pathDirSnapShot = dialog.PathExport;
                        // SavePictureCapture takes the folder and the four overlay flags straight
                        // from the dialog, whatever kind of video is shown.
                        try
                        {
                            // 静止画保存
                            SavePictureCapture(dialog.PathExport,
                                            dialog.ChkDatetime,
                                            dialog.ChkSpeed,
                                            dialog.ChkAcceleration,
                                            dialog.ChkPoint);
                        }
                        catch (Exception exceptionSave)
                        {
                            // A failed save logs the exception but shows a fixed failure message
                            // instead of the exception text.
                            Loggers log = new Loggers();
                            log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, exceptionSave.Message));
                            log.Debug(exceptionSave);
                            MessageBox.Show(Resources.MessageBoxFailedToSave, Resources.MessageBoxWarning,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            // Returning here skips the success message below. The using block
                            // still disposes the dialog on the way out.
                            return;
                        }

                        // メッセージボックス表示
                        MessageBox.Show(Resources.MessageBoxSave, Resources.MessageBoxInformation,
                                                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from reading the current video or opening the dialog end here. The
                // snapshot is not taken in that case.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion スナップショットボタンがクリックされたときの処理

        #region ズームボタンがクリックされたときの処理

        /// <summary>
        /// ズームボタンがクリックされたときの処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnZoom_Click(object sender, EventArgs e)
        {
            // The zoom button only reveals the combo box, focuses it and opens its list. The scale
            // itself changes in cmbZoom_SelectedIndexChanged.
            cmbZoom.Visible = true;
            cmbZoom.Select();
            // Opening the list at once lets a single click on the button go straight to choosing a
            // scale.
            cmbZoom.DroppedDown = true;
        }

        /// <summary>
        /// ズームボタンの状態が変更された時の処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnZoom_CheckedChanged(object sender, EventArgs e)
        {
            // Like the cut button, the zoom button shows playMoviePanel.IsZoom() rather than its
            // own toggled value.
            btnZoom.Checked = playMoviePanel.IsZoom();
            // Refreshes the top buttons after the zoom flag is synced.
            UpdateTopButtons();
        }
        #endregion ズームボタンがクリックされたときの処理

        #region オーナードロー

        /// <summary>
        /// オーナードロー
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void cmbZoom_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The list item is drawn as a button image with white text laid over it, instead of
            // the default combo rendering.
            Image image = Resources.button_zoom_default;
            // A highlighted item (mouse-over or keyboard focus in the open list) uses the
            // pressed-button image.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                image = Resources.button_zoom_click_default;
            }
            else
            {
                image = Resources.button_zoom_default;
            }

            // futoukan is created here and disposed at the end of the method. Text is left-aligned
            // and vertically centred inside the item bounds.
            StringFormat futoukan = new StringFormat();

            futoukan.Alignment = StringAlignment.Near;
            futoukan.LineAlignment = StringAlignment.Center;

            // Item 0 is drawn at 7 points; items 1 to 4 keep 14.25 points. Any other index, such
            // as -1 when nothing is selected, falls through the switch and draws TEXT_ZOOM_10 at
            // 14.25 points.
            float fontSize = 14.25F;
            string text = Resources.TEXT_ZOOM_10;
            // The label comes only from the item's position, not from the bound value. Reordering
            // the combo items therefore changes which label each scale shows.
            switch (e.Index)
            {
            case 0:
                fontSize = 7F;
                text = Resources.TEXT_ZOOM_10;
                break;
            case 1:
                text = Resources.TEXT_ZOOM_20;
                break;
            case 2:
                text = Resources.TEXT_ZOOM_30;
                break;
            case 3:
                text = Resources.TEXT_ZOOM_40;
                break;
            case 4:
                text = Resources.TEXT_ZOOM_50;
                break;
            }
            // The whole source image is stretched to the item bounds, so the image's pixel size
            // does not have to match the item height.
            e.Graphics.DrawImage(image, e.Bounds, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
            // The font is rebuilt on every draw and disposed by the using block.
            using (Font font = new Font("ＭＳ ゴシック", fontSize, FontStyle.Bold))
            {
                e.Graphics.DrawString(text, font, Brushes.White, e.Bounds, futoukan);
            }
            // futoukan is disposed only if drawing did not throw.
            futoukan.Dispose();
        }
        #endregion オーナードロー

        #region コンボボックスの選択内容が変更された時の処理

        /// <summary>
        /// コンボボックスの選択内容が変更された時の処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void cmbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads the chosen scale and hands it to playMoviePanel; item 0's value ends up here
            // too when playMoviePanel_ChangeZoomState resets the index.
            try
            {
                // While ValueMember has not been set yet, SelectedValue is not the bound scale.
                // The handler therefore skips the events raised while the list is being filled.
                if (cmbZoom.ValueMember == string.Empty)
                {
                    // 初期化時は無視
                    return;
                }

                // ズーム倍率取得
                double scale = (double)cmbZoom.SelectedValue;

                // The unboxing cast to double throws if SelectedValue is not a boxed double; the
                // catch below reports that. A value of exactly 1 resets the zoom instead of
                // passing 1 to ChangeScale.
                if (scale == 1)
                {
                    // ズーム倍率が1の場合はズーム解除
                    playMoviePanel.ResetScale();
                }
                else
                {
                    // ズーム倍率設定更新
                    playMoviePanel.ChangeScale(scale);
                }
            }
            catch (Exception ex)
            {
                // An invalid or missing scale value ends here, and the panel keeps its previous
                // zoom.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion コンボボックスの選択内容が変更された時の処理

        #region ドロップダウンリストが閉じられた時の処理

        /// <summary>
        /// ドロップダウンリストが閉じられた時の処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void cmbZoom_DropDownClosed(object sender, EventArgs e)
        {
            // ドロップダウンリストが閉じられるときにフォーカスを持っているときは
            // フォーカスを持たなくなるタイミングでボタンを表示する。
            if (cmbZoom.Visible && cmbZoom.Focused)
            {
                // The combo box is hidden only if it still has focus when the list closes.
                // Otherwise cmbZoom_Leave has already hidden it, or will when focus moves.
                cmbZoom.Visible = false;
                // Giving focus back to the zoom button leaves the button in the combo box's place.
                btnZoom.Select();
            }
        }

        /// <summary>
        /// フォーカスが変わった時の処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void cmbZoom_Leave(object sender, EventArgs e)
        {
            // フォーカスを失った時
            cmbZoom.Visible = false;
            // Whatever takes focus away, the combo box is hidden and the zoom button comes back.
            // Selecting it moves focus to the zoom button, not to the control that took focus.
            btnZoom.Select();
        }
        #endregion ドロップダウンリストが閉じられた時の処理

        #region ストップウォッチボタンが変更された時の処理

        /// <summary>
        /// ストップウォッチボタンが変更された時の処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnStopWatch_CheckedChanged(object sender, EventArgs e)
        {
            // The button state drives the dialog; stopWatchDialog_VisibleChanged drives the button
            // back. Each side stops once the values agree.
            try
            {
                // Checked means the stopwatch should be on screen.
                if (btnStopWatch.Checked)
                {
                    // If the dialog is already visible it is not shown again, only focused below.
                    if (!stopWatchDialog.Visible)
                    {
                        // The starting position is set only before the first load. Later shows
                        // keep wherever the user left the dialog.
                        if (!stopWatchDialog.IsLoaded)
                        {
                            // Places the dialog at the inner top-left of pnlRight, just inside its
                            // padding, in screen coordinates.
                            stopWatchDialog.Location = pnlRight.PointToScreen(new Point(pnlRight.Padding.Left, pnlRight.Padding.Top));
                        }
                        // ストップウォッチ画面表示
                        stopWatchDialog.Show(this);
                    }
                    // Select also runs when the dialog was already visible, so clicking the button
                    // brings it forward.
                    stopWatchDialog.Select();
                }
                else
                {
                    // The dialog is hidden, not closed, so it can be reused with its position and
                    // state.
                    stopWatchDialog.Hide();
                }
            }
            catch (Exception ex)
            {
                // A failure to show or hide the dialog is reported here; the button may then not
                // match the dialog's visibility.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// ストップウォッチが表示または非表示となるとき
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void stopWatchDialog_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the dialog by any other means unchecks the button. That re-enters
            // btnStopWatch_CheckedChanged, which calls Hide on the already hidden dialog.
            btnStopWatch.Checked = stopWatchDialog.Visible;
        }

        #endregion ストップウォッチボタンが変更された時の処理

        #region グーグルアースボタンがクリックされたときの処理

        /// <summary>
        /// グーグルアースボタンがクリックされたときの処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnGoogleEarth_Click(object sender, EventArgs e)
        {
            // Exports the route of what is playing as a .kmz file and, if the user agrees, opens
            // that file.
            try
            {
                // Pausing fixes the playback position while the save dialog is open.
                playMoviePanel.Pause();

                // Nothing is exported while the panel is in the Stop state.
                if (playMoviePanel.PlayStatus != CommonConst.PlayStatus.Stop)
                {
                    // 保存ファイル名
                    string initialDirectory = string.Empty;
                    string fileName = string.Empty;

                    // The setting holds the full path of the last file saved. FileUtil.GetFileName
                    // splits it into the folder and file name that seed the dialog.
                    FileUtil.GetFileName(Settings.Default.pathDirGoogleEarth, out initialDirectory, out fileName);

                    // If the remembered folder no longer exists, the dialog falls back to
                    // CommonConst.DIR_PATH_GOOGLEEARTH.
                    saveFileDialog.InitialDirectory = Directory.Exists(initialDirectory) ? initialDirectory : CommonConst.DIR_PATH_GOOGLEEARTH;
                    // The file name starts empty, so only the folder is remembered, not the
                    // previous name.
                    saveFileDialog.FileName = string.Empty;

                    // 保存ファイルダイアログを開く
                    if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // 保存されたフォルダをパレットから参照できるようにする。
                        Settings.Default.pathDirGoogleEarth = saveFileDialog.FileName;

                        // KmlUtilが書き出す.kmzのファイル名
                        string sSaveFileName = Path.ChangeExtension(saveFileDialog.FileName, ".kmz");

                        // The export range depends on the play type. Event and surveillance
                        // playback export only the clip of the selected row; other types export
                        // the panel's whole chapter list.
                        if(playMoviePanel.PlayType == SportsDriveRecorder.Const.CommonConst.PlayType.Event)
                        {
                            // The MoveProtectInfo comes from the data row bound to the grid's
                            // current row, so the grid selection must match what is playing. With
                            // no current row, CurrentRow is null and the exception ends in the
                            // catch below.
                            MoveProtectInfo moveProtectInfo = (MoveProtectInfo)((DataRowView)dgvEvent.Rows[dgvEvent.CurrentRow.Index].DataBoundItem).Row[colEventMoveProtectInfo];
                            // GetEventChapter supplies the chapters and the start and end
                            // positions that limit the export. eventSumTimeSpan is not used here.
                            cardData.GetEventChapter(moveProtectInfo, out List<ChapterData> allMonitorChapterDataList, out int eventSumTimeSpan, out int startSumTimeSpan, out int endSumTimeSpan);

                            // This overload takes the start and end positions and the
                            // MoveProtectInfo together with the chapter list.
                            KmlUtil.ExportKmz(allMonitorChapterDataList, startSumTimeSpan, endSumTimeSpan, moveProtectInfo, sSaveFileName);
                        }
                        else if(playMoviePanel.PlayType == CommonConst.PlayType.Surveillance)
                        {
                            // Same lookup as the event branch, but in the surveillance grid and
                            // its own column.
                            MoveProtectInfo moveProtectInfo = (MoveProtectInfo)((DataRowView)dgvSurveillance.Rows[dgvSurveillance.CurrentRow.Index].DataBoundItem).Row[colSurveillanceMoveProtectInfo];
                            // GetSurveillanceChapter fills the same outputs for surveillance
                            // clips.
                            cardData.GetSurveillanceChapter(moveProtectInfo, out List<ChapterData> allMonitorChapterDataList, out int eventSumTimeSpan, out int startSumTimeSpan, out int endSumTimeSpan);

                            // The surveillance clip is exported the same way as the event clip,
                            // within its start and end positions.
                            KmlUtil.ExportKmz(allMonitorChapterDataList, startSumTimeSpan, endSumTimeSpan, moveProtectInfo, sSaveFileName);
                        }
                        else
                        {
                            // KMLを作成する。
                            KmlUtil.ExportKmz(playMoviePanel.ChapterDataList, sSaveFileName);
                        }

                        // メッセージボックス表示
                        if (MessageBox.Show(Resources.MessageBoxQuestionGE,
                                            Resources.MessageBoxQuestionTilteGE,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {

                            // Yesボタンが押されたら、GoogleEarthを起動する
                            FileUtil.CreateProcess(sSaveFileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the row lookup, the chapter query or writing the file are reported
                // here, and the success question is not shown.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion グーグルアースボタンがクリックされたときの処理

        #region 地図上の内容がクリックされた時の処理

        // 地図の内容がクリックされた時のイベント
        private void webMapControl_MarkerClick(object sender, MapEventArgs e)
        {
            // The previous isLoading value is kept so that finally restores it, even after the
            // early return below. This keeps an outer caller's true in place.
            bool flagSave = isLoading;

            // イベントの抑制
            isLoading = true;

            // The marker type picks which grid is driven: NORMAL markers go to the trip and
            // chapter grids, EVENT to the event grid and SURVEILLANCE to the surveillance grid.
            try
            {
                // Trip and chapter indexes from the map are checked against the grids before use,
                // because the map may refer to rows that are not there.
                if (e.Marker == MarkerType.NORMAL)
                {
                    // カラートリップの場合

                    if ((e.TripIndex >= 0) && (e.TripIndex < dgvRec.Rows.Count))
                    {
                        // シングルアラウンドビュー再生中かつ再生対象のデータ選択中の場合
                        if ((playMoviePanel.PlayType == CommonConst.PlayType.Movie) && (playMoviePanel.ChapterDataList.Count > 0 && dgvRec.Rows[e.TripIndex].Selected == true))
                        {
                            // チャプターリストが選択された走行の内容と同じ時は地図の内容に選択を合わせるだけにする。
                            if ((e.ChapterIndex >= 0) && (e.ChapterIndex < dgvChapter.Rows.Count))
                            {
                                // When the clicked trip is already the one playing as a movie,
                                // only the chapter is passed to notifyTabInfo. The trip is not
                                // selected again, so playback is not reloaded.
                                notifyTabInfo("C", e.ChapterIndex);
                            }
                        }
                        else
                        {
                            // 走行行選択変更
                            if (!ChangeRecSelectRow(e.TripIndex, e.ChapterIndex))
                            {
                                // If the trip selection fails, the handler leaves without
                                // switching tabs. The finally block still restores isLoading.
                                return;
                            }
                        }

                        // The chapter tab is shown after either path, including when the chapter
                        // index was out of range.
                        tabControl.SelectedTab = tabChapter;

                    }
                }
                else if (e.Marker == MarkerType.EVENT)
                {
                    // 警告地点イベント走行の場合

                    if ((e.EventIndex >= 0) && (e.EventIndex < dgvEvent.Rows.Count))
                    {
                        // イベント走行行選択変更
                        if (ChangeEventSelectRow(e.EventIndex))
                        {
                            // The event tab is shown only when ChangeEventSelectRow reports
                            // success.
                            tabControl.SelectedTab = tabEvent;
                        }
                    }
                }
                else if (e.Marker == MarkerType.SURVEILLANCE)
                {
                    // セキュリティ走行の場合

                    if ((e.EventIndex >= 0) && (e.EventIndex < dgvSurveillance.Rows.Count))
                    {
                        // セキュリティ走行行選択変更
                        if (ChangeSurveillanceSelectRow(e.EventIndex))
                        {
                            // The surveillance tab is shown only when ChangeSurveillanceSelectRow
                            // reports success.
                            tabControl.SelectedTab = tabSurveillance;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If the selection change throws, the tab is not switched and isLoading is still
                // restored in finally.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // イベントの抑制を戻す。
                isLoading = flagSave;
            }
        }
        #endregion 地図上の内容がクリックされた時の処理

        #region ズーム状態が変わったときの処理

        /// <summary>
        /// ズーム状態が変わったときの処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void playMoviePanel_ChangeZoomState(object sender, EventArgs e)
        {
            // ズームボタンをPlayMovieDisplayのズーム状態に合わせる。
            btnZoom.Checked = playMoviePanel.IsZoom();

            // When zoom ends, index 0 is selected again. This raises cmbZoom_SelectedIndexChanged,
            // which applies item 0's value: ResetScale if it is 1, otherwise ChangeScale with it.
            if (!playMoviePanel.IsZoom())
            {
                // ズーム倍率を「10%」にする。
                cmbZoom.SelectedIndex = 0;
            }

            // Runs after both the zoom button and the combo box have been synced.
            UpdateTopButtons();
        }
        #endregion ズーム状態が変わったときの処理

        #region 再生状態が変わったときの処理

        /// <summary>
        /// 再生状態が変わったときの処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void playMoviePanel_ChangePlayState(object sender, EventArgs e)
        {
            // Play and pause changes refresh the buttons first, then the map and graphs.
            try
            {
                // 再生ボタンを更新
                UpdateTopButtons();

                // 地図の位置表示関係を更新
                if (playMoviePanel.PlayStatus == CommonConst.PlayStatus.Play)
                {
                    // UpdateGraphs is told whether playback is running. Every other state,
                    // including pause and stop, passes false.
                    UpdateGraphs(true);
                }
                else
                {
                    // 停止中は該当位置表示
                    UpdateGraphs(false);
                }
            }
            catch (Exception ex)
            {
                // Errors while redrawing the graphs are reported here; the button update above has
                // already run.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion 再生状態が変わったときの処理

        #region フルスクリーンボタンがクリックされたときの処理

        /// <summary>
        /// フルスクリーンボタンがクリックされたときの処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnFullScreen_Click(object sender, EventArgs e)
        {
            // A second click while full screen is shown closes it instead of opening it again.
            // dialogFullscreen is non-null exactly while the dialog exists.
            try
            {
                // データが無い場合はフルスクリーン処理を行わない
                if (playMoviePanel.PlayStatus != CommonConst.PlayStatus.NotReady)
                {
                    // ズーム解除
                    playMoviePanel.ResetScale();

                    // A null dialog means full screen is off, so a new dialog is created each time
                    // it is entered.
                    if (dialogFullscreen == null)
                    {
                        dialogFullscreen = new FullscreenDialog();
                        // The handlers are attached before ShowDialog, because Load and Shown fire
                        // during that call.
                        dialogFullscreen.Load += new EventHandler(dialogFullscreen_Load);
                        dialogFullscreen.Shown += new EventHandler(dialogFullscreen_Shown);
                        dialogFullscreen.FormClosing += new FormClosingEventHandler(dialogFullscreen_FormClosing);
                        dialogFullscreen.FormClosed += new FormClosedEventHandler(dialogFullscreen_FormClosed);
                        // ShowDialog is modal and returns only after the dialog closes. The setup
                        // on show and the restore on close live in the Shown and FormClosed
                        // handlers.
                        dialogFullscreen.ShowDialog(this);
                    }
                    else
                    {
                        // フルスクリーンダイアログを閉じる
                        dialogFullscreen.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while building or showing the dialog is reported here.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// フルスクリーンボタンの状態が変更される前の処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnFullScreen_Paint(object sender, PaintEventArgs e)
        {
            // Painting is used as the point to correct the check state, because this handler runs
            // on every repaint of the button.
            try
            {
                // フルスクリーンダイアログがnullの場合は、フルスクリーンボタンを消灯する。
                // フルスクリーンボタンを押下され「×」クリックで画面を閉じた場合にフルスクリーンボタンが点灯する。
                if (dialogFullscreen == null)
                {
                    // Without a full-screen dialog the button is forced unchecked. This also
                    // covers a toggle left checked when the dialog was closed by other means.
                    btnFullScreen.Checked = false;
                }
            }
            catch (Exception ex)
            {
                // Errors while correcting the check state are reported here.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// フルスクリーンボタンの状態が変更されたとき
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void btnFullScreen_EnabledChanged(object sender, EventArgs e)
        {
            // While full screen is shown, the button is switched back on whenever something
            // disables it (UpdateTopButtons, for example), so full screen can still be left.
            if (dialogFullscreen != null)
            {
                // フルスクリーンの場合は、フルスクリーンボタンを有効にしておく。
                btnFullScreen.Enabled = true;
            }
        }

        /// <summary>
        /// フルスクリーンダイアログ Load時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void dialogFullscreen_Load(object sender, EventArgs e)
        {
            // The dialog takes the main form's colours before it is first drawn.
            dialogFullscreen.BackColor = this.BackColor;
            dialogFullscreen.ForeColor = this.ForeColor;
        }

        /// <summary>
        /// フルスクリーンダイアログ  (表示イベント発生時) 処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void dialogFullscreen_Shown(object sender, EventArgs e)
        {
            // 動画表示を育ていにコントロールをフルスクリーンダイアログに移す
            pnlPlayMoviePanel.Parent = dialogFullscreen;

            // フルスクリーン表示ダイアログの終了ボタンを指定する
            dialogFullscreen.CancelButton = btnFullScreen;

            // フルスクリーンボタン選択状態にする
            btnFullScreen.Select();

            // 動画のTooltip表示用コントロールを指定する
            dialogFullscreen.toolTip.SetToolTip(btnFullScreen, Resources.TOOLTIP_FULLSCREEN_CLOSE);
            // The panel shows its tooltips through the dialog's ToolTip while it is hosted there;
            // dialogFullscreen_FormClosed sets this back to null.
            playMoviePanel.OtherTooltip = dialogFullscreen.toolTip;
        }

        /// <summary>
        /// フルスクリーンダイアログ FormClosing時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void dialogFullscreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ユーザが画面を閉じた場合のみ遷移する。
            // 上位画面のCloseでフルスクリーンを終了しない。
            if (!isFullscreenClosing)
            {
                // Closing goes ahead only while isFullscreenClosing is true. In every other case
                // the close is cancelled and the dialog stays open.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// フルスクリーンダイアログ FormClosed時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void dialogFullscreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 動画をパネルに再表示
            pnlCenter.Controls.Add(pnlPlayMoviePanel);

            // 一番上に上がり過ぎないように再描画
            // (既に子の pnlBottom を Add しても Mono は順序を変えないので、後ろへ送る)
            pnlBottom.SendToBack();

            // Tooltipを元に戻す
            playMoviePanel.OtherTooltip = null;

            // フルスクリーンボタン選択状態にする
            btnFullScreen.Select();

            // The dialog is disposed, not reused, after pnlPlayMoviePanel has been moved back.
            // Disposing first would also dispose the panel it still contained.
            dialogFullscreen.Dispose();
            // Setting the field to null turns full screen off for btnFullScreen_Click,
            // btnFullScreen_Paint, btnFullScreen_EnabledChanged and
            // playMoviePanel_ClickPlayMoveArea.
            dialogFullscreen = null;

            //状態更新
            UpdateTopButtons();

            // The main form is shown again after the dialog is gone.
            Show();
        }
        #endregion フルスクリーンボタンがクリックされたときの処理

        #region プレイムービーパネルがクリックされたとき

        /// <summary>
        /// プレイムービーパネルがクリックされたとき
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void playMoviePanel_ClickPlayMoveArea(object sender, EventArgs e)
        {
            // A click in the movie area leaves full screen. Outside full screen it does nothing.
            if (dialogFullscreen != null)
            {
                // フルスクリーンダイアログが表示中の場合は、終了する
                dialogFullscreen.Close();
            }
        }
        #endregion プレイムービーパネルがクリックされたとき

        #region 再生フレームの値が切り替わったとき

        /// <summary>
        /// 再生フレームの値が切り替わったとき
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void playMoviePanel_ValueChanged(object sender, EventArgs e)
        {
            // Runs on every frame change, during playback or not, so it keeps the graphs, the date
            // label and the stopwatch time on the current frame.
            try
            {
                // 再生中
                if (playMoviePanel.PlayStatus == CommonConst.PlayStatus.Play)
                {
                    // The flag tells UpdateGraphs whether playback is running, as in
                    // playMoviePanel_ChangePlayState.
                    UpdateGraphs(true);
                }
                else
                {
                    // 再生中以外は再描画
                    UpdateGraphs(false);
                }

                // 日時表示更新
                UpdateDateTimeLabel();

                // ストップウォッチ表示更新
                stopWatchDialog.CurrentSumFrameTimeSpan = playMoviePanel.Value;
            }
            catch (Exception ex)
            {
                // A failure here happens once per frame change, so a steady failure can show
                // repeated warnings during playback.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion 再生フレームの値が切り替わったとき

        #region ユーザが値を変更したとき

        /// <summary>
        /// ユーザが値を変更したとき
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void playMoviePanel_UserValueChanged(object sender, EventArgs e)
        {
            // A position set by the user always redraws with false, even during playback, unlike
            // playMoviePanel_ValueChanged.
            try
            {
                // イベントによる再表示
                UpdateGraphs(false);

                // 日時表示更新
                UpdateDateTimeLabel();

                // ストップウォッチ表示更新
                stopWatchDialog.CurrentSumFrameTimeSpan = playMoviePanel.Value;
            }
            catch (Exception ex)
            {
                // Errors from redrawing after a user seek are reported here.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion ユーザが値を変更したとき

        #region 画像の加工方法を変更して欲しいとのイベント

        /// <summary>
        /// 画像の加工方法を変更して欲しいとのイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void playMoviePanel_IndexChanged(object sender, EventArgs e)
        {
            // Runs when the panel moves to another picture or chapter. It saves isLoading and
            // raises it so the grid selection changes below are suppressed.
            bool flagSave = isLoading;

            // イベントの抑制
            isLoading = true;

            // 画像位置を初期化
            playMoviePanel.ResetScale();

            // ResetScale above runs outside this try, so an exception from it leaves this handler
            // directly, without the warning box.
            try
            {
                ////// タイトル更新
                UpdateFormTitle();

                ////// 地図表示更新
                if (webMapControl.CurrentMapState == MapState.None)
                {
                    // The map is reloaded only when it has no state yet, not on every index
                    // change.
                    webMapControl.Reload();
                }

                //// 再生中かどうかで画面を切り替える
                if (playMoviePanel.PlayStatus != CommonConst.PlayStatus.NotReady)
                {
                    //// オール or カメラモードかどうかで表示を制御
                    if (playMoviePanel.CurrentPictureData.Video.TerminalType == TerminalType.AllInOne)
                    {
                        // AllInOne terminals use the AllInOne display mode; every other terminal
                        // type uses Separate.
                        dispMode = CommonConst.DispMode.AllInOne;
                    }
                    else
                    {
                        dispMode = CommonConst.DispMode.Separate;
                    }
                    // The display mode is applied at once, so the layout matches the new picture's
                    // terminal type.
                    UpdateDispMode();

                    // 表示形態を変更
                    if (playMoviePanel.PlayType == CommonConst.PlayType.Movie)
                    {
                        // During movie playback the chapter grid follows the panel's current
                        // index.
                        int index = playMoviePanel.CurrentIndex;
                        // 表示位置に移動
                        if(dgvChapter.Rows.Count > index)
                        {
                            // Nothing is done when the index is past the last row or the row is
                            // already selected, so no extra selection events are raised.
                            if (!dgvChapter.Rows[index].Selected)
                            {
                                // The current cell is moved before the row is selected, so the
                                // grid's current row and its selected row end up the same.
                                dgvChapter.CurrentCell = dgvChapter.Rows[index].Cells[0];
                                dgvChapter.Rows[index].Selected = true;
                                // Refresh repaints the grid immediately so the new selection shows
                                // while playback continues.
                                dgvChapter.Refresh();
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                // The chapter row count and the current index are logged because a mismatch
                // between them is what the bounds check above guards against.
                log.Debug("dgvChapter.Rows.Count=" + dgvChapter.Rows.Count.ToString() + ", playMoviePanel.CurrentIndex" + playMoviePanel.CurrentIndex.ToString());
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // イベントの抑制を戻す。
                isLoading = flagSave;
            }
        }

        #endregion 画像の加工方法を変更して欲しいとのイベント

        #region 次の走行を再生して欲しいとのイベント

        /// <summary>
        /// 次の走行を再生して欲しいとのイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void playMoviePanel_NextTrip(object sender, EventArgs e)
        {
            // Moves the selection one row down in the grid of the current play type. The selection
            // handler for that grid then loads the next item.
            bool flagSave = isLoading;

            // イベントの抑制
            isLoading = true;

            // The three branches are alike: each needs a current row and does nothing when that
            // row is the last one.
            try
            {
                // Event and surveillance playback step through their own grids; every other play
                // type steps through the trip grid.
                if (playMoviePanel.PlayType == CommonConst.PlayType.Event)
                {
                    // 警告地点イベント動画一覧の場合

                    // イベント選択行が終了行より前にある場合
                    if (dgvEvent.CurrentRow.Index < dgvEvent.Rows.Count - 1)
                    {
                        // 選択変更前の行を保存する
                        dgvEvent.BeforeRowIndex = dgvEvent.CurrentRow.Index;

                        // 選択行を一つ下の行にする
                        ChangeEventSelectRow(dgvEvent.CurrentRow.Index + 1);
                    }
                }
                else if (playMoviePanel.PlayType == CommonConst.PlayType.Surveillance)
                {
                    // 警告地点セキュリティの場合

                    // セキュリティ選択行が終了行より前にある場合
                    if (dgvSurveillance.CurrentRow.Index < dgvSurveillance.Rows.Count - 1)
                    {
                        // 選択変更前の行を保存する
                        dgvSurveillance.BeforeRowIndex = dgvSurveillance.CurrentRow.Index;

                        // 選択行を一つ下の行にする
                        ChangeSurveillanceSelectRow(dgvSurveillance.CurrentRow.Index + 1);
                    }
                }
                else
                {
                    // 正走行以外の場合

                    // 走行選択行が終了行より前にある場合
                    if (dgvRec.CurrentRow.Index < dgvRec.Rows.Count - 1)
                    {
                        // 選択変更前の行を保存する
                        dgvRec.BeforeRowIndex = dgvRec.CurrentRow.Index;

                        // 選択行を一つ下の行にする
                        ChangeRecSelectRow(dgvRec.CurrentRow.Index + 1, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                // A null CurrentRow in the grid being stepped would end here, leaving the
                // selection unchanged.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // イベントの抑制を戻す。
                isLoading = flagSave;
            }
        }
        #endregion 次の走行を再生して欲しいとのイベント

        #region 前の走行を再生して欲しいとのイベント

        /// <summary>
        /// 前の走行を再生して欲しいとのイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void playMoviePanel_PrevTrip(object sender, EventArgs e)
        {
            // Mirror of playMoviePanel_NextTrip: it moves one row up and does nothing on the first
            // row.
            bool flagSave = isLoading;

            // イベントの抑制
            isLoading = true;

            // BeforeRowIndex is stored before each move, as in playMoviePanel_NextTrip.
            try
            {
                // Each branch checks Index > 0 so that the row above exists.
                if (playMoviePanel.PlayType == CommonConst.PlayType.Event)
                {
                    // 警告地点イベント動画一覧の場合

                    // イベント選択行が始め行の場合
                    if (dgvEvent.CurrentRow.Index > 0)
                    {
                        // 選択変更前の行を保存する
                        dgvEvent.BeforeRowIndex = dgvEvent.CurrentRow.Index;

                        // 選択行を一つ上の行にする
                        ChangeEventSelectRow(dgvEvent.CurrentRow.Index - 1);
                    }
                }
                else if (playMoviePanel.PlayType == CommonConst.PlayType.Surveillance)
                {
                    // 警告地点セキュリティの場合

                    // セキュリティ行選択が始め行の場合
                    if (dgvSurveillance.CurrentRow.Index > 0)
                    {
                        // 選択変更前の行を保存する
                        dgvSurveillance.BeforeRowIndex = dgvSurveillance.CurrentRow.Index;

                        // 選択行を一つ上の行にする
                        ChangeSurveillanceSelectRow(dgvSurveillance.CurrentRow.Index - 1);
                    }
                }
                else
                {
                    // 正走行以外の場合

                    // 走行選択行が始め行の場合
                    if (dgvRec.CurrentRow.Index > 0)
                    {
                        // 選択変更前の行を保存する
                        dgvRec.BeforeRowIndex = dgvRec.CurrentRow.Index;

                        // 選択行を一つ上の行にする
                        ChangeRecSelectRow(dgvRec.CurrentRow.Index - 1, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the step back are reported here; isLoading is restored in finally.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // イベントの抑制を戻す。
                isLoading = flagSave;
            }
        }
        #endregion 前の走行を再生して欲しいとのイベント

        #region 再生の先頭位置の値に変更があったとき

        /// <summary>
        /// 再生の先頭位置の値に変更があったとき
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void playMoviePanel_ValuePlayFirstChanged(object sender, EventArgs e)
        {
            // Runs when the playback start position changes, for example on a chapter change. Any
            // running stopwatch timing and any frame selection are ended so they do not carry
            // over.
            try
            {
                //章変更のタイミングでストップウォッチ動作中は停止する
                if (stopWatchDialog.Status == SportsDriveRecorder.Dialogs.StopWatchStatus.Start)
                {
                    // The stopwatch is stopped at the panel's current value, so its last reading
                    // matches where playback was.
                    stopWatchDialog.Stop(playMoviePanel.Value);
                }

                // フレームを選択する機能中だった場合は、強制終了する。
                if (playMoviePanel.SelectFrame)
                {
                    // Frame selection is switched off in the panel first, then the cut button is
                    // synced to it.
                    playMoviePanel.SelectFrame = false;
                    // If the button's state changes here, btnCut_CheckedChanged runs and refreshes
                    // the date label and top buttons.
                    btnCut.Checked = playMoviePanel.SelectFrame;
                }

            }
            catch (Exception ex)
            {
                // Errors while stopping the stopwatch or ending frame selection are reported here.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion 再生の先頭位置の値に変更があったとき

        #region 再生走行が変わったとき

        /// <summary>
        /// 再生走行が変わったとき
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void playMoviePanel_PlayMoveNotFound(object sender, EventArgs e)
        {
            // Runs when the panel cannot find the movie to play. The open data is closed before
            // the user is told the file could not be read.
            try
            {
                // DBを一旦クローズする
                CloseFile();
                // The message comes after CloseFile, so the form has already been cleared when it
                // is shown.
                MessageBox.Show(Resources.MessageBoxNotFileRead, Resources.MessageBoxWarning,
                   MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                // A failure while closing the data is reported here instead of the read-failure
                // message.
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                MessageBox.Show(ex.Message, Resources.MessageBoxWarning,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 一覧の選択変更を終えてから一度だけ閉じる(選択変更の中で一覧を消さない)
        /// </summary>
        private void BeginPlayMoveNotFound()
        {
            // BeginInvoke posts the close to the message queue, so it runs after the current
            // selection change has finished. The cardData check skips it if the data was already
            // closed by the time it runs.
            BeginInvoke(new Action(() => { if (cardData != null) playMoviePanel_PlayMoveNotFound(this, System.EventArgs.Empty); }));
        }
        #endregion 再生走行が変わったとき

        #region グラフ表示

        /// <summary>
        /// グラフ描画時、マウス押下中に左ボタンが離されていればMouse Upと同等の処理を行う。
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void lineChart_Paint(object sender, PaintEventArgs e)
        {
            // Covers a press that never got its MouseUp: if the chart thinks the left button is
            // down but the current mouse state says it is not, the release is simulated.
            if (isMouseDown)
            {
                // マウスの左のボタンが押下されていない場合は、Mouse Upの場合と同等にする
                if ((MouseButtons & MouseButtons.Left) != MouseButtons.Left)
                {
                    // 左のマウスボタンが離された場合は、Mouse Upの動作にする
                    lineChart_MouseUp(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                }
            }
        }
        #endregion グラフ表示 
    }
}
