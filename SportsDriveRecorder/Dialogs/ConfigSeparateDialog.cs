/*
 * Shows device settings in editable controls and writes them to a settings file. On Load it fills
 * the five choice tables with fixed Id/Name rows and selects Id 1 in each combo. If a SettingInfo
 * was assigned, it then replaces each control's value with the stored one when that value is
 * present and in range. The sensitivity and cross-check up-down boxes stay in step with their
 * track bars through paired ValueChanged handlers that invert the scale. OK builds a new
 * SettingInfo from the controls, saves it under DefaultDirPath, reloads it and compares the two,
 * and closes with OK only when they match.
 */
using DataLibrary.Util;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace SportsDriveRecorder.Dialogs
{
	/// <summary>
	/// 分離設定ダイアログ
	/// </summary>
	public partial class ConfigSeparateDialog : CustomDialog
	{
		#region プロパティ
		/// <summary>
		/// 標準出力ディレクトリパス
		/// </summary>
		public string DefaultDirPath
		{
			// Read only in btnOK_Click, where it is combined with the settings file name, so it
			// must be set before the user presses OK.
			get { return defaultDirPath; }
			set { defaultDirPath = value; }
		}

		/// <summary>
		/// 設定情報
		/// </summary>
		public SettingInfo SettingInfo
		{
			// Read only in Dialog_Load. Leaving it null skips the read-back, so every control
			// keeps its default.
			get { return settingInfo; }
			set { settingInfo = value; }
		}
		#endregion

		#region フィールド
		/// <summary>
		/// 標準出力ディレクトリパス
		/// </summary>
		private string defaultDirPath;

		/// <summary>
		/// 設定情報
		/// </summary>
		private SettingInfo settingInfo;

		/// <summary>
		/// センサー感度の標準値
		/// </summary>
		private readonly decimal SENSOR_NORMAL = 0.50m;
		/// <summary>
		/// センサー感度の鈍感側値
		/// </summary>
		private readonly decimal SENSOR_HIGH = 0.45m;
		#endregion

		#region メソッド
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ConfigSeparateDialog()
		{
			// The designer creates the five data tables with columns but no rows. Their rows are
			// added in Dialog_Load, so the combos show nothing until the form loads.
			InitializeComponent();
		}
		#endregion

		#region イベント制御
		/// <summary>
		/// ロード
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Dialog_Load(object sender, EventArgs e)
		{
			// テーブル情報が無い時、初期値を格納
			// 録画音
			if (this.tblRec.Rows.Count == 0)
			{
				// Ids are the values stored in the settings (1 on, 0 off). The row is added only
				// while the table is empty, so loading the same instance again does not duplicate
				// rows.
				this.tblRec.Rows.Add(new object[] { 1, Properties.Resources.SETINFO_ON });
				this.tblRec.Rows.Add(new object[] { 0, Properties.Resources.SETINFO_OFF });
			}
			// ブザー 動作状態
			if (this.tblBuzzerAction.Rows.Count == 0)
			{
				// Ids 0 to 2 here match the 0..2 range check applied when the stored buzzer values
				// are read back.
				this.tblBuzzerAction.Rows.Add(new object[] { 0, Properties.Resources.SETINFO_BUZZER_LOW });
				this.tblBuzzerAction.Rows.Add(new object[] { 1, Properties.Resources.SETINFO_BUZZER_HIGH });
				this.tblBuzzerAction.Rows.Add(new object[] { 2, Properties.Resources.SETINFO_BUZZER_OFF });
			}
			// ブザー 機動状態
			if (this.tblBuzzerOperation.Rows.Count == 0)
			{
				this.tblBuzzerOperation.Rows.Add(new object[] { 0, Properties.Resources.SETINFO_BUZZER_LOW });
				this.tblBuzzerOperation.Rows.Add(new object[] { 1, Properties.Resources.SETINFO_BUZZER_HIGH });
				this.tblBuzzerOperation.Rows.Add(new object[] { 2, Properties.Resources.SETINFO_BUZZER_OFF });
			}
			// ブザー 記録カード無
			if (this.tblBuzzerNoCard.Rows.Count == 0)
			{
				this.tblBuzzerNoCard.Rows.Add(new object[] { 0, Properties.Resources.SETINFO_BUZZER_LOW });
				this.tblBuzzerNoCard.Rows.Add(new object[] { 1, Properties.Resources.SETINFO_BUZZER_HIGH });
				this.tblBuzzerNoCard.Rows.Add(new object[] { 2, Properties.Resources.SETINFO_BUZZER_OFF });
			}
			// 画質
			if (this.tblQuality.Rows.Count == 0)
			{
				// Quality Ids 0 to 2 are also what the 0..2 range check at read-back accepts. Id 1
				// is the default selected just below.
				this.tblQuality.Rows.Add(new object[] { 0, Properties.Resources.SETINFO_PIC_Q_HIGH });
				this.tblQuality.Rows.Add(new object[] { 1, Properties.Resources.SETINFO_PIC_Q_STANDARD });
				this.tblQuality.Rows.Add(new object[] { 2, Properties.Resources.SETINFO_PIC_Q_LONG });
			}

			// 表示選択状態を標準値に設定
			// 録画音
			this.cmbRec.SelectedValue = 1;
			// ブザー 動作状態
			this.cmbBuzzerAction.SelectedValue = 1;
			// ブザー 機動状態
			this.cmbBuzzerOperation.SelectedValue = 1;
			// ブザー 記録カード無
			this.cmbBuzzerNoCard.SelectedValue = 1;
			// 画質
			this.cmbQuality.SelectedValue = 1;

			// センサ－同撃
			if (this.settingInfo != null)
			{
				// The outer try catches what the per-field catches do not, such as a throw from
				// GetDeviceType or from a fallback assignment. It logs the error and shows one
				// warning, keeping whatever values were already applied.
				try
				{
					// Each setting has its own try, so one unreadable value falls back to its
					// default without stopping the fields after it.
					try
					{
						// センサー感度 検出レベル（スクロールバー）
						int? detectionLevel = this.settingInfo.GetGTrgLevel();
						if (detectionLevel != null)
						{
							// Stored as hundredths, for example 45 becomes 0.45. A value outside
							// the box's 0.30 to 0.70 range is ignored, so the box keeps its
							// designer value of 0.50.
							decimal scRange = (decimal)detectionLevel / 100.0m;
							if (SettingInfo.checkRange(scRange, this.nmrDtlSns.Minimum, this.nmrDtlSns.Maximum, true))
							{
								this.nmrDtlSns.Value = scRange;
							}
						}
					}
					catch
					{
						// A failed read resets to the normal sensitivity, 0.50.
						this.nmrDtlSns.Value = SENSOR_NORMAL;
					}
					try
					{
						// センサー感度 クロスチェック閾値
						int? detectionCross = this.settingInfo.GetGTrgCross();
						if (detectionCross != null)
						{
							// Stored as tenths, for example 3 becomes 0.30. This must stay the
							// inverse of the ×10 used when writing in btnOK_Click.
							decimal crs = (decimal)detectionCross / 10.0m;
							if (SettingInfo.checkRange(crs, this.nmrDtlCrs.Minimum, this.nmrDtlCrs.Maximum, true))
							{
								this.nmrDtlCrs.Value = crs;
							}
						}
					}
					catch
					{
						// 0.10 is the box's minimum and its designer default.
						this.nmrDtlCrs.Value = 0.10m;
					}
					// センサー感度 角度チェック閾値
					try
					{
						bool? enable;
						int? angle;
						this.settingInfo.GetModAngle(out enable, out angle);
						// Both outputs must be present. The enable flag is not otherwise used
						// here, only the angle, which must lie within -45 to 45.
						if (enable != null && angle != null)
						{
							if (SettingInfo.checkRange((decimal)angle, this.nmrDtlAngle.Minimum, this.nmrDtlAngle.Maximum, true))
							{
								this.nmrDtlAngle.Value = (decimal)angle;
							}
						}
					}
					catch
					{
						this.nmrDtlAngle.Value = 0;
					}
					try
					{
						// 画質
						int? qualityMode = this.settingInfo.GetQualityMode();
						if (qualityMode != null && SettingInfo.checkRange((int)qualityMode, 0, 2, true))
						{
							// A non-null int? boxes to a plain int, so it matches the int Id
							// column the combo uses as its ValueMember.
							this.cmbQuality.SelectedValue = qualityMode;
						}
					}
					catch
					{
						this.cmbQuality.SelectedValue = 1;
					}
					try
					{
						// 録画音
						int? recSound = this.settingInfo.GetRecSound();
						if (recSound != null && SettingInfo.checkRange((int)recSound, 0, 1, true))
						{
							this.cmbRec.SelectedValue = recSound;
						}
					}
					catch
					{
						this.cmbRec.SelectedValue = 1;
					}
					try
					{
						// ブザー 動作状態
						int? buzzerAction = this.settingInfo.GetBuzzAction();
						if (buzzerAction != null && SettingInfo.checkRange((int)buzzerAction, 0, 2, true))
						{
							this.cmbBuzzerAction.SelectedValue = buzzerAction;
						}
					}
					catch
					{
						this.cmbBuzzerAction.SelectedValue = 1;
					}
					try
					{
						// ブザー 機動状態
						int? buzzerOperation = this.settingInfo.GetBuzzOperation();
						if (buzzerOperation != null && SettingInfo.checkRange((int)buzzerOperation, 0, 2, true))
						{
							this.cmbBuzzerOperation.SelectedValue = buzzerOperation;
						}
					}
					catch
					{
						this.cmbBuzzerOperation.SelectedValue = 1;
					}
					try
					{
						// ブザー 記録カード無
						int? buzzerNoCard = this.settingInfo.GetBuzzNoCard();
						if (buzzerNoCard != null && SettingInfo.checkRange((int)buzzerNoCard, 0, 2, true))
						{
							this.cmbBuzzerNoCard.SelectedValue = buzzerNoCard;
						}
					}
					catch
					{
						this.cmbBuzzerNoCard.SelectedValue = 1;
					}
					// ドライブレコーダーの種別
					this.settingInfo.GetDeviceType();
				}
				catch (Exception ex)
				{
					// Warning and debug logs record the method name and the exception before the
					// user is told the settings could not be read.
					Loggers logger = new Loggers();

					// 警告ログ
					logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
					logger.Debug(ex);

					MessageBox.Show(this, Properties.Resources.MessageBoxUnableReadSetup,
						Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				}
			}
		}

		/// <summary>
		/// クローズ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ConfigSeparateDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		/// <summary>
		/// 標準ボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDtlSnsNormal_Click(object sender, EventArgs e)
		{
			// Setting Value raises nmrDtlSns_ValueChanged, which moves trcDtlSns to match (0.50
			// gives 50).
			this.nmrDtlSns.Value = SENSOR_NORMAL;
		}

		/// <summary>
		/// 鈍感ボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDtlSnsHigh_Click(object sender, EventArgs e)
		{
			// 0.45 moves the track bar to 55, because the bar runs in the opposite direction to
			// the box.
			this.nmrDtlSns.Value = SENSOR_HIGH;
		}

		/// <summary>
		/// センサー感度（スクロールバー）－
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void trcDtlSns_ValueChanged(object sender, EventArgs e)
		{
			// The bar is mirrored across its range: 30 + 70 = 100, so bar 55 gives (100 − 55) /
			// 100 = 0.45. nmrDtlSns_ValueChanged maps 0.45 back to 55, so the exchange settles
			// once the values agree.
			decimal maxMin = this.trcDtlSns.Minimum + this.trcDtlSns.Maximum;
			this.nmrDtlSns.Value = (maxMin - this.trcDtlSns.Value) / 100.0m;
		}

		/// <summary>
		/// センサー感度（アップダウン）－
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void nmrDtlSns_ValueChanged(object sender, EventArgs e)
		{
			decimal maxMin = this.nmrDtlSns.Minimum + this.nmrDtlSns.Maximum;
			// Mirror of the track-bar handler: (0.30 + 0.70 − 0.45) × 100 = 55.
			this.trcDtlSns.Value = decimal.ToInt32((maxMin - this.nmrDtlSns.Value) * 100);
		}

		/// <summary>
		/// クロスチェック数( スクロールバー)－
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void trcDtlCross_ValueChanged(object sender, EventArgs e)
		{
			decimal maxMin = this.trcDtlCrs.Minimum + this.trcDtlCrs.Maximum;
			// 10 + 50 = 60, so bar 40 gives (60 − 40) / 100 = 0.20. nmrDtlCrs_ValueChanged maps
			// 0.20 back to 40.
			this.nmrDtlCrs.Value = (maxMin - this.trcDtlCrs.Value) / 100.0m;
		}

		/// <summary>
		/// クロスチェック数（アップダウン）－
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void nmrDtlCrs_ValueChanged(object sender, EventArgs e)
		{
			decimal maxMin = this.nmrDtlCrs.Minimum + this.nmrDtlCrs.Maximum;
			// (0.10 + 0.50 − 0.20) × 100 = 40, the inverse of the track-bar handler above.
			this.trcDtlCrs.Value = decimal.ToInt32((maxMin - this.nmrDtlCrs.Value) * 100);
		}

		/// <summary>
		/// 角度チェック有効時の有効時間とクロスチェック数の値に連動する－
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void nmrDtlAngle_ValueChanged(object sender, EventArgs e)
		{
			decimal maxMin = this.nmrDtlCrs.Minimum + this.nmrDtlCrs.Maximum;
			this.trcDtlCrs.Value = decimal.ToInt32((maxMin - this.nmrDtlCrs.Value) * 100);
		}

		/// <summary>
		/// 取消ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Setting DialogResult on the modally shown form closes it with Cancel.
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// OKボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// 切出情報ファイル出力の確認ダイアログを表示
			if (MessageBox.Show(this, Properties.Resources.MessageBoxWriteInfoFile,
				Properties.Resources.MessageBoxConfirmation,
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
			{
				// Declining the confirmation writes nothing and leaves the dialog open.
				return;
			}

			// 切出情報ファイル取得
			string filePath = FileUtil.CombinePath(this.defaultDirPath, CommonConst.FILE_NAME_SETTING_WRITE);

			// 設定書き込みファイル作成
			SettingInfo settingInfoWrite = new SettingInfo();

			// センサー感度（検出レベル）
			settingInfoWrite.SetGTrgLevel(decimal.ToInt32(this.nmrDtlSns.Value * 100));
			// センサー感度（検出時間）
			settingInfoWrite.SetGTrgTime(10);
			// センサー感度（停止検出レベル）
			settingInfoWrite.SetPTrgLevel(20);
			// センサー感度（停止検出時間）
			settingInfoWrite.SetPTrgTime(4);
			// センサー感度（クロスチェック閾値）
			settingInfoWrite.SetGTrgCross(decimal.ToInt32(this.nmrDtlCrs.Value * 10));
			// センサー感度（角度チェック）
			settingInfoWrite.SetModAngle(false, decimal.ToInt32(this.nmrDtlAngle.Value));
			// 録画音
			settingInfoWrite.SetRecSound((int)this.cmbRec.SelectedValue);
			// ブザー 動作状態
			settingInfoWrite.SetBuzzAction((int)this.cmbBuzzerAction.SelectedValue);
			// ブザー 機動状態
			settingInfoWrite.SetBuzzOperation((int)this.cmbBuzzerOperation.SelectedValue);
			// ブザー 記録カード無
			settingInfoWrite.SetBuzzNoCard((int)this.cmbBuzzerNoCard.SelectedValue);
			// 画質
			settingInfoWrite.SetQualityMode((int)this.cmbQuality.SelectedValue);
			// 1/10調整GGDC値データ
			settingInfoWrite.SetGGdcTime(5);

			// 設定保存
			try {
				// A throw from Save or the following Load goes to the catch below, so DialogResult
				// is not set and the dialog stays open.
				settingInfoWrite.Save(filePath);

				// データ比較（書式通りに書込みできたかを確認する為）
				SettingInfo settingInfoRead = new SettingInfo();
				// Reading the file back into a separate instance checks that what reached disk
				// parses to the same values that were written.
				settingInfoRead.Load(filePath);

				// 書出しファイルの内容と読込み時設定情報の内容が一致するか？
				if (!settingInfoWrite.Equals(settingInfoRead))
				{
					// Deletion failures are swallowed so the user still sees the warning.
					// Returning without setting DialogResult keeps the dialog open for another
					// attempt.
					try
					{
						// 書込みファイルが不正だった為、削除する
						new FileInfo(filePath).Delete();
					}
					catch { }
					MessageBox.Show(this, Properties.Resources.MessageBoxUnableOverwriteSetup,
						Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return;
				}

                // 設定更新正常終了メッセージ
                MessageBox.Show(this, Properties.Resources.MessageBoxSetupSaved, Properties.Resources.MessageBoxInformation,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                // Only this path closes the dialog with OK, after the saved file has been read
                // back and compared.
                DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				Loggers logger = new Loggers();

				// 警告ログ
				logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
				logger.Debug(ex);

				MessageBox.Show(this, Properties.Resources.MessageBoxUnableOverwriteSetup,
					Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
		}

        /// <summary>
        /// Validatingが発生したタイミングで呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nmr_Validating(object sender, CancelEventArgs e)
        {
            // Shared by every NumericUpDown in the form. Other senders are ignored.
            if (sender is NumericUpDown)
            {
                // An emptied box is refilled from its current Value, for example 0.5 is shown as
                // "0.50".
                NumericUpDown cn = (NumericUpDown)sender;
                //書式変換・・・Textを桁数や書式を統一するための書式に変換
                if (string.IsNullOrEmpty(cn.Text)) cn.Text = cn.Value.ToString("0.00");
            }

        }
        #endregion
	}
}
