/*
 * Each test points the settings at a fresh card and an empty backup directory, opens the main
 * window and clicks menu items. Every form those menus open goes through the Answering callback.
 * It reads the Open button and the dialog job through delegates at the moment a form appears, so a
 * test can change them between menu clicks. The chapters the window holds are read from its
 * private cardData field, flattened over all trips. The assertions right after each PerformClick
 * rely on the modal dialogs having closed before the click returns.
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
    // Backing up a card and cleaning up backups from the main window, as a user goes through them.
    public class BackupTests
    {
        /// <summary>A card (trips of 3 and 2 chapters) with all three DAT files, and an empty backup directory in the settings.</summary>
        private static string Setup()
        {
            ResetSettings();
            string root = TestCard.Write();
            File.WriteAllBytes(Path.Combine(root, "MOVE", "ADV_PRCT.DAT"), new byte[131584]);
            Settings.Default.pathDirCard = root;
            // A new random folder for each test, so that backups from one test never show in
            // another.
            Settings.Default.pathBackup = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            return Path.Combine(root, "MOVE");
        }

        /// <summary>
        /// Answers every form that shows up: the current <paramref name="job"/> runs on the backup or clean-up dialog, which is
        /// closed after; Open takes the current <paramref name="open"/> button and the choice the settings point at; message boxes
        /// are recorded and answered OK.
        /// </summary>
        private static List<string> Answering(Func<string> open, Func<Action<Form>> job)
        {
            var boxes = new List<string>();
            Answer(f =>
            {
                // open() is evaluated when the dialog appears, so a later change to the test's
                // variable selects another source; Later clicks inside the dialog's own loop.
                if (f is MovieTypeSelectDialog) Later(f, open());
                else if (f is BackupDialog || f is CleanupDialog) f.BeginInvoke(new Action(() => { job()(f); f.Close(); }));
                else if (f is BackupFolderSelectDialog) f.BeginInvoke(new Action(() => { Click(f, "btnOk"); f.Close(); })); // stays open in clean-up
                else
                {
                    if (BoxText(f) != null) boxes.Add(BoxText(f));
                    // Setting DialogResult ends a message box's modal loop; any other unexpected
                    // form is dismissed the same way.
                    f.DialogResult = DialogResult.OK;
                }
                // False, so Answer itself closes nothing.
                return false;
            });
            return boxes;
        }

        /// <summary>Ticks chapter rows of the backup or clean-up dialog, given by their place among the chapters.</summary>
        internal static void Tick(Form dialog, params int[] chapters)
        {
            var grid = Find<TreeDataGridView>(dialog, "dgvBackup");
            // Rows whose ParentRow is DBNull are trip rows and are skipped, so indexes count
            // chapters across trips. With trips of 3 and 2 chapters, index 3 is the first chapter
            // of the second trip.
            var rows = grid.Rows.Cast<DataGridViewRow>().Where(r => ((System.Data.DataRowView)r.DataBoundItem)["ParentRow"] != DBNull.Value).ToList();
            foreach (int c in chapters) rows[c].Cells[grid.chapterIndex].Value = true;
        }

        private static string[] Chapters(frmMain form) =>
            Find<CardData>(form, "cardData").TripList.SelectMany(t => t.ChapterDataList).Select(c => Path.GetFileName(c.PathMove)).ToArray();

        [Fact]
        public void BackupCopiesTheTickedChaptersAndTheDatFilesIntoTheNamedFolderWhichOpensAgain()
        {
            Run(() =>
            {
                string move = Setup();
                var form = Open();
                string open = "btnCard";
                // Chapters 0 and 3 are the first chapter of each trip.
                var boxes = Answering(() => open, () => f => { Tick(f, 0, 3); ((BackupDialog)f).FolderName = "drive1"; Click(f, "btnOk"); });
                Item(form, "tsmiFileOpen").PerformClick();
                Assert.Equal(5, Chapters(form).Length);
                string[] ticked = Chapters(form).Where((c, i) => i == 0 || i == 3).ToArray();

                Item(form, "tsmiBackupBackup").PerformClick();
                Assert.Equal(new[] { Resources.MessageBoxBackupComplete }, boxes);
                string backup = Path.Combine(Settings.Default.pathBackup, "drive1");
                // The backup holds exactly the two ticked chapters and the three DAT files,
                // wherever they sit under the folder.
                Assert.Equal(ticked.Concat(new[] { "ADV_PRCT.DAT", "MOV_PRCT.DAT", "VREC_MOV_MNG.DAT" }).OrderBy(n => n),
                    Directory.GetFiles(backup, "*", SearchOption.AllDirectories).Select(Path.GetFileName).OrderBy(n => n));
                // The DAT file is copied byte for byte.
                Assert.Equal(File.ReadAllBytes(Path.Combine(move, "MOV_PRCT.DAT")), File.ReadAllBytes(Path.Combine(backup, "MOV_PRCT.DAT")));

                // Opening with btnBackup and accepting the folder dialog's default reads the
                // backup just made.
                open = "btnBackup";
                Item(form, "tsmiFileOpen").PerformClick();
                // Only the ticked chapters come back, in the same order.
                Assert.Equal(ticked, Chapters(form));
                form.Close();
            });
        }

        [Fact]
        public void CleanupDeletesTheTickedChaptersOfTheOpenBackupAndReadsItAgainThenTheWholeFolder()
        {
            Run(() =>
            {
                string move = Setup();
                string backup = Path.Combine(Settings.Default.pathBackup, "drive1");
                Directory.CreateDirectory(backup);
                // The whole MOVE folder is copied, so the backup opens with all five chapters.
                foreach (string file in Directory.GetFiles(move)) File.Copy(file, Path.Combine(backup, Path.GetFileName(file)));
                var form = Open();
                string[] chapters = null, afterOne = null;
                bool fileLeft = true;
                // Runs in the clean-up dialog: the first OK deletes chapter 1 and the window's
                // chapters are captured; then every row is checked and OK deletes the rest.
                var boxes = Answering(() => "btnBackup", () => f =>
                {
                    Tick(f, 1);
                    Click(f, "btnOk");
                    afterOne = Chapters(form);
                    // chapters is filled by the assertion code below before the clean-up menu is
                    // clicked, so it is set when this job runs.
                    fileLeft = File.Exists(Path.Combine(backup, chapters[1]));
                    Click(f, "btnCheckOn");
                    Click(f, "btnOk");
                });
                Item(form, "tsmiFileOpen").PerformClick();
                chapters = Chapters(form);
                Assert.Equal(5, chapters.Length);
                Item(form, "tsmiBackupCleanup").PerformClick();
                Assert.Equal(chapters.Where((c, i) => i != 1), afterOne);
                Assert.False(fileLeft);
                // The second clean-up removed the folder itself and closed the card, and each pass
                // reported completion once.
                Assert.False(Directory.Exists(backup));
                Assert.Null(Find<CardData>(form, "cardData"));
                Assert.Equal(2, boxes.Count(b => b == Resources.MessageBoxCleanupComplete));
                form.Close();
            });
        }
    }
}
