/*
 * Parses one fixed-layout detection record, passed in as a byte array together with how it was
 * detected, into typed values. These cover detection type, date and time, signed coordinates,
 * speed, three acceleration axes, status bits, frame size, timestamps, frame ID, the recorded file
 * name and two settings bytes. Parsing happens once in the constructor, and IsInfoEnable tells
 * whether the record was accepted. Flag properties such as ACC, GPS and Protect test single bits
 * of the stored bytes on each read, and Oiban is cut from the end of the file name. EventChapter,
 * PathThumbnail and the retry counter are left for callers to set, linking the record to a chapter
 * and its image.
 */
using DataLibrary.Util;
using SportsDriveRecorder.Util;
using System;
using System.IO;
using System.Text;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// 衝撃検知時データ
    /// </summary>
    /// <remarks>衝撃検知・ユーザーシートボタンと記録中衝撃検知・ユーザーシートボタン</remarks>
    public class MoveProtectInfo
    {
        #region　列挙型

        /// <summary>
        /// NON is 0 and the others follow in order, so G, SURV and SW are 1, 2 and 3.
        /// </summary>
        public enum DetectStatus : int
        {
            /// <summary>なし</summary>
            NON = 0,

            /// <summary>Ｇ衝撃検知</summary>
            G,

            /// <summary>駐車監視</summary>
            SURV,

            /// <summary>ユーザーシートボタン</summary>
            SW
        }

        #endregion

        #region プロパティ

        /// <summary>情報の有無</summary>
        private bool isInfoEnable;

        /// <summary>読込終了フラグ</summary>
        private bool isReadStopFlag;

        /// <summary>検知種別</summary>
        private byte detectType;

        /// <summary>検知日時</summary>
        private DateTime datetime;

        /// <summary>西</summary>
        private UInt16 posWest;

        /// <summary>南</summary>
        private UInt16 posSouth;

        /// <summary>経度</summary>
        private int longitude;

        /// <summary>緯度</summary>
        private int latitude;

        /// <summary>速度[km/h]</summary>
        private double speed;

        /// <summary>Ｇ加速度計測値(X軸)</summary>
        private double gX;

        /// <summary>Ｇ加速度計測値(Y軸)</summary>
        private double gY;

        /// <summary>G加速度計測値(Z軸)</summary>
        private double gZ;

        /// <summary>元電源・外部入出力</summary>
        private int sw;

        /// <summary>状態</summary>
        private int status;

        /// <summary>映像チャンネル</summary>
        private int pictureChannel;

        /// <summary>MP4記録時のデータサイズ</summary>
        private uint frameSize;

        /// <summary>タイムスタンプ</summary>
        private uint timeStamp;

        /// <summary>フレームID</summary>
        private byte id;

        /// <summary>タイムスタンプ２</summary>
        private uint timeStamp2;

        /// <summary>記録時ファイル名</summary>
        private string fileName;

        /// <summary>M撮設定項目</summary>
        private int protectType;

        /// <summary>駐車監視記録有効データ</summary>
        private int survRecValidData;

        /// <summary>衝撃検知を検知したチャプターファイル</summary>
        private ChapterData eventChapter = null;

        /// <summary>サムネイル</summary>
        private string pathThumbnail = null;
        /// <summary>
        /// Settable counter for callers that retry thumbnail creation; this class itself never
        /// changes it.
        /// </summary>
        private int retryCntThumbnail = 0;

        /// <summary>情報の有無</summary>
        public bool IsInfoEnable
        {
            get { return this.isInfoEnable; }
        }

        /// <summary>読込終了フラグ</summary>
        public bool IsReadStopFlag
        {
            get { return this.isReadStopFlag; }
        }

        /// <summary>検知種別</summary>
        public byte DetectType
        {
            get { return this.detectType; }
        }

        /// <summary>検知日時</summary> 
        public DateTime DateTime
        {
            get { return this.datetime; }
        }

        /// <summary>西</summary>
        public UInt16 PosWest
        {
            get { return this.posWest; }
        }

        /// <summary>南</summary>
        public UInt16 PosSouth
        {
            get { return this.posSouth; }
        }

        /// <summary>経度</summary>
        public int Longitude
        {
            get { return this.longitude; }
        }

        /// <summary>緯度</summary>
        public int Latitude
        {
            get { return this.latitude; }
        }

        /// <summary>速度[km/h]</summary>
        public double Speed
        {
            get { return this.speed; }
        }

        /// <summary>Ｇ加速度計測値(X軸)</summary>
        public double GX
        {
            get { return this.gX; }
        }

        /// <summary>Ｇ加速度計測値(Y軸)</summary>
        public double GY
        {
            get { return this.gY; }
        }

        /// <summary>G加速度計測値(Z軸)</summary>
        public double GZ
        {
            get { return this.gZ; }
        }

        /// <summary>エンジンフラグ</summary>
        public bool ACC
        {
            get
            {
                // Tests bit 0x10 of the sw byte; e.g. sw 0x13 gives true and 0x03 gives false.
                return ((this.sw & 0x10) != 0);
            }
        }

        /// <summary>GPS受信中フラグ（測位中）</summary>
        public bool GPS
        {
            get
            {
                bool result = true;

                // GPS, GPS2 and PowerDown test bits 0x04, 0x02 and 0x01 of status; a status of
                // 0x05 gives GPS true, GPS2 false and PowerDown true.
                if ((this.status & 0x04) == 0)
                {
                    result = false;
                }

                return result;
            }
        }

        /// <summary>GPS生データ受信中フラグ（測位中）</summary>
        public bool GPS2
        {
            get
            {
                bool result = true;

                if ((this.status & 0x02) == 0)
                {
                    result = false;
                }

                return result;
            }
        }

        /// <summary>挿抜フラグ</summary>
        public bool PowerDown
        {
            get
            {
                bool result = true;

                if ((this.status & 0x01) == 0)
                {
                    result = false;
                }

                return result;
            }
        }

        /// <summary>MP4記録時のデータサイズ</summary>
        public uint FrameSize
        {
            get { return this.frameSize; }
        }

        /// <summary>タイムスタンプ</summary>
        public uint TimeStamp
        {
            get { return this.timeStamp; }
        }

        /// <summary>フレームID</summary>
        public byte Id
        {
            get { return this.id; }
        }

        /// <summary>タイムスタンプ２</summary>
        public uint TimeStamp2
        {
            get { return this.timeStamp2; }
        }

        /// <summary>記録時ファイル名</summary>
        public string FileName
        {
            get { return this.fileName; }
        }

        /// <summary>M撮設定項目</summary>
        public bool Protect
        {
            get
            {
                bool result = true;

                // Only bit 0x01 of the settings byte counts, so 0x03 and 0x01 both give true.
                if ((this.protectType & 0x01) == 0)
                {
                    result = false;
                }

                return result;
            }
        }

        /// <summary>駐車監視記録有効データ</summary>
        public int SurvRecValidData
        {
            get { return this.survRecValidData; }
        }

        /// <summary>サムネイルのパス</summary>
        public string PathThumbnail
        {
            get { return this.pathThumbnail; }
            set { this.pathThumbnail = value; }
        }

        /// <summary>リトライカウント</summary>
        public int RetryCntThumbnail
        {
            get
            {
                return this.retryCntThumbnail;
            }

            set
            {
                this.retryCntThumbnail = value;
            }
        }

        /// <summary>おおよそのチャプター番号（撮影開始から）</summary>
        public int Oiban
        {
            get
            {
                // Takes the last four characters of the file name without its extension as the
                // number, e.g. "ABCD0042.MP4" gives "0042" and so 42. If no file name was read, or
                // the name has fewer than four characters or ends in non-digits, this getter
                // throws.
                string filNameWithoutExt = Path.GetFileNameWithoutExtension(this.fileName);
                string tmpStr = filNameWithoutExt.Substring(filNameWithoutExt.Length - 4, 4);
                return int.Parse(tmpStr);
            }
        }

        /// <summary>衝撃検知を検知したチャプターファイル</summary>
        public ChapterData EventChapter
        {
            get { return this.eventChapter; }
            set { this.eventChapter = value; }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">フレーム情報を抜き出したバイト配列</param>
        public MoveProtectInfo(byte[] data, DetectStatus detect)
        {
            // Stored before ReadData runs because ReadData consults it to reject parking-mode
            // records that lack valid recording data.
            this.detect = detect;

            this.isInfoEnable = this.ReadData(data);
        }

        DetectStatus detect;
        /// <summary>
        /// 検知方法
        /// </summary>
        public DetectStatus Detect
        {
            get
            {
                return detect;
            }
        }

        /// <summary>
        /// フレーム情報を読み、ファイル情報を作成する
        /// </summary>
        /// <param name="data">フレーム情報を抜き出したバイト配列</param>
        /// <returns>情報の有無</returns>
        private bool ReadData(byte[] data)
        {
            bool result = false;

            // ﾌﾟﾛﾃｸﾄ解除情報
            if (data != null && data.Length > 0 && data[0] == 0xFF)
            {
                // A leading 0xFF only sets this flag; 0xFF is not among the values parsed below,
                // so such a record leaves IsInfoEnable false.
                this.isReadStopFlag = true;
            }

            if (data != null && data.Length > 0)
            {
                // Only these four leading byte values are parsed; null, an empty array or any
                // other leading byte leaves every field at its default and returns false. A parsed
                // record needs at least 82 bytes because fields are read up to offset 81; a
                // shorter array makes indexing, Array.Copy or GetString throw.
                if (data[0] == 0x10 || data[0] == 0x12 || data[0] == 0x17 || data[0] == 0x20)
                {
                    // 検知種別
                    this.detectType = DataUtility.toByteBCD1(data, 0);

                    // 検知日時
                    this.datetime = DataUtility.toDateTime(data, 2);

                    // 経度緯度
                    if ((data[6] == 0xFF) & (data[7] == 0xFF) & (data[8] == 0xFF))
                    {
                        // GPS未受信の場合、0とする
                        this.longitude = 0;
                        // In this case posWest and posSouth also keep their default of 0.
                        this.latitude = 0;
                    }
                    else
                    {
                        #region 経度

                        // Three bytes from offset 6 hold the longitude; bit 0x800000 sets posWest
                        // and is removed, leaving the magnitude, which is negated below for west.
                        // Example: 0x800010 gives posWest 1 and longitude -16, while 0x000010
                        // gives 16.
                        int tmpLog = 0;

                        var work = DataUtility.to3ByteInt32(data, 6);

                        if (0x800000 <= work)
                        {
                            this.posWest = 1;
                            tmpLog = work - 0x800000;
                        }
                        else
                        {
                            this.posWest = 0;
                            tmpLog = work;
                        }

                        #endregion

                        #region 緯度

                        int tmpLat = 0;

                        // Latitude uses the same encoding from offset 9, with the top bit setting
                        // posSouth.
                        work = DataUtility.to3ByteInt32(data, 9);

                        if (0x800000 <= work)
                        {
                            this.posSouth = 1;
                            tmpLat = work - 0x800000;
                        }
                        else
                        {
                            this.posSouth = 0;
                            tmpLat = work;
                        }

                        #endregion

                        this.longitude = this.posWest == 0 ? tmpLog : tmpLog * -1;
                        this.latitude = this.posSouth == 0 ? tmpLat : tmpLat * -1;
                    }

                    // 速度
                    this.speed = DataUtility.toUShort(data, 12) / 10.0;

                    // 加速度(X軸)
                    uint size = 2;
                    // Each axis copies two bytes into this reused buffer and turns them into four
                    // hex digits without separators, e.g. {0x01, 0xF4} becomes "01F4". The
                    // ConvertToDecimalG result is then divided by 1000.
                    byte[] reArray = new byte[size];
                    Array.Copy(data, 16, reArray, 0, size);
                    string workStr = BitConverter.ToString(reArray).Replace("-", "");
                    this.gX = ((double)DataUtility.ConvertToDecimalG(workStr)) / 1000;

                    // 加速度(Y軸)
                    Array.Copy(data, 18, reArray, 0, size);
                    workStr = BitConverter.ToString(reArray).Replace("-", "");
                    this.gY = ((double)DataUtility.ConvertToDecimalG(workStr)) / 1000;

                    // 加速度(Z軸)
                    Array.Copy(data, 20, reArray, 0, size);
                    workStr = BitConverter.ToString(reArray).Replace("-", "");
                    // Z also subtracts 1000 before dividing, so a converted value of 1000 yields 0
                    // and 2000 yields 1.
                    this.gZ = (((double)DataUtility.ConvertToDecimalG(workStr)) - 1000) / 1000;

                    // 状態
                    this.status = DataUtility.toByte(data, 29);

                    // 元電源・外部入出力
                    this.sw = DataUtility.toByte(data, 30);

                    // 状態
                    this.status = DataUtility.toByte(data, 31);

                    // 映像チャンネル
                    this.pictureChannel = data[32];

                    // MP4記録時のデータサイズ
                    byte[] move_sizeBuf = new byte[4];
                    Array.Copy(data, 36, move_sizeBuf, 0, 4);
                    // These four bytes are converted as a unit by toHexUInt, unlike the timestamps
                    // at offsets 40 and 56, which are read in place by toUInt32.
                    this.frameSize = DataUtility.toHexUInt(move_sizeBuf);

                    // タイムスタンプ
                    this.timeStamp = DataUtility.toUInt32(data, 40);

                    // フレームID
                    this.id = data[44];

                    // タイムスタンプ
                    this.timeStamp2 = DataUtility.toUInt32(data, 56);

                    // 記録時ファイル名
                    this.fileName = Encoding.ASCII.GetString(data, 64, 16);

                    // M撮設定項目
                    this.protectType = DataUtility.toByte(data, 80);

                    // 駐車監視記録有効データ
                    this.survRecValidData = DataUtility.toByte(data, 81);

                    // A record is accepted only if its file name yields a non-empty trip name and
                    // a non-zero chapter number.
                    if (string.IsNullOrEmpty(FileUtil.GetTripName(this.fileName)) || FileUtil.GetOiban(this.fileName) == 0)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }

                    // Parking-mode records also need a non-zero valid-data byte at offset 81;
                    // without it they are rejected even when the file name is good.
                    if (this.detect == DetectStatus.SURV && this.survRecValidData == 0) result = false;
                }
            }

            return result;
        }


    }
}
