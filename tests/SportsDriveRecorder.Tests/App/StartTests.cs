/*
 * Starts the real main window with reset settings and checks what the user sees at start, the menu
 * commands, and the settings that must survive a restart. Each test runs inside Run and calls
 * ResetSettings before opening a form. It registers an Answer handler before the action that shows
 * a dialog or message box. Restart swaps a form for a new one, so persisted Settings.Default
 * values can be checked on the new window. The last test serves the version file from a local
 * HttpListener to check when the update offer appears.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Properties;
using Xunit;
using static SportsDriveRecorder.Tests.App.AppUi;

namespace SportsDriveRecorder.Tests.App
{
    public class StartTests
    {
        [Fact]
        public void StartOpensTheMainWindowWithoutAnErrorBox()
        {
            Run(() =>
            {
                ResetSettings();
                var boxes = Answer(f => true);
                var form = Open();
                // Lets the window finish its start-up work; the condition never holds, so the
                // result is not asserted.
                Pump(() => false, 500);

                Assert.True(form.Visible);
                // The menu items must appear exactly in this order.
                Assert.Equal(new[] { "tsmiFile", "tsmiSetting", "tsmiBackup", "tsmiHelp" },
                    form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Name));
                foreach (var name in new[] { "btnOpenFile", "dgvRec", "playMoviePanel", "lineChart", "sMeterAnalog", "circleChart", "webMapControl" })
                {
                    var c = Find<Control>(form, name);
                    // A hidden or zero-sized control fails with its name as the message.
                    Assert.True(c.Visible && c.Width > 0 && c.Height > 0, name);
                }
                // With reset settings the MPH meter stays hidden while sMeterAnalog is shown.
                Assert.False(Find<Control>(form, "sMeterMPHAnalog").Visible);
                // No message box may have appeared during start-up.
                Assert.Empty(boxes);
                form.Close();
            });
        }

        [Fact]
        public void FileExitClosesTheWindow()
        {
            Run(() =>
            {
                ResetSettings();
                var form = Open();
                Exit(form);
                // Exit must dispose the form, not only hide it.
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void HelpAboutShowsNameAndVersion()
        {
            Run(() =>
            {
                ResetSettings();
                var form = Open();
                string name = null, version = null;
                Answer(f =>
                {
                    // The labels are read inside the handler, while the about box is open.
                    name = Find<Control>(f, "lblName").Text;
                    version = Find<Control>(f, "lblVer").Text;
                    return true;
                });
                Item(form, "tsmiHelpAbout").PerformClick();
                Assert.Equal(Const.CommonConst.APP_TITLE, name);
                // The shown version must equal the main assembly's version string.
                Assert.Equal(typeof(frmMain).Assembly.GetName().Version.ToString(), version);
                form.Close();
            });
        }

        [Fact]
        public void BackupDirectoryIsKeptAcrossARestart()
        {
            Run(() =>
            {
                ResetSettings();
                // A new folder on each run makes the stored path distinct from any earlier run's.
                string chosen = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
                var form = Open();
                var dialog = Find<FolderBrowserDialog>(form, "folderBrowserDialog");
                Answer(f =>
                {
                    // The handler sets SelectedPath on the form's own dialog object before
                    // accepting, so the app takes the chosen folder from that object.
                    dialog.SelectedPath = chosen;
                    f.DialogResult = DialogResult.OK;
                    return false;
                });
                Item(form, "tsmiSettingBackupDirectory").PerformClick();

                // The path is checked only after a restart and after the new window is closed.
                Restart(form).Close();
                Assert.Equal(chosen, Settings.Default.pathBackup);
            });
        }

        [Fact]
        public void SpeedAndGBallButtonsHideTheirPanelsAndKeepThatAcrossARestart()
        {
            Run(() =>
            {
                ResetSettings();
                var form = Open();
                Click(form, "btnSpeed");
                Click(form, "btnCircleChart");
                Assert.False(Find<Control>(form, "pnlSpeed").Visible);
                Assert.False(Find<Control>(form, "pnlCircleChart").Visible);

                // Both hidden panels must stay hidden in the new window, and showing one again
                // must persist as well.
                form = Restart(form);
                Assert.False(Find<Control>(form, "pnlSpeed").Visible);
                Assert.False(Find<Control>(form, "pnlCircleChart").Visible);
                Click(form, "btnSpeed");
                Assert.True(Find<Control>(form, "pnlSpeed").Visible);

                form = Restart(form);
                Assert.True(Find<Control>(form, "pnlSpeed").Visible);
                form.Close();
            });
        }

        [Fact]
        public void GBallScaleButtonCyclesItsScales()
        {
            Run(() =>
            {
                ResetSettings();
                var form = Open();
                var chart = Find<CircleChart>(form, "circleChart");
                // Six clicks, recording MaxG after each one; 3.0 is followed by 0.5, so the values
                // wrap around.
                var scales = Enumerable.Range(0, 6).Select(i => { Click(form, "btnMaxG"); return chart.MaxG; }).ToArray();
                Assert.Equal(new[] { 1.0, 1.5, 2.0, 2.5, 3.0, 0.5 }, scales);
                form.Close();
            });
        }

        [Fact]
        public void FirstStartShowsViewerSettingsWhoseChoicesApplyAfterTheRestart()
        {
            Run(() =>
            {
                ResetSettings();
                // Saved so the new window reads the flag at start and shows the viewer dialog.
                Settings.Default.dispViewerSettings = true;
                Settings.Default.Save();
                Answer(f =>
                {
                    if (f is Dialogs.ViewerSettingDialog)
                    {
                        Find<RadioButton>(f, "rbtnSpeedMeterMPH").Checked = true;
                        Find<ComboBox>(f, "cmbDateFormat").SelectedValue = (int)Const.enumVW_DATETIMEFORMAT.DATE_FORMAT_YMD_24H;
                        Later(f, "btnOk"); // asks for the restart
                        return false;
                    }
                    f.DialogResult = DialogResult.Yes; // 再起動しますか
                    return false;
                });
                // Shown directly and expected to close itself for the restart.
                var form = new frmMain();
                form.Show();
                // Waits for the window to dispose itself after the Yes answer.
                Assert.True(Pump(() => form.IsDisposed, 10000));
                Assert.True(form.isRestart);

                // Reload rereads the stored values, so the checks below see what the first window
                // saved.
                Settings.Default.Reload();
                // The first-start dialog must not come up again.
                Assert.False(Settings.Default.dispViewerSettings);
                form = Open();
                Assert.True(Find<Control>(form, "sMeterMPHAnalog").Visible);
                Assert.False(Find<Control>(form, "sMeterAnalog").Visible);
                Assert.Equal((int)Const.enumVW_DATETIMEFORMAT.DATE_FORMAT_YMD_24H, Settings.Default.iniDateFormat);
                form.Close();
            });
        }

        [Theory]
        [InlineData("99.0.0.0", true)]
        [InlineData("0.0.0.1", false)]
        public void StartOffersTheDownloadSiteOnlyWhenTheServerVersionIsHigher(string serverVersion, bool offered)
        {
            var listener = new HttpListener();
            // A random port in 20000..39999 lowers the chance of clashing with another run.
            int port = 20000 + new Random().Next(20000);
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            int served = 0;
            // Only one BeginGetContext is issued, so exactly one request gets this body: the
            // version followed by a newline.
            listener.BeginGetContext(ar =>
            {
                var ctx = listener.EndGetContext(ar);
                byte[] body = System.Text.Encoding.ASCII.GetBytes(serverVersion + "\n");
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
                // The callback runs off the UI thread, so the count is updated atomically.
                Interlocked.Increment(ref served);
            }, null);
            try
            {
                Run(() =>
                {
                    ResetSettings();
                    // Points the start-up version check at the local listener.
                    Settings.Default["urlVerCheck"] = $"http://127.0.0.1:{port}/ver.txt";
                    Directory.CreateDirectory(Const.CommonConst.DIR_PATH_TMP);
                    // Every box is answered No, so an offer never goes on to the download site.
                    var boxes = Answer(f => { f.DialogResult = DialogResult.No; return false; });
                    var form = Open();
                    // Waits for an offer box or, when none is expected, for the request to be
                    // served.
                    Pump(() => boxes.Count > 0 || (!offered && served > 0), 10000);
                    // A short extra pump catches a box that arrives late.
                    Pump(() => false, 500);
                    // The version must be fetched exactly once.
                    Assert.Equal(1, served);
                    Assert.Equal(offered ? 1 : 0, boxes.Count);
                    form.Close();
                });
            }
            finally
            {
                // Runs even when an assertion fails, which frees the port.
                listener.Close();
            }
        }
    }
}
