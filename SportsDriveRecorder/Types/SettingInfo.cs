/*
 * Holds a camera's settings as raw payload bytes per item, and converts them to and from a file
 * made of fixed 8-byte records. Each record has two group-code bytes, up to five payload bytes
 * padded with 0xFF, and an XOR checksum byte. Load and Load_SETINF reset the fields, split the
 * file into records and pass each one to SetByteData. SetByteData checks the checksum, routes the
 * payload by group code, and keeps unrecognised records aside. The typed Get/Set pairs translate
 * between ints or flags and BCD bytes. GetOutputData rebuilds the records in DataType order for
 * Save, Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Util;
using DataLibrary.Util;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// カメラ設定クラス
    /// </summary>
    public class SettingInfo
    {
        /// <summary>項目１つ分のバイト数</summary>
        private const int ITEM_BYTE_COUNT = 8;
        /// <summary>未設定</summary>
        private const byte NODATA = 0xFF;

        // G閾値時のクロス方向定義
        /// <summary>クロス方向：モードX・Y_</summary>
        private const int GTRG_CROSS_1 = 0x0A;
        /// <summary>クロス方向：Y+</summary>
        private const int GTRG_CROSS_2 = 0x14;
        /// <summary>クロス方向：X-</summary>
        private const int GTRG_CROSS_3 = 0x1E;
        /// <summary>クロス方向：Y-</summary>
        private const int GTRG_CROSS_4 = 0x28;
        /// <summary>クロス方向：X+</summary>
        private const int GTRG_CROSS_5 = 0x32;

        //------------------------------------------------------------
        // 以下メンバ定義 ※SETINFO内の定義順
        //------------------------------------------------------------
        /// <summary>ファイル情報(unknown)</summary>
        private byte[] fileInfo;

        /// <summary>日時</summary>
        private byte[] datetime;

        /// <summary>機器種別</summary>
        private byte[] deviceType;

        /// <summary>セキュリティ１</summary>
        private byte[] security1;

        /// <summary>セキュリティ２</summary>
        private byte[] security2;

        /// <summary>WiFi用PASS１</summary>
        private byte[] wifiPass1;

        /// <summary>WiFi用PASS２</summary>
        private byte[] wifiPass2;

        /// <summary>WiFi用PASS３</summary>
        private byte[] wifiPass3;

        /// <summary>WiFi用PASS４</summary>
        private byte[] wifiPass4;

        /// <summary>WiFi設定初期化</summary>
        private byte[] resetWifiPass;

        /// <summary>初期化</summary>
        private byte[] resetAllSetting;

        /// <summary>動作確認ブザー</summary>
        private byte[] buzzAction;

        /// <summary>誘導音</summary>
        private byte[] guidanceVolume;

        /// <summary>操作ブザー</summary>
        private byte[] buzzOperation;

        /// <summary>取り出し誤りブザー</summary>
        private byte[] buzzNoCard;

        /// <summary>防犯録画開始ブザー</summary>
        private byte[] buzzSurv;

        /// <summary>G閾値検出感度_G加速度値</summary>
        private byte[] gGdcLevel;

        /// <summary>G閾値検出感度_検出判定秒数</summary>
        private byte[] gGdcTime;

        /// <summary>G閾値トリガ感度_G加速度値</summary>
        private byte[] gTrgLevel;

        /// <summary>G閾値トリガ感度_検出判定秒数</summary>
        private byte[] gTrgTime;

        /// <summary>P閾値トリガ感度_P加速度値</summary>
        private byte[] pTrgLevel;

        /// <summary>P閾値トリガ感度_検出判定秒数</summary>
        private byte[] pTrgTime;

        /// <summary>G閾値トリガクロス方向</summary>
        private byte[] gTrgCross;

        /// <summary>自動角度調整</summary>
        private byte[] modAngle;

        /// <summary>REC画質</summary>
        private byte[] qualityMode;

        /// <summary>REC音声</summary>
        private byte[] recSound;

        /// <summary>防犯撮影設定</summary>
        private byte[] survRec;

        /// <summary>防犯撮影動作時間</summary>
        private byte[] opeTime;

        /// <summary>Ｇ閾値加速度値</summary>
        private byte[] survGSensorX;

        /// <summary>Ｇ閾値加速度値</summary>
        private byte[] survGSensorY;

        /// <summary>防犯撮影停止時間</summary>
        private byte[] survAccOffTime;

        /// <summary>防犯撮影動作時間</summary>
        private byte[] survAccOnTime;

        /// <summary>動体検知動作</summary>
        private byte[] advMode;

        /// <summary>SDカード内最大記録件数</summary>
        private byte[] recFileCnt;

        //------------------------------------------------------------
        // 項目のエレメント ※SETINFO表内の定義順
        //------------------------------------------------------------
        /// <summary>ファイル情報</summary>
        private readonly byte[] GRP_CD_FILE_INFO = new byte[] { 0x00, 0x01 };

        /// <summary>日時</summary>
        private readonly byte[] GRP_CD_DATETIME = new byte[] { 0x01, 0x01 };

        /// <summary>環境固有情報格納・機器種別</summary>
        /// <remarks>いかなる場合でも変更不可。出力データには含めない</remarks>
        private readonly byte[] GRP_CD_DEVICETYPE = new byte[] { 0x01, 0x09 };

        /// <summary>セキュリティ１</summary>
        private readonly byte[] GRP_CD_SECURITY1 = new byte[] { 0x01, 0x21 };

        /// <summary>セキュリティ２</summary>
        private readonly byte[] GRP_CD_SECURITY2 = new byte[] { 0x01, 0x22 };

        /// <summary>WiFi用PASS１</summary>
        private readonly byte[] GRP_CD_WIFI_PASS1 = new byte[] { 0x01, 0x55 };

        /// <summary>WiFi用PASS２</summary>
        private readonly byte[] GRP_CD_WIFI_PASS2 = new byte[] { 0x01, 0x56 };

        /// <summary>WiFi用PASS３</summary>
        private readonly byte[] GRP_CD_WIFI_PASS3 = new byte[] { 0x01, 0x57 };

        /// <summary>WiFi用PASS４</summary>
        private readonly byte[] GRP_CD_WIFI_PASS4 = new byte[] { 0x01, 0x58 };

        /// <summary>WiFi設定初期化</summary>
        private readonly byte[] GRP_CD_RESET_WIFI_PASS = new byte[] { 0x01, 0x59 };

        /// <summary>初期化</summary>
        private readonly byte[] GRP_CD_RESET_ALL_SETTING = new byte[] { 0x01, 0x60 };

        /// <summary>動作確認ブザー</summary>
        private readonly byte[] GRP_CD_BUZZ_ACTION = new byte[] { 0x03, 0x01 };

        /// <summary>誘導音</summary>
        private readonly byte[] GRP_CD_GDC_VOLUME = new byte[] { 0x03, 0x03 };

        /// <summary>操作ブザー</summary>
        private readonly byte[] GRP_CD_BUZZ_OPERATION = new byte[] { 0x03, 0x06 };

        /// <summary>取り出し誤りブザー</summary>
        private readonly byte[] GRP_CD_BUZZ_NOCARD = new byte[] { 0x03, 0x07 };

        /// <summary>防犯録画開始ブザー</summary>
        private readonly byte[] GRP_CD_BUZZ_SURV = new byte[] { 0x03, 0x08 };

        /// <summary>G閾値検出感度_G加速度値</summary>
        private readonly byte[] GRP_CD_GGDC_LEVEL = new byte[] { 0x07, 0x24 };

        /// <summary>G閾値検出感度_検出判定秒数</summary>
        private readonly byte[] GRP_CD_GGDC_TIME = new byte[] { 0x07, 0x25 };

        /// <summary>G閾値トリガ感度_検出判定加速度値</summary>
        private readonly byte[] GRP_CD_GTRG_LEVEL = new byte[] { 0x08, 0x01 };

        /// <summary>G閾値トリガ感度_検出判定秒数</summary>
        private readonly byte[] GRP_CD_GTRG_TIME = new byte[] { 0x08, 0x02 };

        /// <summary>Ｐ閾値トリガ感度_検出判定加速度値</summary>
        private readonly byte[] GRP_CD_PTRG_LEVEL = new byte[] { 0x08, 0x03 };

        /// <summary>Ｐ閾値トリガ感度_検出判定秒数</summary>
        private readonly byte[] GRP_CD_PTRG_TIME = new byte[] { 0x08, 0x04 };

        /// <summary>Ｇ閾値トリガクロス方向</summary>
        private readonly byte[] GRP_CD_GTRG_CROSS = new byte[] { 0x08, 0x11 };

        /// <summary>自動角度調整</summary>
        private readonly byte[] GRP_CD_MOD_ANGL = new byte[] { 0x08, 0x12 };

        /// <summary>REC画質</summary>
        private readonly byte[] GRP_CD_QLT_MODE = new byte[] { 0x10, 0x03 };

        /// <summary>REC音声</summary>
        private readonly byte[] GRP_CD_REC_SOUND = new byte[] { 0x10, 0x06 };

        /// <summary>防犯撮影設定</summary>
        private readonly byte[] GRP_CD_SURV_REC = new byte[] { 0x20, 0x00 };

        /// <summary>防犯撮影動作時間</summary>
        private readonly byte[] GRP_CD_OPE_TIME = new byte[] { 0x20, 0x01 };

        /// <summary>Ｇ閾値加速度値：Ｘ軸</summary>
        private readonly byte[] GRP_CD_SURV_G_SENSOR_X = new byte[] { 0x20, 0x02 };

        /// <summary>Ｇ閾値加速度値：Ｙ軸</summary>
        private readonly byte[] GRP_CD_SURV_G_SENSOR_Y = new byte[] { 0x20, 0x03 };

        /// <summary>防犯撮影停止時間</summary>
        private readonly byte[] GRP_CD_SURV_ACC_OFF_TIME = new byte[] { 0x20, 0x04 };

        /// <summary>防犯撮影動作時間</summary>
        private readonly byte[] GRP_CD_SURV_ACC_ON_TIME = new byte[] { 0x20, 0x05 };

        /// <summary>動体検知動作</summary>
        private readonly byte[] GRP_CD_ADV_MODE = new byte[] { 0x30, 0x00 };

        /// <summary>SDカード内最大記録件数</summary>
        private readonly byte[] GRP_CD_REC_FILE = new byte[] { 0x30, 0x01 };

        //------------------------------------------------------------
        // 読み込み時に解析できない項目はバッファに追加する仕組み
        //------------------------------------------------------------
        /// <summary>解析不能な項目</summary>
        private List<byte[]> unknownData = new List<byte[]>();

        /// <summary>
        /// インスタンスを初期化
        /// </summary>
        public SettingInfo()
        {
            // A new instance starts with only the two-byte file information filled in, taken from
            // AppUtil's major and minor file version cast to byte, so only the low byte of each
            // survives. The other fields stay null and are left out of the output until set or
            // loaded, except the two security items, which GetDataToBcd always writes.
            fileInfo = new byte[2];
            fileInfo[0] = (byte)AppUtil.FileVersionMajor;
            fileInfo[1] = (byte)AppUtil.FileVersionMinor;
        }

        /// <summary>
        /// 保有データをBIN出力形式に変換して返す
        /// </summary>
        public byte[] FileInfoData
        {
            // Returns the complete 8-byte record for the file information item: group code,
            // payload, 0xFF padding and checksum. It returns null once a load has cleared fileInfo
            // and the file carried no such record.
            get { return this.GetDataToBcd(DataType.FileInfo); }
        }

        /// <summary>
        /// ファイル情報
        /// </summary>
        public byte[] FileInfo
        {
            // Each getter hands back the stored array itself, not a copy, so writing into the
            // returned bytes changes what this instance later saves, compares and hashes.
            get { return this.fileInfo; }
        }

        /// <summary>
        /// 日時
        /// </summary>
        public byte[] Datetime
        {
            // Five BCD bytes holding the two-digit year, month, day, hour and minute in UTC as
            // written by SetDateTime, or five NODATA bytes after SetDateTimeNone.
            get { return this.datetime; }
        }

        /// <summary>
        /// 機器種別
        /// </summary>
        public byte[] DeviceType
        {
            // Only SetByteData assigns this one-byte value. GetDataToBcd has no case for it, so it
            // never reaches the output data, and Marge does not copy it between instances.
            get { return this.deviceType; }
        }

        /// <summary>
        /// セキュリティ１
        /// </summary>
        public byte[] Security1
        {
            // Null unless loaded or merged. Even when null, GetDataToBcd still emits a security
            // record whose payload is five 0xFF bytes, so the output always carries both security
            // records.
            get { return this.security1; }
        }

        /// <summary>
        /// セキュリティ２
        /// </summary>
        public byte[] Security2
        {
            get { return this.security2; }
        }

        /// <summary>
        /// WiFi用PASS１
        /// </summary>
        public byte[] WifiPass1
        {
            // The four password items are written only when non-null, which happens either through
            // a loaded file or through SetWifiPass; Marge never fills them.
            get { return this.wifiPass1; }
        }

        /// <summary>
        /// WiFi用PASS２
        /// </summary>
        public byte[] WifiPass2
        {
            get { return this.wifiPass2; }
        }

        /// <summary>
        /// WiFi用PASS３
        /// </summary>
        public byte[] WifiPass3
        {
            get { return this.wifiPass3; }
        }

        /// <summary>
        /// WiFi用PASS４
        /// </summary>
        public byte[] WifiPass4
        {
            get { return this.wifiPass4; }
        }

        /// <summary>
        /// WiFi設定初期化
        /// </summary>
        public byte[] ResetWifiPass
        {
            // One payload byte taken from a loaded record. This class offers no typed setter for
            // it, so it changes only through loading or Marge.
            get { return this.resetWifiPass; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public byte[] ResetAllSetting
        {
            // One payload byte, handled the same way as resetWifiPass: filled only by loading or
            // Marge and written back only when present.
            get { return this.resetAllSetting; }
        }

        /// <summary>
        /// 動作確認ブザー
        /// </summary>
        public byte[] BuzzAction
        {
            // One BCD byte produced by SetBuzzAction or copied from the file; GetBuzzAction
            // decodes it.
            get { return this.buzzAction; }
        }

        /// <summary>
        /// 誘導音
        /// </summary>
        public byte[] GuidanceVolume
        {
            get { return this.guidanceVolume; }
        }

        /// <summary>
        /// 操作ブザー
        /// </summary>
        public byte[] BuzzOperation
        {
            get { return this.buzzOperation; }
        }

        /// <summary>
        /// 取り出し誤りブザー
        /// </summary>
        public byte[] BuzzNoCard
        {
            get { return this.buzzNoCard; }
        }

        /// <summary>
        /// 防犯録画開始ブザー
        /// </summary>
        public byte[] BuzzSurv
        {
            get { return this.buzzSurv; }
        }

        /// <summary>
        /// G閾値検出感度_G加速度値
        /// </summary>
        public byte[] GGdcLevel
        {
            // Two BCD bytes, which GetGGdcLevel reads back as a four-digit decimal number.
            get { return this.gGdcLevel; }
        }

        /// <summary>
        /// G閾値検出感度_検出判定秒数
        /// </summary>
        public byte[] GGdcTime
        {
            // One BCD byte. This class has only a setter for it, so callers read it as raw bytes
            // through this property.
            get { return this.gGdcTime; }
        }

        /// <summary>
        /// G閾値トリガ感度_G加速度値
        /// </summary>
        public byte[] GTrgLevel
        {
            get { return this.gTrgLevel; }
        }

        /// <summary>
        /// G閾値トリガ感度_検出判定秒数
        /// </summary>
        public byte[] GTrgTime
        {
            get { return this.gTrgTime; }
        }

        /// <summary>
        /// P閾値トリガ感度_P加速度値
        /// </summary>
        public byte[] PTrgLevel
        {
            get { return this.pTrgLevel; }
        }

        /// <summary>
        /// P閾値トリガ感度_検出判定秒数
        /// </summary>
        public byte[] PTrgTime
        {
            get { return this.pTrgTime; }
        }

        /// <summary>
        /// G閾値トリガクロス方向
        /// </summary>
        public byte[] GTrgCross
        {
            // Two BCD bytes holding one of the GTRG_CROSS codes; GetGTrgCross maps them back to
            // directions 1 to 5.
            get { return this.gTrgCross; }
        }

        /// <summary>
        /// 自動角度調整
        /// </summary>
        public byte[] ModAngle
        {
            // Two bytes: a kind byte (0x00, 0x01 or 0x80) followed by one BCD magnitude byte, as
            // decoded by GetModAngle.
            get { return this.modAngle; }
        }

        /// <summary>
        /// REC画質
        /// </summary>
        public byte[] QualityMode
        {
            get { return this.qualityMode; }
        }

        /// <summary>
        /// REC音声
        /// </summary>
        public byte[] RecSound
        {
            get { return this.recSound; }
        }

        /// <summary>
        /// 防犯撮影設定
        /// </summary>
        public byte[] SurvRec
        {
            // One byte whose value 0, 1 or 2 is interpreted by GetSurvRec.
            get { return this.survRec; }
        }

        /// <summary>
        /// 防犯撮影動作時間
        /// </summary>
        public byte[] OpeTime
        {
            get { return this.opeTime; }
        }

        /// <summary>
        /// Ｇ閾値加速度値：Ｘ軸
        /// </summary>
        public byte[] SurvGSensorX
        {
            get { return this.survGSensorX; }
        }

        /// <summary>
        /// Ｇ閾値加速度値：Ｙ軸
        /// </summary>
        public byte[] SurvGSensorY
        {
            get { return this.survGSensorY; }
        }

        /// <summary>
        /// 防犯撮影停止時間
        /// </summary>
        public byte[] SurvAccOffTime
        {
            get { return this.survAccOffTime; }
        }

        /// <summary>
        /// 防犯撮影動作時間
        /// </summary>
        public byte[] SurvAccOnTime
        {
            get { return this.survAccOnTime; }
        }

        /// <summary>
        /// 動体検知動作
        /// </summary>
        public byte[] AdvMode
        {
            get { return this.advMode; }
        }

        /// <summary>
        /// SDカード内最大記録件数
        /// </summary>
        public byte[] RecFileCnt
        {
            // Two BCD bytes, read back by GetRecFileCnt as a four-digit decimal.
            get { return this.recFileCnt; }
        }

        /// <summary>
        /// 同値判定ロジックを定義
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            // Null or any object that is not a SettingInfo is never equal. Otherwise equality is
            // decided only by the serialised bytes. Two instances match when every emitted record,
            // both security records and the retained unknown records are identical and in the same
            // order. Fields that are never written out, such as deviceType, do not affect the
            // result.
            if (obj == null)
            {
                return false;
            }
            if (!(obj is SettingInfo))
            {
                return false;
            }

            // Both sides are rebuilt on every call, so comparing instances costs a full
            // serialisation each time.
            byte[] obj1 = this.GetOutputData();
            byte[] obj2 = ((SettingInfo)obj).GetOutputData();

            // SequenceEqual compares element by element and fails on differing lengths; the
            // ToArray copies do not change the outcome.
            return obj1.ToArray().SequenceEqual(obj2.ToArray());
        }

        /// <summary>
        /// ハッシュ値を定義
        /// </summary>
        /// <returns></returns>
        public override Int32 GetHashCode()
        {
            // The hash is folded from the same bytes that Equals compares, which keeps equal
            // instances at equal hashes. For output bytes {0x01, 0x02} it is (17*31+1)*31+2 =
            // 16370.
            int hash = 17;
            foreach (byte b in this.GetOutputData())
            {
                // unchecked lets the running value wrap around on long outputs instead of throwing
                // an OverflowException in a checked build.
                hash = unchecked(hash * 31 + b);
            }
            return hash;
        }

        /// <summary>
        /// 日時を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetDateTime(DateTime value)
        {
            //Kindを指定しないとUTC値で変換される
            value = DateTime.SpecifyKind(value, DateTimeKind.Local);

            // With Kind forced to Local, the implicit conversion attaches the machine's local
            // offset. UtcDateTime below then shifts the wall-clock value to UTC before encoding.
            DateTimeOffset dtOffset = value;

            // Each of the five parts is one BCD byte made by NumToBcd(part, 1); for example, a UTC
            // minute of 45 becomes 0x45. Year % 100 keeps only the last two digits of the year.
            this.datetime = new byte[5];
            this.datetime[0] = this.NumToBcd(dtOffset.UtcDateTime.Year % 100, 1)[0];
            this.datetime[1] = this.NumToBcd(dtOffset.UtcDateTime.Month, 1)[0];
            this.datetime[2] = this.NumToBcd(dtOffset.UtcDateTime.Day, 1)[0];
            this.datetime[3] = this.NumToBcd(dtOffset.UtcDateTime.Hour, 1)[0];
            this.datetime[4] = this.NumToBcd(dtOffset.UtcDateTime.Minute, 1)[0];
        }

        /// <summary>
        /// 日時を送信しない値を設定
        /// </summary>
        public void SetDateTimeNone()
        {
            // NODATA in every byte still produces a DateTime record in the output, whereas a null
            // datetime omits the record entirely.
            this.datetime = new byte[5] { NODATA, NODATA, NODATA, NODATA, NODATA };
        }

        /// <summary>
        /// 機器種別を取得
        /// </summary>
        /// <returns></returns>
        public int? GetDeviceType()
        {
            int? value = null;

            if (this.deviceType != null)
            {
                // The byte is read as BCD by printing it as two hex digits and parsing those as
                // decimal: 0x12 gives "12" and then 12. A byte containing a digit above 9, such as
                // 0x1A, makes int.Parse throw a FormatException.
                value = int.Parse(this.deviceType[0].ToString("X2"));
            }

            return value;
        }

        /// <summary>
        /// 動作確認ブザーを取得
        /// </summary>
        /// <returns></returns>
        public int? GetBuzzAction()
        {
            int? value = null;

            if (this.buzzAction != null)
            {
                // Uses the same print-as-hex, parse-as-decimal read as GetDeviceType. The one-byte
                // BCD written by SetBuzzAction round-trips for 0 to 99.
                value = int.Parse(this.buzzAction[0].ToString("X2"));
            }

            return value;
        }

        /// <summary>
        /// 動作確認ブザーを設定
        /// </summary>
        /// <param name="value"></param>
        public void SetBuzzAction(int value)
        {
            // Only the last two decimal digits survive a one-byte BCD encode: 7 becomes {0x07},
            // while 123 becomes {0x23}.
            this.buzzAction = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// 誘導音を取得
        /// </summary>
        /// <returns></returns>
        public int? GetGuidanceVolume()
        {
            int? value = null;

            if (this.guidanceVolume != null)
            {
                // BcdToString(…, 1) is the one-byte form of the same BCD read: {0x05} gives "05"
                // and then 5.
                value = int.Parse(this.BcdToString(this.guidanceVolume, 1));
            }

            return value;
        }

        /// <summary>
        /// 誘導音を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetGuidanceVolume(int value)
        {
            // One BCD byte, so values 0 to 99 round-trip through GetGuidanceVolume; larger values
            // keep only their last two digits.
            this.guidanceVolume = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// 操作ブザーを取得
        /// </summary>
        /// <returns></returns>
        public int? GetBuzzOperation()
        {
            int? value = null;

            if (this.buzzOperation != null)
            {
                // Same BCD read as GetBuzzAction; a missing item gives null rather than a default.
                value = int.Parse(this.buzzOperation[0].ToString("X2"));
            }

            return value;
        }

        /// <summary>
        /// 操作ブザーを設定
        /// </summary>
        /// <param name="value"></param>
        public void SetBuzzOperation(int value)
        {
            // One BCD byte, encoded in the same way as SetBuzzAction.
            this.buzzOperation = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// 取り出し誤りブザーを取得
        /// </summary>
        /// <returns></returns>
        public int? GetBuzzNoCard()
        {
            int? value = null;

            if (this.buzzNoCard != null)
            {
                // Decoded the same way as the other buzzer items; a non-BCD byte throws a
                // FormatException from int.Parse.
                value = int.Parse(this.buzzNoCard[0].ToString("X2"));
            }

            return value;
        }

        /// <summary>
        /// 取り出し誤りブザーを設定
        /// </summary>
        /// <param name="value"></param>
        public void SetBuzzNoCard(int value)
        {
            // One BCD byte; the previous value is replaced, not merged.
            this.buzzNoCard = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// G閾値検出感度_G加速度値を取得
        /// </summary>
        /// <returns></returns>
        public int? GetGGdcLevel()
        {
            int? value = null;

            if (this.gGdcLevel != null)
            {
                // Two BCD bytes give four digits: {0x01, 0x50} reads as "0150" and then 150.
                value = int.Parse(this.BcdToString(this.gGdcLevel, 2));
            }

            return value;
        }

        /// <summary>
        /// G閾値検出感度 - G加速度値を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetGGdcLevel(int value)
        {
            // Encoded across two bytes, so 0 to 9999 round-trips. Larger values lose their high
            // digits; for example, 12345 becomes {0x23, 0x45}.
            this.gGdcLevel = this.NumToBcd(value, 2);
        }

        /// <summary>
        /// G閾値検出感度_検出判定秒数を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetGGdcTime(int value)
        {
            // One BCD byte, so only 0 to 99 are kept intact.
            this.gGdcTime = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// G閾値トリガ感度-検出判定加速度値を取得
        /// </summary>
        /// <returns></returns>
        public int? GetGTrgLevel()
        {
            int? value = null;

            if (this.gTrgLevel != null)
            {
                // Two-byte BCD read, as in GetGGdcLevel.
                value = int.Parse(this.BcdToString(this.gTrgLevel, 2));
            }

            return value;
        }

        /// <summary>
        /// G閾値トリガ感度-検出判定加速度値を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetGTrgLevel(int value)
        {
            // Two BCD bytes, matching the two-byte payload that SetByteData stores for this group
            // code.
            this.gTrgLevel = this.NumToBcd(value, 2);
        }

        /// <summary>
        /// G閾値トリガ感度_検出判定秒数を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetGTrgTime(int value)
        {
            // One BCD byte, holding 0 to 99.
            this.gTrgTime = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// Ｐ閾値トリガ感度_検出判定加速度値を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetPTrgLevel(int value)
        {
            // Unlike the G trigger level, this level is a single BCD byte, so values above 99 keep
            // only their last two digits.
            this.pTrgLevel = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// Ｐ閾値トリガ感度_検出判定秒数を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetPTrgTime(int value)
        {
            // One BCD byte, matching the one-byte payload stored on load.
            this.pTrgTime = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// G閾値トリガクロス方向を取得
        /// </summary>
        /// <returns></returns>
        public int? GetGTrgCross()
        {
            int? value = null;

            if (this.gTrgCross != null)
            {
                // The two stored bytes are printed as four hex digits and parsed as decimal, and
                // that number is compared with the GTRG_CROSS constants written in hex. For
                // example, SetGTrgCross(2) stores NumToBcd(0x14 = 20, 2) = {0x00, 0x20}. That
                // reads back as "0020", then 20, which matches GTRG_CROSS_2.
                switch (int.Parse(this.BcdToString(this.gTrgCross, 2)))
                {
                    case GTRG_CROSS_2:
                        value = 2;
                        break;
                    case GTRG_CROSS_3:
                        value = 3;
                        break;
                    case GTRG_CROSS_4:
                        value = 4;
                        break;
                    case GTRG_CROSS_5:
                        value = 5;
                        break;
                    // Any unrecognised code falls to direction 1, as does GTRG_CROSS_1 itself. A
                    // byte that is not valid BCD throws from int.Parse before reaching the switch.
                    case GTRG_CROSS_1:
                    default:
                        value = 1;
                        break;
                }
            }

            return value;
        }

        /// <summary>
        /// G閾値トリガクロス方向を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetGTrgCross(int value)
        {
            // Directions 2 to 5 each select their own constant. 1 and every other input, including
            // 0 or negatives, store GTRG_CROSS_1, so reading back after an out-of-range set yields
            // 1.
            switch (value)
            {
                case 2:
                    this.gTrgCross = this.NumToBcd(GTRG_CROSS_2, 2);
                    break;
                case 3:
                    this.gTrgCross = this.NumToBcd(GTRG_CROSS_3, 2);
                    break;
                case 4:
                    this.gTrgCross = this.NumToBcd(GTRG_CROSS_4, 2);
                    break;
                case 5:
                    this.gTrgCross = this.NumToBcd(GTRG_CROSS_5, 2);
                    break;
                case 1:
                default:
                    this.gTrgCross = this.NumToBcd(GTRG_CROSS_1, 2);
                    break;
            }
        }

        /// <summary>
        /// 自動角度調整を取得
        /// </summary>
        /// <param name="isAuto"></param>
        /// <param name="value"></param>
        public void GetModAngle(out bool? isAuto, out int? value)
        {
            // With no stored value, both outputs are null, the same as for an unrecognised kind
            // byte.
            if (this.modAngle == null)
            {
                isAuto = null;
                value = null;
                return;
            }

            // The first byte is the kind: 0x00 means a positive manual angle, 0x01 a negative
            // manual angle, and 0x80 automatic.
            byte dataKind = this.modAngle[0];
            switch (dataKind)
            {
                case 0x00:
                case 0x01:
                    //Acc設定値
                    isAuto = false;
                    // The second byte is decoded as BCD and signed by the kind byte: {0x01, 0x15}
                    // gives 15 * -1 = -15, while {0x00, 0x15} gives 15.
                    int data = int.Parse(this.modAngle[1].ToString("X2"));

                    value = data * (this.modAngle[0] == 0x01 ? -1 : 1);
                    break;
                case 0x80:
                    //自動調整
                    isAuto = true;
                    // Automatic mode reports 0 as its value, whatever the second byte holds.
                    value = 0;
                    break;
                default:
                    //上記以外の値
                    isAuto = null;
                    // Unknown kind bytes are reported as "unknown" rather than guessed, so callers
                    // must handle both nulls.
                    value = null;
                    break;
            }
        }

        /// <summary>
        /// 自動角度調整を設定
        /// </summary>
        /// <param name="isAuto"></param>
        /// <param name="value"></param>
        public void SetModAngle(bool isAuto, int value)
        {
            if (isAuto)
            {
                // Automatic mode ignores value and stores a zero second byte.
                this.modAngle = new byte[] { 0x80, 0x00 };
                return;
            }

            this.modAngle = new byte[2];
            // The sign goes into the kind byte and the magnitude into a one-byte BCD, so -15
            // becomes {0x01, 0x15}. Magnitudes over 99 keep only their last two digits.
            this.modAngle[0] = (byte)(value < 0 ? 0x01 : 0x00);
            this.modAngle[1] = this.NumToBcd(Math.Abs(value), 1)[0];
        }

        /// <summary>
        /// REC画質を取得
        /// </summary>
        /// <returns></returns>
        public int? GetQualityMode()
        {
            int? value = null;

            if (this.qualityMode != null)
            {
                // One-byte BCD read: {0x02} gives 2.
                value = int.Parse(this.BcdToString(this.qualityMode, 1));
            }

            return value;
        }

        /// <summary>
        /// REC画質を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetQualityMode(int value)
        {
            // One BCD byte, holding 0 to 99.
            this.qualityMode = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// REC音声を取得
        /// </summary>
        /// <returns></returns>
        public int? GetRecSound()
        {
            int? value = null;

            if (this.recSound != null)
            {
                // One-byte BCD read, as for REC quality.
                value = int.Parse(this.BcdToString(this.recSound, 1));
            }

            return value;
        }

        /// <summary>
        /// REC音声を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetRecSound(int value)
        {
            // One BCD byte; replaces any loaded value.
            this.recSound = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// WiFiパスを強制的にセット
        /// </summary>
        public void SetWifiPass()
        {
            // Gives all four password items fresh five-byte arrays, so GetDataToBcd stops skipping
            // them and Save writes a record for each. Any loaded password values are replaced.
            this.wifiPass1 = new byte[5];
            this.wifiPass2 = new byte[5];
            this.wifiPass3 = new byte[5];
            this.wifiPass4 = new byte[5];
        }

        /// <summary>
        /// 防犯録画開始ブザーを設定
        /// </summary>
        /// <param name="value"></param>
        public void SetBuzzSurv(int value)
        {
            // One BCD byte, encoded in the same way as the other buzzer setters.
            this.buzzSurv = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// 防犯録画開始ブザーを取得
        /// </summary>
        /// <returns></returns>
        public int? GetBuzzSurv()
        {
            int? value = null;

            if (this.buzzSurv != null)
            {
                // Same hex-print, decimal-parse read as the other buzzer getters.
                value = int.Parse(this.buzzSurv[0].ToString("X2"));
            }
            return value;
        }

        /// <summary>
        /// 防犯撮影設定を設定
        /// </summary>
        /// <param name="valueOn"></param>
        /// <param name="valueOff"></param>
        public void SetSurvRec(bool valueOn, bool valueOff)
        {
            // The off flag wins: off, or both flags false, stores 0, and only on without off
            // stores 1. This setter writes only 0 or 1.
            int data = 0;
            if (valueOff)
            {
                data = 0;
            }
            else if (valueOn)
            {
                data = 1;
            }
            this.survRec = this.NumToBcd(data, 1);
        }

        /// <summary>
        /// 防犯撮影設定を取得
        /// 0:OFF、1:ON(加速度0G)、2:ON(加速度)
        /// </summary>
        public void GetSurvRec(out bool? valueOn, out bool? valueOff, out int? valueMode)
        {
            if (this.survRec == null)
            {
                valueOn = null;
                valueOff = null;
                valueMode = null;
                return;
            }

            // 0x00 means off. 0x01 and 0x02 both mean on and differ only in valueMode (0 and 1).
            // Any other byte gives three nulls.
            if (this.survRec[0] == 0x00)
            {
                valueOn = false;
                valueOff = true;
                valueMode = 0;
            }
            else if (this.survRec[0] == 0x01)
            {
                valueOn = true;
                valueOff = false;
                valueMode = 0;
            }
            else if (this.survRec[0] == 0x02)
            {
                valueOn = true;
                valueOff = false;
                valueMode = 1;
            }
            else
            {
                valueOn = null;
                valueOff = null;
                valueMode = null;
            }
        }

        /// <summary>
        /// 防犯撮影動作時間を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetOpeTime(int value)
        {
            // Two BCD bytes, so 0 to 9999 round-trip through GetOpeTime.
            this.opeTime = this.NumToBcd(value, 2);
        }

        /// <summary>
        /// 防犯撮影動作時間を取得
        /// </summary>
        /// <returns></returns>
        public int? GetOpeTime()
        {
            int? value = null;

            if (this.opeTime != null)
            {
                // Four-digit BCD read: {0x00, 0x30} gives "0030" and then 30.
                value = int.Parse(this.BcdToString(this.opeTime, 2));
            }

            return value;
        }

        /// <summary>
        /// 防犯撮影停止時間を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetSurvAccOffTime(int value)
        {
            // One BCD byte, holding 0 to 99.
            this.survAccOffTime = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// 防犯撮影停止時間を取得
        /// </summary>
        /// <returns></returns>
        public int? GetSurvAccOffTime()
        {
            int? value = null;

            if (this.survAccOffTime != null)
            {
                // Same hex-print, decimal-parse read as the buzzer getters; a non-BCD byte throws
                // a FormatException.
                value = int.Parse(this.survAccOffTime[0].ToString("X2"));
            }

            return value;
        }

        /// <summary>
        /// 防犯撮影動作時間を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetSurvAccOnTime(int value)
        {
            // One BCD byte, holding 0 to 99.
            this.survAccOnTime = this.NumToBcd(value, 1);
        }

        /// <summary>
        /// 防犯撮影動作時間を取得
        /// </summary>
        /// <returns></returns>
        public int? GetSurvAccOnTime()
        {
            int? value = null;

            if (this.survAccOnTime != null)
            {
                // Decoded the same way as the stop time above.
                value = int.Parse(this.survAccOnTime[0].ToString("X2"));
            }

            return value;
        }

        /// <summary>
        /// Ｇ閾値加速度値：Ｘ軸を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetSurvGSensorX(int value)
        {
            // Two BCD bytes; values above 9999 keep only their last four digits.
            this.survGSensorX = this.NumToBcd(value, 2);
        }

        /// <summary>
        /// Ｇ閾値加速度値：Ｘ軸を取得
        /// </summary>
        /// <returns></returns>
        public int? GetSurvGSensorX()
        {
            int? value = null;

            if (this.survGSensorX != null)
            {
                // Four-digit BCD read of both bytes.
                value = int.Parse(this.BcdToString(this.survGSensorX, 2));
            }

            return value;
        }

        /// <summary>
        /// Ｇ閾値加速度値：Ｙ軸を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetSurvGSensorY(int value)
        {
            // Two BCD bytes, encoded like the X axis.
            this.survGSensorY = this.NumToBcd(value, 2);
        }

        /// <summary>
        /// Ｇ閾値加速度値：Ｙ軸を取得
        /// </summary>
        /// <returns></returns>
        public int? GetSurvGSensorY()
        {
            int? value = null;

            if (this.survGSensorY != null)
            {
                // Four-digit BCD read, as for the X axis.
                value = int.Parse(this.BcdToString(this.survGSensorY, 2));
            }

            return value;
        }

        /// <summary>
        /// 動体検知動作を設定
        /// </summary>
        /// <param name="valueOn"></param>
        /// <param name="valueOff"></param>
        public void SetAdvMode(bool valueOn, bool valueOff)
        {
            // Same precedence as SetSurvRec: off or neither flag stores 0, and on alone stores 1.
            int data = 0;
            if (valueOff)
            {
                data = 0;
            }
            else if (valueOn)
            {
                data = 1;
            }
            this.advMode = this.NumToBcd(data, 1);
        }

        /// <summary>
        /// 動体検知動作を取得
        /// </summary>
        /// <returns></returns>
        public void GetAdvMode(out bool? valueOn, out bool? valueOff)
        {
            if (this.advMode == null)
            {
                valueOn = null;
                valueOff = null;
                return;
            }

            // Only 0x00 and 0x01 are recognised. Any other byte reports both flags as null, as
            // does a missing value.
            if (this.advMode[0] == 0x00)
            {
                valueOn = false;
                valueOff = true;
            }
            else if (this.advMode[0] == 0x01)
            {
                valueOn = true;
                valueOff = false;
            }
            else
            {
                valueOn = null;
                valueOff = null;
            }
        }

        /// <summary>
        /// SDカード内最大記録件数を設定
        /// </summary>
        /// <param name="value"></param>
        public void SetRecFileCnt(int value)
        {
            // Two BCD bytes: 500 becomes {0x05, 0x00}.
            this.recFileCnt = this.NumToBcd(value, 2);
        }

        /// <summary>
        /// SDカード内最大記録件数を取得
        /// </summary>
        /// <returns></returns>
        public int? GetRecFileCnt()
        {
            int? value = null;

            if (this.recFileCnt != null)
            {
                // Four-digit BCD read of both bytes.
                value = int.Parse(this.BcdToString(this.recFileCnt, 2));
            }

            return value;
        }

        /// <summary>
        /// 取得してきた内容を指定情報でマージする
        /// </summary>
        /// <param name="info"></param>
        /// <remarks>引数で渡した値で欠けている部分を補う事を想定して処理を作っているので注意</remarks>
        public void Marge(SettingInfo info)
        {
            // Fills only the fields that are still null here from info, so values already present
            // win. The arrays are taken by reference, so afterwards this instance and info share
            // them. fileInfo, deviceType and the four password items are not merged.
            if (this.datetime == null) { this.datetime = info.Datetime; }
            if (this.security1 == null) { this.security1 = info.Security1; }
            if (this.security2 == null) { this.security2 = info.Security2; }
            // Some fields are read through info's private fields rather than its properties. This
            // is allowed within the same class and gives the same arrays.
            if (this.resetWifiPass == null) { this.resetWifiPass = info.resetWifiPass; }
            if (this.resetAllSetting == null) { this.resetAllSetting = info.resetAllSetting; }
            if (this.buzzAction == null) { this.buzzAction = info.BuzzAction; }
            if (this.guidanceVolume == null) { this.guidanceVolume = info.GuidanceVolume; }
            if (this.buzzOperation == null) { this.buzzOperation = info.BuzzOperation; }
            if (this.buzzNoCard == null) { this.buzzNoCard = info.BuzzNoCard; }
            if (this.buzzSurv == null) { this.buzzSurv = info.buzzSurv; }
            if (this.gGdcLevel == null) { this.gGdcLevel = info.GGdcLevel; }
            if (this.gGdcTime == null) { this.gGdcTime = info.GGdcTime; }
            if (this.gTrgLevel == null) { this.gTrgLevel = info.GTrgLevel; }
            if (this.gTrgTime == null) { this.gTrgTime = info.GTrgTime; }
            if (this.pTrgLevel == null) { this.pTrgLevel = info.PTrgLevel; }
            if (this.pTrgTime == null) { this.pTrgTime = info.PTrgTime; }
            if (this.gTrgCross == null) { this.gTrgCross = info.GTrgCross; }
            if (this.modAngle == null) { this.modAngle = info.ModAngle; }
            if (this.qualityMode == null) { this.qualityMode = info.QualityMode; }
            if (this.recSound == null) { this.recSound = info.RecSound; }
            if (this.survRec == null) { this.survRec = info.survRec; }
            if (this.opeTime == null) { this.opeTime = info.opeTime; }
            if (this.survGSensorX == null) { this.survGSensorX = info.survGSensorX; }
            if (this.survGSensorY == null) { this.survGSensorY = info.survGSensorY; }
            if (this.survAccOffTime == null) { this.survAccOffTime = info.survAccOffTime; }
            if (this.survAccOnTime == null) { this.survAccOnTime = info.survAccOnTime; }
            if (this.advMode == null) { this.advMode = info.advMode; }
            if (this.recFileCnt == null) { this.recFileCnt = info.recFileCnt; }
            // The unknown list is replaced only when this one is empty. This instance then refers
            // to the same List as info, so later additions or clearing through either instance are
            // seen by both.
            if (unknownData.Count == 0) { this.unknownData = info.unknownData; }
        }

        /// <summary>
        /// ファイルから設定値を読み込み
        /// </summary>
        /// <param name="path"></param>
        public void Load_SETINF(string path)
        {
            //登録データ消す
            this.fileInfo = null;
            // Every field except deviceType is reset before reading, including the constructor's
            // fileInfo. Values from an earlier load therefore survive only in deviceType, and
            // fileInfo comes back only if the file carries that record.
            this.datetime = null;
            this.security1 = null;
            this.security2 = null;
            this.wifiPass1 = null;
            this.wifiPass2 = null;
            this.wifiPass3 = null;
            this.wifiPass4 = null;
            this.resetWifiPass = null;
            this.resetAllSetting = null;
            this.buzzAction = null;
            this.guidanceVolume = null;
            this.buzzOperation = null;
            this.buzzNoCard = null;
            this.buzzSurv = null;
            this.gGdcLevel = null;
            this.gGdcTime = null;
            this.gTrgLevel = null;
            this.gTrgTime = null;
            this.pTrgLevel = null;
            this.pTrgTime = null;
            this.gTrgCross = null;
            this.modAngle = null;
            this.qualityMode = null;
            this.recSound = null;
            this.survRec = null;
            this.opeTime = null;
            this.survGSensorX = null;
            this.survGSensorY = null;
            this.survAccOffTime = null;
            this.survAccOnTime = null;
            this.advMode = null;
            this.recFileCnt = null;
            // Clearing matters because SetByteData appends to this list. Without it, each reload
            // would add the same unrecognised records again, and they would be written out twice.
            this.unknownData.Clear();

            //ByteData読み込み
            byte[] byteData = null;
            // The whole file is read into memory. FileMode.Open makes a missing path throw
            // FileNotFoundException to the caller.
            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                byteData = new byte[fileStream.Length];
                fileStream.Read(byteData, 0, byteData.Length);
            }

            //データ解析

            //データのLength確認は、GetHeaderで実施済み
            if (byteData != null)
            {
                // Byte 8 of the header holds the record count, and records start at offset 24,
                // each ITEM_BYTE_COUNT bytes long. A count of 3 reads offsets 24, 32 and 40, and a
                // count of 0 reads none. Bytes after the counted records are ignored.
                byte num = byteData[8];
                for (int index = 24; index < 24 + num * ITEM_BYTE_COUNT; index += ITEM_BYTE_COUNT)
                {
                    //8バイト毎で分割
                    byte[] item = new byte[ITEM_BYTE_COUNT];
                    // Each record gets its own array because SetByteData may keep the array itself
                    // in the unknown list.
                    Array.Copy(byteData, index, item, 0, ITEM_BYTE_COUNT);

                    //データ登録
                    this.SetByteData(item);
                }
            }
        }

        /// <summary>
        /// ファイルから設定値を読み込み
        /// </summary>
        /// <param name="path"></param>
        public void Load(string path)
        {
            //登録データ消す
            this.fileInfo = null;
            // Same reset as in Load_SETINF, again leaving deviceType untouched; this format has no
            // header to skip.
            this.datetime = null;
            this.security1 = null;
            this.security2 = null;
            this.wifiPass1 = null;
            this.wifiPass2 = null;
            this.wifiPass3 = null;
            this.wifiPass4 = null;
            this.resetWifiPass = null;
            this.resetAllSetting = null;
            this.buzzAction = null;
            this.guidanceVolume = null;
            this.buzzOperation = null;
            this.buzzNoCard = null;
            this.buzzSurv = null;
            this.gGdcLevel = null;
            this.gGdcTime = null;
            this.gTrgLevel = null;
            this.gTrgTime = null;
            this.pTrgLevel = null;
            this.pTrgTime = null;
            this.gTrgCross = null;
            this.modAngle = null;
            this.qualityMode = null;
            this.recSound = null;
            this.survRec = null;
            this.opeTime = null;
            this.survGSensorX = null;
            this.survGSensorY = null;
            this.survAccOffTime = null;
            this.survAccOnTime = null;
            this.advMode = null;
            this.recFileCnt = null;
            this.unknownData.Clear();

            //ByteData読み込み
            byte[] byteData = null;
            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                byteData = new byte[fileStream.Length];
                fileStream.Read(byteData, 0, byteData.Length);
            }

            //データ解析

            //データのLength確認は、GetHeaderで実施済み
            if (byteData != null)
            {
                // Records are taken back to back from offset 0 to the end of the file. A trailing
                // partial record makes Array.Copy throw ArgumentException. The 0xFF padding
                // written by Save comes back as all-0xFF records, which SetByteData discards.
                for (int index = 0; index < byteData.Length; index += ITEM_BYTE_COUNT)
                {
                    //8バイト毎で分割
                    byte[] item = new byte[ITEM_BYTE_COUNT];
                    // A fresh array per record, for the same reason as in Load_SETINF.
                    Array.Copy(byteData, index, item, 0, ITEM_BYTE_COUNT);

                    //データ登録
                    this.SetByteData(item);
                }
            }
        }

        /// <summary>
        /// 指定のパスへ登録してある値で設定ファイルを書き込む
        /// </summary>
        /// <param name="path"></param>
        public void Save(string path)
        {
            // The records are built before the file is touched. They hold the current state in
            // DataType order, followed by the retained unknown records.
            byte[] outData = this.GetOutputData();

            //読み取り専用属性が付加されていると書き込みできないので、あれば消す
            if (File.Exists(path))
            {
                // Setting the attributes to Normal clears the read-only flag, along with any
                // hidden or system flag, before File.Create overwrites the file.
                System.IO.FileInfo fi = new System.IO.FileInfo(path);
                fi.Attributes = System.IO.FileAttributes.Normal;
            }

            //指定のサイズになるように末尾を0xFFで埋める
            using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
            {
                bw.Write(outData, 0, outData.Length);
                // Padding tops the file up to CommonConst.FILE_SIZE_SETTING_WRITE bytes with
                // NODATA. When the records already reach or exceed that size, fillSize is zero or
                // negative and nothing is added.
                int fillSize = CommonConst.FILE_SIZE_SETTING_WRITE - outData.Length;
                byte[] fill = new byte[] { NODATA };
                for (int i = 0; i < fillSize; i++)
                {
                    // Each 0xFF is written as a one-byte array. On Load these bytes form all-0xFF
                    // records; seven 0xFF bytes XOR to 0xFF, so the checksum matches and
                    // SetByteData drops them as padding.
                    bw.Write(fill);
                }
            }
        }

        /// <summary>
        /// 範囲チェック
        /// </summary>
        /// <typeparam name="Type"></typeparam>
        /// <param name="tTarget">対象値</param>
        /// <param name="tLow">最小値</param>
        /// <param name="tHigh">最大値</param>
        /// <param name="isPermission">true: 境界値を含む false: 境界値を含まない</param>
        /// <returns></returns>
        public static bool checkRange<Type>(Type tTarget, Type tLow, Type tHigh, bool isPermission) where Type : IComparable
        {
            bool ret = false;

            // Both results come from CompareTo. For example, checkRange(5, 1, 10, true) is true,
            // and checkRange(1, 1, 10, true) is true, but checkRange(1, 1, 10, false) is false.
            int comp1 = tTarget.CompareTo(tLow);
            int comp2 = tHigh.CompareTo(tTarget);
            // If tLow is greater than tHigh, no target satisfies either branch, and the result
            // stays false.
            if (isPermission && comp1 >= 0 && comp2 >= 0)
            {
                ret = true;
            }
            else if (!isPermission && comp1 > 0 && comp2 > 0)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 保有してあるデータをSetting書き込み形式に変換して返す
        /// </summary>
        /// <returns></returns>
        private byte[] GetOutputData()
        {
            List<byte[]> outData = new List<byte[]>();

            // Enum.GetValues returns DataType members in ascending value order, which here is
            // declaration order. The enum's order therefore fixes the order of records in the file
            // and the result of Equals.
            foreach (DataType type in Enum.GetValues(typeof(DataType)))
            {
                // Null means the item is unset and is skipped; the two security items never return
                // null.
                byte[] temp = this.GetDataToBcd(type);
                if (temp != null)
                {
                    outData.Add(temp);
                }
            }

            //読み込み時に判別できなかった項目をくっつける
            outData.AddRange(this.unknownData);

            // Every entry, known or unknown, is exactly ITEM_BYTE_COUNT bytes, so the size is the
            // count times 8. A fresh instance yields fileInfo plus the two security records, which
            // is 24 bytes.
            byte[] result = new byte[outData.Count * ITEM_BYTE_COUNT];
            int index = 0;
            foreach (byte[] val in outData)
            {
                Array.Copy(val, 0, result, index, ITEM_BYTE_COUNT);
                index += ITEM_BYTE_COUNT;
            }

            return result;
        }

        /// <summary>
        /// 指定項目の保有データを書き込み形式に変換して返す
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private byte[] GetDataToBcd(DataType type)
        {
            byte[] value = null;

            // Each case pairs one field with its group code and wraps it with CreateItemBytes.
            // deviceType has no case. A DataType value without a case would return null and be
            // left out of the output.
            switch (type)
            {
                case DataType.FileInfo:
                    if (this.fileInfo != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_FILE_INFO, this.fileInfo);
                    }
                    break;
                case DataType.DateTime:
                    if (this.datetime != null)
                    {
                        value = CreateItemBytes(this.GRP_CD_DATETIME, this.datetime);
                    }
                    break;
                case DataType.Security1:
                    if (this.security1 == null)
                    {
                        // The security items are always written. A null value becomes five 0xFF
                        // payload bytes, giving the record 01 21 FF FF FF FF FF DF, where 0xDF =
                        // 0x01^0x21^0xFF^0xFF^0xFF^0xFF^0xFF.
                        value = CreateItemBytes(this.GRP_CD_SECURITY1, new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF });
                    }
                    else
                    {
                        value = this.CreateItemBytes(this.GRP_CD_SECURITY1, this.security1);
                    }
                    break;
                case DataType.Security2:
                    if (this.security2 == null)
                    {
                        // Same placeholder as Security1; with group code 01 22 the checksum byte
                        // comes out as 0xDC.
                        value = CreateItemBytes(this.GRP_CD_SECURITY2, new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF });
                    }
                    else
                    {
                        value = this.CreateItemBytes(this.GRP_CD_SECURITY2, this.security2);
                    }
                    break;
                case DataType.WiFiPass1:
                    if (this.wifiPass1 != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_WIFI_PASS1, this.wifiPass1);
                    }
                    break;
                case DataType.WiFiPass2:
                    if (this.wifiPass2 != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_WIFI_PASS2, this.wifiPass2);
                    }
                    break;
                case DataType.WiFiPass3:
                    if (this.wifiPass3 != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_WIFI_PASS3, this.wifiPass3);
                    }
                    break;
                case DataType.WiFiPass4:
                    if (this.wifiPass4 != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_WIFI_PASS4, this.wifiPass4);
                    }
                    break;
                case DataType.ResetWifiPass:
                    if (this.resetWifiPass != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_RESET_WIFI_PASS, this.resetWifiPass);
                    }
                    break;
                case DataType.ResetAllSetting:
                    if (this.resetAllSetting != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_RESET_ALL_SETTING, this.resetAllSetting);
                    }
                    break;
                case DataType.BuzzAction:
                    if (this.buzzAction != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_BUZZ_ACTION, this.buzzAction);
                    }
                    break;
                case DataType.GuidanceVolume:
                    if (this.guidanceVolume != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_GDC_VOLUME, this.guidanceVolume);
                    }
                    break;
                case DataType.BuzzOperation:
                    if (this.buzzOperation != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_BUZZ_OPERATION, this.buzzOperation);
                    }
                    break;
                case DataType.BuzzNoCard:
                    if (this.buzzNoCard != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_BUZZ_NOCARD, this.buzzNoCard);
                    }
                    break;
                case DataType.BuzzSurv:
                    if (this.buzzSurv != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_BUZZ_SURV, this.buzzSurv);
                    }
                    break;
                case DataType.GGdcLelvel:
                    if (this.gGdcLevel != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_GGDC_LEVEL, this.gGdcLevel);
                    }
                    break;
                case DataType.GGdcTime:
                    if (this.gGdcTime != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_GGDC_TIME, this.gGdcTime);
                    }
                    break;
                case DataType.GTrgLevel:
                    if (this.gTrgLevel != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_GTRG_LEVEL, this.gTrgLevel);
                    }
                    break;
                case DataType.GTrgTime:
                    if (this.gTrgTime != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_GTRG_TIME, this.gTrgTime);
                    }
                    break;
                case DataType.PTrgLevel:
                    if (this.pTrgLevel != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_PTRG_LEVEL, this.pTrgLevel);
                    }
                    break;
                case DataType.PTrgTime:
                    if (this.pTrgTime != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_PTRG_TIME, this.pTrgTime);
                    }
                    break;
                case DataType.GtrgCross:
                    if (this.gTrgCross != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_GTRG_CROSS, this.gTrgCross);
                    }
                    break;
                case DataType.ModAngle:
                    if (this.modAngle != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_MOD_ANGL, this.modAngle);
                    }
                    break;
                case DataType.QualityMode:
                    if (this.qualityMode != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_QLT_MODE, this.qualityMode);
                    }
                    break;
                case DataType.RecSound:
                    if (this.recSound != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_REC_SOUND, this.recSound);
                    }
                    break;
                case DataType.SurvRec:
                    if (this.survRec != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_SURV_REC, this.survRec);
                    }
                    break;
                case DataType.OpeTime:
                    if (this.opeTime != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_OPE_TIME, this.opeTime);
                    }
                    break;
                case DataType.SurvGSensorX:
                    if (this.survGSensorX != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_SURV_G_SENSOR_X, this.survGSensorX);
                    }
                    break;
                case DataType.SurvGSensorY:
                    if (this.survGSensorY != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_SURV_G_SENSOR_Y, this.survGSensorY);
                    }
                    break;
                case DataType.SurvAccOffTime:
                    if (this.survAccOffTime != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_SURV_ACC_OFF_TIME, this.survAccOffTime);
                    }
                    break;
                case DataType.SurvAccOnTime:
                    if (this.survAccOnTime != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_SURV_ACC_ON_TIME, this.survAccOnTime);
                    }
                    break;
                case DataType.AdvMode:
                    if (this.advMode != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_ADV_MODE, this.advMode);
                    }
                    break;
                case DataType.RecFileCnt:
                    if (this.recFileCnt != null)
                    {
                        value = this.CreateItemBytes(this.GRP_CD_REC_FILE, this.recFileCnt);
                    }
                    break;
            }

            return value;
        }

        /// <summary>
        /// ファイルを解析して変数に退避させる処理を調停する
        /// </summary>
        /// <param name="item">1項目分のデータ</param>
        /// <returns>解析に成功した場合はtrue、それ以外はfalse</returns>
        private bool SetByteData(byte[] item)
        {
            //8バイト以外は解析しない
            if (item.Length != ITEM_BYTE_COUNT)
            {
                // Guard only; both Load methods pass freshly allocated 8-byte arrays.
                return false;
            }

            //チェックサム検証失敗は解析しない
            try
            {
                // The stored checksum must equal the XOR of the first seven bytes. A record
                // failing this check is dropped and is not kept as unknown, so it disappears on
                // the next Save.
                if (this.CalculateCheckSum(item, 7) != item.Last())
                {
                    return false;
                }

                //先頭2バイトで対象項目を判定、続くデータをしまう

                //【判定部】
                //先頭２バイトを取り出して判定
                byte[] groupCode = new byte[2];
                // Bytes 0 and 1 select the item. The payload always starts at byte 2, and its
                // length per item (1, 2 or 5 bytes) must match what the getters and
                // CreateItemBytes expect.
                Array.Copy(item, 0, groupCode, 0, 2);

                // 既知のグループコードと順に比較し、一致した場合に設定保持する
                if (groupCode.SequenceEqual(GRP_CD_FILE_INFO))
                {
                    //【格納部】ファイル情報 fileInfo
                    byte[] data = new byte[2];
                    Array.Copy(item, 2, data, 0, data.Length);
                    // A later record with the same group code overwrites an earlier one, because
                    // each branch simply assigns the field.
                    this.fileInfo = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_DATETIME))
                {
                    // 日時
                    byte[] data = new byte[5];
                    Array.Copy(item, 2, data, 0, data.Length);
                    // Five bytes, in the same layout that SetDateTime writes.
                    this.datetime = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_DEVICETYPE))
                {
                    //【格納部】機器種別 deviceType
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    // One byte. This is the only place deviceType is set, and no write path puts
                    // it back out.
                    this.deviceType = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_SECURITY1))
                {
                    // セキュリティ１
                    byte[] data = new byte[5];
                    Array.Copy(item, 2, data, 0, data.Length);
                    // Five payload bytes, the maximum a record can carry before its checksum byte.
                    this.security1 = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_SECURITY2))
                {
                    // セキュリティ２
                    byte[] data = new byte[5];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.security2 = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_WIFI_PASS1))
                {
                    // WiFiパス１
                    byte[] data = new byte[5];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.wifiPass1 = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_WIFI_PASS2))
                {
                    // WiFiパス２
                    byte[] data = new byte[5];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.wifiPass2 = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_WIFI_PASS3))
                {
                    // WiFiパス３
                    byte[] data = new byte[5];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.wifiPass3 = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_WIFI_PASS4))
                {
                    // WiFiパス４
                    byte[] data = new byte[5];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.wifiPass4 = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_RESET_WIFI_PASS))
                {
                    // WiFiパス初期化
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    // One byte, written back unchanged by GetDataToBcd.
                    this.resetWifiPass = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_RESET_ALL_SETTING))
                {
                    // 設定全体初期化
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.resetAllSetting = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_BUZZ_ACTION))
                {
                    // 動作確認ブザー
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.buzzAction = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_GDC_VOLUME))
                {
                    // 誘導音
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.guidanceVolume = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_BUZZ_OPERATION))
                {
                    // 操作ブザー
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.buzzOperation = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_BUZZ_NOCARD))
                {
                    // 取り出し誤りブザー
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.buzzNoCard = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_BUZZ_SURV))
                {
                    // 防犯録画開始ブザー
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.buzzSurv = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_GGDC_LEVEL))
                {
                    // G閾値検出感度_G加速度値
                    byte[] data = new byte[2];
                    Array.Copy(item, 2, data, 0, data.Length);
                    // Two bytes, matching the two-byte BCD read by GetGGdcLevel.
                    this.gGdcLevel = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_GGDC_TIME))
                {
                    // G閾値検出感度_検出判定秒数
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.gGdcTime = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_GTRG_LEVEL))
                {
                    // G閾値トリガ感度_G加速度値
                    byte[] data = new byte[2];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.gTrgLevel = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_GTRG_TIME))
                {
                    // G閾値トリガ感度_検出判定秒数
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.gTrgTime = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_PTRG_LEVEL))
                {
                    // P閾値検出感度_P加速度値
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    // Only one byte is kept for this level, matching SetPTrgLevel's one-byte
                    // encoding.
                    this.pTrgLevel = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_PTRG_TIME))
                {
                    // P閾値トリガ感度_検出判定秒数
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.pTrgTime = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_GTRG_CROSS))
                {
                    // G閾値トリガクロス方向
                    byte[] data = new byte[2];
                    Array.Copy(item, 2, data, 0, data.Length);
                    // Both bytes are kept because GetGTrgCross reads a four-digit BCD value.
                    this.gTrgCross = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_MOD_ANGL))
                {
                    // 自動角度調整
                    byte[] data = new byte[2];
                    Array.Copy(item, 2, data, 0, data.Length);
                    // Kind byte plus magnitude byte, as expected by GetModAngle.
                    this.modAngle = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_QLT_MODE))
                {
                    // REC画質
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.qualityMode = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_REC_SOUND))
                {
                    // REC音声
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.recSound = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_SURV_REC))
                {
                    // 防犯撮影
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.survRec = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_OPE_TIME))
                {
                    // 防犯撮影動作時間
                    byte[] data = new byte[2];
                    Array.Copy(item, 2, data, 0, data.Length);
                    // Two bytes, read by GetOpeTime as four BCD digits.
                    this.opeTime = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_SURV_G_SENSOR_X))
                {
                    // Ｇ閾値加速度値：Ｘ軸
                    byte[] data = new byte[2];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.survGSensorX = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_SURV_G_SENSOR_Y))
                {
                    // Ｇ閾値加速度値：Ｙ軸
                    byte[] data = new byte[2];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.survGSensorY = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_SURV_ACC_OFF_TIME))
                {
                    // 防犯撮影停止時間
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.survAccOffTime = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_SURV_ACC_ON_TIME))
                {
                    // 防犯撮影動作時間
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.survAccOnTime = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_ADV_MODE))
                {
                    // 動体検知動作
                    byte[] data = new byte[1];
                    Array.Copy(item, 2, data, 0, data.Length);
                    this.advMode = data;
                }
                else if (groupCode.SequenceEqual(GRP_CD_REC_FILE))
                {
                    // SDカード内最大記録件数
                    byte[] data = new byte[2];
                    Array.Copy(item, 2, data, 0, data.Length);
                    // Two bytes, read by GetRecFileCnt as four BCD digits.
                    this.recFileCnt = data;
                }
                else
                {
                    // 末尾の0xFF埋めは項目ではない
                    if (item.Any(b => b != NODATA))
                    {
                        // Kept whole, checksum included, so that GetOutputData writes it back
                        // unchanged after the known items.
                        this.unknownData.Add(item);
                    }
                    // Returns false even when the record was kept, so false does not tell a stored
                    // unknown record apart from a discarded one; both Load methods ignore the
                    // result.
                    return false;
                }
            }
            // チェックサム検証が成功した場合、SetByteDataを解析できない場合は例外を許容する
            catch (Exception e)
            {
                // Any exception is logged as a warning with its message plus a debug entry. The
                // record counts as unparsed, and loading continues with the next record.
                Loggers Log = new Loggers();
                Log.Warn($"{Loggers.GetMethodName()} {Resources.WARNING}:{e.Message}");
                Log.Debug(e);

                return false;
            }

            // True only when a known group code was matched and its payload stored.
            return true;
        }

        /// <summary>
        /// BIN書き込み形式に変換
        /// </summary>
        /// <param name="groupCd"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private byte[] CreateItemBytes(byte[] groupCd, byte[] param)
        {
            List<byte> outData = new List<byte>();

            // 項目サイズの配列を用意(全て0xFFで初期化)
            for (int i = 0; i < ITEM_BYTE_COUNT; i++)
            {
                // Starting from eight 0xFF bytes leaves every payload byte that param does not
                // cover as 0xFF.
                outData.Add(0xFF);
            }

            // 書込みデータ作成
            //【項目サイズ分(8)のデータ】
            int dataNum = 0;

            //1-2バイト目：グループコード
            outData[dataNum++] = groupCd[0];
            // The group code always takes bytes 0 and 1, so payload writing begins at index 2.
            outData[dataNum++] = groupCd[1];

            //3-7バイト目：変換後の保持データ
            foreach (byte data in param)
            {
                // param may be at most five bytes, so that it ends before the checksum slot. With
                // six, the checksum overwrites its last byte; with more, the List indexer throws
                // ArgumentOutOfRangeException.
                outData[dataNum++] = data;
            }

            //8バイト目：チェックサム
            outData[outData.Count - 1] = this.CalculateCheckSum(outData.ToArray(), 7);

            // Example: SetBuzzAction(1) followed by this call gives 03 01 01 FF FF FF FF 03, where
            // the last byte is 0x03^0x01^0x01^0xFF^0xFF^0xFF^0xFF.
            return outData.ToArray();
        }

        /// <summary>
        /// ASCII：送信データのBCD変換Util
        /// </summary>
        /// <param name="value"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        private byte[] NumToBcd(long value, int size)
        {
            byte[] resultValue = new byte[size];

            if (size <= 0)
            {
                // Size 0 returns an empty array without any digit work.
                return resultValue;
            }

            //一桁ずつに分ける(4ビット×2n個)
            int bufferLen = size * 2;
            int[] buff = new int[bufferLen];
            for (int i = 0; i < bufferLen; i++)
            {
                // Digits are taken from the least significant end and stored right to left, so
                // buff holds exactly 2*size decimal digits, zero-padded on the left, and higher
                // digits are dropped. For value 123 and size 2, buff becomes [0, 1, 2, 3].
                buff[bufferLen - i - 1] = (int)(value % 10);
                value /= 10;
            }

            //2つずつまとめてBCD形式にする
            for (int i = 0; i < size; i++)
            {
                // Each pair of digits becomes one byte, high nibble first, so [0, 1, 2, 3] packs
                // to {0x01, 0x23}.
                resultValue[i] = (byte)(buff[i * 2] << 4 | buff[i * 2 + 1]);
            }

            return resultValue;
        }

        /// <summary>
        /// BCD：送信データのBCD変換Util
        /// </summary>
        /// <param name="param"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        private string BcdToString(byte[] param, int size)
        {
            StringBuilder sb = new StringBuilder();

            for (int index = 0; index < size; index++)
            {
                // Reads the first size bytes as two uppercase hex digits each; param must hold at
                // least that many bytes. {0x01, 0x23} gives "0123", which callers parse as 123.
                sb.Append(param[index].ToString("X2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// チェックサム算出ロジック
        /// </summary>
        /// <param name="p"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        private byte CalculateCheckSum(byte[] p, int size)
        {
            if (size == 0)
            {
                // Size 0 returns 0x00 instead of reading p[0].
                return 0x00;
            }
            byte sum = p[0];
            for (int index = 1; index < size; index++)
            {
                // XOR over bytes 0 to size-1. Both callers pass 7, so the eighth byte, where the
                // checksum lives, is excluded. Seven 0xFF bytes give 0xFF, which is why padding
                // records pass the check.
                sum = (byte)(sum ^ p[index]);
            }

            return sum;
        }

        /// <summary>
        /// 項目種別(参照を簡潔にする為Enum利用)
        /// </summary>
        private enum DataType
        {
            /// <summary>ファイル情報(unknown)</summary>
            FileInfo,

            /// <summary>日時</summary>
            DateTime,

            /// <summary>セキュリティ１</summary>
            Security1,

            /// <summary>セキュリティ２</summary>
            Security2,

            /// <summary>WiFi用PASS１</summary>
            WiFiPass1,

            /// <summary>WiFi用PASS２</summary>
            WiFiPass2,

            /// <summary>WiFi用PASS３</summary>
            WiFiPass3,

            /// <summary>WiFi用PASS４</summary>
            WiFiPass4,

            /// <summary>WiFi設定初期化</summary>
            ResetWifiPass,

            /// <summary>初期化</summary>
            ResetAllSetting,

            /// <summary>動作確認ブザー</summary>
            BuzzAction,

            /// <summary>誘導音</summary>
            GuidanceVolume,

            /// <summary>操作ブザー</summary>
            BuzzOperation,

            /// <summary>取り出し誤りブザー</summary>
            BuzzNoCard,

            /// <summary>防犯録画開始ブザー</summary>
            BuzzSurv,

            /// <summary>G閾値検出感度_G加速度値</summary>
            GGdcLelvel,

            /// <summary>G閾値検出感度_検出判定秒数</summary>
            GGdcTime,

            /// <summary>G閾値トリガ感度_G加速度値</summary>
            GTrgLevel,

            /// <summary>G閾値トリガ感度_検出判定秒数</summary>
            GTrgTime,

            /// <summary>Ｐ閾値トリガ感度_Ｐ加速度値</summary>
            PTrgLevel,

            /// <summary>Ｐ閾値トリガ感度_検出判定秒数</summary>
            PTrgTime,

            /// <summary>Ｇ閾値トリガクロス方向</summary>
            GtrgCross,

            /// <summary>自動角度調整</summary>
            ModAngle,

            /// <summary>REC画質</summary>
            QualityMode,

            /// <summary>REC音記録</summary>
            RecSound,

            /// <summary>防犯撮影設定</summary>
            SurvRec,

            /// <summary>防犯撮影動作時間</summary>
            OpeTime,

            /// <summary>Ｇ閾値加速度値：Ｘ軸</summary>
            SurvGSensorX,

            /// <summary>Ｇ閾値加速度値：Ｙ軸</summary>
            SurvGSensorY,

            /// <summary>防犯撮影停止時間</summary>
            SurvAccOffTime,

            /// <summary>防犯撮影動作時間</summary>
            SurvAccOnTime,

            /// <summary>動体検知動作</summary>
            AdvMode,

            /// <summary>SDカード内最大記録件数</summary>
            RecFileCnt
        }
    }
}
