/*
 * Shows a settings dialog for voice recording, three buzzer volumes and an optional device date
 * and time, and writes the chosen values to a settings file. Dialog_Load fills the lookup tables
 * behind the combo boxes, applies defaults, then overlays the values of any SettingInfo assigned
 * before showing. btnOK_Click builds a fresh SettingInfo from the controls, saves it under
 * DefaultDirPath, reloads it and compares to confirm the write. The validating handlers route
 * through checkDateRange, which clamps the chosen local date and time into the UTC bounds held in
 * minDate and maxDate.
 */
namespace SportsDriveRecorder.Dialogs {
    using DataLibrary.Util;
    using SportsDriveRecorder.Const;
    using SportsDriveRecorder.Controls;
    using SportsDriveRecorder.Properties;
    using SportsDriveRecorder.Types;
    using SportsDriveRecorder.Util;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;

    public partial class ConfigAllInOneDialog : CustomDialog {

        /// <summary>
        /// Folder that the settings file is written into; the caller sets it before the dialog is
        /// shown.
        /// </summary>
        private string defaultDirPath;

        /// <summary>
        /// Settings loaded by the caller; read only in Dialog_Load to preselect values and never
        /// replaced by what OK saves.
        /// </summary>
        private SettingInfo settingInfo;

        public string DefaultDirPath {
            get { return defaultDirPath; }
            set { defaultDirPath = value; }
        }

        public SettingInfo SettingInfo {
            get { return settingInfo; }
            set { settingInfo = value; }
        }

        /// <summary>
        /// Both bounds are kept in UTC and converted to local time wherever they are shown or
        /// compared.
        /// </summary>
        private readonly DateTime minDate = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// In a UTC+9 zone this upper bound reads locally as 2099-12-31 18:00.
        /// </summary>
        private readonly DateTime maxDate = new DateTime(2099, 12, 31, 9, 0, 0, DateTimeKind.Utc);

        public ConfigAllInOneDialog() {
            InitializeComponent();
        }

