/*
 * Modal dialog that confirms export of a recorded span, given as start and end frame timestamps,
 * lets the user pick overlay options and a target file, and returns OK only after every check
 * passes. The constructor fixes the span, the record mode and whether the export is a plain cut. A
 * plain cut disables all overlay boxes, and the Chk properties then only ever clear them.
 * btnOk_Click runs its checks in order: minimum length, a long-overlay confirmation, the save
 * dialog, then free space on the temporary and target drives. Any failure returns with the dialog
 * still open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Util;
using DataLibrary;
using CommonConst = SportsDriveRecorder.Const.CommonConst;

namespace SportsDriveRecorder.Dialogs
{
    public partial class ExportMovieDialog : CustomDialog
    {
        #region 定数

        /// <summary>
        /// Compared with endSumFrameTS - startSumFrameTS, which ConvMin2Time reads as milliseconds,
        /// so 300 * 1000 is five minutes; overlay exports at least this long ask for confirmation.
        /// </summary>
        private const int CUTMOVIE_BUSY = 300 * 1000;       // 直列処理の目安となる切り抜き時間（秒数で指示）

        #endregion

        #region プロパティ

        /// <summary>
        /// Seeds the save dialog's starting folder, and after a successful save choice holds the
        /// chosen file name.
        /// </summary>
        public string PathExport
        {
            get { return pathExport; }
            set { pathExport = value; }
        }

        /// <summary>
        /// When isCutVideo is set, assignments never check the box and only clear it if it is
        /// checked, so a plain cut never reports an overlay; the other three Chk properties follow
        /// the same rule.
        /// </summary>
        public bool ChkDatetime
        {
            set
            {
                if (!isCutVideo)
                {
                    chkDatetime.Checked = value;
                }else if(chkDatetime.Checked){
                        chkDatetime.Checked = false;
                }
            }
            get { return chkDatetime.Checked; }
        }

        public bool ChkSpeed
        {
            set
            {
                if (!isCutVideo)
                {
                    chkSpeed.Checked = value;
                }
                else if (chkSpeed.Checked)
                {
                    chkSpeed.Checked = false;
                }
            }
            get { return chkSpeed .Checked; }
        }

        public bool ChkAcceleration
        {
            set
            {
                if (!isCutVideo)
                {
                    chkAcceleration.Checked = value;
                }
                else if (chkAcceleration.Checked)
                {
                    chkAcceleration.Checked = false;
                }
            }
            get { return chkAcceleration.Checked; }
        }

        public bool ChkPoint
        {
            set
            {
                if (!isCutVideo)
                {
                    chkPoint.Checked = value;
                }
                else if (chkPoint.Checked)
                {
                    chkPoint.Checked = false;
                }
            }
            get { return chkPoint.Checked; }
        }
        #endregion

        #region メンバー変数

        private string pathExport = string.Empty;

        private CommonConst.DispMode dispMode;

        private bool isCutVideo;


        private int startSumFrameTS;

        private int endSumFrameTS;


        /// <summary>
        /// Picks which REC_SPAN constant converts the span into size units in btnOk_Click; anything
        /// other than HiGh or Time uses the normal span.
        /// </summary>
        private DataLibrary.CommonConst.RecMode recMode = DataLibrary.CommonConst.RecMode.Nomal;

        #endregion

        #region コンストラクター

        public ExportMovieDialog(int startSumFrameTS, int endSumFrameTS, CommonConst.DispMode dispMode,bool isCutVideo, DataLibrary.CommonConst.RecMode recMode)
        {
            this.startSumFrameTS = startSumFrameTS;
            this.endSumFrameTS = endSumFrameTS;
            this.dispMode = dispMode;
            this.isCutVideo = isCutVideo;
            this.recMode = recMode;

            InitializeComponent();

            // Disables overlays for a plain cut; otherwise it hides the red cut notice and shrinks
            // the form by that label's height so no empty band remains.
            if (isCutVideo)
            {
                chkDatetime.Enabled = false;
                chkSpeed.Enabled = false;
                chkAcceleration.Enabled = false;
                chkPoint.Enabled = false;
            }
            else
            {
                lblCutVideo.Visible = false;
                Height -= lblCutVideo.Height;
            }
        }
        #endregion

        #region イベント
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Rejects spans shorter than MIN_CUTMOVIE; the message shows that limit divided by
            // 1000, as seconds.
            if(endSumFrameTS - startSumFrameTS < CommonConst.MIN_CUTMOVIE){
                MessageBox.Show(this, string.Format(Resources.MessageBoxUnableSaveRange, CommonConst.MIN_CUTMOVIE / 1000), Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if (chkDatetime.Checked || chkSpeed.Checked || chkAcceleration.Checked || chkPoint.Checked)
            {
                //  設定時間が何かデータを付加加工するときに実施対象時間を警告表示
                int wkMs = endSumFrameTS - startSumFrameTS;
                // The confirmation defaults to Cancel, so anything but an explicit OK leaves the
                // dialog open without exporting.
                if (wkMs >= CUTMOVIE_BUSY)
                {
                    string wkMin = ConvMin2Time(wkMs);
                    if (MessageBox.Show(this, string.Format(Resources.MessageBoxQuestionCuttingMovie, wkMin)
                            , Resources.MessageBoxConfirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                    {
                        return;
                    }
                }
            }

            string path, filename;
            FileUtil.GetFileName(pathExport, out path, out filename);
            // Falls back to DIR_PATH_CUT when the folder of the previous path does not exist, for
            // example while pathExport is still empty; the file name is cleared so nothing is
            // prefilled.
            saveFileDialog.InitialDirectory = Directory.Exists(path) ? path : CommonConst.DIR_PATH_CUT;
            saveFileDialog.FileName = string.Empty;

            // If the save dialog is cancelled, this dialog stays open and pathExport is unchanged;
            // once a file is chosen, pathExport is updated even if a later space check fails.
            if (saveFileDialog.ShowDialog(Owner) == DialogResult.OK)
            {
                pathExport = saveFileDialog.FileName;
                double mbyte;
                switch (recMode)
                {
                    case DataLibrary.CommonConst.RecMode.HighQuality:
                        mbyte = (endSumFrameTS - startSumFrameTS) / (double)CommonConst.REC_SPAN_HIGH_QUALITY;
                        break;
                    case DataLibrary.CommonConst.RecMode.LongRec:
                        mbyte = (endSumFrameTS - startSumFrameTS) / (double)CommonConst.REC_SPAN_LONG;
                        break;
                    default:
                        mbyte = (endSumFrameTS - startSumFrameTS) / (double)CommonConst.REC_SPAN_NOMAL;
                        break;
                }
                // Rounds up to whole units and adds one as margin, so a span worth 2.3 units
                // becomes 4.
                mbyte = Math.Ceiling(mbyte) + 1;

                // 必要なディスク容量を計算します。
                long tmpFreeSpace = (int)mbyte * CommonConst.MOVE_FILE_SIZE;
                // With mbyte 4, tmpFreeSpace is 4 and freeSpace 3 times MOVE_FILE_SIZE, so the
                // temporary drive must hold 7 units and the target drive 3.
                long freeSpace = tmpFreeSpace - CommonConst.MOVE_FILE_SIZE;

                // Free bytes are divided by 1048576 to compare in mebibytes against the
                // MOVE_FILE_SIZE multiples.
                if ((long)(IOUtil.GetFreeDriveSpace(CommonConst.DIR_PATH_TMP)/1048576.0) < tmpFreeSpace + freeSpace)
                {
                    MessageBox.Show(this, Resources.MessageBoxNotEnoughDisc, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                if ((long)(IOUtil.GetFreeDriveSpace(pathExport)/1048576.0) < freeSpace)
                {
                    MessageBox.Show(this, Resources.MessageBoxNotEnoughDisc, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Returns Abort rather than Cancel, giving the caller a third outcome.
            DialogResult = DialogResult.Abort;
        }
        #endregion

        #region メソッド

        /// <summary>
        /// Formats milliseconds as hours and minutes, dropping seconds and omitting hours when
        /// zero: 3,900,000 gives 1 hour 5 minutes, and 330,000 gives 5 minutes.
        /// </summary>
        private static string ConvMin2Time(int value)
        {
            string ret = string.Empty;
            int hour = value / (60 * 60 * 1000);
            int min = (value % (60 * 60 * 1000)) / (60 * 1000);

            if (hour > 0)
                ret = hour.ToString() + Resources.StringHours;
            ret = ret + min.ToString() + Resources.StringMinutes;

            return ret;
        }

        #endregion
    }
}
