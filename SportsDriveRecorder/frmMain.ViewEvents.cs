/*
 * Handles the main window's user input and content events and routes each one to the movie panel,
 * charts, grids, map and settings. Pressing, dragging and releasing on the line chart scrubs
 * playback: isMouseDown and tmpPlayStatus carry one drag from press to release. Selecting a row in
 * a grid loads that content, moves the map marker and fills in missing thumbnails. The isLoading
 * flag is shared by the grid, chapter and tab handlers so that selection events raised during a
 * load or a tab switch return early. Most user-input handlers catch any exception, log it and show
 * a warning box, while the thumbnail handlers only log at debug level.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SportsDriveRecorder.Properties;

namespace SportsDriveRecorder;

/// <summary>
/// メイン画面
/// </summary>
public partial class frmMain : Form
{
    #region マップ制御

    /// <summary>
    /// マウスボタンを押した時のイベントハンドラ
    /// </summary>
    private void lineChart_MouseDown(object sender, MouseEventArgs e)
    {
        // Starts a drag session that MouseMove and MouseUp continue through isMouseDown and
        // tmpPlayStatus. Every early return here leaves isMouseDown false, so the move and release
        // events of that press do nothing.
        try
        {
            // 制御できる状態でないと
            if (lineChart.Enabled == false) return;
            // マウスの左ボタン以外の時
            if (e.Button != MouseButtons.Left) return;
            // A negative frame from GetLocationToX is treated as a point outside the plotted data,
            // so the press starts no scrub at all.
            if (lineChart.GetLocationToX(e.Location) < 0) return;

            // 既にマウスボタンを押している時（念の為用）
            if (isMouseDown) return;

            // 再生状態の最初を取得
            tmpPlayStatus = playMoviePanel.PlayStatus;

            // マウスボタンを押した状態にする
            isMouseDown = true;

            // 現在のフレームを取得して再生位置を指定する
            int vFrame = lineChart.GetLocationToX(e.Location);
            if (vFrame >= 0)
            {
                // The panel is paused before it seeks so it does not advance from the new frame
                // while the button is held. The status saved above decides in MouseUp whether
                // playback resumes.
                playMoviePanel.Pause();
                playMoviePanel.Value = vFrame;

                // UpdateGraphs(false) redraws the dependent displays for the new frame. Unlike
                // MouseMove, this path does not refresh lineChart.
                UpdateGraphs(false);
            }
        }
        catch (Exception ex)
        {
            // The exception is logged twice: first a warning with the method name and message,
            // then the full exception at debug level. A warning box follows. The other user-input
            // handlers below repeat this pattern.
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }
    }

    /// <summary>
    /// マウスを動かした時のイベントハンドラ
    /// </summary>
    private void lineChart_MouseMove(object sender, MouseEventArgs e)
    {
        // Each move while the button is held seeks again. The frame comes from
        // GetLocationToXMarume, not GetLocationToX as on press, and a negative result is skipped
        // without ending the drag.
        try
        {
            // マウスボタンが押されていないと
            if (isMouseDown == false) return;

            // 現在のフレームを取得して再生位置を指定する
            int vFrame = lineChart.GetLocationToXMarume(e.Location);
            if (vFrame >= 0)
            {
                // Pausing on every step keeps the panel from advancing while the pointer is
                // dragged. The chart refresh below moves the click marker to the new position.
                playMoviePanel.Pause();
                playMoviePanel.Value = vFrame;

                UpdateGraphs(false);

                // クリック位置を変更
                lineChart.Refresh();
            }
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }
    }

    /// <summary>
    /// マウスボタンを離した時のイベントハンドラ
    /// </summary>
    private void lineChart_MouseUp(object sender, MouseEventArgs e)
    {
        // Ends the drag. isMouseDown is cleared before anything else, so the session is over even
        // if Play or UpdateGraphs throws.
        try
        {
            // マウスボタンが押されていないと
            if (isMouseDown == false) return;

            // マウスボタンを押していない状態にする
            isMouseDown = false;

            // Playback resumes only when it was playing at the press. Example: with EndValue 900,
            // a release at frame 500 resumes play, but a release at 900 stays paused because 900
            // <= 900 takes the break. A drag that began paused or stopped always stays paused.
            switch (tmpPlayStatus)
            {
                case Const.CommonConst.PlayStatus.Play:
                    // 終端まで移動していないかチェック
                    if (playMoviePanel.EndValue <= playMoviePanel.Value) break;

                    playMoviePanel.Play();
                    break;
                case Const.CommonConst.PlayStatus.Pause:
                case Const.CommonConst.PlayStatus.Stop:
                default:
                    break;
            }

            // The graphs are updated after the resume decision so they show the final frame and
            // play state.
            UpdateGraphs(false);
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }
    }

    #endregion

    #region サークルチャートの動作

    /// <summary>
    /// ボタンを押されたときのイベントハンドラ
    /// </summary>
    private void btnMaxG_Click(object sender, EventArgs e)
    {
        // Cycles the circle chart's full-scale G value in steps of 0.5 and wraps after 3.
        try
        {
            double newG = circleChart.MaxG;

            // Trace: 0.5, 1.0 and so on up to 3.0, which is kept because 3.0 is not greater than
            // 3. The next step gives 3.5, which resets to 0.5. A value off the 0.5 grid, such as
            // 2.7, steps to 3.2 and then wraps to 0.5.
            newG += 0.5;
            if (newG > 3)
            {
                newG = 0.5; // リセット
            }

            Image imageNormal,
                imagePush;

            // Both button images for the new value are fetched before anything is assigned. If
            // GetMaxGImage throws, the chart, the button and the setting all keep their old
            // values.
            GetMaxGImage(newG, out imageNormal, out imagePush);

            circleChart.MaxG = newG;
            btnMaxG.Image = imageNormal;
            btnMaxG.ImagePushed = imagePush;

            // The new value is stored in Settings.Default.dispMaxG; this handler does not call
            // Save.
            Settings.Default.dispMaxG = newG;
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }

        return;
    }

    #endregion

    #region 一覧の動作

    /// <summary>
    /// データグリッド(レコーダ一覧)の選択行が変更された時
    /// </summary>
    private void dgvRec_SelectionChanged(object sender, EventArgs e)
    {
        // The grid row index is used directly as an index into cardData.TripList, so recorder rows
        // must stay in the same order as the trips.
        try
        {
            // エラーチェック
            if (dgvRec.CurrentRow == null) return; // 何も選択していないことがある
            if (dgvRec.CurrentCell == null) return; // 何も選択していないことがある

            // 現在選択している行の番号
            int vCurrentRowIndex = dgvRec.CurrentRow.Index;
            // The range check protects the TripList lookup below as well as the grid access.
            if (vCurrentRowIndex < 0 || dgvRec.RowCount <= vCurrentRowIndex) return;

            // すでに処理中だったら補処理
            // compose後のロード時、テーブルサイズの関係で誤作動対策
            if (isLoading) return;

            // 再生中の走行の行が選び直されただけなら何もしない(Mono は選択を解除するたびにも通知する)
            if (playMoviePanel.ChapterDataList == cardData.TripList[vCurrentRowIndex].ChapterDataList) return;

            // 行変更処理
            if (ChangeRecSelectRow(vCurrentRowIndex, 0))
            {
                // This runs only when ChangeRecSelectRow reports success. It passes 0 as the
                // second argument, where the chapter handler passes its own row. The recorder
                // row's thumbnail cell is filled lazily from the thumbnail of the trip's first
                // chapter.
                DataRowView drv = (DataRowView)dgvRec.CurrentRow.DataBoundItem;
                if (drv.Row[colRecThumb] == DBNull.Value)
                {
                    // サムネイルをクリックしていないときしか通らない、はず
                    // 出来たときにここを通るのでそれを見つけたいだけ
                    try
                    {
                        // First() throws on a trip with no chapters, and any other failure while
                        // building the path or the image is caught the same way. The inner catch
                        // logs only at debug level, so the row stays without a thumbnail and no
                        // dialog appears. GetPathThumbnail gets true here, while the
                        // creation-event handlers pass false.
                        string path = cardData.TripList[
                            vCurrentRowIndex
                        ].ChapterDataList.First().GetPathThumbnail(true);
                        drv.Row[colRecThumb] = Util.FileUtil.CreateImage(path);
                    }
                    catch (Exception ex)
                    {
                        DataLibrary.Util.Loggers tmp = new();
                        tmp.Debug(ex);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }

        return;
    }

    /// <summary>
    /// データグリッド(チャプター一覧)の選択行が変更された時
    /// </summary>
    private void dgvChapter_SelectionChanged(object sender, EventArgs e)
    {
        // The incoming isLoading is saved and restored at the end, so the true value set below
        // does not outlive this handler.
        bool tmpIsLoading = isLoading;

        try
        {
            // エラーチェック
            if (dgvChapter.CurrentRow == null) return; // 何も選択していないことがある
            if (dgvChapter.CurrentCell == null) return; // 何も選択していないことがある

            // 現在選択している行の番号
            int vCurrentRowIndex = dgvChapter.CurrentRow.Index;
            if (vCurrentRowIndex < 0 || dgvChapter.RowCount <= vCurrentRowIndex) return;

            // すでに処理中だったら補処理
            // compose後のロード時、テーブルサイズの関係で誤作動対策
            if (isLoading) return;
            // From here isLoading is true, so selection changes this handler triggers return early
            // at their isLoading check. Every exit after this line passes through the catch and
            // reaches the restore at the end. The earlier returns happen before isLoading changes.
            isLoading = true;

            // The colChapterChapterData column holds the ChapterData object itself. Its Parent is
            // the trip, and that trip's position in cardData.TripList forms the marker key.
            DataRowView drv = (DataRowView)dgvChapter.CurrentRow.DataBoundItem;
            Types.ChapterData chapter =
                (Types.ChapterData)drv.Row[colChapterChapterData];

            // 再生位置にマーカーを移動(マーカーは走行とチャプターの番号で登録)
            string key = $"C{cardData.TripList.IndexOf(chapter.Parent)}_{vCurrentRowIndex}";

            // Example: row index 3 of a chapter whose trip is at index 2 gives the key C2_3. A
            // trip missing from TripList gives IndexOf -1 and the key C-1_3.
            webMapControl.ChangeActiveMarker(key);

            // サムネイルがなかったら生成してみる
            if (drv.Row[colChapterThumb] == DBNull.Value)
            {
                // サムネイルをクリックしていないときしか通らない、はず
                // 出来たときにここを通るのでそれを見つけたいだけ
                try
                {
                    // The thumbnail is rebuilt only while the cell is DBNull. A failure is logged
                    // at debug level and leaves the cell empty.
                    string path = chapter.GetPathThumbnail(true);
                    drv.Row[colChapterThumb] = Util.FileUtil.CreateImage(path);
                }
                catch (Exception ex)
                {
                    DataLibrary.Util.Loggers tmp = new();
                    tmp.Debug(ex);
                }
            }

            // 再生位置変更処理
            if (playMoviePanel.PlayType == Const.CommonConst.PlayType.Movie
                && playMoviePanel.ChapterDataList.Count > 0)
            {
                // フレームをチャプターの最初へ
                notifyTabInfo(
                    "C",
                    vCurrentRowIndex
                );

                // ストップウォッチ有効時・フレーム選択時
                if (stopWatchDialog.Status == Dialogs.StopWatchStatus.Start
                    || playMoviePanel.SelectFrame)
                {
                    // 再生状態によって列選択が抜けるので再設定
                    int mppCurrentIndex = playMoviePanel.CurrentIndex;
                    // In movie mode with chapters loaded, notifyTabInfo("C", row) moves the frame
                    // to the chapter without reloading the trip. While the stopwatch runs or a
                    // frame is selected, the highlight is forced back to the panel's CurrentIndex
                    // if that row exists and is not already selected. Any selection event this
                    // raises returns at the isLoading check.
                    if (dgvChapter.Rows.Count > mppCurrentIndex)
                    {
                        if (dgvChapter.Rows[mppCurrentIndex].Selected == false)
                        {
                            dgvChapter.CurrentCell =
                                dgvChapter.Rows[mppCurrentIndex].Cells[0];
                            dgvChapter.Rows[mppCurrentIndex].Selected = true;
                            dgvChapter.Refresh();
                        }
                    }
                }
            }
            else
            {
                // 行変更処理
                int newRecValue = cardData.TripList.IndexOf(chapter.Parent);
                // Outside movie mode, the trip that owns the chapter is loaded through
                // ChangeRecSelectRow, with this chapter row as the second argument. The returned
                // flag is ignored here.
                _ = ChangeRecSelectRow(newRecValue, vCurrentRowIndex);
            }
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }

        // Restores the value saved on entry, including after an exception has been reported.
        isLoading = tmpIsLoading;
        return;
    }

    /// <summary>
    /// データグリッド(イベント一覧)の選択行効が変更された時
    /// </summary>
    private void dgvEvent_SelectionChanged(object sender, EventArgs e)
    {
        // Loads the chosen event for playback. The "already playing" check compares the panel's
        // ProtectInfo with an object read from the row, and == on object is reference equality. So
        // only the exact instance now loaded counts as the same row.
        try
        {
            // エラーチェック
            if (dgvEvent.CurrentRow == null) return; // 何も選択していないことがある
            if (dgvEvent.CurrentCell == null) return; // 何も選択していないことがある

            // 現在選択している行の番号
            int vCurrentRowIndex = dgvEvent.CurrentRow.Index;
            if (vCurrentRowIndex < 0 || dgvEvent.RowCount <= vCurrentRowIndex) return;

            // すでに処理中だったら補処理
            // compose後のロード時、テーブルサイズの関係で誤作動対策
            if (isLoading) return;

            // 再生中の行が選び直されただけなら何もしない
            if (playMoviePanel.ProtectInfo == ((DataRowView)dgvEvent.CurrentRow.DataBoundItem).Row[colEventMoveProtectInfo]) return;

            // 行変更処理
            if (ChangeEventSelectRow(vCurrentRowIndex))
            {
                // 再生位置にマーカーを移動
                string key = $"E{vCurrentRowIndex}";

                // Event marker keys are E plus the grid row, for example E5 for index 5. The
                // marker moves only when ChangeEventSelectRow returns true.
                webMapControl.ChangeActiveMarker(key);
            }
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }

        return;
    }

    /// <summary>
    /// データグリッド(防犯一覧)の選択行効が変更された時
    /// </summary>
    private void dgvSurveillance_SelectionChanged(object sender, EventArgs e)
    {
        // Same flow as the event grid, using the surveillance table, ChangeSurveillanceSelectRow
        // and reference equality on the row's protect info.
        try
        {
            // エラーチェック
            if (dgvSurveillance.CurrentRow == null) return; // 何も選択していないことがある
            if (dgvSurveillance.CurrentCell == null) return; // 何も選択していないことがある

            // 現在選択している行の番号
            int vCurrentRowIndex = dgvSurveillance.CurrentRow.Index;
            if (vCurrentRowIndex < 0
                || dgvSurveillance.RowCount <= vCurrentRowIndex
            ) return;

            // すでに処理中だったら補処理
            // compose後のロード時、テーブルサイズの関係で誤作動対策
            if (isLoading) return;

            // 再生中の行が選び直されただけなら何もしない
            if (playMoviePanel.ProtectInfo == ((DataRowView)dgvSurveillance.CurrentRow.DataBoundItem).Row[colSurveillanceMoveProtectInfo]) return;

            // 行変更処理
            if (ChangeSurveillanceSelectRow(vCurrentRowIndex))
            {
                // 再生位置にマーカーを移動
                string key =
                    $"S{vCurrentRowIndex}";

                // Surveillance marker keys are S plus the grid row, for example S0 for the first
                // row.
                webMapControl.ChangeActiveMarker(key);
            }
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }

        return;
    }

    #endregion

    #region マップボタンの動作

    /// <summary>
    /// マップ表示ボタンを押されたときのイベントハンドラ
    /// </summary>
    private void btnMap_Click(object sender, EventArgs e)
    {
        // Shows the map wherever pnlMapMain is currently parented: the popup form when detached,
        // otherwise the docked pnlMap together with the map control.
        try
        {
            // マップの移動データが小窓と画面の区別が無くなったので
            // 移動状態で分岐する
            if (pnlMapMain.Parent == webMapForm)
            {
                // マップが別窓の状態
                webMapForm.Show();
            }
            else
            {
                // マップ表示
                pnlMap.Visible = true;
                // btnMapHide_Click reverses these two assignments for the docked layout.
                webMapControl.Visible = true;
            }
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }

        return;
    }

    /// <summary>
    /// マップ非表示ボタンを押されたときのイベントハンドラ
    /// </summary>
    private void btnMapHide_Click(object sender, EventArgs e)
    {
        // Hiding only applies to the docked map. When pnlMapMain is inside the popup form, this
        // click changes nothing; the popup is hidden through its own close handling.
        try
        {
            // マップの移動データが小窓と画面の区別が無くなったので
            // 移動状態で分岐する
            if (pnlMapMain.Parent != webMapForm)
            {
                // マップが分離していない場合
                webMapControl.Visible = false;
                pnlMap.Visible = false;
            }
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }

        return;
    }

    /// <summary>
    /// マップをポップアップ子画面で表示ボタンを押されたときのイベントハンドラ
    /// </summary>
    private void btnMapPopup_Click(object sender, EventArgs e)
    {
        try
        {
            // The popup form is created on first use and again after it has been disposed. An
            // existing form is reused, so its handlers are attached once per instance.
            if (webMapForm == null || webMapForm.IsDisposed == true)
            {
                // マップを表示する子画面を生成
                Size borderSize = SystemInformation.FrameBorderSize;

                // The client area is the docked panel's size minus the system frame border, and
                // the form opens at the panel's screen position. Example: a 400x300 panel with a
                // 4x4 border gives a 396x296 client area.
                webMapForm = new()
                {
                    Title = lblMapTitle.Text,
                    TitleBackgroundImage = Resources.parts_map_obi_kahen,
                    BtnCloseVisible = false,
                    AutoScaleMode = AutoScaleMode,
                    ClientSize = new(
                        pnlMap.Width - borderSize.Width,
                        pnlMap.Height - borderSize.Height
                    ),

                    BackColor = BackColor,
                    ForeColor = ForeColor,
                    StartPosition = FormStartPosition.Manual,
                    Location = pnlMap.PointToScreen(new(0, 0)),
                    FormBorderStyle = FormBorderStyle.Sizable,

                    ShowIcon = false,
                    ShowInTaskbar = false,
                    CanMaximize = true
                };

                // The close box never closes the popup. A user close is cancelled and routed into
                // this method, which docks the map back and hides the form because pnlMapMain is
                // still inside it. Closes for any other CloseReason are not cancelled.
                webMapForm.FormClosing += (s_, e_) =>
                {
                    // ×ボタンが押されたとき
                    if (e_.CloseReason == CloseReason.UserClosing)
                    {
                        // このフォームを閉じさせない
                        e_.Cancel = true;

                        // ×ボタンが押された的のはメインウィンドウの有無に関わらず
                        // クリックして閉じたものと同じ扱いにする
                        // ボタンがクリックされたときのイベントが発生するのでそれと同じように処理する
                        btnMapPopup_Click(s_, e_);

                        // スタイル上の有効性として前面に表示させたい
                        if (webMapForm.Owner != null // 可能ならオーナーに切り替える
                            && webMapForm.Owner.IsDisposed == false)
                        {
                            webMapForm.Owner.Activate();
                        }
                    }
                };

                // webMapForm用のイベントハンドラ
                webMapForm.VisibleChanged += webMapControl_VisibleChanged;
                // The popup's own popup button toggles the layout in the same way as the main
                // window's button.
                webMapForm.BtnPopupClick += btnMapPopup_Click;
            }

            // マップの表示が処別窓かどうかの判定に変更した
            if (pnlMapMain.Parent == webMapForm)
            {
                // 別窓を隠した後に子画面を取り出して非表示処理を行う
                pnlMap.Visible = true;
                // Docking back: pnlMap is shown and pnlMapMain is re-parented into it before the
                // form hides, so the map always has a visible host. Activating the owner
                // afterwards brings the main window to the front.
                pnlMapMain.Parent = pnlMap;
                pnlMapMain.BringToFront();

                // 子画面とメインウィンドウを一つのタスクにしてるのでこの順番は外せない
                webMapForm.Hide();
                if (webMapForm.Owner != null // 可能ならオーナーに切り替える
                    && webMapForm.Owner.IsDisposed == false)
                {
                    webMapForm.Owner.Activate();
                }
            }
            else
            {
                // メインウィンドウのマップ欄を隠して子画面を表示する
                pnlMap.Visible = false;
                // Detaching: the docked panel is hidden and pnlMapMain moves into the form.
                // Show(this) makes the main form the owner, which the close handler and the
                // docking branch use to return focus.
                pnlMapMain.Parent = webMapForm;
                pnlMapMain.BringToFront();

                // 子画面とメインウィンドウを一つのタスクにしてるので
                // Showメソッドにownerのframe形式で渡して相対関係を調整する
                // 外すとタスクバーをクリックしたときにメインウィンドウが前面に出るようになる
                webMapForm.Show(this);
            }
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }

        return;
    }

    /// <summary>
    /// マップの表示状態が変わった時のイベントハンドラ
    /// </summary>
    private void webMapControl_VisibleChanged(object? sender, EventArgs e)
    {
        try
        {
            // 非表示ボタンの表示・非表示
            pnlMapButton.Visible = webMapControl.Visible == false;
            isMapVisible = webMapControl.Visible;
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }

        return;
    }

    #endregion

    #region 表示/非表示ボタンの動作

    /// <summary>
    /// 速度表示ボタンが変更されたときに発生するイベントハンドラ
    /// </summary>
    private void btnSpeed_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            // Panel visibility follows the check state, and the same value goes to
            // Settings.Default.dispSpeed. Refresh repaints the panel immediately.
            pnlSpeed.Visible = btnSpeed.Checked;
            Settings.Default.dispSpeed = btnSpeed.Checked;
            pnlSpeed.Refresh();
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }
    }

    /// <summary>
    /// サークルチャート表示ボタンが変更されたときに発生するイベントハンドラ
    /// </summary>
    private void btnCircleChart_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            // Same pattern for the circle chart panel and Settings.Default.dispCircleChart.
            pnlCircleChart.Visible = btnCircleChart.Checked;
            Settings.Default.dispCircleChart = btnCircleChart.Checked;
            pnlCircleChart.Refresh();
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }
    }

    #endregion

    #region ストップウォッチ

    /// <summary>
    /// ラップリストが変更された
    /// </summary>
    private void stopWatchDialog_ChangeLapList(object? sender, EventArgs e)
    {
        try
        {
            // ストップウォッチの情報を転送
            Dialogs.StopWatchStatus status = stopWatchDialog.Status;
            // On every lap-list change, the stopwatch's whole state is forwarded to the movie
            // panel in one call: status, start, laps, stop and last lap, all as summed frame-time
            // values.
            int start = stopWatchDialog.StartSumFrameTimeSpan;
            List<int> lapList = stopWatchDialog.LapSumFrameTimeSpanList;
            int stop = stopWatchDialog.StopSumFrameTimeSpan;
            int lastLap = stopWatchDialog.LastLapSumFrameTimeSpan;
            playMoviePanel.SetStopWatchData(status, start, lapList, stop, lastLap);
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }
    }

    #endregion

    #region コンテンツイベント関係

    /// <summary>
    /// ピクチャコンテンツが生成された時のイベントハンドラ
    /// </summary>
    private void Chapter_CreatedPictureData(
        Types.ChapterData sender, EventArgs e
    )
    {
        // フレーム番号が変更されても対応可能なのでここでチャートを更新する
        if (playMoviePanel.PlayType == Const.CommonConst.PlayType.Movie)
        {
            // 地図
            webMapControl.RemovePolyLine();
            // When chapter picture data is created, the map route is redrawn for the current play
            // mode. Every branch removes the old polyline first so routes never stack. Movie mode
            // draws the whole trip that owns the chapter.
            DrawPolyline(sender.Parent);
        }
        else if (playMoviePanel.PlayType == Const.CommonConst.PlayType.Adventure)
        {
            // 地図
            webMapControl.RemovePolyLine();
            // Adventure mode asks cardData for the chapters around AdvProtectInfo and draws the
            // route between the specified frame and the end frame.
            cardData.GetAdventureChapter(
                playMoviePanel.AdvProtectInfo,
                out List<Types.ChapterData> vAdjustList,
                out int vStartFrame,
                out int vSpecifiedFrame,
                out int vEndFrame
            );
            DrawPolylineEvent(vAdjustList, vSpecifiedFrame, vEndFrame);
        }
        else
        {
            // 地図
            webMapControl.RemovePolyLine();
            // Other modes branch on the protect info's Detect value. SURV uses the surveillance
            // chapter lookup and every other value uses the event lookup. Both feed
            // DrawPolylineEvent in the same way.
            if (playMoviePanel.ProtectInfo.Detect != Types.MoveProtectInfo.DetectStatus.SURV)
            {
                cardData.GetEventChapter(
                    playMoviePanel.ProtectInfo,
                    out List<Types.ChapterData> vAdjustList,
                    out int vStartFrame,
                    out int vSpecifiedFrame,
                    out int vEndFrame
                );
                DrawPolylineEvent(vAdjustList, vSpecifiedFrame, vEndFrame);
            }
            else
            {
                cardData.GetSurveillanceChapter(
                    playMoviePanel.ProtectInfo,
                    out List<Types.ChapterData> vAdjustList,
                    out int vStartFrame,
                    out int vSpecifiedFrame,
                    out int vEndFrame
                );
                DrawPolylineEvent(vAdjustList, vSpecifiedFrame, vEndFrame);
            }
        }

        return;
    }

    /// <summary>
    /// レコーダー用サムネイルイメージが生成された時のイベントハンドラ
    /// ※作成されたフォルダ分のみ表示、とりあえず作成を試みて
    ///   あとでサムネイル作成が必要なファイルなら次回立ち上げ時に作成する
    /// </summary>
    private void Chapter_CreatedRecThumbnail(
        Types.ChapterData sender, EventArgs e
    )
    {
        try
        {
            string path = sender.GetPathThumbnail(false);
            // The recorder row is found from the trip's position in its card's TripList, which
            // must match the row order of tblRec. A trip not in the list gives -1, the row lookup
            // throws, and the exception is only logged at debug level.
            int tripIndex = sender.Parent.Parent.TripList.IndexOf(sender.Parent);
            tblRec.Rows[tripIndex][colRecThumb] =
                Util.FileUtil.CreateImage(path);
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Debug(ex);
        }
    }

    /// <summary>
    /// チャプター用サムネイルイメージが生成された時のイベントハンドラ
    /// </summary>
    private void Chapter_CreatedChapterThumbnail(
        Types.ChapterData sender, EventArgs e
    )
    {
        try
        {
            // 再生しているフォルダのサムネイルかを確認
            int chapterIndex = sender.Parent.ChapterDataList.IndexOf(sender);
            int tripIndex = sender.Parent.Parent.TripList.IndexOf(sender.Parent);
            // tblChapter shows only the chapters of the trip selected in the recorder grid, so
            // thumbnails for other trips are not applied. chapterIndex is the chapter's position
            // within its trip and is used directly as the tblChapter row. If no recorder row is
            // current, the resulting exception is logged at debug level.
            if (dgvRec.CurrentRow.Index == tripIndex)
            {
                string path = sender.GetPathThumbnail(false);
                tblChapter.Rows[chapterIndex][colChapterThumb] =
                    Util.FileUtil.CreateImage(path);
            }
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Debug(ex);
        }

        return;
    }

    /// <summary>
    /// プロテクト用サムネイルイメージが生成された時のイベントハンドラ
    /// </summary>
    private void cardData_CreatedProtectThumbnail(
        Types.MoveProtectInfo sender, EventArgs e
    )
    {
        try
        {
            string path = cardData.GetPathProtectThumbnail(false, sender);

            // The matching event row is the one whose info object is the same instance as sender,
            // because == on object is reference equality. Only the first match is updated, and no
            // match leaves the table unchanged.
            foreach (DataRow row in tblEvent.Rows)
            {
                if (row[colEventMoveProtectInfo] == sender)
                {
                    row[colEventThumb] = Util.FileUtil.CreateImage(path);
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Debug(ex);
        }

        return;
    }

    private void cardData_CreatedSurveillanceThumbnail(
        Types.MoveProtectInfo sender, EventArgs e
    )
    {
        try
        {
            string path = cardData.GetPathSurveillanceThumbnail(false, sender);

            // Same lookup against tblSurveillance, with the path built by
            // GetPathSurveillanceThumbnail.
            foreach (DataRow row in tblSurveillance.Rows)
            {
                if (row[colSurveillanceMoveProtectInfo] == sender)
                {
                    row[colSurveillanceThumb] = Util.FileUtil.CreateImage(path);
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Debug(ex);
        }
    }

    private void cardData_CreatedAdventureThumbnail(
        Types.AdvMoveProtectInfo sender, EventArgs e
    )
    {
        try
        {
            string path = cardData.GetPathAdventureThumbnail(false, sender);

            // Same lookup against tblAdventure, keyed by the AdvMoveProtectInfo instance.
            foreach (DataRow row in tblAdventure.Rows)
            {
                if (row[colAdventureMoveProtectInfo] == sender)
                {
                    row[colAdventureThumb] = Util.FileUtil.CreateImage(path);
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Debug(ex);
        }
    }

    #endregion

    /// <summary>
    /// 選択されたタブが変更された時
    /// </summary>
    private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
        // tabControl_Selecting has already set isLoading to true, so selection events raised by
        // the switch and by ClearSelection below return early. The finally block restores the
        // value that Selecting saved.
        try
        {
            // 再生箇所が変わった時に選択状態のものは解除しておく
            if (playMoviePanel.PlayType == Const.CommonConst.PlayType.Movie)
            {
                // Clears highlights in the grids that do not belong to the current play mode.
                // Movie mode keeps the recorder and chapter grids, event mode keeps the event
                // grid, surveillance mode keeps the surveillance grid, and adventure mode clears
                // all four.
                dgvEvent.ClearSelection();
                dgvSurveillance.ClearSelection();
            }
            else if (playMoviePanel.PlayType == Const.CommonConst.PlayType.Event)
            {
                dgvRec.ClearSelection();
                dgvChapter.ClearSelection();
                dgvSurveillance.ClearSelection();
            }
            else if (playMoviePanel.PlayType == Const.CommonConst.PlayType.Surveillance)
            {
                dgvRec.ClearSelection();
                dgvChapter.ClearSelection();
                dgvEvent.ClearSelection();
            }
            else if (playMoviePanel.PlayType == Const.CommonConst.PlayType.Adventure)
            {
                dgvRec.ClearSelection();
                dgvChapter.ClearSelection();
                dgvEvent.ClearSelection();
                dgvSurveillance.ClearSelection();
            }

            // カードデータが有効な状態であれば
            if (cardData != null)
            {
                // 再生する情報を一覧と同じモードに変換する
                // 現在のタブ情報はすでに選択済みなのでactiveTypeだけ変える
                if (tabControl.SelectedTab == tabEvent)
                {
                    // イベント一覧を再生する
                    cardData.SetActiveType(Types.CardData.ActiveType.EventRec, null);
                }
                else if (tabControl.SelectedTab == tabSurveillance)
                {
                    // 防犯一覧を再生する
                    cardData.SetActiveType(Types.CardData.ActiveType.EventRec, null);
                }
                else
                {
                    // レコーダー一覧とチャプター一覧を再生する
                    Types.TripData? vSelect = null;
                    if (dgvRec.CurrentRow != null)
                    {
                        // On the recorder and chapter tabs, the current recorder row picks the
                        // trip, or null when no row is current. The row index goes directly into
                        // TripList.
                        vSelect = cardData.TripList[dgvRec.CurrentRow.Index];
                    }

                    cardData.SetActiveType(
                        Types.CardData.ActiveType.MovieRec, vSelect
                    );
                }
            }

            // タブを切り替えた時に無理やりここでスクロールラインの位置修正を行う
            // データグリッドの初期化順番の都合で正常に表示されないことがあるため
            if (tabControl.SelectedTab == tabRec)
            {
                // Only the grid on the tab just shown gets its scroll bar updated.
                dgvRec.updateScrollBar();
            }
            else if (tabControl.SelectedTab == tabChapter)
            {
                dgvChapter.updateScrollBar();
            }
            else if (tabControl.SelectedTab == tabEvent)
            {
                dgvEvent.updateScrollBar();
            }
            else if (tabControl.SelectedTab == tabSurveillance)
            {
                dgvSurveillance.updateScrollBar();
            }
        }
        catch (Exception ex)
        {
            DataLibrary.Util.Loggers log = new();
            log.Warn(
                $"{DataLibrary.Util.Loggers.GetMethodName()} {Resources.WARNING}:{ex.Message}"
            );
            log.Debug(ex);

            // 例外メッセージダイアログを表示
            _ = MessageBox.Show(
                ex.Message, Resources.MessageBoxWarning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning
            );
        }
        finally
        {
            // tabTmpIsLoadingを利用するとタブ切替直下のデータグリッド行選択イベントをキャンセルできる
            // でも、登録した手前、処理が消化されない状態が稀に発生してしまうため、try-finallyを使ってみた
            // ※ default=false
            isLoading = tabTmpIsLoading;
        }

        return;
    }

    /// <summary>
    /// 別のタブへ選択状態か変更前に発生するイベントハンドラ
    /// </summary>
    private void tabControl_Selecting(
        object sender, TabControlCancelEventArgs e
    )
    {
        // Selecting fires before SelectedIndexChanged. It saves the current isLoading into
        // tabTmpIsLoading and forces it to true, and SelectedIndexChanged restores it in its
        // finally block.
        tabTmpIsLoading = isLoading;
        isLoading = true;
    }

    /// <summary>
    /// データグリッド(イベント一覧)の描画イベントハンドラ
    /// </summary>
    private void dgvEvent_CellPainting(
        object sender, DataGridViewCellPaintingEventArgs e
    )
    {
        // ClearType grid-fit text rendering is applied to every cell this handler sees, before the
        // column test.
        if (e.Graphics != null)
        {
            e.Graphics.TextRenderingHint =
                System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        }

        // 文字だけ透過させたいので特定のセルだけ手動描画
        if ((e.PaintParts & DataGridViewPaintParts.Background)
            == DataGridViewPaintParts.Background
            && e.ColumnIndex >= 0 && e.RowIndex >= 0
            && dgvEvent.Columns[e.ColumnIndex].DataPropertyName == colEventDateString.ColumnName
        )
        {
            // どんなイベントかのテキスト
            string eventDetectText = "";
            // Only body cells of the date column that have a background to paint are drawn by
            // hand. The label comes from the row's MoveProtectInfo: G and SW get their own
            // resource text, and any other value gets the NON text.
            switch (((Types.MoveProtectInfo)((DataRowView)dgvEvent.Rows[e.RowIndex].DataBoundItem).Row[colEventMoveProtectInfo]).Detect)
            {
                case Types.MoveProtectInfo.DetectStatus.G: // Gイベント
                    eventDetectText = Resources.EVENT_LIST_TYPE_G;
                    break;
                case Types.MoveProtectInfo.DetectStatus.SW: // SWイベント
                    eventDetectText = Resources.EVENT_LIST_TYPE_SW;
                    break;
                default: // その他・不明・指定なしの場合
                    eventDetectText = Resources.EVENT_LIST_TYPE_NON;
                    break;
            }

            // 文字列を描画する場所の決定
            PointF location = new(
                e.CellBounds.X + 5,
                e.CellBounds.Bottom - 5
                - ((int)e.Graphics.MeasureString(eventDetectText, fontEventDetectType).Height)
            );

            // 文字と撮影日の色を逆転させているので
            // 撮影日が選択されたらここの文字色は非選択時の背景色になるようにする
            if ((e.PaintParts & DataGridViewPaintParts.SelectionBackground)
                == DataGridViewPaintParts.SelectionBackground
                && (e.State & DataGridViewElementStates.Selected)
                == DataGridViewElementStates.Selected
            )
            {
                using Brush tmp = new SolidBrush(
                    dgvEvent.DefaultCellStyle.SelectionForeColor
                );
                // The label starts 5 pixels in from the cell's left edge, and its bottom sits 5
                // pixels above the cell's bottom. Example: X=10, Bottom=60 and a measured height
                // of 14.7, truncated to 14, give (15, 41). Selected cells draw it in
                // SelectionForeColor, other cells in ForeColor.
                e.Graphics.DrawString(
                    eventDetectText, fontEventDetectType, tmp, location
                );
            }
            else
            {
                using Brush tmp = new SolidBrush(
                    dgvEvent.DefaultCellStyle.ForeColor
                );
                e.Graphics.DrawString(
                    eventDetectText, fontEventDetectType, tmp, location
                );
            }

            // 通常の描画
            DataGridViewPaintParts parts = e.PaintParts & ~DataGridViewPaintParts.Background;
            // The label is drawn first, then the cell paints every requested part except
            // Background, so the cell background does not cover the label. Setting Handled stops
            // the grid's default painting for this cell.
            e.Paint(e.ClipBounds, parts);
            e.Handled = true;
        }
    }

    /// <summary>
    /// データグリッド(防犯一覧)の描画イベントハンドラ
    /// </summary>
    private void dgvSurveillance_CellPainting(
        object sender, DataGridViewCellPaintingEventArgs e
    )
    {
    }

    /// <summary>
    /// データグリッド(アドベンチャー一覧)の描画イベントハンドラ
    /// </summary>
    private void dgvAdventure_CellPainting(
        object sender, DataGridViewCellPaintingEventArgs e
    )
    {
    }

    /// <summary>
    /// GPS関係表示枠のサイズ変更時、インジケータを中央に戻す
    /// </summary>
    private void pnlGps_Resize(object sender, EventArgs e)
    {
        Point p = pctGps.Location;
        // Centers the indicator horizontally and keeps its Y position. Integer division rounds
        // down: a 201-pixel panel and a 50-pixel picture give X=75. A picture wider than the panel
        // gets a negative X.
        p.X = (pnlGps.Width - pctGps.Width) / 2; // 中央
        pctGps.Location = p;
    }
}
