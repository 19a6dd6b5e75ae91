/*
 * Shows the application title and file version when the about box loads; its OK button, which is
 * also the Accept and Cancel button, closes it.
 */
using System;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Dialogs
{
    public partial class AboutDialog : CustomDialog
    {
        public AboutDialog()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Version_Load(object sender, EventArgs e)
        {
            lblName.Text = CommonConst.APP_TITLE;
            lblVer.Text = AppUtil.FileVerInfo.FileVersion;
        }
    }
}
