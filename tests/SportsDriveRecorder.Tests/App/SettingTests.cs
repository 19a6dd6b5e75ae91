/*
 * Drives the recorder-settings dialogs end to end. Card writes a temp folder holding a SETINF.DAT.
 * EditSetting loads that file into a SettingInfo and shows ConfigDialog with an Answer handler,
 * which lets each test read and change the model dialog's controls. It then reads back the
 * GROUP.DAT the dialog wrote. Each Fact lists the card's items, asserts the values the dialog
 * shows, edits a few and compares the written bytes, and the last test instead opens the main
 * window and checks the message shown when no removable drive exists.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Types;
using Xunit;
using static SportsDriveRecorder.Tests.App.AppUi;

namespace SportsDriveRecorder.Tests.App
{
    // The recorder settings from the card's SETINF.DAT to the GROUP.DAT written back. This machine has
    // no removable drive, so the tests start where EditSetting goes on once a drive is chosen.
    public class SettingTests
    {
        // an 8-byte item as in a movie header, its data 0xFF-padded
        private static byte[] Item(params byte[] b) => DataLib.CardDataBuilder.Option(b[0], b[1], b.Skip(2).Concat(Enumerable.Repeat((byte)0xFF, 5)).ToArray());

        /// <summary>
        /// Writes several items as hex with one space between every byte, the same text form
        /// EditSetting returns.
        /// </summary>
        private static string Hex(params byte[][] items) => string.Join(" ", items.Select(i => BitConverter.ToString(i).Replace("-", " ")));

        /// <summary>A card folder whose SETINF.DAT (24-byte header, [8] = item count) holds the items.</summary>
        private static string Card(params byte[][] items)
        {
            // A random folder name keeps each test's card apart from every other.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var header = new byte[24];
            // Only one byte holds the item count, so more than 255 items would wrap around.
            header[8] = (byte)items.Length;
            // Items follow the 24-byte header directly, with no padding between them.
            File.WriteAllBytes(Path.Combine(dir, "SETINF.DAT"), header.Concat(items.SelectMany(i => i)).ToArray());
            return dir;
        }

        /// <summary>EditSetting after the drive choice; <paramref name="edit"/> gets the settings dialog, whose OK is then pressed and confirmed.</summary>
        private static string EditSetting(string dir, Action<Form> edit)
        {
            DialogResult result = DialogResult.None;
            Run(() =>
            {
                var info = new SettingInfo();
                info.Load_SETINF(Path.Combine(dir, "SETINF.DAT"));
                // Loading must leave FileInfo as a freshly built SettingInfo has it.
                Assert.Equal(new SettingInfo().FileInfo, info.FileInfo);
                Answer(f =>
                {
                    // Both model dialogs get the test's edits first and only then a queued OK
                    // press, so the edited values are the ones saved.
                    if (f is ConfigSeparateDialog || f is ConfigAllInOneDialog)
                    {
                        edit(f);
                        Later(f, "btnOk");
                    }
                    else if (f is ConfigModelSelectDialog) edit(f);
                    else f.DialogResult = DialogResult.OK; // 書き込み確認, 保存完了
                    return false;
                });
                // DefaultDirPath points the dialog at the card folder, which is where GROUP.DAT is
                // read from afterwards.
                using (var dialog = new ConfigDialog { DefaultDirPath = dir, SettingInfo = info })
                    result = dialog.ShowDialog(null);
            });
            // Any result other than OK fails the test before the file is read.
            Assert.Equal(DialogResult.OK, result);
            byte[] data = File.ReadAllBytes(Path.Combine(dir, "GROUP.DAT"));
            // GROUP.DAT must be exactly 32768 bytes, room for 4096 8-byte items.
            Assert.Equal(32768, data.Length);
            // end is the byte offset of the first 8-byte slot whose first byte is 0xFF; in the
            // first test 15 items come before it, so end = 15 * 8 = 120. First throws if no slot
            // starts with 0xFF.
            int end = Enumerable.Range(0, data.Length / 8).First(i => data[i * 8] == 0xFF) * 8;
            // Every byte from that offset to the end of the file must be 0xFF filler.
            Assert.All(data.Skip(end), b => Assert.Equal(0xFF, b));
            return BitConverter.ToString(data, 0, end).Replace("-", " ");
        }

        /// <summary>
        /// ComboBoxes yield their boxed SelectedValue and every other control is cast to
        /// NumericUpDown and yields a decimal, so the expected arrays mix m-suffixed decimals with
        /// ints; 2m would not equal a boxed int 2.
        /// </summary>
        private static object Value(Form f, string name) => Find<Control>(f, name) is ComboBox c ? c.SelectedValue : ((NumericUpDown)Find<Control>(f, name)).Value;

        [Fact]
        public void SeparateModelShowsTheCardsSettingsAndWritesTheChosenOnes()
        {
            string dir = Card(Item(0x00, 0x01, 0x07, 0x13), Item(0x01, 0x09, 0x01), Item(0x08, 0x01, 0x00, 0x40), Item(0x08, 0x11, 0x00, 0x30),
                Item(0x08, 0x12, 0x01, 0x10), Item(0x10, 0x03, 0x02), Item(0x10, 0x06, 0x00), Item(0x03, 0x01, 0x02), Item(0x03, 0x06, 0x00), Item(0x03, 0x07, 0x02));
            string written = EditSetting(dir, f =>
            {
                Assert.Equal(new object[] { 0.40m, 0.30m, -10m, 2, 0, 2, 0, 2 },
                    new[] { "nmrDtlSns", "nmrDtlCrs", "nmrDtlAngle", "cmbQuality", "cmbRec", "cmbBuzzerAction", "cmbBuzzerOperation", "cmbBuzzerNoCard" }.Select(n => Value(f, n)));
                // The track bar mirrors nmrDtlCrs scaled by 100, so 0.30 shows as 30.
                Assert.Equal(30, Find<TrackBar>(f, "trcDtlCrs").Value);
                Find<NumericUpDown>(f, "nmrDtlCrs").Value = 0.50m;
                Find<ComboBox>(f, "cmbBuzzerOperation").SelectedValue = 1;
            });
            // The 08 11 item carries 00 50 where the card had 00 30, and 03 06 carries 01 where
            // the card had 00, matching the two edits; the item order and the items the card
            // lacked come from the save.
            Assert.Equal("00 01 07 13 FF FF FF EA 01 21 FF FF FF FF FF DF 01 22 FF FF FF FF FF DC 03 01 02 FF FF FF FF 00 " +
                "03 06 01 FF FF FF FF 04 03 07 02 FF FF FF FF 06 07 25 05 FF FF FF FF 27 08 01 00 40 FF FF FF B6 " +
                "08 02 10 FF FF FF FF 1A 08 03 20 FF FF FF FF 2B 08 04 04 FF FF FF FF 08 08 11 00 50 FF FF FF B6 " +
                "08 12 01 10 FF FF FF F4 10 03 02 FF FF FF FF 11 10 06 00 FF FF FF FF 16", written);
        }

        [Fact]
        public void AllInOneModelWritesBuzzersSoundAndTheDeviceClockInUtc()
        {
            string dir = Card(Item(0x00, 0x01, 0x07, 0x13), Item(0x01, 0x09, 0x00), Item(0x10, 0x06, 0x00), Item(0x03, 0x01, 0x00), Item(0x03, 0x06, 0x02), Item(0x03, 0x07, 0x01));
            var local = new DateTime(2031, 2, 3, 4, 5, 0, DateTimeKind.Local);
            string written = EditSetting(dir, f =>
            {
                Assert.Equal(new object[] { 0, 0, 2, 1 }, new[] { "cmbRec", "cmbBuzzerAction", "cmbBuzzerOperation", "cmbBuzzerNoCard" }.Select(n => Value(f, n)));
                Find<ComboBox>(f, "cmbBuzzerAction").SelectedValue = 1;
                Find<CheckBox>(f, "chkSettingDate").Checked = true;
                Find<DateTimePicker>(f, "dtpDate").Value = local.Date;
                Find<NumericUpDown>(f, "nmrHour").Value = 4;
                Find<NumericUpDown>(f, "nmrMinutes").Value = 5;
            });
            // Each two-digit decimal field of the UTC time is parsed as hex, so 19 becomes byte
            // 0x19; the expected bytes therefore depend on the machine's time zone.
            byte[] utc = local.ToUniversalTime().ToString("yy MM dd HH mm").Split(' ').Select(s => Convert.ToByte(s, 16)).ToArray();
            // The clock item is expected second, between the 00 01 item and the 01 21 item.
            Assert.Equal("00 01 07 13 FF FF FF EA " + Hex(Item(new byte[] { 0x01, 0x01 }.Concat(utc).ToArray())) +
                " 01 21 FF FF FF FF FF DF 01 22 FF FF FF FF FF DC 03 01 01 FF FF FF FF 03 03 06 02 FF FF FF FF 07 " +
                "03 07 01 FF FF FF FF 05 10 06 00 FF FF FF FF 16", written);
        }

        [Fact]
        public void WithoutADeviceTypeTheChosenModelStillShowsTheCardsSettings()
        {
            string dir = Card(Item(0x00, 0x01, 0x07, 0x13), Item(0x10, 0x06, 0x00), Item(0x03, 0x01, 0x02));
            string written = EditSetting(dir, f =>
            {
                // This card lacks the 01 09 item the other tests carry, so the model dialog
                // appears and the test picks all-in-one; the dialog that follows is checked
                // against the card's values.
                if (f is ConfigModelSelectDialog) Later(f, "btnAllInOne");
                else Assert.Equal(new object[] { 0, 2 }, new[] { "cmbRec", "cmbBuzzerAction" }.Select(n => Value(f, n)));
            });
            // Only the card's 03 01 item is checked, and it is still 02 because nothing was
            // edited.
            Assert.Contains("03 01 02 FF FF FF FF 00", written);
        }

        [Fact]
        public void SettingButtonWithoutARemovableDriveSaysNoDriveWasFound()
        {
            Run(() =>
            {
                ResetSettings();
                // Collects every shown box in the returned list, which is polled below.
                var boxes = Answer(f => true);
                var form = Open();
                Click(form, "btnSetting");
                // The box may appear after the click returns, so messages are pumped until one has
                // been collected.
                Assert.True(Pump(() => boxes.Count > 0));
                Assert.Equal(Properties.Resources.MessageBoxNotFindDrive, BoxText(boxes.Single()));
                form.Close();
            });
        }
    }
}
