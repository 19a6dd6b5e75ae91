/*
 * Opens, shows and clears recorder data in the main form. OpenFile asks for a source (a PC file, a
 * card folder or a backup folder), closes whatever was open, checks the path and passes it to
 * ReadFile. ReadFile replaces the shared cardData and resets the player, graphs, map and tables,
 * then rebuilds the record, event and surveillance lists and the map markers before selecting the
 * first record. UpdateGraphs, UpdateTopButtons, UpdateDateTimeLabel and UpdateFormTitle refresh
 * the view from the playMoviePanel state. isLoading is held around loading and put back to its
 * earlier value, and isMapZoomAndCenter records whether the map has already been centred and
 * zoomed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using SportsDriveRecorder.Const;
using WebMapControl;
using DataLibrary.Db.Types;
using SportsDriveRecorder.Dialogs;
using DataLibrary.Pictures.Types;
using DataLibrary.MemoryCard;

namespace SportsDriveRecorder
{
    // ************************************************************
    //  クラス   ：フォーム親クラス
    // ************************************************************
    public partial class frmMain : Form
    {
        #region[パブリック関数]

        // ************************************************************
        //  メソッド名：ファイルデータを読み込む
        // ************************************************************
        public bool ReadFile(string filePath)
        {
            // Keep the caller's isLoading value so the finally block restores it rather than
            // forcing false. When OpenFile, which has already set the flag, calls ReadFile, the
            // flag stays true until OpenFile's own finally block runs.
            bool oldLoading = this.isLoading;

            this.isLoading = true;

            try
            {
                // 再生中の場合は読み込みを行わない
                if (this.playMoviePanel.PlayStatus != CommonConst.PlayStatus.Stop && this.playMoviePanel.PlayStatus != CommonConst.PlayStatus.NotReady)
                {
                    // While a movie is playing or paused, loading is refused with false and no
                    // message, and the current cardData is left untouched.
                    return false;
                }

                // The old card data is disposed and replaced before any check runs, so on every
                // later failure path cardData holds the newly read data, not the previous data.
                if (this.cardData != null)
                {
                    this.cardData.Dispose();
                }

                this.cardData = new CardData(filePath);

                // 読み込みファイルが無かった場合
                if (this.cardData.TripList.Count == 0)
                {
                    // An empty TripList means the path gave no trips to read. ReadFile returns
                    // false after the warning and makes no other UI change.
                    MessageBox.Show(Resources.MessageBoxFileNotFound,
                                Resources.MessageBoxWarning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);
                    return false;
                }

                // 読み込みファイルチェック
                if (!this.CheckFileVersion(this.cardData.TripList[0].ChapterDataList[0]))
                {
                    // Only the first chapter of the first trip is version-checked. On failure the
                    // movie panel is cleared with false, the same argument CloseFile uses, before
                    // the warning is shown.
                    this.playMoviePanel.ClearContents(false);
                    MessageBox.Show(Resources.MessageBoxNotFileRead,
                                    Resources.MessageBoxWarning,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button1);
                    return false;
                }

                // 記録タブ選択
                this.tabControl.SelectedTab = this.tabRec;

                // 標準ズーム・地図センターの保存
                if (this.isMapZoomAndCenter == true)
                {
                    // When a zoom and centre were applied for the previous file, the map's current
                    // centre and zoom are saved as the new defaults. The flag is then reset so the
                    // new file's first located point re-centres the map. If a getter returns null,
                    // the ?. operator stores null in that setting.
                    Settings.Default.iniMapCenterLat = this.webMapControl.GetCenterLat()?.ToString();
                    Settings.Default.iniMapCenterLng = this.webMapControl.GetCenterLng()?.ToString();
                    Settings.Default.iniMapZoom = this.webMapControl.GetZoom()?.ToString();
                    this.isMapZoomAndCenter = false;
                }

                // Range cut mode is switched off before the player is cleared, so no selection
                // carries over to the new file.
                this.btnCut.Checked = false;

                // 動画を初期化
                this.playMoviePanel.ClearContents();

                // グラフをクリアする
                this.UpdateGraphs(false);

                // 現在の時刻表示をクリアする
                this.UpdateDateTimeLabel();

                // マップをクリアにする
                this.webMapControl.RemovePolyLine();

                // マップのズームと緯度経度初期化
                this.webMapControl.ClearZoomAndCenter();

                // テーブルのクリア
                this.tblChapter.Rows.Clear();

                // 再描画
                this.Refresh();

                // 端末種別の保持
                if (this.cardData.TripList[0].TerminalType == TerminalType.Separate)
                {
                    // 2画面
                    this.dispMode = CommonConst.DispMode.Separate;
                }
                else
                {
                    // 通常
                    this.dispMode = CommonConst.DispMode.AllInOne;
                }

                // 画面モードによって画面切り替え
                this.UpdateDispMode();

                // 記録リストの更新
                this.UpdateRecList(this.cardData.TripList);

                // イベントリストの更新
                this.UpdateEventList(cardData.MoveProtectList);

                // 抑止行動リストの更新
                this.UpdateSurveillanceList(cardData.MoveProtectList);

                // 地図の表示される前に描画処理を行った場合、イベントが発生しないので、ここで描画処理をする
                if (this.webMapControl.CurrentMapState == MapState.Run)
                {
                    // If the map is already running, reload it here, because drawing before the
                    // map is shown raises no event that would redraw it later.
                    this.webMapControl.Reload();
                }

                // 地図の座標をセット
                this.CreateMapChapterPoint();

                // 記録カード選択行の変更
                if (this.ChangeRecSelectRow(0, 0) == false)
                {
                    // A false result from ChangeRecSelectRow(0, 0) makes ReadFile report failure,
                    // even though the tables, lists and markers have already been rebuilt from the
                    // new data.
                    return false;
                }
            }
            finally
            {
                // Runs on every return path, including the early false returns, so isLoading
                // always goes back to the value it had on entry.
                this.isLoading = oldLoading;
            }

            return true;
        }

        // ************************************************************
        //  メソッド名：ファイルを閉じる
        // ************************************************************
        public void CloseFile()
        {
            // 動画を停止する
            this.playMoviePanel.Stop();

            // Cut mode is cleared before the panel, graphs and date label are reset, so these do
            // not show a range selection for data that is being released.
            this.btnCut.Checked = false;

            // 動画を初期化
            this.playMoviePanel.ClearContents(false);

            // 現在の時刻表示をクリアする
            this.UpdateDateTimeLabel();

            // グラフをクリアする
            this.UpdateGraphs(false);

            // マップをクリアにする
            this.webMapControl.RemovePolyLine();
            // Unlike ReadFile, which only removes the polyline, closing also removes every marker
            // and the car icon.
            this.webMapControl.RemoveMarkerAll();
            this.webMapControl.RemoveMyCar();

            // ボタン制御
            this.btnSave.Enabled = false;
            // Saving and backup stay disabled until OpenFile enables them again for a card source.
            this.tsmiSaveAs.Enabled = false;
            this.tsmiBackupBackup.Enabled = false;

            // テーブルクリア
            this.tblEvent.Rows.Clear();
            this.tblChapter.Rows.Clear();
            this.tblRec.Rows.Clear();
            // DataTable.Clear removes all rows, the same effect as Rows.Clear on the other tables.
            this.tblSurveillance.Clear();
            this.tblAdventure.Clear();

            // 記録データを解放する
            if (this.cardData != null)
            {
                this.cardData.Dispose();
                // cardData is set to null after disposal so later code can test for a loaded file
                // and nothing uses the disposed object.
                cardData = null;
            }

            //画面モードによって画面切り替え
            this.UpdateDispMode();

            // A full collection is forced after the card data is released.
            GC.Collect();
        }

        // ************************************************************
        //  メソッド名：ラップ初期化
        // ************************************************************
        public bool LapResetAndMessage()
        {
            // Returns true when the stopwatch is already in the Ready state or the user confirms
            // the reset. Cancel returns false and leaves the laps unchanged.
            bool ret = false;
            if (this.stopWatchDialog.Status == StopWatchStatus.Ready)
            {
                ret = true;
            }
            else
            {
                // isFullscreenClosing is false while the confirmation box is open and is then set
                // to true, whatever its value was before.
                this.isFullscreenClosing = false;

                // ラップ初期化確認
                DialogResult dr;
                // Button2 (Cancel) is the default, so pressing Enter does not reset the laps.
                dr = MessageBox.Show(Resources.MessageBoxQuestionStopWatch,
                                        Resources.MessageBoxConfirmation,
                                        MessageBoxButtons.OKCancel,
                                        MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button2);

                this.isFullscreenClosing = true;

                // The laps are reset only on OK.
                if (dr == DialogResult.OK)
                {
                    // ラップを初期化する
                    this.stopWatchDialog.LapReset();
                    ret = true;
                }
            }

            return ret;
        }

        #endregion

        #region[プライベート関数]

        // ************************************************************
        //  メソッド名：ファイルを開く
        // ************************************************************
        private void OpenFile()
        {
            // Same save-and-restore pattern as ReadFile. The flag stays true across the dialog,
            // CloseFile and the nested ReadFile call.
            bool oldLoading = this.isLoading;
            this.isLoading = true;

            try
            {
                // The dialog starts from the stored card, PC and backup paths and is disposed when
                // the using block ends.
                using (MovieTypeSelectDialog dlog = new MovieTypeSelectDialog())
                {
                    dlog.DirPathCard = Settings.Default.pathDirCard;
                    dlog.DirPathPC = Settings.Default.pathFilePC;
                    dlog.DirPathBackup = Settings.Default.pathBackup;
                    // Places the dialog's top-left corner at the top-left of the open button in
                    // screen coordinates.
                    dlog.Location = this.btnOpenFile.PointToScreen(new Point(0, 0));
                    dlog.MainForm = this;

                    if (dlog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The open file is closed as soon as the dialog returns OK, so if any
                        // check below fails, the form is left with no file loaded.
                        this.CloseFile();

                        string readPath = String.Empty;

                        if (dlog.SelectMovieType == MovieTypeSelectDialog.MovieType.PC)
                        {
                            // For a PC source, DirPathPC holds a file path. It is written to the
                            // settings before the extension check, so an unsupported file is still
                            // remembered.
                            readPath = dlog.DirPathPC;
                            Settings.Default.pathFilePC = dlog.DirPathPC;

                            // Only the MP4 and DAT extension constants are accepted. Any other
                            // file is rejected with a warning and is not read.
                            if (FileUtil.ExtensionEquals(readPath, FileUtil.EXTENSION_MP4) == false
                                && FileUtil.ExtensionEquals(readPath, FileUtil.EXTENSION_DAT) == false)
                            {
                                MessageBox.Show(Resources.MessageBoxUnsupportFile,
                                                Resources.MessageBoxWarning,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning,
                                                MessageBoxDefaultButton.Button1);
                                return;
                            }
                        }
                        else if (dlog.SelectMovieType == MovieTypeSelectDialog.MovieType.Card ||
                                 dlog.SelectMovieType == MovieTypeSelectDialog.MovieType.Backup)
                        {
                            if (dlog.SelectMovieType == MovieTypeSelectDialog.MovieType.Card)
                            {
                                // For a card source, the card sub-directory constant is added to
                                // the chosen folder. The chosen folder, not the combined path, is
                                // saved to the settings.
                                readPath = FileUtil.CombinePath(dlog.DirPathCard, CommonConst.DIR_PATH_CARD_SUBDIR);
                                Settings.Default.pathDirCard = dlog.DirPathCard;
                            }
                            else if (dlog.SelectMovieType == MovieTypeSelectDialog.MovieType.Backup)
                            {
                                // A backup path comes from the dialog's selection and is not
                                // written to the settings.
                                readPath = dlog.SelectBackupPath;
                            }

                            // The folder must exist, and the next check requires GetMoveFiles to
                            // find at least one file in it. Both failures show the same
                            // file-not-found warning.
                            if (Directory.Exists(readPath) == false)
                            {
                                MessageBox.Show(Resources.MessageBoxFileNotFound,
                                                Resources.MessageBoxWarning,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning,
                                                MessageBoxDefaultButton.Button1);
                                return;
                            }

                            if (SportsDriveRecorder.Util.FileUtil.GetMoveFiles(readPath).Count == 0)
                            {
                                MessageBox.Show(Resources.MessageBoxFileNotFound,
                                                Resources.MessageBoxWarning,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning,
                                                MessageBoxDefaultButton.Button1);
                                return;
                            }
                        }
                        else
                        {
                            // Any other movie type stops here without loading, with the previous
                            // file already closed.
                            return;
                        }

                        // ファイルデータを読み込む
                        if (ReadFile(readPath) == false)
                        {
                            return;
                        }


                        // 上書き保存、変名保存ボタン制御
                        btnSave.Enabled = (dlog.SelectMovieType == MovieTypeSelectDialog.MovieType.Card);
                        // Overwrite save, save-as and backup are enabled only for card data. PC
                        // and backup sources open without them.
                        tsmiSaveAs.Enabled = (dlog.SelectMovieType == MovieTypeSelectDialog.MovieType.Card);
                        tsmiBackupBackup.Enabled = (dlog.SelectMovieType == MovieTypeSelectDialog.MovieType.Card);

                        // When the panel has something to play after loading, playback starts at
                        // once.
                        if (playMoviePanel.IsFilter == true)
                        {
                            // 再生中
                            playMoviePanel.Play();
                        }
                    }
                }
            }
            finally
            {
                this.isLoading = oldLoading;

                // 停止中の場合はストップウォッチダイアログの非表示
                if (this.playMoviePanel.PlayStatus == CommonConst.PlayStatus.Stop)
                {
                    // Also runs after a cancelled dialog or a failed load. The stopwatch dialog is
                    // hidden whenever the player ends up stopped.
                    this.stopWatchDialog.Hide();
                }
            }
        }

        // ************************************************************
        //  メソッド名：画面モードによって画面切り替え
        // ************************************************************
        private void UpdateDispMode()
        {
            // Layout is suspended so the visibility changes are applied in a single pass by
            // ResumeLayout.
            this.SuspendLayout();

            switch (this.dispMode)
            {
                // 通常
                case CommonConst.DispMode.AllInOne:
                // Both display modes take the same branch. Any other dispMode value skips the
                // panel setup and only updates the stopwatch and the layout.
                case CommonConst.DispMode.Separate:
                // 画面サイズ調整
                btnGoogleEarth.Visible = true;
                    this.pnlRight.Visible = true;
                    this.pnlBottom.Visible = true;
                    this.pnlCenter.Visible = true;
                    this.pnlLineChart.Visible = true;
                    // The speed panel and circle chart follow the user settings, while the other
                    // graph panels are always shown.
                    this.pnlSpeed.Visible = Settings.Default.dispSpeed;
                    this.pnlCircleChart.Visible = Settings.Default.dispCircleChart;
                    this.pnlGraphBottom.Visible = true;

                    this.pnlBottom.Text = String.Empty;

                    // マップパネルの表示
                    if (this.pnlMapMain.Parent != this.webMapForm)
                    {
                        // Map visibility is changed only while the map panel is docked in this
                        // form. When pnlMapMain is parented to webMapForm, its state is left
                        // alone. The map button is shown only when the map itself is hidden.
                        this.pnlMap.Visible = this.isMapVisible;
                        this.webMapControl.Visible = this.isMapVisible;
                        this.pnlMapButton.Visible = !this.isMapVisible;
                    }

                    // イベントタブの追加
                    if (!this.tabControl.Contains(this.tabEvent))
                    {
                        // The event tab is added back only if it is missing, which keeps the tab
                        // from appearing twice.
                        this.tabControl.TabPages.Add(this.tabEvent);
                    }

                    break;
            }

            // ストップウォッチダイアログの表示調整
            this.stopWatchDialog.DispMode = this.dispMode;

            // レイアウト更新
            DockStyle tmpDockStyle = this.pnlTop.Dock;
            // Setting Dock to None and back to its saved value makes the docked top panel lay out
            // again.
            this.pnlTop.Dock = DockStyle.None;
            this.pnlTop.Dock = tmpDockStyle;

            this.ResumeLayout();
            this.Refresh();
        }

        // ************************************************************
        //  メソッド名：グラフ領域を更新する
        // ************************************************************
        private void UpdateGraphs(bool isSpeedMeterAnimation)
        {
            // 再生対象無しの場合は非表示にする
            if (this.playMoviePanel.CurrentPictureData == null)
            {
                // With no current picture data, the charts and all four speed meters are cleared,
                // the GPS icon is set to off, and the method returns before any frame lookup.
                this.lineChart.SetContents(null);
                this.circleChart.SetContents(null);
                this.sMeterAnalog.ClearContents();
                this.sMeterDigital.ClearContents();
                this.sMeterMPHAnalog.ClearContents();
                this.sMeterMPHDigital.ClearContents();
                this.pctGps.Image = Resources.parts_gps_off;
                return;
            }

            // カメラフレームデータの取得
            VideoFrame cameraFrame = PictureDataUtil.GetCameraFrame(this.playMoviePanel.ChapterDataList,
                                                                    this.playMoviePanel.Value);

            // 検索開始フレームの取得
            List<int> targetFrames = new List<int>();
            // mapTargetFrame stays null when no frame qualifies or the lookup throws, which sends
            // the code to the fallback search below.
            VideoFrame mapTargetFrame = null;

            // カメラフレームが取得できない場合の例外を回避する
            try
            {
                // Keys of enabled camera frames at or before the current frame. For example, with
                // frames 0, 10, 20 and 30, current frame 25 and frame 20 disabled, this gives {0,
                // 10} and the maximum, 10, is used.
                targetFrames = this.playMoviePanel.CurrentPictureData.Video.GetCameraFrames(0).Where(
                    info => info.Key <= playMoviePanel.CurrentFrame
                    && info.Value.Ex.IsFrameEnable == true).Select(info => info.Key).ToList();

                // 検索開始フレームがある場合は取得
                if (targetFrames.Count > 0)
                {
                    mapTargetFrame = this.playMoviePanel.CurrentPictureData.Video.GetCameraFrames(0)[targetFrames.Max()];
                }
            }
            catch (Exception)
            {
                //イベントログ取得への影響がないよう、さくっと回避
            }

            // 赤いマーカー座標
            Location loc = new Location(0, 0);
            // The icon direction and the GPS flag come only from a frame found in the current
            // chapter. Positions found by the fallbacks are drawn with IconId.NONE and isGPS
            // false.
            WebMapControl.IconId icon = WebMapControl.IconId.NONE;
            bool isGPS = false;

            // カメラフレームが取得できていない、または、緯度経度が0の場合は再生位置から戻る
            if (mapTargetFrame != null
                && (mapTargetFrame.Longitude != 0 || mapTargetFrame.Latitude != 0))
            {
                // Latitude and longitude 0,0 are treated as no position throughout this file, so
                // such a frame falls through to the fallback search.
                loc.Longitude = mapTargetFrame.Longitude;
                loc.Latitude = mapTargetFrame.Latitude;
                icon = (WebMapControl.IconId)mapTargetFrame.Ex.Direction;
                isGPS = mapTargetFrame.GPS;
            }
            else
            {
                // チャプター末尾のカメラフレームから緯度経度を取得する
                ChapterData backChapterData = this.playMoviePanel.CurrentChapterData.PrevChapterData;

                // First fallback: walk back through the previous chapters and use the last camera
                // frame of the nearest one that has picture data and a non-zero position.
                while (backChapterData != null)
                {
                    // ピクチャーデータ取得
                    PictureData backPictureData = backChapterData.GetPictureData(false);

                    if (backPictureData != null)
                    {
                        // 最終カメラフレームを取得
                        VideoFrame backCameraFrames = backPictureData.Video.GetCameraFrames(0,
                                                                                            backPictureData.GetFrameTimeSpan,
                                                                                            true);

                        // Chapters whose last frame has no position are skipped, and the walk
                        // continues to the chapter before.
                        if (backCameraFrames.Longitude != 0 || backCameraFrames.Latitude != 0)
                        {
                            // 緯度経度が設定されている場合はループを抜ける
                            loc.Longitude = backCameraFrames.Longitude;
                            loc.Latitude = backCameraFrames.Latitude;
                            break;
                        }
                    }

                    backChapterData = backChapterData.PrevChapterData;
                }

                // 経度、緯度が入っていない場合は位置情報を探す
                if (loc.Longitude == 0 && loc.Latitude == 0)
                {
                    // Second fallback: the first chapter in the panel's list with a non-zero
                    // position. The position comes from its vrec info when present, otherwise from
                    // its first camera frame.
                    foreach (ChapterData chapterData in playMoviePanel.ChapterDataList)
                    {
                        int cameraLng = 0;
                        int cameraLat = 0;

                        VrecMoveManagerInfo vrec = chapterData.VrecMoveManagerInfo;

                        // vrecインフォから緯度経度を取得できない場合カメラフレームから取得
                        if (vrec == null)
                        {
                            // Loads picture data with true here, while the backward walk passes
                            // false and allows a null result.
                            var frame = chapterData.GetPictureData(true).Video.GetCameraFrames(0, 0, false);
                            cameraLng = frame.Longitude;
                            cameraLat = frame.Latitude;
                        }
                        else
                        {
                            cameraLng = vrec.Longitude;
                            cameraLat = vrec.Latitude;
                        }

                        if (cameraLng != 0 || cameraLat != 0)
                        {
                            // 緯度経度が設定されている場合はループを抜ける
                            loc.Longitude = cameraLng;
                            loc.Latitude = cameraLat;
                            break;
                        }

                    }
                }
            }

            // The car icon is drawn only when one of the searches found a position. Otherwise the
            // map keeps its previous icon.
            if (loc.Longitude != 0 || loc.Latitude != 0)
            {
                // マップに赤いアイコンを表示する
                double latitude = SportsDriveRecorder.Util.KmlUtil.ConvS2D(loc.Latitude, 6);
                double longitude = SportsDriveRecorder.Util.KmlUtil.ConvS2D(loc.Longitude, 6);
                webMapControl.DrawMyCar(latitude, longitude, icon, isGPS);

                // 標準ズームと地図センターをセット
                if (isMapZoomAndCenter == false)
                {
                    // Only the first located frame after a load applies the default zoom. Setting
                    // the flag stops later updates from resetting a zoom the user has changed.
                    webMapControl.SetZoom(Settings.Default.iniMapZoom);
                    isMapZoomAndCenter = true;
                }
            }

            // 再生速度が等速・以下の場合のみスピードメーター設定
            if (this.playMoviePanel.IsSettingRatePlay == true)
            {
                // Only the meter pair for the selected unit (km/h or mph) is updated. Animation is
                // honoured only when IsSettingRatePlay is true and is always off otherwise.
                if (this.speedMeter == SpeedMeterType.KMH)
                {
                    this.sMeterAnalog.SetContents(cameraFrame, isSpeedMeterAnimation);
                    this.sMeterDigital.SetContents(cameraFrame, isSpeedMeterAnimation);
                }
                else
                {
                    this.sMeterMPHAnalog.SetContents(cameraFrame, isSpeedMeterAnimation);
                    this.sMeterMPHDigital.SetContents(cameraFrame, isSpeedMeterAnimation);
                }
            }
            else
            {
                if (this.speedMeter == SpeedMeterType.KMH)
                {
                    this.sMeterAnalog.SetContents(cameraFrame, false);
                    this.sMeterDigital.SetContents(cameraFrame, false);
                }
                else
                {
                    this.sMeterMPHAnalog.SetContents(cameraFrame, false);
                    this.sMeterMPHDigital.SetContents(cameraFrame, false);
                }
            }

            // The line chart and the circle-chart marker follow the playback position on every
            // call.
            this.lineChart.Value = this.playMoviePanel.Value;

            // 円グラフのドットマーカを設定
            this.circleChart.SetMarkerValue(this.playMoviePanel.Value, this.playMoviePanel.PlayStatus);

            // The GPS indicator uses the frame at the playback position (cameraFrame), not the
            // frame used to place the car icon.
            if (cameraFrame.GPS == true)
            {
                this.pctGps.Image = Resources.parts_gps_on;
            }
            else
            {
                this.pctGps.Image = Resources.parts_gps_off;
            }
        }

        // ************************************************************
        //  メソッド名：上部ボタンを更新する
        // ************************************************************
        private void UpdateTopButtons()
        {
            // 再生対象無し
            if (this.playMoviePanel.IsFilter == false)
            {
                // With nothing to play, and in the Stop case below, only Setting and Open File
                // stay enabled.
                this.btnSetting.Enabled = true;
                this.btnCut.Enabled = false;
                this.btnSnapShot.Enabled = false;
                this.btnOpenFile.Enabled = true;
                this.btnZoom.Enabled = false;
                this.btnStopWatch.Enabled = false;
                this.btnGoogleEarth.Enabled = false;
                this.btnFullScreen.Enabled = false;
            }
            else
            {
                // Statuses other than Stop, Play and Pause match no case and leave the buttons as
                // they were.
                switch (this.playMoviePanel.PlayStatus)
                {
                    // 停止中
                    case SportsDriveRecorder.Const.CommonConst.PlayStatus.Stop:
                        this.btnSetting.Enabled = true;
                        this.btnCut.Enabled = false;
                        this.btnSnapShot.Enabled = false;
                        this.btnOpenFile.Enabled = true;
                        this.btnZoom.Enabled = false;
                        this.btnStopWatch.Enabled = false;
                        this.btnGoogleEarth.Enabled = false;
                        this.btnFullScreen.Enabled = false;
                        break;

                    // 再生中
                    // 一時停止中
                    // シークバーを離した直後
                    case SportsDriveRecorder.Const.CommonConst.PlayStatus.Play:
                    case SportsDriveRecorder.Const.CommonConst.PlayStatus.Pause:
                        this.btnSetting.Enabled = true;

                        // While Zoom is checked, Cut and Snapshot are disabled, and Zoom is
                        // disabled while Cut is checked, so the two modes exclude each other.
                        if (this.btnZoom.Checked == true)
                        {
                            this.btnCut.Enabled = false;
                            this.btnSnapShot.Enabled = false;
                        }
                        else
                        {
                            this.btnCut.Enabled = true;
                            this.btnSnapShot.Enabled = true;
                        }

                        this.btnOpenFile.Enabled = true;
                        this.btnZoom.Enabled = !this.btnCut.Checked;
                        this.btnStopWatch.Enabled = true;
                        this.btnGoogleEarth.Enabled = true;
                        this.btnFullScreen.Enabled = true;
                        break;
                }
            }

            // The Cut button's checked state is always synced to the panel's range selection,
            // whatever the branch above.
            this.btnCut.Checked = this.playMoviePanel.SelectFrame;
        }

        // ************************************************************
        //  メソッド名：日時表示を更新する
        // ************************************************************
        private void UpdateDateTimeLabel()
        {
            // ファイルが読み込まれていない場合は何もしない
            if (this.playMoviePanel.PlayStatus == CommonConst.PlayStatus.NotReady)
            {
                // With nothing loaded, the label shows the no-data text for the date format stored
                // in the settings.
                this.lblDateTime.Text = DateFormatTypeUtil.NoDataDateFormatList[(DateFormatType)Settings.Default.iniDateFormat];
                return;
            }

            // 範囲選択中
            if (this.playMoviePanel.SelectFrame == true)
            {
                // 始まり
                string startTime = PictureDataUtil.GetCameraFrame(this.playMoviePanel.ChapterDataList,
                                                                  this.playMoviePanel.SelectStartSumFrameTS).Time.ToString(this.dateFormat,
                                                                                                                           this.dateTimeCultureInfo);

                // 終わり
                startTime = startTime + " ～ ";
                // A selection shows as "start ～ current". The start is the camera-frame time at
                // SelectStartSumFrameTS, formatted with dateFormat, and the end is the panel's own
                // text.
                startTime = startTime + this.playMoviePanel.ToString();

                this.lblDateTime.Text = startTime;

            }
            // 非選択中
            else
            {
                this.lblDateTime.Text = this.playMoviePanel.ToString();
            }
        }

        // ************************************************************
        //  メソッド名：ウィンドウタイトルを更新する
        // ************************************************************
        private void UpdateFormTitle()
        {
            // ファイルが読み込まれていない場合は何もしない
            if (this.playMoviePanel.PlayStatus == CommonConst.PlayStatus.NotReady)
            {
                // The default title is used only in the NotReady state. Any loaded state puts the
                // current chapter's MP4 path into the movie or event title format.
                this.Text = CommonConst.FMT_FORM_TITLE_DEFAULT;
                return;
            }

            string fmtTitle;
            if (this.playMoviePanel.PlayType == CommonConst.PlayType.Movie)
            {
                fmtTitle = CommonConst.FMT_FORM_TITLE_MOVIE;
            }
            else
            {
                fmtTitle = CommonConst.FMT_FORM_TITLE_EVENT;
            }

            this.Text = string.Format(fmtTitle,
                                      this.playMoviePanel.CurrentChapterData.PathMp4);
        }

        // ************************************************************
        //  メソッド名：地図上に軌跡を表示する
        // ************************************************************
        private void DrawPolyline(TripData trip)
        {
            // 記録
            foreach (ChapterData chapterData in trip.ChapterDataList)
            {
                // Picture data is fetched with false, and the first chapter without it ends the
                // loop, so later chapters of the trip add no points.
                PictureData picData = chapterData.GetPictureData(false);

                if (picData == null)
                {
                    break;
                }

                VideoFrame[] cameraFrames = KmlUtil.getVideoFrames(picData);


                if (cameraFrames != null)
                {
                    foreach (VideoFrame frame in cameraFrames)
                    {
                        // Only enabled frames with a non-zero position become polyline points. All
                        // points are collected first, then drawn in one call.
                        if (frame.Ex.IsFrameEnable == true)
                        {
                            if (frame.Longitude != 0 || frame.Latitude != 0)
                            {
                                double longitude = KmlUtil.ConvS2D(frame.Longitude, 6);
                                double latitude = KmlUtil.ConvS2D(frame.Latitude, 6);
                                this.webMapControl.AddPolyPoint(latitude, longitude);
                            }
                        }
                    }
                }
            }

            webMapControl.DrawPolyline();
        }


        // ************************************************************
        //  メソッド名：地図上に軌跡を表示する（イベント用）
        // ************************************************************
        private void DrawPolylineEvent(List<ChapterData> chpList, int startSTS, int endSTS)
        {
            // The frames come from the chapter list for the STS range startSTS to endSTS. Unlike
            // DrawPolyline, there is no IsFrameEnable filter, and only 0,0 positions are skipped.
            VideoFrame[] cameraFrames = KmlUtil.getVideoFrames(chpList, startSTS, endSTS);

            if (cameraFrames != null)
            {
                foreach (VideoFrame frame in cameraFrames)
                {
                    {
                        if (frame.Longitude != 0 || frame.Latitude != 0)
                        {
                            double longitude = KmlUtil.ConvS2D(frame.Longitude, 6);
                            double latitude = KmlUtil.ConvS2D(frame.Latitude, 6);
                            this.webMapControl.AddPolyPoint(latitude, longitude);
                        }
                    }
                }
            }
            webMapControl.DrawPolyline();
        }

        // ************************************************************
        //  メソッド名：記録テーブルを更新する
        // ************************************************************
        private void UpdateRecList(List<TripData> tripList)
        {
            // 記録テーブルクリア
            this.tblRec.Rows.Clear();

            // The table is cleared even for a null list, so null leaves the record tab empty.
            if (tripList != null)
            {
                // 記録ループ
                foreach (TripData trip in tripList)
                {
                    // Each trip becomes one row dated by its first chapter's start time. First
                    // throws InvalidOperationException for a trip with no chapters.
                    ChapterData chapterData = trip.ChapterDataList.First<ChapterData>();
                    DateTime startTime = chapterData.StartTime;

                    DataRow row = this.tblRec.NewRow();
                    row[this.colRecDateString] = startTime.ToString(this.tabDateFormat,
                                                                    this.dateTimeCultureInfo);

                    // 行の追加
                    this.tblRec.Rows.Add(row);

                    // The handler covers thumbnails created later. When a thumbnail path already
                    // exists, the handler is called at once so the row gets its image now.
                    chapterData.CreatedThumbnail += this.Chapter_CreatedRecThumbnail;

                    if (!string.IsNullOrEmpty(chapterData.GetPathThumbnail(false)))
                    {
                        this.Chapter_CreatedRecThumbnail(chapterData, new EventArgs());
                    }
                }
            }
        }

        // ************************************************************
        //  メソッド名：チャプターテーブルを更新する
        // ************************************************************
        private void UpdateChapterList(TripData trip, int selectIndex)
        {
            // Rows are appended to whatever tblChapter already holds. A null trip adds nothing and
            // changes no selection.
            if (trip != null)
            {
                foreach (ChapterData chapterData in trip.ChapterDataList)
                {
                    DateTime startTime = chapterData.StartTime;

                    DataRow row = this.tblChapter.NewRow();
                    row[this.colChapterDateString] = startTime.ToString(this.tabDateFormat,
                                                                        this.dateTimeCultureInfo);

                    // The ChapterData object itself is stored in the row so a selected row can be
                    // mapped back to its chapter.
                    row[this.colChapterChapterData] = chapterData;

                    // 行の追加
                    this.tblChapter.Rows.Add(row);

                    chapterData.CreatedThumbnail += this.Chapter_CreatedChapterThumbnail;

                    if (!string.IsNullOrEmpty(chapterData.GetPathThumbnail(false)))
                    {
                        this.Chapter_CreatedChapterThumbnail(chapterData, new EventArgs());
                    }
                }

                // データグリッドビュー行選択
                if (this.dgvChapter.Rows[selectIndex].Selected == false)
                {
                    // selectIndex must be a valid grid row index. The current cell is moved first,
                    // and the row is selected and redrawn only if it is not already selected.
                    this.dgvChapter.CurrentCell = this.dgvChapter.Rows[selectIndex].Cells[0];
                    this.dgvChapter.Rows[selectIndex].Selected = true;
                    this.dgvChapter.Invalidate();
                }
            }
        }

        // ************************************************************
        //  メソッド名：イベントテーブルを更新する
        // ************************************************************
        private void UpdateEventList(List<MoveProtectInfo> mpiList)
        {
            // イベントマーカーのクリア
            this.webMapControl.RemoveMarker(MarkerType.EVENT);

            // イベントテーブルクリア
            this.tblEvent.Rows.Clear();

            // Each MoveProtectInfo that is not SURV goes to this event table.
            // UpdateSurveillanceList takes exactly the SURV ones, so the same list feeds both
            // tables without overlap.
            if (mpiList != null)
            {
                // イベントリストループ
                foreach (MoveProtectInfo moveProtectInfo in mpiList)
                {
                    // Entries for which cardData finds no event chapter are left out of the table
                    // and therefore also get no map marker.
                    if (moveProtectInfo.Detect != MoveProtectInfo.DetectStatus.SURV)
                    {
                        // イベントファイルが存在し、チャプターデータが取得できない場合は除外する
                        if (this.cardData.GetEventChapterData(moveProtectInfo) == null)
                        {
                            continue;
                        }

                        DataRow row = this.tblEvent.NewRow();
                        row[this.colEventDateString] = moveProtectInfo.DateTime.ToString(this.tabDateFormat,
                                                                                         this.dateTimeCultureInfo);
                        row[this.colEventMoveProtectInfo] = moveProtectInfo;

                        // 行の追加
                        this.tblEvent.Rows.Add(row);

                        // The thumbnail handler is subscribed on cardData for each added row. A
                        // thumbnail that already exists is applied at once by calling the handler
                        // directly.
                        this.cardData.CreatedProtectThumbnail +=
                            new CardData.CreatedProtectThumbnailHandler(this.cardData_CreatedProtectThumbnail);

                        if (string.IsNullOrEmpty(moveProtectInfo.PathThumbnail) == false)
                        {
                            this.cardData_CreatedProtectThumbnail(moveProtectInfo, new EventArgs());
                        }
                    }
                }
            }

            // イベント地図を描画する
            this.CreateMapEventPoint();
        }

        // ************************************************************
        //  メソッド名：抑止行動テーブルを更新する
        // ************************************************************
        private void UpdateSurveillanceList(List<MoveProtectInfo> mpiList)
        {
            // 抑止行動マーカーのクリア
            this.webMapControl.RemoveMarker(MarkerType.SURVEILLANCE);

            // 抑止行動テーブルクリア
            this.tblSurveillance.Rows.Clear();

            // Mirrors UpdateEventList for the SURV entries, with surveillance markers, the
            // surveillance table and its thumbnail event.
            if (mpiList != null)
            {
                // 抑止行動リストループ
                foreach (MoveProtectInfo moveProtectInfo in mpiList)
                {
                    // Only SURV entries pass, and entries without an event chapter are skipped as
                    // in the event list.
                    if (moveProtectInfo.Detect == MoveProtectInfo.DetectStatus.SURV)
                    {
                        // 抑止行動ファイルが存在し、チャプターデータが取得できない場合は除外する
                        if (this.cardData.GetEventChapterData(moveProtectInfo) == null)
                        {
                            continue;
                        }

                        DataRow row = this.tblSurveillance.NewRow();
                        row[this.colSurveillanceDateString] = moveProtectInfo.DateTime.ToString(this.tabDateFormat,
                                                                                                this.dateTimeCultureInfo);
                        row[this.colSurveillanceMoveProtectInfo] = moveProtectInfo;

                        // 行の追加
                        this.tblSurveillance.Rows.Add(row);

                        this.cardData.CreatedSurveillanceThumbnail +=
                            new CardData.CreatedSurveillanceThumbnailHandler(this.cardData_CreatedSurveillanceThumbnail);

                        if (string.IsNullOrEmpty(moveProtectInfo.PathThumbnail) == false)
                        {
                            this.cardData_CreatedSurveillanceThumbnail(moveProtectInfo, new EventArgs());
                        }
                    }
                }
            }

            // 抑止行動地図を描画する
            this.CreateMapSurveillancePoint();
        }

        // ************************************************************
        //  メソッド名：地図にチャプター座標を描画する
        // ************************************************************
        private void CreateMapChapterPoint()
        {
            // 座標取得元が初めて出てくるTRIPは中心地に持ってきたいので初期化
            DateTime? prevDateTime = null;

            // The first non-zero chapter position, in trip then chapter order, is kept as the
            // candidate map centre.
            double FirstLat = 0;
            double FirstLon = 0;

            int latitude = 0;
            int longitude = 0;

            // 記録ループ
            for (int tripI = 0; tripI < cardData.TripList.Count; tripI++)
            {
                TripData trip = cardData.TripList[tripI];

                // チャプターループ
                for (int chapterI = 0; chapterI < trip.ChapterDataList.Count; chapterI++)
                {
                    ChapterData chapterData = trip.ChapterDataList[chapterI];
                    VrecMoveManagerInfo vrecInfo = chapterData.VrecMoveManagerInfo;

                    // Vrecインフォを探す
                    if (vrecInfo == null)
                    {
                        // vrecInfoが無い場合はカメラフレームから取得
                        PictureData picData = chapterData.GetPictureData(true);
                        // Without vrec info, the time and position come from the chapter's first
                        // camera frame and picture start time. prevDateTime is set before the
                        // position check and used only when the position is non-zero.
                        var frame = picData.Video.GetCameraFrames(0, 0, false);
                        prevDateTime = picData.StartTime;
                        latitude = frame.Latitude;
                        longitude = frame.Longitude;
                    }
                    else
                    {
                        prevDateTime = vrecInfo.DateTime;
                        latitude = vrecInfo.Latitude;
                        longitude = vrecInfo.Longitude;
                    }
                    double lat = KmlUtil.ConvS2D(latitude, 6);
                    double lon = KmlUtil.ConvS2D(longitude, 6);

                    // Chapters at 0,0 get no marker and cannot become the centre.
                    if (lat != 0 || lon != 0)
                    {
                        string strDatetime = prevDateTime.Value.ToString(this.dateFormat,
                                                        this.dateTimeCultureInfo);

                        // The marker key joins "C", the trip index, "_" and the chapter index, so
                        // trip 1, chapter 3 gives "C1_3". Both indexes are also passed to the
                        // marker.
                        string key = string.Format("{0}{1}_{2}",
                                                            "C",
                                                            tripI,
                                                            chapterI);

                        this.webMapControl.AddMarker(key,
                                                        lat,
                                                        lon,
                                                        strDatetime,
                                                        WebMapControl.MarkerType.NORMAL,
                                                        tripI,
                                                        chapterI);

                        // Only the first located chapter sets FirstLat and FirstLon. Later
                        // chapters leave them unchanged.
                        if (FirstLat == 0 && FirstLon == 0)
                        {
                            FirstLat = lat;
                            FirstLon = lon;
                        }
                    }
                }
            }

            // Markers are added one by one and then drawn in a single call.
            this.webMapControl.DrawMarker();

            //標準ズームをセットした場合はしない
            if (isMapZoomAndCenter == false)
            {
                //標準センターがあれば表示を移動する
                if (FirstLat != 0 || FirstLon != 0)
                {
                    // The centre is applied only if no zoom or centre has been set since the last
                    // load. The doubles go through their string form to decimal for SetCenter.
                    webMapControl.SetCenter(decimal.Parse(FirstLat.ToString()), decimal.Parse(FirstLon.ToString()));
                    webMapControl.SetZoom(Settings.Default.iniMapZoom);
                    isMapZoomAndCenter = true;
                }
            }

        }

        // ************************************************************
        //  メソッド名：地図にイベント座標を描画する
        // ************************************************************
        private void CreateMapEventPoint()
        {
            // イベントグリッドループ
            for (int rowI = 0; rowI < this.dgvEvent.Rows.Count; rowI++)
            {
                // Markers are read from the grid rows bound to tblEvent, so this has to run after
                // UpdateEventList has filled the table. The MoveProtectInfo is taken from the
                // hidden column of each row.
                MoveProtectInfo moveProtectInfo = (MoveProtectInfo)((DataRowView)this.dgvEvent.Rows[rowI].DataBoundItem).Row[
                                                                                this.colEventMoveProtectInfo];

                double lat = KmlUtil.ConvS2D(moveProtectInfo.Latitude, 6);
                double lon = KmlUtil.ConvS2D(moveProtectInfo.Longitude, 6);

                if (lat != 0 || lon != 0)
                {
                    string strDatetime = moveProtectInfo.DateTime.ToString(this.dateFormat,
                                                                            this.dateTimeCultureInfo);

                    // The key is "E" plus the grid row index, so the third row gives "E2". The row
                    // index is also passed to the marker.
                    string key = string.Format("{0}{1}",
                                                "E",
                                                rowI);

                    this.webMapControl.AddMarker(key,
                                                    lat,
                                                    lon,
                                                    strDatetime,
                                                    WebMapControl.MarkerType.EVENT,
                                                    rowI);
                }
            }

            // Event markers are drawn in one call after the loop. Rows at 0,0 add no marker.
            this.webMapControl.DrawMarker();
        }

        // ************************************************************
        //  メソッド名：地図に抑止行動座標を描画する
        // ************************************************************
        private void CreateMapSurveillancePoint()
        {
            // 抑止行動グリッドループ
            for (int rowI = 0; rowI < this.dgvSurveillance.Rows.Count; rowI++)
            {
                // Same as the event markers, but read from the surveillance grid bound to
                // tblSurveillance.
                MoveProtectInfo moveProtectInfo = (MoveProtectInfo)((DataRowView)this.dgvSurveillance.Rows[rowI].DataBoundItem).Row[
                                                                                this.colSurveillanceMoveProtectInfo];

                double lat = KmlUtil.ConvS2D(moveProtectInfo.Latitude, 6);
                double lon = KmlUtil.ConvS2D(moveProtectInfo.Longitude, 6);

                if (lat != 0 || lon != 0)
                {
                    string strDatetime = moveProtectInfo.DateTime.ToString(this.dateFormat,
                                                                            this.dateTimeCultureInfo);

                    // The key is "S" plus the grid row index, so the first row gives "S0".
                    string key = string.Format("{0}{1}",
                                                "S",
                                                rowI);

                    this.webMapControl.AddMarker(key,
                                                    lat,
                                                    lon,
                                                    strDatetime,
                                                    WebMapControl.MarkerType.SURVEILLANCE,
                                                    rowI);


                }
            }

            // Surveillance markers are drawn in one call after all rows are processed.
            this.webMapControl.DrawMarker();
        }

        #endregion
    }
}
