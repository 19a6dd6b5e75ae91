/*
 * Handles the main form's menu items and toolbar buttons for backup, settings, backup-folder
 * selection, cleanup, help, opening a file and cutting a selected range of the loaded video.
 * Nearly every handler first pauses playMoviePanel. The handlers that open backup, settings or
 * cleanup UI also take the shared mutex field with a zero timeout. If the mutex is held they warn
 * and return; otherwise they release it in a finally block, and only after a successful take. Any
 * exception is logged as a warning plus a debug dump and shown in a warning box. The cut button
 * toggles frame selection; with a selection active it opens ExportMovieDialog and then runs
 * btnCut_DoWork on a background worker inside TaskProgressDialog, which cuts each chapter with
 * ffmpegMovieCut, merges the pieces, appends a size-prefixed "udat" block of serialized cut data
 * and moves the result to the chosen export path.
 */
using DataLibrary.Pictures.Types;
using DataLibrary.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using DataLibrary;
using CommonConst = SportsDriveRecorder.Const.CommonConst;

namespace SportsDriveRecorder
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// [ファイル]－[保存]クリック
        /// </summary>
        private void tsmiSaveAs_Click(object sender, EventArgs e)
        {
            // The outer try covers the pause, the mutex wait and the dialog, so an exception from
            // any of them ends in the logged warning box below instead of escaping the click
            // handler.
            try
            {
                //一時停止モードに変更する
                playMoviePanel.Pause();

                //Mutexの排他ロックを取得する
                //取得できなかった場合は、すでにアプリケーションが起動していると判断し、
                //終了する
                if (!mutex.WaitOne(0, false))
                {
                    // WaitOne(0, false) returns at once instead of blocking the UI thread; when
                    // the mutex is already held, the user sees the MessageBoxSettingMutex text
                    // with the application title filled in.
                    MessageBox.Show(
                        string.Format(Properties.Resources.MessageBoxSettingMutex, CommonConst.APP_TITLE),
                        Properties.Resources.MessageBoxWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    // Returning here skips the inner try, so ReleaseMutex is never called on a
                    // mutex this thread did not acquire; releasing an unowned mutex throws
                    // ApplicationException.
                    return;
                }

                // From here the mutex is owned, and the finally releases it whether the dialog
                // closes normally, cardData is null or an exception is thrown.
                try
                {
                    //[バックアップダイアログ]インスタンス生成
                    if (null != cardData)
                    {
                        // With no card data loaded nothing is shown, but the mutex is still taken
                        // and released; the using block disposes the dialog once the modal
                        // ShowDialog returns.
                        using (BackupDialog dlg = new BackupDialog())
                        {
                            // The dialog gets the loaded card data, the backup root from user
                            // settings, and a folder name from the local time as yyyyMMddHHmmss.
                            // That name has 14 digits down to the second, so two clicks within the
                            // same second produce the same name. It also gets the chapter
                            // currently in the player and a centred position.
                            dlg.CardData = cardData;

                            //バックアップ先パスを設定
                            dlg.PathBackup = Properties.Settings.Default.pathBackup;

                            //フォルダ名を設定
                            dlg.FolderName = DateTime.Now.ToString("yyyyMMddHHmmss");

                            //再生中のチャプター
                            dlg.PlayChapter = playMoviePanel.CurrentChapterData;

                            //表示位置を設定
                            dlg.StartPosition = FormStartPosition.CenterScreen;

                            //ダイアログ表示
                            dlg.ShowDialog(this);
                        }
                    }
                }
                finally
                {
                    //Mutexのロック解除
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                // Each catch block in this file recovers the same way: a new Loggers instance, a
                // one-line warning built as "<GetMethodName result> <WARNING text>:<exception
                // message>", then the full exception at debug level.
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                // The user sees the raw exception message under the MessageBoxWarning caption.
                MessageBox.Show(ex.Message,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// [ファイル]－[終了]クリック
        /// </summary>
        private void tsmiFileExit_Click(object sender, EventArgs e)
        {
            // Close runs the form's normal closing sequence, including any FormClosing handlers,
            // rather than ending the process directly.
            Close();
        }

        /// <summary>
        /// [設定]－[設定]クリック
        /// </summary>
        private void tsmiSetting_Click(object sender, EventArgs e)
        {
            // Same pause, zero-timeout mutex wait and finally release as the backup handlers; only
            // the work inside the guard differs.
            try
            {
                //一時停止モードに変更する
                playMoviePanel.Pause();

                //Mutexの排他ロックを取得する
                //取得できなかった場合は、すでにアプリケーションが起動していると判断し、
                //終了する
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(
                        string.Format(Properties.Resources.MessageBoxSettingMutex, CommonConst.APP_TITLE),
                        Properties.Resources.MessageBoxWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    return;
                }

                try
                {
                    // EditSetting runs while the mutex is held; btnSetting_Click calls it under
                    // the same guard, so the menu item and the toolbar button behave alike.
                    EditSetting();
                }
                finally
                {
                    //Mutexのロック解除
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// [設定]－[バックアップディレクトリ]クリック
        /// </summary>
        private void tsmiSettingBackupDirectory_Click(object sender, EventArgs e)
        {
            // Lets the user repoint the backup root under the mutex; no other setting is touched.
            try
            {
                //一時停止モードに変更する
                playMoviePanel.Pause();

                //Mutexの排他ロックを取得する
                //取得できなかった場合は、すでにアプリケーションが起動していると判断し、
                //終了する
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(
                        string.Format(Properties.Resources.MessageBoxSettingMutex, CommonConst.APP_TITLE),
                        Properties.Resources.MessageBoxWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    return;
                }

                // The browser opens at the currently configured backup path, so the existing
                // choice is preselected.
                try
                {
                    //フォルダブラウザダイアログの設定を初期化
                    folderBrowserDialog.SelectedPath = Properties.Settings.Default.pathBackup;

                    //フォルダブラウザダイアログを表示
                    if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only an OK result overwrites pathBackup; cancelling keeps the previous
                        // value, and the backup and cleanup handlers read whatever
                        // Settings.Default holds at their next click.
                        Properties.Settings.Default.pathBackup = folderBrowserDialog.SelectedPath;
                    }
                }
                finally
                {
                    //Mutexのロック解除
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// [バックアップ]－[バックアップ]クリック
        /// </summary>
        private void tsmiBackupBackup_Click(object sender, EventArgs e)
        {
            // Performs exactly the same steps as tsmiSaveAs_Click and btnSave_Click: pause,
            // guarded mutex, then BackupDialog for the loaded card data.
            try
            {
                //一時停止モードに変更する
                playMoviePanel.Pause();

                //Mutexの排他ロックを取得する
                //取得できなかった場合は、すでにアプリケーションが起動していると判断し、
                //終了する
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(
                        string.Format(Properties.Resources.MessageBoxSettingMutex, CommonConst.APP_TITLE),
                        Properties.Resources.MessageBoxWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    return;
                }

                try
                {
                    // Null cardData means nothing is loaded, so the click does nothing beyond
                    // taking and releasing the mutex.
                    if (null != cardData)
                    {
                        using (BackupDialog dlg = new BackupDialog())
                        {
                            dlg.CardData = cardData;

                            //バックアップ先パスを設定
                            dlg.PathBackup = Properties.Settings.Default.pathBackup;

                            //フォルダ名を設定
                            dlg.FolderName = DateTime.Now.ToString("yyyyMMddHHmmss");

                            //再生中のチャプター
                            dlg.PlayChapter = playMoviePanel.CurrentChapterData;

                            //表示位置を設定
                            dlg.StartPosition = FormStartPosition.CenterScreen;

                            //ダイアログ表示
                            dlg.ShowDialog(this);
                        }
                    }
                }
                finally
                {
                    //Mutexのロック解除
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// [バックアップ]－[　消去　]クリック
        /// </summary>
        private void tsmiBackupCleanup_Click(object sender, EventArgs e)
        {
            // Opens the backup-folder picker in Cleanup mode, but only when the configured backup
            // root contains at least one subdirectory.
            try
            {
                //一時停止モードに変更する
                playMoviePanel.Pause();

                //Mutexの排他ロックを取得する
                //取得できなかった場合は、すでにアプリケーションが起動していると判断し、
                //終了する
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(
                        string.Format(Properties.Resources.MessageBoxSettingMutex, CommonConst.APP_TITLE),
                        Properties.Resources.MessageBoxWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    return;
                }

                // The dialog is constructed before the emptiness check, so the early return below
                // still disposes it through the using block.
                try
                {
                    //[バックアップフォルダ選択ダイアログ]インスタンス生成
                    using (BackupFolderSelectDialog dlg
                        = new BackupFolderSelectDialog(BackupFolderSelectDialog.Mode.Cleanup))
                    {
                        //バックアップフォルダ
                        if (0 == IOUtil.GetDirectories(Properties.Settings.Default.pathBackup).Length)
                        {
                            //バックアップフォルダが無いなら、処理終了
                            MessageBox.Show(
                                Properties.Resources.MessageBoxNoBackupFolder,
                                Properties.Resources.MessageBoxWarning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);
                            // This return leaves both the using block and the inner try, so the
                            // dialog is disposed and the finally releases the mutex.
                            return;
                        }

                        dlg.PathBackup = Properties.Settings.Default.pathBackup;

                        //親画面インスタンス
                        dlg.MainForm = this;

                        //再生しているなら開いているパスを設定
                        if (CommonConst.PlayStatus.Stop != playMoviePanel.PlayStatus
                            && null != cardData)
                        {
                            // OpenSourcePath is passed only while playback is not in the Stop
                            // state and card data exists; otherwise the dialog keeps the value it
                            // had at construction.
                            dlg.OpenSourcePath = cardData.OpenSourcePath;
                        }

                        //表示位置を設定
                        dlg.StartPosition = FormStartPosition.CenterScreen;

                        //ダイアログ表示
                        dlg.ShowDialog(this);
                    }
                }
                finally
                {
                    //Mutexのロック解除
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// [ヘルプ]－[ヘルプ]クリック
        /// </summary>
        private void tsmiHelpHelp_Click(object sender, EventArgs e)
        {
            // This handler takes no mutex; it only pauses and then starts
            // CommonConst.URL_DOWNLOAD_SITE through the shell, which hands it to the default
            // handler for that address.
            try
            {
                //一時停止モードに変更する
                playMoviePanel.Pause();

                //ダウンロードサイトを開く
                Process.Start(CommonConst.URL_DOWNLOAD_SITE);
            }
            catch (Exception ex)
            {
                // A failure to launch, such as no registered handler for the address, lands here
                // and is reported like any other error.
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message,
                Properties.Resources.MessageBoxWarning,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// [ヘルプ]－[バージョン情報]クリック
        /// </summary>
        private void tsmiHelpAbout_Click(object sender, EventArgs e)
        {
            // The About dialog is shown without an owner argument, unlike the other dialogs here,
            // and no mutex is taken.
            try
            {
                //一時停止モードに変更する
                playMoviePanel.Pause();

                //[バージョン情報]インスタンス生成
                using (AboutDialog dlg = new AboutDialog())
                {
                    //ダイアログ表示
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// [設定ボタン]クリック
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            // Toolbar counterpart of tsmiSetting_Click, with identical guarding around
            // EditSetting.
            try
            {
                //一時停止モードに変更する
                playMoviePanel.Pause();

                //Mutexの排他ロックを取得する
                //取得できなかった場合は、すでにアプリケーションが起動していると判断し、
                //終了する
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(
                        string.Format(Properties.Resources.MessageBoxSettingMutex, CommonConst.APP_TITLE),
                        Properties.Resources.MessageBoxWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    return;
                }

                try
                {
                    EditSetting();
                }
                finally
                {
                    //Mutexのロック解除
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// [ファイルを開くボタン]クリック
        /// </summary>
        private void btnFileOpen_Click(object sender, EventArgs e)
        {
            // Opening a file takes no mutex; OpenFile does the loading after playback is paused.
            try
            {
                //一時停止モードに変更する
                playMoviePanel.Pause();

                OpenFile();
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, the user sees the fixed MessageBoxUnableToLoad text
                // rather than the exception message; the actual message goes only to the log.
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(Properties.Resources.MessageBoxUnableToLoad,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// [保存ボタン]クリック
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Toolbar counterpart of the backup menu items, with the same steps as
            // tsmiSaveAs_Click.
            try
            {
                //一時停止モードに変更する
                playMoviePanel.Pause();

                //Mutexの排他ロックを取得する
                //取得できなかった場合は、すでにアプリケーションが起動していると判断し、
                //終了する
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(
                        string.Format(Properties.Resources.MessageBoxSettingMutex, CommonConst.APP_TITLE),
                        Properties.Resources.MessageBoxWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    return;
                }

                try
                {
                    //[バックアップダイアログ]インスタンス生成
                    if (null != cardData)
                    {
                        using (BackupDialog dlg = new BackupDialog())
                        {
                            dlg.CardData = cardData;

                            //バックアップ先パスを設定
                            dlg.PathBackup = Properties.Settings.Default.pathBackup;

                            //フォルダ名を設定
                            dlg.FolderName = DateTime.Now.ToString("yyyyMMddHHmmss");

                            //再生中のチャプター
                            dlg.PlayChapter = playMoviePanel.CurrentChapterData;

                            //表示位置を設定
                            dlg.StartPosition = FormStartPosition.CenterScreen;

                            //ダイアログ表示
                            dlg.ShowDialog(this);
                        }
                    }
                }
                finally
                {
                    //Mutexのロック解除
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// [切取りボタン]クリック
        /// </summary>
        private void btnCut_Click(object sender, EventArgs e)
        {
            // The button works as a toggle. A press while SelectFrame is false only switches
            // playMoviePanel into selection mode. The next press, with the selection active, opens
            // the export dialog for the selected range.
            try
            {
                //切取りする場合
                if (true == playMoviePanel.SelectFrame)
                {
                    //一時停止モードに変更する
                    playMoviePanel.Pause();


                    // The VideoInfo of the current picture decides whether the dialog treats the
                    // source as an already cut video and whether the checkbox choices are written
                    // back to settings. The dialog is placed at the screen position of btnCut's
                    // top-left corner.
                    VideoInfo videoInfo = playMoviePanel.CurrentPictureData.Video;

                    //[動画切取り書出しダイアログ]インスタンス生成
                    using (ExportMovieDialog dlg
                        = new Dialogs.ExportMovieDialog(
                            playMoviePanel.SelectStartSumFrameTS,
                            playMoviePanel.SelectEndSumFrameTS,
                            dispMode,
                            videoInfo.IsCutVideo,
                            videoInfo.RecMode))
                    {
                        //書出しフォルダ
                        dlg.PathExport = Properties.Settings.Default.pathDirCut;

                        //書出しファイルに画像を付ける：日時
                        dlg.ChkDatetime = Properties.Settings.Default.expDlgDatetime;

                        //書出しファイルに画像を付ける：速度
                        dlg.ChkSpeed = Properties.Settings.Default.expDlgSpeed;

                        //書出しファイルに画像を付ける：加速度
                        dlg.ChkAcceleration = Properties.Settings.Default.expDlgAcceleration;

                        //書出しファイルに画像を付ける：ポイント
                        dlg.ChkPoint = Properties.Settings.Default.expDlgPoint;

                        //表示位置を設定
                        dlg.Location = btnCut.PointToScreen(new Point(0, 0));

                        //ダイアログ表示
                        DialogResult result = dlg.ShowDialog(this);


                        //「OK」の場合
                        if (DialogResult.OK == result)
                        {
                            //切り取り済み以外
                            if (false == videoInfo.IsCutVideo)
                            {
                                //書出しファイルに画像を付ける：日時
                                Settings.Default.expDlgDatetime = dlg.ChkDatetime;

                                //書出しファイルに画像を付ける：速度
                                Settings.Default.expDlgSpeed = dlg.ChkSpeed;

                                //書出しファイルに画像を付ける：加速度
                                Settings.Default.expDlgAcceleration = dlg.ChkAcceleration;

                                //書出しファイルに画像を付ける：ポイント
                                Settings.Default.expDlgPoint = dlg.ChkPoint;
                            }

                            //書出しフォルダ
                            Properties.Settings.Default.pathDirCut = dlg.PathExport;

                            // Checkbox choices were stored only for sources that are not already
                            // cut, while the export folder is stored on every OK. The dialog
                            // itself is handed on: btnCut_DoWork casts its e.Argument to
                            // ExportMovieDialog and reads the path and checkbox states from it.
                            using (TaskProgressDialog taskDlg = new TaskProgressDialog(Resources.TITLE_SCREEN_CUT, dlg))
                            {
                                // The handler is attached before ShowDialog because ShowDialog
                                // blocks until the progress dialog closes, so anything attached
                                // afterwards would come too late.
                                taskDlg.DoWork += this.btnCut_DoWork;
                                taskDlg.Comment = "";
                                // A Cancel result with a null Result counts as a user cancel,
                                // Abort as a failure and OK as success; any other result shows
                                // nothing. btnCut_DoWork leaves e.Result null unless every step
                                // completes, which is why a null Result marks unfinished work.
                                DialogResult taskResult = taskDlg.ShowDialog(this);
                                //キャンセルボタンクリック
                                if (DialogResult.Cancel == taskResult
                                    && null == taskDlg.Result)
                                {
                                    //安全のためﾌﾟﾛｾｽを終了処理を行う
                                    ffmpegMovieCut.KillProcess();

                                    //どちらもキャンセル成功したメッセージを表示
                                    MessageBox.Show(
                                        Properties.Resources.MessageBoxCancelScreenCut,
                                        Properties.Resources.MessageBoxInformation,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information,
                                        MessageBoxDefaultButton.Button1);
                                }
                                //失敗した場合
                                else if (DialogResult.Abort == taskResult)
                                {
                                    // taskDlg.Error supplies the message; btnCut_DoWork throws
                                    // ErrorFailedCut or ErrorFailedCombining when an ffmpeg step
                                    // returns false with no cancel pending.
                                    MessageBox.Show(
                                        taskDlg.Error.Message,
                                        Properties.Resources.MessageBoxWarning,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button1);
                                }
                                //成功
                                else if (DialogResult.OK == taskResult)
                                {
                                    //切取りモードを解除する
                                    playMoviePanel.SelectFrame = false;

                                    //根拠となる情報を書き込んで書出しました。
                                    MessageBox.Show(
                                        Properties.Resources.MessageBoxSave,
                                        Properties.Resources.MessageBoxInformation,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information,
                                        MessageBoxDefaultButton.Button1);
                                }
                            }
                        }
                        //キャンセルの場合
                        else if (DialogResult.Abort == result)
                        {
                            //切取りモードを解除する
                            playMoviePanel.SelectFrame = false;
                        }
                    }
                }
                //切取りしない場合
                else
                {
                    //切取りモードにする
                    playMoviePanel.SelectFrame = true;
                }
            }
            catch (Exception ex)
            {
                // Errors from either dialog or from settings access land here; the btnCut.Checked
                // update after this catch still runs, so the button always mirrors SelectFrame.
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message,
                    Properties.Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }

            //ボタンのON/OFF
            btnCut.Checked = playMoviePanel.SelectFrame;
        }

        /// <summary>
        /// [書出画面]－[切取り開始]クリック
        /// </summary>
        private void btnCut_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs as the BackgroundWorker's DoWork handler and reports back only through
            // ReportProgress, e.Result and e.Cancel.
            Loggers loggers = new Loggers();

            // Worker threads do not inherit the form thread's UI culture, so it is set from
            // cultureInfo here; otherwise the Resources strings used for progress text and
            // exceptions could come out in a different language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
            // The sender is the BackgroundWorker that raised DoWork; it is needed for
            // ReportProgress and CancellationPending.
            BackgroundWorker worker = (BackgroundWorker)sender;
            // progress counts completed steps and is divided by maxProgress to get the percentage.
            double progress = 0;

            // Result stays null on cancel, on an exception or on any early return; only the end of
            // the method sets it to DialogResult.OK.
            e.Result = null;

            //0% 【切取り前初期化

            worker.ReportProgress(0, Resources.ReportProgressCuttingVideo);

            loggers.Debug("★★★映像切り取り START");

            //▼書出しパスまでの情報 --> 切取り画像データ

            //パス
            string pathExport = ((ExportMovieDialog)e.Argument).PathExport;

            //チェック状態
            //「★日時」付ける
            bool isDatetime = ((ExportMovieDialog)e.Argument).ChkDatetime;
            //「▲速度」付ける
            bool isSpeed = ((ExportMovieDialog)e.Argument).ChkSpeed;
            //「△加速度」付ける
            bool isAcceleration = ((ExportMovieDialog)e.Argument).ChkAcceleration;
            //「◆ポイント」付ける
            bool isPoint = ((ExportMovieDialog)e.Argument).ChkPoint;

            //開始、終了位置
            int startPos = playMoviePanel.SelectStartSumFrameTS;
            // startPos and endPos are summed frame positions across all chapters; GetPictureIndex
            // splits each one into a chapter index and a position within that chapter.
            int endPos = playMoviePanel.SelectEndSumFrameTS;
            int startChapterIndex, startPictureIndex;
            PictureDataUtil.GetPictureIndex(playMoviePanel.ChapterDataList, startPos,
                out startChapterIndex, out startPictureIndex);
            int endChapterIndex, endPictureIndex;
            PictureDataUtil.GetPictureIndex(playMoviePanel.ChapterDataList, endPos,
                out endChapterIndex, out endPictureIndex);
            // Each chapter's FrameTimeSpan bounds the adjustments below: the start is kept at
            // least 1100 before it, and the end at least 1100 past the chapter start, both clamped
            // to the chapter.
            int startPictureTimeStampMsec = playMoviePanel.ChapterDataList[startChapterIndex].FrameTimeSpan;
            int endPictureTimeStampMsec = playMoviePanel.ChapterDataList[endChapterIndex].FrameTimeSpan;
            // Example: FrameTimeSpan 5000 with startPictureIndex 4500 leaves 500, which is less
            // than 1100, so startPictureIndex becomes 3900. With FrameTimeSpan 800, Math.Max
            // clamps it to 0. startPos is then rebuilt from the new index, and the chapter index
            // does not change.
            if (1100 > startPictureTimeStampMsec - startPictureIndex)
            {
                startPictureIndex = Math.Max(0, startPictureTimeStampMsec - 1100);
                startPos = PictureDataUtil.GetSumFrameTimeSpan(
                    playMoviePanel.ChapterDataList, startChapterIndex, startPictureIndex);
            }
            // Example: an endPictureIndex of 300 is raised to 1100 when the chapter's
            // FrameTimeSpan is 5000, but only to 700 when FrameTimeSpan is 700. An end at 1100 or
            // later is left alone, and endPos is recomputed from the adjusted index.
            if (1100 > endPictureIndex)
            {
                endPictureIndex = Math.Min(1100, endPictureTimeStampMsec);
                endPos = PictureDataUtil.GetSumFrameTimeSpan(
                    playMoviePanel.ChapterDataList, endChapterIndex, endPictureIndex);
            }

            //100% 【切取り前初期化

            double maxProgress = ((endChapterIndex - startChapterIndex + 1) * 2) + 4;

            //0% 【切取り アプリ立ち上げ ＆ 映像切取り・結合・データ追記】

            loggers.Debug("☆☆☆映像切り取り [保存先ファイルをダミーで生成] START");

            //重複していると、ffmpeg.exeの処理でエラーが発生するため、先に作っておく
            Util.FileUtil.Move(Util.FileUtil.CreateTempFile(
                System.Text.Encoding.ASCII, CommonConst.DIR_PATH_TMP, string.Empty), pathExport);

            // maxProgress counts every ReportProgress step: one per chapter in each of the two
            // loops, plus the merge, the append, the post-append step and the save. For chapters 3
            // through 4 it is 2*2+4 = 8, giving 12, 25, 37, 50, 62, 75, 87 and 100 percent after
            // the integer cast.
            loggers.Debug("☆☆☆映像切り取り [保存先ファイルをダミーで生成] END");

            // Declared outside the try so the merged file path is still available for the final
            // Move after the finally has run.
            string tmpPathMovieMargeCut = string.Empty;
            // pathExport now exists as an empty temp file moved onto that name before ffmpeg runs.
            // It is held open for append through all the work, and this FileStream constructor
            // shares it for reading only, so other processes cannot write to it meanwhile. The
            // finally deletes it on success, cancel or exception.
            try
            {
                //他アプリから読み書きできない状態でロックしておく
                //（ゴミファイルがでるが、ロックしないと他プロセスから触れ、予期せぬ動きをするリスクがあるので。。。）
                using (FileStream fs = new FileStream(pathExport, FileMode.Append, FileAccess.Write))
                {
                    // The first loop builds one CutVideoKihonInfo covering all selected chapters;
                    // it is serialized and appended to the merged file near the end.
                    loggers.Debug("☆☆☆映像切り取り [画像データ⇒シリアル化用クラス] START");

                    //切取りのための情報
                    CutVideoKihonInfo cutVideo = null;

                    //後にシリアル化して、最後に結合動画に「保存クラスデータ」情報を付加する
                    for (int chapterIndex = startChapterIndex; chapterIndex <= endChapterIndex; chapterIndex++)
                    {
                        //キャンセルされたかどうか調べる
                        if (worker.CancellationPending)
                        {
                            // Returning here runs the finally that deletes the placeholder, and
                            // e.Result stays null, which btnCut_Click reads as a cancel.
                            e.Cancel = true;
                            return;
                        }

                        //1〜終了位置の「チャプター」
                        ChapterData chapter = playMoviePanel.ChapterDataList[chapterIndex];

                        //終了する「画像の開始時間」の（1100msec前）
                        //開始前の場合
                        int endMsec = (chapterIndex == endChapterIndex) ? endPictureIndex : chapter.FrameTimeSpan;

                        //影響を与える動画の秒数を取得する
                        int duration = 0;
                        // endMsec is the adjusted endPictureIndex only for the last chapter;
                        // earlier chapters use their full FrameTimeSpan. The duration comes from
                        // opening the chapter with PlayMovieFilter, and any exception there falls
                        // back to FrameTimeSpan, so an unreadable chapter does not stop the cut.
                        try
                        {
                            // A new Control is created only for this call, and the filter is
                            // disposed right after Duration is read.
                            using (PlayMovieFilter movie = new PlayMovieFilter(chapter, new Control()))
                            {
                                duration = movie.Duration;
                            }
                        }
                        catch
                        {
                            duration = chapter.FrameTimeSpan;
                        }

                        //PictureDataに記載されている情報を取得
                        if (null == cutVideo)
                        {
                            // Only the first chapter in the range creates the info object, with
                            // startPictureIndex as its start; later chapters go through Add and
                            // carry only their end and duration.
                            VideoInfo tmpVideoInfo = chapter.GetPictureData(true).Video;
                            // For an already cut source, the overlay flags come from that source's
                            // own VideoInfo, and the dialog checkboxes are ignored for the stored
                            // data.
                            if (tmpVideoInfo.IsCutVideo)
                            {
                                cutVideo = new CutVideoKihonInfo(tmpVideoInfo,
                                    startPictureIndex, endMsec, duration,
                                    tmpVideoInfo.IsDatetime, tmpVideoInfo.IsSpeed,
                                    tmpVideoInfo.IsAcceleration, tmpVideoInfo.IsPoint);
                            }
                            else
                            {
                                cutVideo = new CutVideoKihonInfo(tmpVideoInfo,
                                    startPictureIndex, endMsec, duration,
                                    isDatetime, isSpeed, isAcceleration, isPoint);
                            }
                        }
                        else
                        {
                            cutVideo.Add(chapter.GetPictureData(true).Video, endMsec, duration);
                        }

                        //進捗(1)
                        worker.ReportProgress((int)((++progress / maxProgress) * 100), Resources.ReportProgressCuttingVideo);
                    }
                    loggers.Debug("☆☆☆映像切り取り [画像データ⇒シリアル化用クラス] END");



                    //切取り済み動画のパス一覧
                    List<string> pathTmpMovieSudat = new List<string>();

                    //ffmpegを利用してチャプターごとに字幕付きで切取りを行う
                    for (int chapterIndex = startChapterIndex; chapterIndex <= endChapterIndex; chapterIndex++)
                    {
                        // The second loop cuts each chapter separately into its own temp MP4 and
                        // records the paths in chapter order, the order in which they are later
                        // merged.
                        loggers.Debug("☆☆☆映像切り取り [MP4 ＋ 字幕ファイル(ass形式) ⇒ 字幕付き動画ファイル(切取り済み)] START：" + (chapterIndex - startChapterIndex + 1).ToString() + "/" + (endChapterIndex - startChapterIndex + 1).ToString() + "件目");
                        //キャンセルされたかどうか調べる
                        if (worker.CancellationPending)
                        {
                            // A cancel between chapters leaves the temp MP4s made so far in the
                            // temp directory; only the placeholder is deleted by the finally.
                            e.Cancel = true;
                            return;
                        }

                        //並び順のリストで保持しなければならず、ファイル作成順で結合される。
                        ChapterData chapter = playMoviePanel.ChapterDataList[chapterIndex];

                        //ass形式の字幕ファイルのパス
                        string assPath = null;
                        //一つでもチェックがONの場合、ass字幕が必要
                        if (isDatetime || isSpeed || isAcceleration || isPoint)
                        {
                            // An ASS subtitle file is built only when at least one overlay is
                            // checked; otherwise assPath stays null and is passed that way to
                            // SaveAssSubtitleMovie.
                            assPath = CreateAssSubtitle(chapter, isDatetime, isSpeed, isAcceleration, isPoint);
                        }

                        // start is set only in the first chapter of the range and end only in the
                        // last, each converted to a movie time stamp from the adjusted startPos or
                        // endPos. In a one-chapter range both are set, and chapters in between get
                        // null for both.
                        int? start = null;
                        //選択範囲の開始行位置
                        if (chapterIndex == startChapterIndex)
                        {
                            start = (int)(PictureDataUtil.GetMovieTimeStamp(playMoviePanel.ChapterDataList, startPos));
                        }
                        int? end = null;
                        if (chapterIndex == endChapterIndex)
                        {
                            end = (int)(PictureDataUtil.GetMovieTimeStamp(playMoviePanel.ChapterDataList, endPos));
                        }

                        //切取後の動画の保存場所
                        string pathTmpMovieCut = Util.FileUtil.CombinePath(CommonConst.DIR_PATH_TMP, Path.GetRandomFileName());
                        // GetRandomFileName yields a random name with its own extension, which
                        // ChangeExtension replaces with FileUtil's MP4 extension.
                        pathTmpMovieCut = Path.ChangeExtension(pathTmpMovieCut, Util.FileUtil.EXTENSION_MP4);

                        //MP4 ＋ 字幕ファイル(ass形式) ⇒ 字幕付き動画ファイル(切取り済み)
                        if (false == ffmpegMovieCut.SaveAssSubtitleMovie(chapter.PathMp4, assPath,
                            start, end, pathTmpMovieCut))
                        {
                            // A false return counts as a cancel when cancellation is pending and
                            // as a failure otherwise; the thrown exception ends the worker and
                            // reaches the progress dialog as its error.
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            else
                            {
                                throw new Exception(Resources.ErrorFailedCut);
                            }
                        }
                        //切取り済みの動画
                        pathTmpMovieSudat.Add(pathTmpMovieCut);

                        //進捗(1)
                        worker.ReportProgress((int)((++progress / maxProgress) * 100), Resources.ReportProgressCuttingVideo);

                        loggers.Debug("☆☆☆映像切り取り [MP4 ＋ 字幕ファイル(ass形式) ⇒ 字幕付き動画ファイル(切取り済み)] END：" + (chapterIndex - startChapterIndex + 1).ToString() + "/" + (endChapterIndex - startChapterIndex + 1).ToString() + "件目");
                    }

                    //キャンセルされたかどうか調べる
                    if (worker.CancellationPending)
                    {
                        // Checked again after the last cut so that a cancel requested during the
                        // final ffmpeg run does not go on to start the merge.
                        e.Cancel = true;
                        return;
                    }

                    loggers.Debug("☆☆☆映像切り取り [字幕付き動画ファイル(切取り済み) 複数ファイル ⇒ 動画結合] START");

                    // The merged output goes to another random MP4 name in the temp directory
                    // rather than to pathExport, which is still held open as the placeholder.
                    tmpPathMovieMargeCut = Util.FileUtil.CombinePath(CommonConst.DIR_PATH_TMP, Path.GetRandomFileName());
                    tmpPathMovieMargeCut = Path.ChangeExtension(tmpPathMovieMargeCut, Util.FileUtil.EXTENSION_MP4);

                    //進捗(2)
                    worker.ReportProgress((int)((++progress / maxProgress) * 100), Resources.ReportProgressCombining);

                    //字幕付き動画ファイル(切取り済み) 複数ファイル ⇒ 結合動画
                    if (false == ffmpegMovieCut.MargeMovie(pathTmpMovieSudat.ToArray(), tmpPathMovieMargeCut))
                    {
                        // Same rule as the cut step: false with a cancel pending ends quietly,
                        // otherwise ErrorFailedCombining is thrown.
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        else
                        {
                            throw new Exception(Resources.ErrorFailedCombining);
                        }
                    }

                    loggers.Debug("☆☆☆映像切り取り [字幕付き動画ファイル(切取り済み) 複数ファイル ⇒ 結合動画] END");

                    //キャンセルされたかどうか調べる
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // The block is written to the merged temp file through its own append stream,
                    // while the placeholder stream stays open.
                    loggers.Debug("☆☆☆映像切り取り [シリアル化用クラス ⇒ バイナリ化して結合動画に追記] START");

                    //進捗(1)
                    worker.ReportProgress((int)((++progress / maxProgress) * 100), Resources.ReportProgressCuttingVideo);

                    //シリアル化用クラス ⇒ バイナリ化して結合動画に追記
                    using (FileStream tmpFs = new FileStream(tmpPathMovieMargeCut, FileMode.Append, FileAccess.Write))
                    {
                        //「保存バイナリヘッダ（serial側）」
                        byte[] subHeaerByte = System.Text.Encoding.ASCII.GetBytes("udat");

                        //「保存情報クラスデータ」
                        byte[] fileInfoByte = new SettingInfo().FileInfoData;

                        //「保存クラスデータ（シリアル化後の段階）」
                        byte[] cutVideoDataByte = DataLibrary.Util.CutVideoUtility.WriteBinaryData(cutVideo);
                        // The 32-bit size counts itself, the four "udat" bytes, the file-info
                        // bytes and the serialized cut data, matching the size-then-type header of
                        // an MP4 box. Example: 20 bytes of file info and 100 bytes of cut data
                        // give 4 + 4 + 20 + 100 = 128.
                        byte[] sizeByte = BitConverter.GetBytes((uint)(4 + subHeaerByte.Length + fileInfoByte.Length + cutVideoDataByte.Length));
                        // BitConverter uses the machine's byte order; reversing the four bytes
                        // gives big-endian on a little-endian machine, so 128 is written as 00 00
                        // 00 80, the order MP4 box sizes use.
                        Array.Reverse(sizeByte, 0, 4);

                        //合わせて、すべてのSFHデータ作成
                        tmpFs.Write(sizeByte, 0, sizeByte.Length);
                        // The write order must match the size computed above: size, then type,
                        // then file info, then cut data. Append mode places the block after
                        // everything ffmpeg wrote.
                        tmpFs.Write(subHeaerByte, 0, subHeaerByte.Length);
                        tmpFs.Write(fileInfoByte, 0, fileInfoByte.Length);
                        tmpFs.Write(cutVideoDataByte, 0, cutVideoDataByte.Length);
                    }

                    loggers.Debug("☆☆☆映像切り取り [シリアル化用クラス ⇒ バイナリ化して結合動画に追記] END");



                    //進捗(1)
                    worker.ReportProgress((int)((++progress / maxProgress) * 100), Resources.ReportProgressCuttingVideo);

                    System.Threading.Thread.Sleep(400);

                    //キャンセルされたかどうか調べる
                    if (worker.CancellationPending)
                    {
                        // A cancel here still discards the finished merge, because the return
                        // skips the Move and leaves e.Result null.
                        e.Cancel = true;
                        return;
                    }
                }
            }
            finally
            {
                //あらかじめ作っておいたダミーのファイル消去する
                File.Delete(pathExport);
            }

            // Reached only without a cancel return or exception; the finally has already deleted
            // the placeholder, so the Move below puts the merged file at pathExport.
            e.Result = DialogResult.OK;

            //進捗(1)
            worker.ReportProgress((int)((++progress / maxProgress) * 100), Resources.ReportProgressSave);

            //結合動画を書出し先へ移動して終了
            Util.FileUtil.Move(tmpPathMovieMargeCut, pathExport);

            loggers.Debug("★★★映像切り取り END");
        }
    }
}