        private void Dialog_Load(object sender, EventArgs e) {
            // The Count checks keep a repeated Load from adding duplicate rows to the tables.
            if(tblRec.Rows.Count == 0) {
                tblRec.Rows.Add(new object[] { 1, "する" });
                tblRec.Rows.Add(new object[] { 0, "しない" });
            }

            if(tblBuzzerAction.Rows.Count == 0) {
                tblBuzzerAction.Rows.Add(new object[] { 0, "小" });
                tblBuzzerAction.Rows.Add(new object[] { 1, "大" });
                tblBuzzerAction.Rows.Add(new object[] { 2, "消音" });
            }

            if(tblBuzzerOperation.Rows.Count == 0) {
                tblBuzzerOperation.Rows.Add(new object[] { 0, "小" });
                tblBuzzerOperation.Rows.Add(new object[] { 1, "大" });
                tblBuzzerOperation.Rows.Add(new object[] { 2, "消音" });
            }

            if(tblBuzzerNoCard.Rows.Count == 0) {
                tblBuzzerNoCard.Rows.Add(new object[] { 0, "小" });
                tblBuzzerNoCard.Rows.Add(new object[] { 1, "大" });
                tblBuzzerNoCard.Rows.Add(new object[] { 2, "消音" });
            }

            // 日付の範囲を設定
            dtpDate.MinDate = minDate.ToLocalTime();
            // Overrides the designer's fixed picker range with the local equivalents of the UTC
            // bounds.
            dtpDate.MaxDate = maxDate.ToLocalTime();

            // デフォルト値を設定する
            cmbRec.SelectedValue = 1;
            // Id 1 is "大" in each buzzer table and "する" in the recording table, so every combo
            // starts there.
            cmbBuzzerAction.SelectedValue = 1;
            cmbBuzzerOperation.SelectedValue = 1;
            cmbBuzzerNoCard.SelectedValue = 1;

            // 日時選択無効
            chkSettingDate.Checked = false;
            dtpDate.Enabled = false;
            nmrHour.Enabled = false;
            nmrMinutes.Enabled = false;
            // The picker and spinners are prefilled with the current date and time, though
            // disabled, so that ticking the box starts from now.
            dtpDate.Value = DateTime.Today;
            nmrHour.Value = DateTime.Now.Hour;
            nmrMinutes.Value = DateTime.Now.Minute;

            if(settingInfo != null) {
                try {
                    // 選択値を読み込む
                    // 読み込めない値は、１固定とする
                    try {
                        // A null or out-of-range value leaves the default of 1 in place; an
                        // exception also resets it to 1.
                        int? recValue = settingInfo.GetRecSound();
                        if(recValue != null && SettingInfo.checkRange((int) recValue, 0, 1, true)) {
                            cmbRec.SelectedValue = recValue;
                        }

                    } catch {
                        cmbRec.SelectedValue = 1;
                    }

                    try {
                        int? buzzerAction = settingInfo.GetBuzzAction();
                        // Buzzer Ids run from 0 to 2, matching the three rows added above;
                        // recording only uses 0 and 1.
                        if(buzzerAction != null && SettingInfo.checkRange((int) buzzerAction, 0, 2, true)) {
                            cmbBuzzerAction.SelectedValue = buzzerAction;
                        }
                    } catch {
                        cmbBuzzerAction.SelectedValue = 1;
                    }

                    try {
                        int? buzzerOpe = settingInfo.GetBuzzOperation();
                        if(buzzerOpe != null && SettingInfo.checkRange((int) buzzerOpe, 0, 2, true)) {
                            cmbBuzzerOperation.SelectedValue = buzzerOpe;
                        }
                    } catch {
                        cmbBuzzerOperation.SelectedValue = 1;
                    }

                    try {
                        int? buzzerNoCard = settingInfo.GetBuzzNoCard();
                        if(buzzerNoCard != null && SettingInfo.checkRange((int) buzzerNoCard, 0, 2, true)) {
                            cmbBuzzerNoCard.SelectedValue = buzzerNoCard;
                        }
                    } catch {
                        cmbBuzzerNoCard.SelectedValue = 1;
                    }

                } catch(Exception ex) {
                    // Logs the failure and warns the user; the dialog stays open with the
                    // defaults.
                    Loggers loggers = new Loggers();
                    loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                    loggers.Debug(ex);
                    MessageBox.Show(this, Resources.MessageBoxUnableReadSetup, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e) {

            if(MessageBox.Show(this, Resources.MessageBoxWriteInfoFile, Resources.MessageBoxConfirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK) {
                // The target path is built from DefaultDirPath, so an unset folder affects where
                // the file goes.
                string fullFilePath = FileUtil.CombinePath(defaultDirPath, CommonConst.FILE_NAME_SETTING_WRITE);

                // This local variable hides the settingInfo field, so the saved values never reach
                // the SettingInfo property.
                SettingInfo settingInfo = new SettingInfo();

                // The casts work because each Id column is typed int and each combo uses it as
                // ValueMember.
                settingInfo.SetRecSound((int) cmbRec.SelectedValue);

                settingInfo.SetBuzzAction((int) cmbBuzzerAction.SelectedValue);

                settingInfo.SetBuzzOperation((int) cmbBuzzerOperation.SelectedValue);

                settingInfo.SetBuzzNoCard((int) cmbBuzzerNoCard.SelectedValue);

                //設定する場合

                if(chkSettingDate.Checked) {
                    // Seconds are always 0, and the value is built in local time from the picker's
                    // date and the two spinners.
                    DateTime d = new DateTime(dtpDate.Value.Year, dtpDate.Value.Month, dtpDate.Value.Day, decimal.ToInt32(nmrHour.Value), decimal.ToInt32(nmrMinutes.Value), 0, DateTimeKind.Local);

                    settingInfo.SetDateTime(d);

                } else {
                    settingInfo.SetDateTimeNone();
                }

                try {
                    settingInfo.Save(fullFilePath);

                    // The file is read back into a new instance and compared with Equals, to catch
                    // writes that did not persist as intended.
                    var test = new SettingInfo();
                    test.Load(fullFilePath);

                    if(!settingInfo.Equals(test)) {
                        try {
                            FileInfo finfo = new FileInfo(fullFilePath);
                            // A mismatching file is removed so that no half-correct settings
                            // remain; any error from the delete is ignored.
                            finfo.Delete();
                        } catch { }

                        MessageBox.Show(this, Resources.MessageBoxUnableOverwriteSetup, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                    } else {
                        MessageBox.Show(this, Resources.MessageBoxSetupSaved, Resources.MessageBoxInformation, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        // Only this path sets OK, which closes the modal dialog; every failure
                        // path leaves it open.
                        DialogResult = DialogResult.OK;
                    }

                } catch(Exception ex) {
                    Loggers loggers = new Loggers();
                    loggers.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                    loggers.Debug(ex);

                    MessageBox.Show(this, Resources.MessageBoxUnableOverwriteSetup, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Keeps the date controls editable only while the box is ticked; Dialog_Load sets the same
        /// state directly.
        /// </summary>
        private void chkSettingDate_CheckedChanged(object sender, EventArgs e) {
            bool flg = chkSettingDate.Checked;

            dtpDate.Enabled = flg;
            nmrHour.Enabled = flg;
            nmrMinutes.Enabled = flg;

        }

        private void nmr_Validating(object sender, System.ComponentModel.CancelEventArgs e) {

            if(sender is System.Windows.Forms.NumericUpDown) {
                NumericUpDown nmr = (NumericUpDown) sender;

                // An emptied spinner is refilled from its current Value before the range check
                // reads it.
                if(string.IsNullOrEmpty(nmr.Text)) {
                    nmr.Text = nmr.Value.ToString("0.00");
                }

                // The range check runs but e.Cancel is never set, so focus still moves on after
                // clamping.
                checkDateRange();
            }
        }

        private void dtpDate_Validating(object sender, CancelEventArgs e) {
            checkDateRange();
        }

        private void checkDateRange() {

            // The picker supplies the date, and the two spinners supply the hour and minute.
            DateTime selDate = new DateTime(dtpDate.Value.Year, dtpDate.Value.Month, dtpDate.Value.Day, decimal.ToInt32(nmrHour.Value), decimal.ToInt32(nmrMinutes.Value), 0, DateTimeKind.Local);

            DateTime selDateUTC = selDate.ToUniversalTime();

            // Example in UTC+9: choosing 2099-12-31 20:30 gives 11:30 UTC, which is past 09:00, so
            // the controls become 2099-12-31, hour 18, minute 0.
            if(selDateUTC > maxDate) {
                DateTime maxDateLocal = maxDate.ToLocalTime();

                dtpDate.Value = maxDateLocal.Date;
                nmrHour.Value = maxDateLocal.Hour;
                nmrMinutes.Value = maxDateLocal.Minute;

                return;
            }

            // Example in UTC+9: choosing 2000-01-01 08:00 gives 1999-12-31 23:00 UTC, which is
            // before minDate, so hour and minute become 9 and 0.
            if(selDateUTC < minDate) {
                DateTime minDateLocal = minDate.ToLocalTime();

                dtpDate.Value = minDateLocal.ToLocalTime();
                nmrHour.Value = minDateLocal.Hour;
                nmrMinutes.Value = minDateLocal.Minute;

            }
        }
    }
}
