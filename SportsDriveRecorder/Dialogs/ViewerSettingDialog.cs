/*
 * Lets the user edit the viewer's language, date/time format, time zone, summer-time switch and
 * speed unit, and passes them to and from the caller through plain int properties. The caller sets
 * the properties before showing the dialog. Load fills the three lookup tables behind the combo
 * boxes and then selects the controls from those values. OK copies the controls back into the same
 * fields and asks about a restart, closing with OK on Yes and Ignore on No, so the caller can read
 * the properties and tell whether to restart. Cancel leaves the fields as the caller set them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Dialogs
{
    public partial class ViewerSettingDialog : CustomDialog
    {
        private frmMain frmMain;
        private string dirPathCard = string.Empty;

        private Mutex mutex;
        private int language;
        /// <summary>
        /// Starting values used when the caller assigns nothing. Load shows them and OK overwrites
        /// them, so each combo value must match an Id in its lookup table.
        /// </summary>
        private int dateFormat = 1;
        private int timeZone = 5;
        private int summerTime = 1;
        private int speedMeter = 0;
        private string backupDirectory = CommonConst.DIR_PATH_BACKUP;

        public string DirPathCard
        {
            get { return dirPathCard; }
            set { dirPathCard = value; }
        }
        public frmMain MainForm
        {
            set { this.frmMain = value; }
        }
        public int Language
        {
            get { return language; }
            set { language = value; }
        }
        public int DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; }
        }
        public int TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }
        public int SummerTime
        {
            get { return summerTime; }
            set { summerTime = value; }
        }
        public int SpeedMeter
        {
            get { return speedMeter; }
            set { speedMeter = value; }
        }

        public ViewerSettingDialog()
        {
            InitializeComponent();

            mutex = new Mutex(false, Assembly.GetEntryAssembly().FullName);
        }

        private void ViewerSettingDialog_Load(object sender, EventArgs e)
        {
            // Load can run again when the same instance is shown again, so rows are added only
            // while a table is still empty. Otherwise every entry would appear twice in its combo
            // box.
            if (tblLanguage.Rows.Count == 0)
            {
                // Each row is Id then Name, in the Language table's column order. The combo shows
                // Name and returns Id as its SelectedValue.
                tblLanguage.Rows.Add(new object[] { (int)enumVW_LANG.LANG_EN, Resources.VIEWER_SETINFO_LANG_EN });//English
                tblLanguage.Rows.Add(new object[] { (int)enumVW_LANG.LANG_FR, Resources.VIEWER_SETINFO_LANG_FR });//Francais
                tblLanguage.Rows.Add(new object[] { (int)enumVW_LANG.LANG_SP, Resources.VIEWER_SETINFO_LANG_SP });//Espanol
            }

            if (tblDateFormat.Rows.Count == 0)
            {
                tblDateFormat.Rows.Add(new object[] { (int)enumVW_DATETIMEFORMAT.DATE_FORMAT_MDY_AMPM, Resources.VIEWER_SETINFO_DATE_FORMAT_MDY_AMPM });//MM DD YYYY hh:mm:ss am/pm
                tblDateFormat.Rows.Add(new object[] { (int)enumVW_DATETIMEFORMAT.DATE_FORMAT_MDY_24H, Resources.VIEWER_SETINFO_DATE_FORMAT_MDY_24H });//MM DD YYYY HH:mm:ss
                tblDateFormat.Rows.Add(new object[] { (int)enumVW_DATETIMEFORMAT.DATE_FORMAT_YMD_AMPM, Resources.VIEWER_SETINFO_DATE_FORMAT_YMD_AMPM });//YYYY MM DD hh:mm:ss am/pm
                tblDateFormat.Rows.Add(new object[] { (int)enumVW_DATETIMEFORMAT.DATE_FORMAT_YMD_24H, Resources.VIEWER_SETINFO_DATE_FORMAT_YMD_24H });//YYYY MM DD HH:mm:ss
            }

            if (tblTimeZone.Rows.Count == 0)
            {
                tblTimeZone.Rows.Add(new object[] { (int)enumVW_TIMEZONE.TIMEZONE_NST, Resources.VIEWER_SETINFO_TIMEZONE_NST });//Newfoundland
                tblTimeZone.Rows.Add(new object[] { (int)enumVW_TIMEZONE.TIMEZONE_AST, Resources.VIEWER_SETINFO_TIMEZONE_AST });//Atlantic
                tblTimeZone.Rows.Add(new object[] { (int)enumVW_TIMEZONE.TIMEZONE_EST, Resources.VIEWER_SETINFO_TIMEZONE_EST });//Eastern
                tblTimeZone.Rows.Add(new object[] { (int)enumVW_TIMEZONE.TIMEZONE_CST, Resources.VIEWER_SETINFO_TIMEZONE_CST });//Central
                tblTimeZone.Rows.Add(new object[] { (int)enumVW_TIMEZONE.TIMEZONE_MST, Resources.VIEWER_SETINFO_TIMEZONE_MST });//Mountain
                tblTimeZone.Rows.Add(new object[] { (int)enumVW_TIMEZONE.TIMEZONE_PST, Resources.VIEWER_SETINFO_TIMEZONE_PST });//Pacific
                tblTimeZone.Rows.Add(new object[] { (int)enumVW_TIMEZONE.TIMEZONE_AKST, Resources.VIEWER_SETINFO_TIMEZONE_AKST });//Alaska
                tblTimeZone.Rows.Add(new object[] { (int)enumVW_TIMEZONE.TIMEZONE_HAST, Resources.VIEWER_SETINFO_TIMEZONE_HAST });//Hawaii
            }
            // Selection is by Id and is looked up among the bound rows, so the tables must be
            // filled before these assignments.
            cmbLanguage.SelectedValue = this.language;
            cmbDateFormat.SelectedValue = this.dateFormat;
            cmbTimezone.SelectedValue = this.timeZone;
            // Only ON checks the On button; OFF and any other value show Off, so an unknown stored
            // value reads as summer time off.
            if (summerTime == (int)enumVW_ONOFF.ON)
            {
                rbtnSummerTimeOn.Checked = true;
                rbtnSummerTimeOff.Checked = false;
            }
            else if(summerTime == (int)enumVW_ONOFF.OFF)
            {
                rbtnSummerTimeOn.Checked = false;
                rbtnSummerTimeOff.Checked = true;
            }
            else
            {
                rbtnSummerTimeOn.Checked = false;
                rbtnSummerTimeOff.Checked = true;
            }

            // Only MPH selects mph; KMH and any unrecognised value show km/h.
            if(speedMeter == (int)enumVW_SPEEDMETER.KMH)
            {
                rbtnSpeedMeterKMH.Checked = true;
                rbtnSpeedMeterMPH.Checked = false;
            }
            else if(speedMeter == (int)enumVW_SPEEDMETER.MPH)
            {
                rbtnSpeedMeterKMH.Checked = false;
                rbtnSpeedMeterMPH.Checked = true;
            }
            else
            {
                rbtnSpeedMeterKMH.Checked = true;
                rbtnSpeedMeterMPH.Checked = false;
            }
        }

        /// <summary>
        /// btnCancel also carries DialogResult.Cancel, which ShowDialog returns, and no field is
        /// changed.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // SelectedValue is the boxed Id from an int-typed column, so the unboxing cast to int
            // matches its type.
            language = (int)cmbLanguage.SelectedValue;
            dateFormat = (int)cmbDateFormat.SelectedValue;
            timeZone = (int)cmbTimezone.SelectedValue;
            // The final else stores OFF when neither button is checked.
            if (rbtnSummerTimeOn.Checked == true)
            {
                summerTime = (int)enumVW_ONOFF.ON;
            }
            else if (rbtnSummerTimeOff.Checked == true)
            {
                summerTime = (int)enumVW_ONOFF.OFF;
            }
            else
            {
                summerTime = (int)enumVW_ONOFF.OFF;
            }
            if (rbtnSpeedMeterKMH.Checked == true)
            {
                speedMeter = (int)enumVW_SPEEDMETER.KMH;
            }
            else if (rbtnSpeedMeterMPH.Checked == true)
            {
                speedMeter = (int)enumVW_SPEEDMETER.MPH;
            }
            else
            {
                speedMeter = (int)enumVW_SPEEDMETER.MPH;
            }
            // The restart message takes APP_TITLE as its format argument. Setting DialogResult
            // closes the modal dialog: Yes returns OK and No returns Ignore. Both keep the values
            // just stored, so the new settings can be read in either case.
            if (MessageBox.Show(string.Format(Resources.MessageBoxRestart, CommonConst.APP_TITLE), "確認", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Ignore;
            }
        }        

        private void pnlMain_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Filters DriveInfo.GetDrives down to drives whose type is Removable (or mounted under /media), in the order the
        /// system lists them. Returns an empty array when none is attached.
        /// </summary>
        public static DriveInfo[] GetRemovableDrives()
        {
            List<DriveInfo> result = new List<DriveInfo>();

            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                // Linux の Mono はカードも固定ドライブとするので、/media と /run/media に差されたものもリムーバブルとする
                if (drive.DriveType == DriveType.Removable || drive.Name.StartsWith("/media/") || drive.Name.StartsWith("/run/media/"))
                {
                    result.Add(drive);
                }
            }

            return result.ToArray();
        }
    }
}
