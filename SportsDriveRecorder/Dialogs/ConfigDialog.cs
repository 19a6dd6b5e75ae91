/*
 * The recorder settings, for the card in DefaultDirPath. It shows no window of its own: the device
 * type in the settings read from the card (SettingInfo) picks the settings dialog of that model,
 * which starts from those settings; when the type is unknown (no settings read), the user picks
 * the model in ConfigModelSelectDialog. ShowDialog returns what that dialog returned.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Types;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 設定ダイアログ（機種ごとの設定ダイアログを開く）
    /// </summary>
    public class ConfigDialog : Component
    {
        /// <summary>標準出力ディレクトリパス</summary>
        public string DefaultDirPath { get; set; }

        /// <summary>カードから読み込んだ設定情報（読めなかった場合は null）</summary>
        public SettingInfo SettingInfo { get; set; }

        /// <summary>
        /// 機種の設定ダイアログを表示する
        /// </summary>
        /// <param name="owner">オーナー</param>
        /// <returns>ダイアログの結果</returns>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            int? deviceType = this.SettingInfo == null ? null : this.SettingInfo.GetDeviceType();

            if (deviceType == CommonConst.DEVICETYPE_SEPARATE)
            {
                using (ConfigSeparateDialog dialog = new ConfigSeparateDialog())
                {
                    dialog.DefaultDirPath = this.DefaultDirPath;
                    dialog.SettingInfo = this.SettingInfo;
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    return dialog.ShowDialog(owner);
                }
            }

            if (deviceType == CommonConst.DEVICETYPE_ALLINONE)
            {
                using (ConfigAllInOneDialog dialog = new ConfigAllInOneDialog())
                {
                    dialog.DefaultDirPath = this.DefaultDirPath;
                    dialog.SettingInfo = this.SettingInfo;
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    return dialog.ShowDialog(owner);
                }
            }

            using (ConfigModelSelectDialog dialog = new ConfigModelSelectDialog())
            {
                dialog.DirPathSetting = this.DefaultDirPath;
                dialog.SettingInfo = this.SettingInfo;
                dialog.StartPosition = FormStartPosition.CenterScreen;
                return dialog.ShowDialog(owner);
            }
        }
    }
}
