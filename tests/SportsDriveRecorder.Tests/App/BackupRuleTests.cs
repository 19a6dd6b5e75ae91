/*
 * Each test builds a fresh TestCard and shows a BackupDialog or CleanupDialog modally inside
 * AppUi.Run. The dialog is driven by a callback that the Answer timer posts onto it once it is
 * visible, and every message box is recorded and answered OK. The recorded lists are filled on the
 * STA thread that Run starts, and the assertions run after Run has joined that thread, except the
 * wait for the cancelled folder, which has to pump that thread's messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using Xunit;
using static SportsDriveRecorder.Tests.App.AppUi;

namespace SportsDriveRecorder.Tests.App
{
    // The backup and clean-up dialogs on their own: the folder-name checks, the sizes they add up and a
    // cancelled copy. ADV_PRCT.DAT is made 3 MB so that the DAT files show in the MB figures.
    public class BackupRuleTests
    {
        private static string CardFolder()
        {
            string move = Path.Combine(TestCard.Write(), "MOVE");
            // 3 << 20 is 3,145,728 bytes, exactly 3 MB.
            File.WriteAllBytes(Path.Combine(move, "ADV_PRCT.DAT"), new byte[3 << 20]);
            return move;
        }

        private static long DatBytes(string dir) =>
            new[] { "VREC_MOV_MNG.DAT", "MOV_PRCT.DAT", "ADV_PRCT.DAT" }.Sum(n => new FileInfo(Path.Combine(dir, n)).Length);

        /// <summary>
        /// Truncates to two decimals, then formats with one decimal, so that the result can be
        /// compared with the label's text. For example, 3,276,800 bytes is 3.125, which floors to
        /// 3.12 and shows as "3.1 MB".
        /// </summary>
        private static string Mb(long bytes) => string.Format("{0} MB", (Math.Floor(bytes / 1048576.0 * 100.0) / 100.0).ToString("#,##0.0"));

        /// <summary>Shows the dialog; <paramref name="act"/> runs on it once it is up, and every message box is recorded and answered OK.</summary>
        private static List<string> Show(Form dialog, Action act)
        {
            var boxes = new List<string>();
            // The answer returns false, so Answer never closes a form itself: act must close the
            // dialog, and a message box ends when its DialogResult is set.
            Answer(f =>
            {
                if (f == dialog) f.BeginInvoke(act);
                else if (BoxText(f) != null) { boxes.Add(BoxText(f)); f.DialogResult = DialogResult.OK; }
                return false;
            });
            // Blocks until act closes the dialog; the Answer timer keeps ticking inside this modal
            // loop.
            dialog.ShowDialog();
            return boxes;
        }

        [Fact]
        public void FolderNameMustBeGivenValidAndAtMost20CharactersWithAChapterTicked()
        {
            string backup = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            List<string> boxes = null;
            Run(() =>
            {
                using (var card = new CardData(CardFolder(), false))
                using (var dialog = new BackupDialog { CardData = card, PathBackup = backup })
                    boxes = Show(dialog, () =>
                    {
                        // One name for each rule, in order: empty, containing a slash, starting
                        // with a dot, 21 characters, then a valid 20-character name that is
                        // refused only because no chapter is ticked.
                        foreach (string name in new[] { "", "a/b", ".a", "123456789012345678901", "12345678901234567890" })
                        {
                            dialog.FolderName = name;
                            Click(dialog, "btnOk");
                        }
                        dialog.Close();
                    });
            });
            Assert.Equal(new[] { Resources.MessageBoxNeedFileName, Resources.MessageBoxValidFileName, Resources.MessageBoxValidFileName,
                Resources.MessageBoxLessThan20, Resources.MessageBoxNotSelectChapter }, boxes);
            // Every OK was refused, so nothing may have been created.
            Assert.False(Directory.Exists(backup));
        }

        [Fact]
        public void BackupSizeIsTheTickedChaptersPlusTheDatFilesAndCleanupAddsTheDatFilesOnlyWhenAllGo()
        {
            string move = CardFolder();
            // The first MP4 by path is taken to be the chapter in row 0, which Tick(dialog, 0)
            // ticks.
            long chapter = new FileInfo(Directory.GetFiles(move, "*.MP4").OrderBy(p => p).First()).Length;
            var sizes = new List<string>();
            Run(() =>
            {
                using (var card = new CardData(move, false))
                using (var dialog = new BackupDialog { CardData = card, PathBackup = move })
                    Show(dialog, () =>
                    {
                        // Read before any tick; the expected Mb(0) shows that the DAT files are
                        // not counted while no chapter is ticked.
                        sizes.Add(Find<Label>(dialog, "lblFileSize").Text);
                        BackupTests.Tick(dialog, 0);
                        sizes.Add(Find<Label>(dialog, "lblFileSize").Text);
                        dialog.Close();
                    });
                using (var dialog = new CleanupDialog { CleanupDirPath = move })
                    Show(dialog, () =>
                    {
                        // Ticking chapters 1 to 4 leaves chapter 0 out, so the DAT files are not
                        // yet counted; ticking 0 afterwards selects all five, and the size grows
                        // by chapter 0 plus the three DAT files.
                        BackupTests.Tick(dialog, 1, 2, 3, 4);
                        sizes.Add(Find<Label>(dialog, "lblCleanupSize").Text);
                        BackupTests.Tick(dialog, 0);
                        sizes.Add(Find<Label>(dialog, "lblCleanupSize").Text);
                        dialog.Close();
                    });
            });
            Assert.Equal(new[] { Mb(0), Mb(chapter + DatBytes(move)) }, sizes.Take(2));
            // Takes the number before " MB" in each label.
            double freed = double.Parse(sizes[3].Split(' ')[0]) - double.Parse(sizes[2].Split(' ')[0]);
            // The 0.1 MB margin absorbs the truncation and one-decimal rounding of the two labels.
            Assert.InRange(freed, (chapter + DatBytes(move)) / 1048576.0 - 0.1, (chapter + DatBytes(move)) / 1048576.0 + 0.1);
        }

        [Fact]
        public void CancellingTheCopyRemovesWhatWasCopied()
        {
            string backup = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            List<string> boxes = null;
            Run(() =>
            {
                using (var card = new CardData(CardFolder(), false))
                using (var dialog = new BackupDialog { CardData = card, PathBackup = backup, FolderName = "cancelled" })
                {
                    // as soon as the copy starts (it takes at least 0.4 s)
                    EventHandler cancel = (s, e) => Application.OpenForms.OfType<TaskProgressDialog>().FirstOrDefault(f => f.Visible)?.CancelButton.PerformClick();
                    Application.Idle += cancel;
                    boxes = Show(dialog, () =>
                    {
                        BackupTests.Tick(dialog, 0, 1, 2, 3, 4);
                        Click(dialog, "btnOk");
                        dialog.Close();
                    });
                    Application.Idle -= cancel;
                }
                // Pump re-checks for up to five seconds, so the half-copied folder may be removed
                // after the dialog has closed.
                Assert.True(Pump(() => !Directory.Exists(Path.Combine(backup, "cancelled"))));
            });
            // Only the cancel message appears; no completion box follows a cancelled copy.
            Assert.Equal(new[] { Resources.MessageBoxBackupCancel }, boxes);
        }
    }
}
