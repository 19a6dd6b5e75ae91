/*
 * Parses one fixed-layout adventure-mode record read from the card and exposes its fields
 * read-only. The constructor passes the bytes to ReadData, which fills fields only when the record
 * is at least 85 bytes long and begins with 0x25. The record counts as usable only when its file
 * name also yields a trip name and a non-zero number from FileUtil.GetOiban. A leading 0xFF sets
 * the read-stop flag separately from that check. The four-digit number at the end of the file name
 * drives the wrap-around continuity checks, while the thumbnail path, retry count and event
 * chapter are slots that other code fills in later.
 */
using System;
using System.Data;
using DataLibrary.Util;
using SportsDriveRecorder.Util;
using System.Text;
using System.IO;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// アドベンチャーの検知情報が含まれた、保護ファイルなどのデータクラス。
    /// </summary>
    public class AdvMoveProtectInfo
    {
        #region 変数宣言

        // イベント情報のデータ長（アドベンチャー終了日時の末尾まで）
        private const int EventDataLength = 85;

        // フィールドの値を使用可能かどうか
        private bool isInfoEnable = false;

        // イベント検知停止フラグ
        private bool isReadStopFlag = false;

        // アドベンチャーモードの開始通知を含む検知情報
        private byte detectType;                // 検知情報 ※アドベンチャーモードの開始通知

        // 他の保護情報と共通の情報、必要かもしれないので取得しておく
        private DateTime datetime;              // 日時
        /// <summary>
        /// The hemisphere flags become 1 when the top bit of the matching 3-byte coordinate is set,
        /// and they stay 0 when no GPS data was present.
        /// </summary>
        private UInt16 posWest;                 // 位置(東経西緯情報)
        private UInt16 posSouth;                // 位置(北緯南経情報)
        private int longitude;                  // 経度
        private int latitude;                   // 緯度
        private double speed;                   // 速度
        private double gX;                      // X軸G値
        private double gY;                      // Y軸G値
        private double gZ;                      // Z軸G値
        private int sw;                         // SWステータス
        private int status;                     // 処理ステータス
        private int pictureChannel;             // 取り込んだ画像のチャネル情報
        private uint frameSize;                 // フレームサイズ
        private uint timeStamp;                 // タイムスタンプ
        private byte id;                        // 固有ID
        private uint timeStamp2;                // タイムスタンプ2
        private string fileName;                // ファイル名（日時、絞込番号、カードID、カバーID含む）

        /// <summary>
        /// アドベンチャーモード開始通知
        /// </summary>
        private byte advModeStartFlg;
        /// <summary>
        /// アドベンチャーモード終了日時
        /// </summary>
        private DateTime endDatetime;

        /// <summary>
        /// アドベンチャー情報に対応するチャプター情報
        /// </summary>
        private ChapterData eventChapter;
        /// <summary>
        /// アドベンチャー情報に対応するサムネイルのパス
        /// </summary>
        private string pathThumbnail;

        /// <summary>
        /// サムネイルを取得する際の取得リトライ回数
        /// </summary>
        private int retryCntThumbnail;

        #endregion

        #region プロパティ

        /// <summary>
        /// リーダーから読み取ったデータが
        /// 全てのフィールドで使用可能な値であるかどうか
        /// </summary>
        public bool IsInfoEnable
        {
            get
            {
                return this.isInfoEnable;
            }
        }

        /// <summary>
        /// アドベンチャーのイベント検知停止フラグ
        /// </summary>
        public bool IsReadStopFlag
        {
            get
            {
                return this.isReadStopFlag;
            }
        }

        /// <summary>
        /// 検知情報
        /// </summary>
        public byte DetectType
        {
            get { return this.detectType; }
        }

        /// <summary>
        /// 日時
        /// </summary>
        public DateTime DateTime
        {
            get { return this.datetime; }
        }

        /// <summary>
        /// 位置(東経西緯情報)
        /// </summary>
        public UInt16 PosWest
        {
            get { return this.posWest; }
        }

        /// <summary>
        /// 位置(北緯南経情報)
        /// </summary>
        public UInt16 PosSouth
        {
            get { return this.posSouth; }
        }

        /// <summary>
        /// 経度
        /// </summary>
        public int Longitude
        {
            get { return this.longitude; }
        }

        /// <summary>
        /// 緯度
        /// </summary>
        public int Latitude
        {
            get { return this.latitude; }
        }

        /// <summary>
        /// 速度
        /// </summary>
        public double Speed
        {
            get { return this.speed; }
        }

        /// <summary>
        /// X軸G値
        /// </summary>
        public double GX
        {
            get { return this.gX; }
        }

        /// <summary>
        /// Y軸G値
        /// </summary>
        public double GY
        {
            get { return this.gY; }
        }

        /// <summary>
        /// Z軸G値
        /// </summary>
        public double GZ
        {
            get { return this.gZ; }
        }

        /// <summary>
        /// ACC電源状態
        /// </summary>
        public bool ACC
        {
            get
            {
                // True when bit 0x10 of sw, read from byte 30 of the record, is set.
                return ((this.sw & 0x10) > 0) ? true : false;
            }
        }

        /// <summary>
        /// GPS
        /// </summary>
        public bool GPS
        {
            get
            {
                // GPS, GPS2 and PowerDown each test one bit of status: 0x04, 0x02 and 0x01
                // respectively.
                return ((this.status & 0x04) > 0) ? true : false;
            }
        }

        /// <summary>
        /// GPS2
        /// </summary>
        public bool GPS2
        {
            get
            {
                return ((this.status & 0x02) > 0) ? true : false;
            }
        }

        /// <summary>
        /// 電源断
        /// </summary>
        public bool PowerDown
        {
            get
            {
                return ((this.status & 0x01) > 0) ? true : false;
            }
        }

        /// <summary>
        /// フレームサイズ
        /// </summary>
        public uint FrameSize
        {
            get { return this.frameSize; }
        }

        /// <summary>
        /// タイムスタンプ
        /// </summary>
        public uint TimeStamp
        {
            get { return this.timeStamp; }
        }

        /// <summary>
        /// 固有ID
        /// </summary>
        public byte Id
        {
            get { return this.id; }
        }

        /// <summary>
        /// タイムスタンプ2( 動画撮影開始時点のタイムスタンプ )
        /// </summary>
        public uint TimeStamp2
        {
            get { return this.timeStamp2; }
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
        }

        /// <summary>
        /// アドベンチャーイベントのサムネイル名
        /// </summary>
        public string PathThumbnail
        {
            get { return this.pathThumbnail; }
            set { this.pathThumbnail = value; }
        }

        /// <summary>
        /// サムネイルを取得する際の取得リトライ回数
        /// </summary>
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

        /// <summary>
        /// 絞込番号
        /// </summary>
        public int Oiban
        {
            get
            {
                var filenamewe = Path.GetFileNameWithoutExtension(fileName);
                // Takes the last four characters of the file name without its extension, so a name
                // ending in 0123 gives 123. It throws when the name is shorter than four
                // characters, when those characters are not digits, or when ReadData never
                // assigned a file name, so read it only when IsInfoEnable is true.
                return int.Parse(filenamewe.Substring(filenamewe.Length - 4, 4));
            }
        }

        /// <summary>
        /// アドベンチャーイベントの動画ファイル名
        /// </summary>
        public ChapterData EventChapter
        {
            get { return this.eventChapter; }
            set { this.eventChapter = value; }
        }

        /// <summary>
        /// アドベンチャーモード開始フラグ
        /// </summary>
        public byte AdvModeStartFlg
        {
            get { return this.advModeStartFlg; }
        }
        /// <summary>
        /// アドベンチャーモード終了日時
        /// </summary>
        public DateTime EndDateTime
        {
            get { return this.endDatetime; }
        }


        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">保護情報が含まれているデータ</param>
        public AdvMoveProtectInfo(byte[] data)
        {
            // The result of ReadData becomes IsInfoEnable. Fields that were not reached keep their
            // defaults, and IsReadStopFlag may be set even when this is false.
            this.isInfoEnable = this.ReadData(data);
        }

        /// <summary>
        /// イベント情報のデータを読み込む
        /// </summary>
        /// <param name="data">データ</param>
        /// <returns>読み込みに成功した場合はtrue</returns>
        private bool ReadData(byte[] data)
        {
            bool ret = false;

            // 読み取り停止フラグの判定
            if (data != null && data.Length != 0 && data[0] == 0xFF)
            {
                // Only a first byte of 0xFF sets the flag. Such a record cannot pass the 0x25
                // check below, so its other fields stay at their defaults.
                this.isReadStopFlag = true;
            }

            // The fixed offsets read below rely on this minimum length. Shorter records, or ones
            // with a different first byte, leave all fields at their defaults and return false.
            if (data != null && data.Length >= EventDataLength && data[0] == 0x25)
            {
                this.detectType = DataUtility.toByteBCD1(data, 0);
                this.datetime = DataUtility.toDateTime(data, 2);

                // Three 0xFF bytes in the longitude field mean there is no GPS fix. Both
                // coordinates are then 0 and the hemisphere flags keep their defaults.
                if (data[6] == 255 && data[7] == 255 && data[8] == 255)
                {
                    // GPS受信できていない時は、0 をセットする。
                    this.longitude = 0;
                    this.latitude = 0;
                }
                else
                {
                    // GPS受信できている時は、値をセットする。
                    int wOutofRange;
                    // The top bit of the 3-byte value (8388608 is 0x800000) is a hemisphere flag,
                    // and the remaining 23 bits are the magnitude. Example: 0x800010 is 8388624,
                    // so posWest becomes 1 and the magnitude is 16.
                    if (DataUtility.to3ByteInt32(data, 6) >= 8388608)
                    {
                        this.posWest = 1;
                        wOutofRange = DataUtility.to3ByteInt32(data, 6) - 8388608;
                    }
                    else
                    {
                        this.posWest = 0;
                        wOutofRange = DataUtility.to3ByteInt32(data, 6);
                    }
                    int sOutofRange;
                    if (DataUtility.to3ByteInt32(data, 9) >= 8388608)
                    {
                        this.posSouth = 1;
                        sOutofRange = DataUtility.to3ByteInt32(data, 9) - 8388608;
                    }
                    else
                    {
                        this.posSouth = 0;
                        sOutofRange = DataUtility.to3ByteInt32(data, 9);
                    }
                    // The flag becomes a sign, so the example magnitude 16 with posWest 1 yields
                    // longitude -16. Latitude is handled the same way.
                    this.longitude = (this.posWest == 0) ? wOutofRange : (wOutofRange) * -1;
                    this.latitude = (this.posSouth == 0) ? sOutofRange : (sOutofRange) * -1;
                }

                // 速度
                this.speed = DataUtility.toUShort(data, 12) / 10.0;

                byte[] Gdate;
                string HexG;
                // Each axis is two bytes, at offsets 16, 18 and 20, and the same buffer is reused
                // for all three copies.
                uint GDateByteNum = 2;

                // gx
                Gdate = new byte[GDateByteNum];
                Array.Copy(data, 16, Gdate, 0, GDateByteNum);
                // BitConverter.ToString writes bytes 0x01 and 0x2C as "01-2C", and removing the
                // dashes gives "012C" for ConvertToDecimalG.
                HexG = BitConverter.ToString(Gdate).Replace("-", "");
                this.gX = DataUtility.ConvertToDecimalG(HexG) / 1000.0;

                // gy
                Array.Copy(data, 18, Gdate, 0, GDateByteNum);
                HexG = BitConverter.ToString(Gdate).Replace("-", "");
                this.gY = DataUtility.ConvertToDecimalG(HexG) / 1000.0;

                // gz
                Array.Copy(data, 20, Gdate, 0, GDateByteNum);
                HexG = BitConverter.ToString(Gdate).Replace("-", "");
                // Unlike X and Y, Z has 1000 subtracted before scaling, so a converted value of
                // 1000 gives 0.0 and 2000 gives 1.0.
                this.gZ = (DataUtility.ConvertToDecimalG(HexG) - 1000) / 1000.0;

                // ICのステータス
                this.status = DataUtility.toByte(data, 29);
                // IgOffカウント
                this.sw = DataUtility.toByte(data, 30);
                // SWステータス
                this.status = DataUtility.toByte(data, 31);

                // 取り込んだ画像のチャネル情報
                this.pictureChannel = data[32];

                // フレームサイズ
                byte[] date = new byte[4];
                // Bytes 36 to 39 are copied into their own array because toHexUInt takes a whole
                // array rather than an offset.
                Array.Copy(data, 36, date, 0, 4);
                this.frameSize = DataUtility.toHexUInt(date);
                // タイムスタンプ
                this.timeStamp = DataUtility.toUInt32(data, 40);
                // 固有ID
                this.id = data[44];
                // タイムスタンプ2
                this.timeStamp2 = DataUtility.toUInt32(data, 56);
                // ファイル名(iso)
                this.fileName = Encoding.ASCII.GetString(data, 64, 16);

                // アドベンチャーモード開始通知
                advModeStartFlg = DataUtility.toByte(data, 80);
                // アドベンチャー終了時刻
                this.endDatetime = DataUtility.toDateTime(data, 81);

                // Even when every field was filled, the record counts as valid only if its
                // 16-character ASCII file name yields a trip name and a non-zero number through
                // FileUtil. Otherwise IsInfoEnable stays false.
                if (string.IsNullOrEmpty(FileUtil.GetTripName(fileName)))
                {
                    ret = false;
                }
                else
                {
                    if (FileUtil.GetOiban(fileName) == 0)
                    {
                        ret = false;
                    }
                    else
                    {
                        ret = true;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 絞込番号の連番の判断
        /// </summary>
        /// <param name="oiban">絞込番号</param>
        /// <returns>絞込番号 = +1ならtrue</returns>
        public bool IsOibanContinuFront(int oiban)
        {
            bool isContinu = false;

            // 絞込番号が +1の連番
            int Oibanfront = this.Oiban + 1;
            // The number runs from 1 to 9999 and wraps, so after 9999 the next expected number is
            // 1.
            if (Oibanfront > 9999) { Oibanfront = 1; }
            if (oiban == Oibanfront) { isContinu = true; }

            return isContinu;
        }

        /// <summary>
        /// 絞込番号の連番の判断
        /// </summary>
        /// <param name="oiban">絞込番号</param>
        /// <returns>絞込番号 = -1ならtrue</returns>
        public bool IsOibanContinuBack(int oiban)
        {
            bool isContinu = false;

            // 絞込番号が -1の連番
            int Oibanback = this.Oiban - 1;
            // Going back from 1 wraps to 9999, matching the forward check, so a record numbered 1
            // directly follows one numbered 9999.
            if (Oibanback < 1) { Oibanback = 9999; }
            if (oiban == Oibanback) { isContinu = true; }

            return isContinu;
        }
        #endregion
    }
}
