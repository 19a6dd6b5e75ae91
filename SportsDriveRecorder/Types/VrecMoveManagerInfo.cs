/*
 * Parses one detection record from a byte array into typed values: detection type, date and time,
 * signed coordinates, speed, acceleration on three axes, status bits, timestamp and recorded file
 * name. Only records whose first byte is 0x17 are parsed. Acceptance is decided once in the
 * constructor and exposed as IsInfoEnable. ChapterData matches these records to chapter files by
 * trip name and chapter number, and uses their DateTime and TimeStamp instead of parsing the
 * video.
 */
using DataLibrary.Util;
using SportsDriveRecorder.Util;
using System;
using System.Text;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// 衝撃検知時データ
    /// </summary>
    /// <remarks>衝撃検知・ユーザーシートボタンと記録中衝撃検知・ユーザーシートボタン</remarks>
    public class VrecMoveManagerInfo
    {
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

        /// <summary>タイムスタンプ</summary>
        private uint timeStamp;

        /// <summary>記録時ファイル名</summary>
        private string fileName;

        /// <summary>情報の有無</summary>
        public bool IsInfoEnable
        {
            get { return isInfoEnable; }
        }

        /// <summary>読込終了フラグ</summary>
        public bool IsReadStopFlag
        {
            get { return isReadStopFlag; }
        }

        /// <summary>検知種別</summary>
        public byte DetectType
        {
            get { return detectType; }
        }

        /// <summary>検知日時</summary> 
        public DateTime DateTime
        {
            get { return datetime; }
        }

        /// <summary>西</summary>
        public UInt16 PosWest
        {
            get { return posWest; }
        }

        /// <summary>南</summary>
        public UInt16 PosSouth
        {
            get { return posSouth; }
        }

        /// <summary>経度</summary>
        public int Longitude
        {
            get { return longitude; }
        }

        /// <summary>緯度</summary>
        public int Latitude
        {
            get { return latitude; }
        }

        /// <summary>速度[km/h]</summary>
        public double Speed
        {
            get { return speed; }
        }

        /// <summary>Ｇ加速度計測値(X軸)</summary>
        public double GX
        {
            get { return gX; }
        }

        /// <summary>Ｇ加速度計測値(Y軸)</summary>
        public double GY
        {
            get { return gY; }
        }

        /// <summary>G加速度計測値(Z軸)</summary>
        public double GZ
        {
            get { return gZ; }
        }

        /// <summary>エンジンフラグ</summary>
        public bool ACC
        {
            get
            {
                // Tests bit 0x10 of sw; e.g. sw 0x10 gives true and 0x01 gives false.
                return ((sw & 0x10) != 0);
            }
        }

        /// <summary>GPS受信中フラグ（測位中）</summary>
        public bool GPS
        {
            get
            {
                bool result = true;

                // GPS, GPS2 and PowerDown test bits 0x04, 0x02 and 0x01 of status; e.g. status
                // 0x06 gives GPS and GPS2 true and PowerDown false.
                if ((status & 0x04) == 0)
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

                if ((status & 0x02) == 0)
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

                if ((status & 0x01) == 0)
                {
                    result = false;
                }

                return result;
            }
        }

        /// <summary>タイムスタンプ</summary>
        public uint TimeStamp
        {
            get { return timeStamp; }
        }

        /// <summary>記録時ファイル名</summary>
        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">フレーム情報を抜き出したバイト配列</param>
        public VrecMoveManagerInfo(byte[] data)
        {
            // Every field is filled during construction and there are no setters, so the values
            // never change afterwards.
            isInfoEnable = ReadData(data);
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
                // A leading 0xFF only sets the stop flag; since 0xFF is not 0x17, nothing else is
                // read and IsInfoEnable stays false.
                isReadStopFlag = true;
            }

            if (data != null && data.Length > 0)
            {
                // Null, empty or other leading bytes leave all fields at their defaults. A parsed
                // record must hold at least 80 bytes because the file name spans offsets 64 to 79;
                // shorter arrays make the reads throw.
                if (data[0] == 0x17)
                {
                    // 検知種別
                    detectType = DataUtility.toByteBCD1(data, 0);

                    // 検知日時
                    datetime = DataUtility.toDateTime(data, 2);

                    // 経度緯度
                    if ((data[6] == 0xFF) & (data[7] == 0xFF) & (data[8] == 0xFF))
                    {
                        // GPS未受信の場合、0とする
                        longitude = 0;
                        // Coordinates stay 0, and posWest and posSouth keep their default of 0.
                        latitude = 0;
                    }
                    else
                    {
                        #region 経度

                        int tmpLog = 0;

                        var work = DataUtility.to3ByteInt32(data, 6);

                        // The top bit of the three-byte value marks west and is stripped; e.g.
                        // 0x800064 gives longitude -100. Latitude below reads offset 9 and marks
                        // south the same way.
                        if (0x800000 <= work)
                        {
                            posWest = 1;
                            tmpLog = work - 0x800000;
                        }
                        else
                        {
                            posWest = 0;
                            tmpLog = work;
                        }

                        #endregion

                        #region 緯度

                        int tmpLat = 0;

                        work = DataUtility.to3ByteInt32(data, 9);

                        if (0x800000 <= work)
                        {
                            posSouth = 1;
                            tmpLat = work - 0x800000;
                        }
                        else
                        {
                            posSouth = 0;
                            tmpLat = work;
                        }

                        #endregion

                        longitude = posWest == 0 ? tmpLog : tmpLog * -1;
                        latitude = posSouth == 0 ? tmpLat : tmpLat * -1;
                    }

                    // 速度
                    speed = DataUtility.toUShort(data, 12) / 10.0;

                    // 加速度(X軸)
                    uint size = 2;
                    // Each axis turns two bytes into four hex digits, e.g. {0x03, 0xE8} becomes
                    // "03E8", and divides the ConvertToDecimalG result by 1000.
                    byte[] reArray = new byte[size];
                    Array.Copy(data, 16, reArray, 0, size);
                    string workStr = BitConverter.ToString(reArray).Replace("-", "");
                    gX = ((double)DataUtility.ConvertToDecimalG(workStr)) / 1000;

                    // 加速度(Y軸)
                    Array.Copy(data, 18, reArray, 0, size);
                    workStr = BitConverter.ToString(reArray).Replace("-", "");
                    gY = ((double)DataUtility.ConvertToDecimalG(workStr)) / 1000;

                    // 加速度(Z軸)
                    Array.Copy(data, 20, reArray, 0, size);
                    workStr = BitConverter.ToString(reArray).Replace("-", "");
                    // Z subtracts 1000 first, so a converted value of 1000 gives 0.
                    gZ = (((double)DataUtility.ConvertToDecimalG(workStr)) - 1000) / 1000;

                    // 元電源・外部入出力
                    sw = DataUtility.toByte(data, 30);

                    // 状態
                    status = DataUtility.toByte(data, 31);

                    // タイムスタンプ
                    timeStamp = DataUtility.toUInt32(data, 40);

                    // 記録時ファイル名
                    fileName = Encoding.ASCII.GetString(data, 64, 16);

                    // Accepted only when the file name yields a non-empty trip name and a non-zero
                    // chapter number, the two values ChapterData compares when matching records to
                    // files.
                    if (string.IsNullOrEmpty(FileUtil.GetTripName(fileName)) || FileUtil.GetOiban(fileName) == 0)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

    }
}
