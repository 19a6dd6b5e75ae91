/*
 * Static helpers for three jobs: reading numbers, dates, G values and distances out of binary byte
 * arrays at a given offset; converting coordinates between one int of milliseconds of arc and
 * several degree–minute–second text and number layouts; and classifying Shift-JIS characters,
 * formatting numbers and times, and checking input for screens. The byte readers copy a fixed-size
 * slice with Array.Copy and hand it to bcd2Num, BitConverter or a base-16 parse, so a few
 * primitives sit under most of them. The coordinate parsers return milliseconds of arc and the
 * ConvCoordD2DMS overloads turn such values back into text. No mutable state is used here apart
 * from one public static flag, which nothing in this class reads or writes.
 */
#region Using Directives
using System;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Data;
using System.Drawing;
using System.Collections;

using DataLibrary.Db.Types;
#endregion
namespace DataLibrary.Util
{
    /// <summary>
    /// byte列のユーティリティ。
    /// </summary>
    public class DataUtility
    {

        /// <summary>
        ///  端末で使用するTimeZone情報。
        ///  ※既存動態の「EzJStr」と同一の処理
        /// </summary>
        private static readonly TimeZoneInfo tziJst = TimeZoneInfo.FindSystemTimeZoneById("Tokyo Standard Time");

        /// <summary>
        ///  東京の東経139度の時間
        ///  ※既存動態の「EzJStr」と同一の処理
        /// </summary>
        private static readonly DateTime baseTimeJst = new DateTime(1970, 1, 1, 0, 0, 0);

        /// <summary>
        /// Clientが起動中かどうか
        /// </summary>
        public static bool IsClientStarted = false;

        #region コンストラクタ

        /// <summary>
        /// A private constructor stops instances from being created; every member is static or a
        /// nested enum.
        /// </summary>
        private DataUtility()
		{
		}

        #endregion


        /// <summary>
        /// バイトのbit反転を行います
        /// </summary>
        /// <param name="data">大本のバイト配列</param>
        /// <returns>解析バイト配列</returns>
        public static byte[] reverseBit(byte[] data)
        {
            // Collects boxed bytes in an ArrayList and copies them into a byte[] at the end; an
            // empty input gives an empty array.
            ArrayList ret = new ArrayList();

            for (int i = 0; i < data.Length; i++)
            {
                // The ~ operator promotes the byte to int, and the cast back keeps only the low 8
                // bits, so 0x0F becomes 0xF0.
                byte set = (byte)~(data[i]);
                ret.Add(set);
            }

            return (byte[])ret.ToArray(typeof(byte));
        }

        /// <summary>
        /// チェックサムを算出。
        /// </summary>
        /// <param name="p">速報文</param>
        /// <returns></returns>
        public static string calcCheckSum(string p)
        {
            // チェックサム計算箇所を算出
            //// 大本から解析対象のデータのみの切り出し
            int ret = 0;
            // Reads the string as hex byte pairs and XORs them together; with an odd length the
            // last single character is never read.
            for (int i = 0; i < p.Length / 2; i++)
            {
                // A pair that is not hex makes Convert.ToInt32 throw FormatException. For "0102"
                // the loop computes 0x01 ^ 0x02 = 0x03.
                ret ^= Convert.ToInt32(p.Substring(i * 2, 2), 16);
            }

            // The XOR of byte values stays in 0–255, so X2 always gives two uppercase hex digits,
            // for example "03".
            return string.Format("{0:X2}", ret);
        }

        /// <summary>
        /// 16進数文字列をbyte列の配列に変換します。
        /// </summary>
        /// <param name="buf">変換する文字列</param>
        /// <returns>
        /// バイト配列
        /// </returns>
        /// <example>
        /// <code>
        /// byte[] buf = DataUtility.hexToByte("010a0b");
        /// </code>
        /// </example>
        public static byte[] hexToByte(string buf)
        {
            ArrayList ret = new ArrayList();
            // Steps two characters at a time, so the input length must be even; with an odd length
            // Substring throws on the last pair.
            for (int i = 0; i < buf.Length; i += 2)
            {
                // Each pair is parsed in base 16 and is not case-sensitive, so "0a" and "0A" both
                // give 0x0A.
                byte set = Convert.ToByte(buf.Substring(i, 2), 16);
                ret.Add(set);
            }

            return (byte[])ret.ToArray(typeof(byte));
        }

        /// <summary>
        /// 指定した文字列を16進数に変換し、指定した文字列の長さに合わせて左オープンを行います。
        /// </summary>
        /// <param name="value">変換する文字列</param>
        /// <param name="len">文字列の長さ</param>
        /// <returns></returns>
        /// <example>
        /// <code>
        /// byte[] buf = DataUtility.toHexPadLeft("AAA",3);
        /// //buf={0x00,0x0A,0xAA}
        /// </code>
        /// </example>
        public static byte[] toHexPadLeft(string value, int len)
		{
			// Pads with '0' to len*2 hex digits and then decodes, so "AAA" with len 3 becomes
			// "000AAA" and {0x00,0x0A,0xAA}. If the value already has more than len*2 digits,
			// PadLeft adds nothing and more than len bytes come back.
			return hexToByte(value.PadLeft(len * 2, '0').ToUpper());
		}

        /// <summary>
        /// 渡されたuint型を絶対値uint型に変換して返します。
		/// </summary>
		/// <param name="b">uint</param>
		/// <returns>絶対uint値</returns>
        private static int castIntAbs(byte b) {
			int ret = b;

			if (b < 0) {
				ret += 256;
			}
			return ret;
		}

        /// <summary>
        /// 指定bit配列をuint型に変換します。
        /// </summary>
        /// <param name="b">変換元bit配列</param>
        /// <returns>UInt32</returns>
        /// <example>
        /// <code>
        /// byte[] hoge = {00,00,20};
        /// uint ret = DataUtility.toHexUInt(hoge);
        /// </code>
        /// </example>        
        public static uint toHexUInt(byte[] b)
        {
            // Joins the bytes into a big-endian hex string, so {0x00,0x00,0x14} reads as 20. Up to
            // four bytes fit; a fifth non-zero byte overflows UInt32 and throws OverflowException.
            return Convert.ToUInt32(BitConverter.ToString(b).Replace("-", ""), 16);
        }

        /// <summary>
        /// 指定bit配列をint型に変換します。
        /// </summary>
        /// <param name="b">変換元bit配列</param>
        /// <returns>int</returns>
        /// <example>
        /// <code>
        /// byte[] hoge = {00,00,20};
        /// uint ret = DataUtility.toHexint(hoge);
        /// </code>
        /// </example>  
        public static int toHexInt(byte[] b)
        {
            // Convert.ToInt32 in base 16 reads an eight-digit value as two's complement, so
            // {0xFF,0xFF,0xFF,0xFF} gives -1 rather than a large positive number.
            return Convert.ToInt32(BitConverter.ToString(b).Replace("-", ""), 16);
        }

        /// <summary>
        /// 指定値からbyte配列を取得して、int型に変換します。
        /// </summary>
        /// <param name="b">変換元bit配列</param>
        /// <param name="start">スタート値</param>
        /// <param name="end">対象配列の長さ</param>
        /// <returns>int型</returns>
        public static int toHexInt(byte[] b, int start, int end)
        {
            // The third argument is passed to BitConverter.ToString as a byte count starting at
            // start, not as an end index.
            return Convert.ToInt32(BitConverter.ToString(b, start, end).Replace("-", ""), 16);
        }

         /// <summary>
        /// 指定bit配列を文字列(16進数)に変換します。
        /// </summary>
        /// <param name="b">変換元bit配列</param>
        /// <returns>String</returns>
        /// <example>
        /// <code>
        /// byte[] hoge = {00,00,255};
        /// uint ret = DataUtility.toHexString(hoge);
        /// //0000FF
        /// </code>
        /// </example>        
        public static string toHexString(byte[] b)
        {
            // BitConverter.ToString gives "00-00-FF"; removing the dashes leaves uppercase hex
            // with two digits per byte.
            return BitConverter.ToString(b).Replace("-", "");
        }

        /// <summary>
        /// 指定bit配列のスタート地点から指定地点の要素を文字列(16進数)に変換します。
        /// </summary>
        /// <param name="start">スタート地点</param>
        /// <param name="end">対象配列の要素数</param>
        /// <param name="b">変換元bit配列</param>
        /// <returns>String</returns>
        /// <example>
        /// <code>
        /// byte[] hoge = new byte[]{0x01, 0x00, 0x00 }
        /// uint ret = DataUtility.toHexString(b, 0, 2);
        /// //0100
        /// </code>
        /// </example>   
        public static string toHexString(byte[] b, int start, int end)
        {
            // end is a count of bytes: start 0 and end 2 on {0x01,0x00,0x00} gives "0100".
            return BitConverter.ToString(b, start, end).Replace("-", "");
        }

        /// <summary>
        /// cp932の文字列を取得して、byte配列に変換します。
        /// </summary>
        /// <param name="value">変換する文字列</param>
        /// <param name="len">byte配列の長さ</param>
        /// <returns>byte配列</returns>
        public static byte[] toBytes(string value, int len)
        {
            // Encodes with IOUtil.ShiftJIS and returns an array of exactly len bytes. Bytes past
            // the encoded text stay zero.
            byte[] buf = IOUtil.ShiftJIS.GetBytes(value);
            byte[] ret = new byte[len];

            // A long string is cut at len bytes, so the cut can fall between the two bytes of a
            // double-byte character.
            if (buf.Length >= len)
            {
                Array.Copy(buf, 0, ret, 0, ret.Length);
            }
            else
            {
                // A short string is copied as is, so "AB" with len 4 gives 'A','B',0,0.
                Array.Copy(buf, 0, ret, 0, buf.Length);
            }
            return ret;
        }

        /// <summary>
        /// 対象のバイトのビット値が On になっているかどうか。
        /// </summary>
        /// <param name="b">チェック対象のバイト</param>
        /// <param name="bit">調査対象ビットフィールド</param>
        /// <returns>true=on false=off</returns>
        public static bool isBitOn(byte b, DataUtility.BitField bit)
        {
            // Tests the masked bits only; BIT0000000 is zero, so testing it always returns false.
            return ((b & (byte)bit) != 0);
        }


        /// <summary>
        /// 端末状態の指定した bitfield の値を取得します。
        /// </summary>
        /// <param name="b">チェック対象の byte</param>
        /// <param name="bit">調査対象 bitfield</param>
        /// <returns>true=On false=Off</returns>
        public static bool checkStateBit(byte b, DataUtility.StateFiled bit)
        {
            // The same mask test as isBitOn, typed to StateFiled; D1 is zero and always tests as
            // false.
            return ((b & (byte)bit) != 0);
        }

        /// <summary>
        /// 端末状態の指定した bitfield の値を取得します。
        /// </summary>
        /// <param name="b">チェック対象の byte</param>
        /// <param name="bit">調査対象 bitfield</param>
        /// <returns>true=On false=Off</returns>
        public static bool checkSwBit(byte b, DataUtility.SwFiled bit)
        {
            // The same mask test typed to SwFiled; for example checkSwBit(0x18, SwFiled.IG) is
            // true because 0x18 & 0x10 is non-zero.
            return ((b & (byte)bit) != 0);
        }

        #region enum

        /// <summary>
        /// bit on フラグ
        /// </summary>
	    public enum BitField : byte
        {
		    /// <summary>
		    /// Values are single-bit masks 0x01 to 0x40 plus a zero member; they are cast to byte
		    /// in isBitOn.
		    /// </summary>
		    BIT0000000 = 0,
		    BIT0000001 = 1,
		    BIT0000010 = 2,
		    BIT0000100 = 4,
		    BIT0001000 = 8,
		    BIT0010000 = 16,
		    BIT0100000 = 32,
		    BIT1000000 = 64
	    }

        /// <summary>
        /// 端末状態フラグ
        /// </summary>
	    public enum StateFiled : byte
	    {
		    /// <summary>
		    /// The same bit layout as BitField: D1 is zero, and D2 through reserve3 are masks 0x01
		    /// to 0x40, read by checkStateBit.
		    /// </summary>
		    D1 	= 0,
		    D2	= 1,
		    D3	= 2,
		    D4	= 4,
		    ACC	= 8,
		    reserve1 = 16,
		    reserve2 = 32,
		    reserve3 = 64
	    }

        /// <summary>
        /// SW状態フラグ
        /// </summary>
        public enum SwFiled : byte
        {
            /// <summary>
            /// Shares the layout of StateFiled up to ACC, and then names 0x10 and 0x20 IG and DOUT;
            /// checkSwBit reads it.
            /// </summary>
            D1 		= 0,
            D2		= 1,
            D3		= 2,
            D4		= 4,
            ACC		= 8,
            IG	= 16,
            DOUT	= 32,
            reserve = 64
        }

        #endregion

        #region 画面で使用したい変換のメソッド

        /// <summary>
        /// BCD型をbyte値へ変換する。
        /// </summary>
        /// <param name="bcdByte">bcdデータ</param>
        /// <returns>変更byte</returns>
        /// <exception cref="System.FormatException">数値に変換できない場合。</exception>
        public static byte bcd2Num(byte bcdByte)
        {
            // bcd10 keeps the high nibble in place (0x50 for 0x59), which is why it is compared
            // against 0xA0–0xF0 and then shifted right by 4.
            byte bcd10 = (byte)((bcdByte & 0xF0));
            if (0xA0 <= bcd10 && bcd10 <= 0xF0)
            {
                throw new System.FormatException("数値に変換できません。");
            }

            // Either nibble above 9 means the byte is not BCD, and a FormatException is thrown
            // instead of returning a value.
            byte bcd1 = (byte)((bcdByte & 0x0F));
            if (0x0A <= bcd1 && bcd1 <= 0x0F)
            {
                throw new System.FormatException("数値に変換できません。");
            }

            // For 0x59 this computes (0x50 >> 4) * 10 + 9 = 59. The result is always between 0 and
            // 99.
            return (byte)(((bcd10 >> 4) * 10 + bcd1));

        }

        /// <summary>
        /// byte値をBCD型へ変換する。
        /// </summary>
        /// <param name="numByte">numデータ</param>
        /// <returns>変更byte</returns>
        public static byte num2Bcd(byte numByte)
        {
            // Puts tens in the high nibble and units in the low nibble: 59 becomes (5 << 4) + 9 =
            // 0x59. Only 0–99 give valid BCD; 123 gives (12 << 4) + 3 = 0xC3, which bcd2Num
            // rejects.
            return (byte)(((numByte / 10) << 4) + (numByte % 10));
            
        }

        /// <summary>
        /// byte配列からbyteを取得。
        /// </summary>
        /// <param name="data">byte列</param>
        /// <param name="addrs">取得場所</param>
        /// <returns>変更byte</returns>
        public static byte toByte(byte[] data, uint addrs)
        {
            byte[] buf = new byte[1];
            // Array.Copy throws ArgumentException if addrs is at or past the end of data.
            Array.Copy(data, addrs, buf, 0, 1);
            return buf[0];
        }

        /// <summary>
        /// byte配列から1バイトボンレス（BCD）の数値を取得。
        /// </summary>
        /// <param name="data">byte列</param>
        /// <param name="addrs">取得場所</param>
        /// <returns>変更byte</returns>
        public static byte toByteBCD1(byte[] data, uint addrs)
        {
            byte[] buf = new byte[1];
            Array.Copy(data, addrs, buf, 0, 1);
            // Decodes one BCD byte, so 0x42 returns 42 and 0x4F throws FormatException.
            return bcd2Num(buf[0]);
        }

        /// <summary>
        /// byte配列から2バイトボンレス（BCD）の数値を取得。
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="addrs">取得場所</param>
        /// <returns>変換後の数値</returns>
        public static ushort toUShortBCD2(byte[] data, uint addrs)
        {
            byte[] buf = new byte[2];
            Array.Copy(data, addrs, buf, 0, 2);
            
            byte ret1 =  bcd2Num(buf[0]);
            byte ret2 = bcd2Num(buf[1]);

            // The first byte holds the hundreds pair and the second the units pair: 0x12 0x34
            // gives 12 * 100 + 34 = 1234, at most 9999.
            return (ushort)(ret1 * 100 + ret2);
        }

        /// <summary>
        /// byte配列からボンレス（BCD）で格納された4バイトを数値に変換Iを返却します。
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="addrs">スタート位置</param>
        /// <returns>変換後のユイント値</returns>
        public static uint toUInt32BCD4(byte[] data, uint addrs)
        {
            byte[] buf = new byte[4];
            Array.Copy(data, addrs, buf, 0, 4);

            uint ret1 = bcd2Num(buf[0]);
            int ret2 = bcd2Num(buf[1]);
            int ret3 = bcd2Num(buf[2]);
            int ret4 = bcd2Num(buf[3]);

            // Four BCD pairs are weighted by 10^6, 10^4, 10^2 and 1: 0x12 0x34 0x56 0x78 gives
            // 12345678. The maximum, 99999999, fits in uint.
            return ret1 * 1000000 + (uint)(ret2 * 10000) + (uint)(ret3 * 100) + (uint)ret4;
        }

        /// <summary>
        /// byte配列からビッグエンディアンで格納された2バイトを数値に変換
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="addrs">スタート位置</param>
        /// <returns>変換後のushort値</returns>
        public static ushort toUShort(byte[] data, uint addrs)
        {
            byte[] buf = new byte[2];
            Array.Copy(data, addrs, buf, 0, 2);
            // Reversing turns the big-endian field into the byte order BitConverter reads on
            // little-endian hosts: 0x01 0x02 gives 258.
            Array.Reverse(buf);
            return BitConverter.ToUInt16(buf, 0);
        }

        /// <summary>
        /// byte配列からビッグエンディアンで格納された4バイトを数値に変換
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="addrs">スタート位置</param>
        /// <returns>変換後のuint値</returns>
        public static uint toUInt32(byte[] data, uint addrs)
        {
            byte[] buf = new byte[4];
            Array.Copy(data, addrs, buf, 0, 4);
            // Same reversal as toUShort, applied to four bytes: 0x00 0x00 0x01 0x00 gives 256.
            Array.Reverse(buf);            
            return BitConverter.ToUInt32(buf, 0);
        }

        /// <summary>
        /// byte配列より日付変換処理
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="addrs">スタート位置</param>
        /// <returns>変換後の値</returns>
        public static DateTime toDateTime(byte[] data, uint addrs)
        {
            // UNIX時間計算
            byte[] buf = new byte[4];
            Array.Copy(data, addrs, buf, 0, 4);
            // Parses the four bytes as a big-endian hex number into a long, so a value with the
            // top bit set stays positive instead of turning negative.
            long Eztime = Convert.ToInt64(BitConverter.ToString(buf).Replace("-", ""), 16);

            // The value is taken as seconds from baseTimeJst and handed to FromUnixTime, which
            // produces local time.
            return FromUnixTime(Eztime);
        }

        /// <summary>
        /// 日本時間より秒数を渡してDateTime値作成
        /// </summary>
        /// <param name="addSecond">秒数</param>
        /// <returns>DateTime値</returns>
        public static DateTime FromUnixTime(long addSecond)
        {
            // Adds the seconds to baseTimeJst, treats the sum as Tokyo time, and converts it to
            // the machine's local zone. On a machine in that zone, 3600 seconds stays one hour
            // after the base.
            DateTime conv = TimeZoneInfo.ConvertTime(baseTimeJst.AddSeconds(addSecond), tziJst,
                TimeZoneInfo.Local);
            // Rebuilding from Ticks with DateTimeKind.Local marks the result explicitly as local
            // time.
            return new DateTime(conv.Ticks, DateTimeKind.Local);

        }

        /// <summary>
        /// byte配列から３バイト整数数値に変換。
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="addrs">スタート位置</param>
        /// <returns>変換後の値</returns>
        public static int to3ByteInt32(byte[] data, uint addrs)
        {
            byte[] buf = new byte[4];
            buf[0] = 0;
            // The first of the four buffer bytes stays zero and the three data bytes follow it, so
            // the value is never negative.
            Array.Copy(data, addrs, buf, 1, 3);
            // After reversing, BitConverter reads the bytes little-endian: data 0x01 0x00 0x00
            // becomes {0,0,1,0}, which is 65536. The maximum is 16777215.
            Array.Reverse(buf);
            return BitConverter.ToInt32(buf, 0);
        }

        /// <summary>
        /// byte配列をあらかじめ決められたサイズ分、取得します(BCD)。
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="addrs">スタート位置</param>
        /// <returns>変換後の値</returns>
        public static DateTime toDateTimeBCD(byte[] data, uint addrs)
        {
            byte[] buf = new byte[6];
            Array.Copy(data, addrs, buf, 0, 6);

            // The six BCD bytes are year (offset by 2000), month, day, hour, minute and second. A
            // bad nibble throws FormatException from bcd2Num here, before the try block.
            int year = bcd2Num(buf[0]) + 2000;
            int mon = bcd2Num(buf[1]);
            int mday = bcd2Num(buf[2]);
            int hour = bcd2Num(buf[3]);
            int min = bcd2Num(buf[4]);
            int sec = bcd2Num(buf[5]);

            System.DateTime retDate = DateTime.MinValue;

            // Values that are valid BCD but not a real date or time, such as a month of 13, make
            // the constructor throw inside this try.
            try
            {
                retDate = new DateTime(year, mon, mday, hour, min, sec);
            }
            catch (System.Exception e)
            {
                // Wraps the error with the offset as five hex digits and every field value, so a
                // failing record can be found in the source data.
                throw new System.Exception(string.Format("BCD日時データの変換に失敗しました。addr:0x{0:X5} year=[{1}] mon=[{2}] mday=[{3}] hour=[{4}] min=[{5}] sec=[{6}] Message=[{7}]",
                        addrs, year, mon, mday, hour, min, sec, e.Message));
            }
            return retDate;
        }

        /// <summary>
        /// byte配列をあらかじめ決められたサイズ分、取得します(BCD)。
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="addrs">スタート位置</param>
        /// <returns>変換後の値</returns>
        public static short toShortGValueBCD(byte[] data, uint addrs)
        {
            byte[] buf = new byte[2];
            Array.Copy(data, addrs, buf, 0, 2);
            // Bit 0x80 of the first byte is the sign; the other seven bits hold the hundreds pair
            // in BCD.
            byte ret1 = bcd2Num((byte)(0x7F & buf[0]));
            byte ret2 = bcd2Num(buf[1]);

            // 0x81 0x23 decodes to 1 * 100 + 23 = 123 and, with the sign bit set, returns -123;
            // magnitudes go up to 7999.
            return (short)((ushort)(ret1 * 100 + ret2) * ((buf[0] & 128) != 0 ? -1: 1));
        }

        /// <summary>
        /// byte配列を2桁形式に変換します(E-train未使用)。
        /// </summary>
        /// <param name="gValue">G値</param>
        /// <returns>G値(16進2桁)</returns>
        public static byte[] toBCDGValue(short gValue)
        {
            // Clamps the value to CommonConst's G limits scaled by G_VALUE_MUL, the same scale
            // toFloatGValueBCD divides by.
            short min = (short)(CommonConst.G_VALUE_MIN * CommonConst.G_VALUE_MUL);
            short max = (short)(CommonConst.G_VALUE_MAX * CommonConst.G_VALUE_MUL);

            // 範囲外の場合は範囲内に丸める
            if (gValue < min)
            {
                gValue = min;
            }
            else if (gValue > max)
            {
                gValue = max;
            }

            // マイナス値は変換処理の純粋化のため正の値で行う。
            bool isPlus = true;
            if (gValue < 0)
            {
                isPlus = false;
            }
            // The digits are encoded from the magnitude and the sign goes back in as bit 0x80
            // afterwards, which is the layout toShortGValueBCD reads.
            short toValue = Math.Abs(gValue);

            byte[] buf = new byte[2];
            // -123 gives magnitude 123: the first byte becomes num2Bcd(1) = 0x01 and the second
            // num2Bcd(23) = 0x23.
            buf[0] = num2Bcd((byte)(toValue / 100));
            buf[1] = num2Bcd((byte)(toValue % 100));

            // 符号フラグをセットする
            if (!isPlus)
            {
                // Setting the top bit turns 0x01 into 0x81, so -123 is encoded as 0x81 0x23.
                buf[0] |= 0x80;
            }

            return buf;
        }


        /// <summary>
        /// byte配列をG値を変換します（EzForceFB: G値形式(2byte BCD_)）。
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="addrs">スタート位置</param>
        /// <returns>G値</returns>
        public static float toFloatGValueBCD(byte[] data, uint addrs)
        {
            // Decodes the signed BCD field and scales it down by CommonConst.G_VALUE_MUL, the
            // inverse of the scaling toBCDGValue applies.
            return (float)(DataUtility.toShortGValueBCD(data, addrs) / CommonConst.G_VALUE_MUL);
        }

        /// <summary>
        /// byte配列をG値を変換します（EzForceFB: G値形式(2byte BE)）。
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="addrs">スタート位置</param>
        /// <returns>G値</returns>
        public static float toFloatGValue(byte[] data, uint addrs)
        {
            byte[] buf = new byte[2];
            Array.Copy(data, addrs, buf, 0, 2);
            // The two bytes become a four-digit hex string that ConvertToDecimalG reads as a
            // signed 12-bit value times 2.
            return ConvertToDecimalG(BitConverter.ToString(buf).Replace("-", ""));
        }

        /// <summary>
        /// byte配列を4桁形式に変換します(E-train未使用 GPS速度用)。
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="addrs">スタート位置</param>
        /// <returns>距離（横軸）</returns>
        public static float toFloatDistanceBCD(byte[] data, uint addrs)
        {
            // Reads a four-digit BCD value and scales it by 0.1: 0x12 0x34 gives 123.4.
            return (float)0.1 * DataUtility.toUShortBCD2(data, addrs);
        }

        /// <summary>
        /// byte配列を距離に変換します。(距離、GPSログによる走行距離からの距離)
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="addrs">スタート位置</param>
        /// <returns>距離（横軸）</returns>
        public static float toFloatDistance(byte[] data, uint addrs)
        {
            byte[] buf = new byte[4];
            Array.Copy(data, addrs, buf, 0, 4);

            // All four bytes 0xFF mean no value, and 0 is returned for them.
            if (buf[0] == 0xFF
                && buf[1] == 0xFF
                && buf[2] == 0xFF
                && buf[3] == 0xFF)
            {
                return 0F;
            }

            // 0x00 0x00 0x04 0xD2 is 1234 and returns 123.4. Base-16 Convert.ToInt32 reads values
            // with the top bit set as negative.
            return Convert.ToInt32(BitConverter.ToString(buf).Replace("-", ""), 16) / 10F;
        }

        /// <summary>
        /// byte配列をスピード検電器速度に変換します。
        /// (スピード検電器速度は２バイトでデータを作成するのでByte数は2バイト)
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="addrs">スタート位置</param>
        /// <returns>スピード検電器速度（横軸）</returns>
        public static float toFloatDetectorSpeed(byte[] data, uint addrs)
        {
            byte[] buf = new byte[2];
            Array.Copy(data, addrs, buf, 0, 2);

            // 0xFF 0xFF means no value and returns 0.
            if (buf[0] == 0xFF
                && buf[1] == 0xFF)
            {
                return 0F;
            }

            // A two-byte field never reaches the sign bit, so the result is non-negative: 0x01
            // 0xF4 is 500 and returns 50.0.
            return Convert.ToInt32(BitConverter.ToString(buf).Replace("-", ""), 16) / 10F;
        }

        /// <summary>
        /// byte列から、あらかじめ決められたサイズ分、取得します。
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="addrs">スタート位置</param>
        /// <param name="size">取得サイズ</param>
        /// <returns>取得数列</returns>
        public static byte[] toBytes(byte[] data, uint addrs, uint size)
        {
            byte[] buf = new byte[size];
            // Returns a copy of size bytes from addrs, so changing the result leaves data
            // unchanged.
            Array.Copy(data, addrs, buf, 0, size);
            return buf;
        }

        /// <summary>
        /// 数値形式変換(FF.FF.FF.???, FFF.FF.FF.???)
        ///   ※Moveメール送信サブシステムで使用
        /// </summary>
        /// <param name="value">変換対象値</param>
        /// <returns>変換後の文字列値</returns>
        public static string ConvCoordBCD2DMS(uint value)
        {
            // Pads to eight digits in dddmmsss layout: 13545123 formats as "135度45分12.3秒"
            // (degrees, minutes, seconds and tenths). Smaller values gain leading zeros, for
            // example 3545123 gives "035度45分12.3秒".
            string strValue = value.ToString("00000000");

            return String.Format("{0}度{1}分{2}.{3}秒"
                                , strValue.Substring(0, 3)
                                , strValue.Substring(3, 2)
                                , strValue.Substring(5, 2)
                                , strValue.Substring(7, 1));
        }

        /// <summary>
        /// 数値形式変換 DMS -> D
        /// </summary>
        /// <param name="value">変換対象値</param>
        /// <returns>変換後の値</returns>
        public static int ConvCoordDMS2D(string value)
        {
            int result = 0;

            try
            {
                // Any missing marker returns 0, and so does any parse error (through the catch),
                // so 0 stands for both failure and zero.
                if (-1 == value.IndexOf("度") || -1 == value.IndexOf("分") || -1 == value.IndexOf("秒"))
                {
                    return result;
                }

                // Degrees are the text before 度, minutes the text between 度 and 分, and seconds the
                // text between 分 and 秒, which may have decimals.
                int degree = int.Parse(value.Substring(0, value.IndexOf("度")));
                int minute = int.Parse(value.Substring(value.IndexOf("度") + 1,
                    value.IndexOf("分") - value.IndexOf("度") - 1));
                double second = double.Parse(value.Substring(value.IndexOf("分") + 1,
                    value.IndexOf("秒") - value.IndexOf("分") - 1));

                // Gives milliseconds of arc: "135度45分12.3秒" is 486000000 + 2700000 + 12300 =
                // 488712300.
                result = (int)(degree * 3600 * 1000 + minute * 60 * 1000 + second * 1000);
            }
            catch
            {
                // 処理なし
            }

            // Any exception leaves result at 0, which is what is returned.
            return result;
        }

        /// <summary>
        /// 数値形式変換 DMS -> D
        /// </summary>
        /// <param name="iValue">変換対象値</param>
        /// <returns>変換後の値</returns>
        public static int ConvCoordDMS2D(int iValue)
        {
            int result = 0;
            try
            {
                string strValue = iValue.ToString();
                // Only 7- or 8-digit values in dddmmsss layout are accepted; any other length
                // returns 0.
                if (strValue.Length < 7 || strValue.Length > 8)
                {
                    return result;
                }

                // A 7-digit value gets a leading zero, so 3545123 becomes "03545123" and is read
                // as 35 degrees.
                if (strValue.Length < 8)
                {
                    strValue = "0" + strValue;
                }
                
                if (strValue.Length < 7)
                {
                    strValue = strValue + "0";
                }
                // Characters 0–2 are degrees, 3–4 minutes, 5–6 whole seconds and 7 the tenths
                // digit.
                int degree = int.Parse(strValue.Substring(0, 3));
                int minute = int.Parse(strValue.Substring(3, 2));
                double second = double.Parse(strValue.Substring(5, 2) 
                    + "." + strValue.Substring(7, 1));

                // "03545123" gives 35 * 3600000 + 45 * 60000 + 12.3 * 1000 = 128712300
                // milliseconds of arc.
                result = (int)(degree * 3600 * 1000 + minute * 60 * 1000 + second * 1000);
            }
            catch
            {
                // 処理なし
            }

            return result;
        }

        /// <summary>
        /// 数値形式変換(FF.FF.FF.???, FFF.FF.FF.???)
        /// </summary>
        /// <param name="value">変換対象値</param>
        /// <returns>変換後の文字列値</returns>
        public static string ConvCoordD2DMS(int value)
        {
            string result = "";

            try
            {
                // Splits milliseconds of arc into degrees, minutes and fractional seconds:
                // 488712300 gives 135, 45 and 12.3.
                int degree = value / (3600 * 1000);
                value = value % (3600 * 1000);

                int minute = value / (60 * 1000);
                value = value % (60 * 1000);

                // Takes the remaining milliseconds as a double and divides by 1000, so 12300
                // becomes 12.3 seconds.
                double second = double.Parse(value.ToString()) / 1000;

                // 四捨五入に対応
                if (Decimal.Round((decimal)second, 1, MidpointRounding.AwayFromZero) >= 60)
                {
                    // Seconds that round to 60.0 at one decimal are carried into minutes, so 59.96
                    // seconds is shown as one more minute and 00.0 seconds.
                    minute++;
                    second = 0;
                }

                // A minute count of 60, possible only after the carry above, is carried into
                // degrees in the same way.
                if (Decimal.Round((decimal)minute, 0) >= 60)
                {
                    degree++;
                    minute = 0;
                }

                // dotSecond is padded to three decimals only for the zero test below; the returned
                // text formats second itself.
                string dotSecond = second.ToString();

                if (-1 == dotSecond.IndexOf("."))
                {
                    dotSecond = dotSecond + ".000";
                }
                else if (dotSecond.LastIndexOf(".") == (dotSecond.Length - 2))
                {
                    dotSecond = dotSecond + "00";
                }
                else if (dotSecond.LastIndexOf(".") == (dotSecond.Length - 3))
                {
                    dotSecond = dotSecond + "0";
                }
                else if (dotSecond.LastIndexOf(".") == (dotSecond.Length - 4))
                {
                    dotSecond = dotSecond + "";
                }
                else
                {
                    dotSecond.Substring(0, dotSecond.LastIndexOf(".") + 4);
                }

                // 0の場合は未設定の扱いにする
                if (degree == 0 && minute == 0 && dotSecond.Equals("0.000"))
                {
                    // A value that rounds to zero degrees, minutes and seconds is returned as an
                    // empty string, meaning not set.
                    result = "";
                }
                else
                {
                    // Minutes get two digits and seconds "00.0", so 488712300 returns
                    // "135度45分12.3秒". Any exception returns an empty string.
                    result = degree.ToString() + "度" + string.Format("{0:00}", minute) + "分" + second.ToString("00.0") + "秒";
                }
            }
            catch
            {
                // 処理なし
            }
            return result;
        }

        /// <summary>
        /// 数値形式変換(FF.FF.FF.???, FFF.FF.FF.???)
        /// </summary>
        /// <param name="value">変換対象値</param>
        /// <param name="decimalPoint">秒の小数点以下の有効桁数</param>
        /// <returns>変換後の文字列値</returns>
        public static string ConvCoordD2DMS(int value, int decimalPoint)
        {
            string result = "";

            try
            {
                // Splits degrees, minutes and seconds the same way as the one-argument overload,
                // but does not carry rounded values.
                int degree = value / (3600 * 1000);
                value = value % (3600 * 1000);

                int minute = value / (60 * 1000);
                value = value % (60 * 1000);

                double second = double.Parse(value.ToString()) / 1000;

                string dotSecond = second.ToString();

                // Adds a decimal point if there is none, then appends zeros until there are at
                // least decimalPoint decimals: "12.3" with 2 becomes "12.30".
                while (true)
                {
                    if (-1 == dotSecond.IndexOf("."))
                    {
                        dotSecond = dotSecond + ".";
                    }

                    int decimalLen = dotSecond.Length - (dotSecond.IndexOf(".") + 1);
                    if (decimalLen >= decimalPoint)
                    {
                        break;
                    }

                    dotSecond = dotSecond + "0";
                }

                if ((dotSecond.Length - (dotSecond.LastIndexOf(".") + 1)) > decimalPoint)
                {
                    // Extra decimals are cut, not rounded: "12.345" with 2 becomes "12.34". With
                    // decimalPoint 0 the point itself stays, giving "12.".
                    dotSecond = dotSecond.Substring(0, dotSecond.LastIndexOf(".") + decimalPoint + 1);
                }

                // 0の場合は未設定の扱いにする
                if (degree == 0 && minute == 0
                    && DataUtility.IsRegex(dotSecond, "^0.[0]{" + decimalPoint.ToString() + "}$"))
                {
                    // Zero degrees and minutes with all-zero seconds returns an empty string,
                    // meaning not set.
                    result = "";
                }
                else
                {
                    // Minutes are not zero-padded here, so 488712300 with 2 decimals returns
                    // "135度45分12.30秒". Exceptions return an empty string.
                    result = degree.ToString() + "度" + minute.ToString() + "分" + dotSecond + "秒";
                }
            }
            catch
            {
                // 処理なし
            }
            return result;
        }

        /// <summary>
        /// 数値形式変換 D -> DMS
        /// </summary>
        /// <param name="value">変換対象値</param>
        /// <param name="degree">度</param>
        /// <param name="minute">分</param>
        /// <param name="second">秒</param>
        public static void ConvCoordD2DMS(int value, out int degree, out int minute, out double second)
        {
            // Splits the same way as the string overloads but returns the parts as values, without
            // rounding or carries; 488712300 gives 135, 45 and 12.3.
            degree = value / (3600 * 1000);
            value = value % (3600 * 1000);

            minute = value / (60 * 1000);
            value = value % (60 * 1000);

            double tmpSecond = double.Parse(value.ToString());
            second = tmpSecond / 1000;
        }

        /// <summary>
        ///  数値形式変換(簡易表現形式 FFF.FF.FF.FF -> ddmmss.s)
        /// </summary>
        /// <param name="value">変換対象値</param>
        /// <param name="longitude">変換形式フラグ(1：経度 0：緯度)</param>
        /// <returns>フォーマットチェック結果</returns>
        public static bool ConvCoordDMSSimple2D_format(string value, int longitude)
        {
            //  フォーマットチェック
            try
            {
                //　フォーマットチェック
                int index1 = value.IndexOf('.');
                // Expects "degrees.minutes.seconds.tenths", with three dots; the searches for the
                // second and third dots start after the previous one.
                int index2 = value.IndexOf('.', index1 + 1);
                int index3 = value.IndexOf('.', index2 + 1);
                if (index1 == -1 || index2 == -1 || index3 == -1)
                {
                    //　フォーマットエラー
                    return false;
                }

                // For longitude the degree part may have up to three characters and for latitude
                // up to two; other flag values pass after the dot check.
                if (longitude == 1)
                {
                    if (value.Substring(0, index1).Length > 3
                        || value.Substring(index1 + 1, index2 - index1 - 1).Length > 2
                        || value.Substring(index2 + 1, index3 - index2 - 1).Length > 2
                        || value.Substring(index3 + 1, value.Length - index3 - 1).Length > 1)
                    {
                        return false;
                    }
                }
                else if (longitude == 0)
                {
                    // The limits are upper bounds only, so empty fields between dots pass here;
                    // ConvCoordDMSSimple2D_num rejects them when parsing.
                    if (value.Substring(0, index1).Length > 2
                        || value.Substring(index1 + 1, index2 - index1 - 1).Length > 2
                        || value.Substring(index2 + 1, index3 - index2 - 1).Length > 2
                        || value.Substring(index3 + 1, value.Length - index3 - 1).Length > 1)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, for example a null string, counts as a format error.
                return false;
            }

            return true;            
        }

        /// <summary>
        /// 数値形式変換(簡易表現形式 FFF.FF.FF.FF -> ddmmss.s)
        /// </summary>
        /// <param name="value">変換対象値</param>
        /// <param name="longitude">変換形式フラグ(1：経度 0：緯度)</param>
        /// <returns>ミリ秒</returns>
        public static int ConvCoordDMSSimple2D_num(string value, int longitude)
        {
            int result = 0;
            //  内容チェック
            try
            {
                // Splits on the three dots in the same way as ConvCoordDMSSimple2D_format; a
                // missing dot makes a Substring or parse throw, which returns -1.
                int index1 = value.IndexOf('.');
                int index2 = value.IndexOf('.', index1 + 1);
                int index3 = value.IndexOf('.', index2 + 1);

                int coordHour = int.Parse(value.Substring(0, index1));
                int coordMin = int.Parse(value.Substring(index1 + 1, index2 - index1 - 1));
                int coordSec = int.Parse(value.Substring(index2 + 1, index3 - index2 - 1));
                int coordSecMin = int.Parse(value.Substring(index3 + 1, value.Length - index3 - 1));

                // Degrees may be 0–180 for longitude and 0–90 for latitude; other flag values skip
                // the degree check.
                if (longitude == 1)
                {
                    if (coordHour > 180 || coordHour < 0)
                    {
                        return -1;
                    }
                }
                else if (longitude == 0)
                {
                    if (coordHour > 90 || coordHour < 0)
                    {
                        return -1;
                    }
                }

                // Minutes and seconds must each be 0–59 and tenths 0–9; any value out of range
                // returns -1.
                if (coordMin > 59 || coordMin < 0)
                {
                    return -1;
                }


                if (coordSec > 59 || coordSec < 0)
                {
                    return -1;
                }


                // After this check, seconds and tenths are parsed again together as the double
                // "12.3", and the result is 488712300 milliseconds of arc.
                if (coordSecMin > 9 || coordSecMin < 0)
                {
                    return -1;
                }

                //　時間、分、秒の取得
                double secMin = double.Parse(value.Substring(index2 + 1, value.Length - index2 - 1));

                //　緯度または経度を数値化
                result = (int)(coordHour * 3600 * 1000 + coordMin * 60 * 1000 + secMin * 1000);
            }
            catch (Exception)
            {
                // -1 marks every failure; 0 remains a valid result for the origin.
                return -1;
            }

            return result;
        }

        /// <summary>
        /// 数値形式変換(簡易表現形式 FFF.FF.FF.FF -> D)
        /// </summary>
        /// <param name="value">変換対象値</param>
        /// <returns>変換後の値</returns>
        public static int ConvCoordDMSSimple2D(string value)
        {
            int result = 0;

            try
            {
                // Only the first two dots are located; everything after the second dot ("12.3") is
                // parsed as fractional seconds.
                int latIndex = value.IndexOf('.');
                int longIndex = value.IndexOf('.', latIndex + 1);

                int coordHour = int.Parse(value.Substring(0, latIndex));
                int coordMin = int.Parse(value.Substring(latIndex + 1, longIndex - latIndex - 1));
                double secMin = double.Parse(value.Substring(longIndex + 1, value.Length - longIndex - 1));

                result = (int)(coordHour * 3600 * 1000 + coordMin * 60 * 1000 + secMin * 1000);
            }
            catch
            {
                // Any failure is turned into an ApplicationException whose message shows the
                // expected layout; unlike the _num variant, nothing is range-checked.
                throw new ApplicationException("経度,緯度は「xxx.(度)xx.(分)xx.x(秒)」の形式で指定してください。");
            }

            return result;
        }

        /// <summary>
        /// 数値形式変換(簡易表現形式 D -> FFF.FF.FF.FF)
        /// </summary>
        /// <param name="value">変換対象値</param>
        /// <returns>変換後の値</returns>
        public static string ConvCoordD2DMSSimple(int value)
        {
            return DataUtility.ConvCoordD2DMS(value).Replace("度", ".").Replace("分", ".").Replace("秒", "");
        }

        /// <summary>
        /// 数値形式変換(int 0xDDDMMSSS -> int ddmmssss)
        /// </summary>
        /// <param name="value">変換対象値</param>
        /// <returns>変換後の値</returns>
        public static int ConvCoordD2DMSInt(int value)
        {
            int retInt;

            // The input unit is tenths of an arc-second, so one degree is 36000 and one minute
            // 600.
            int degree = value / (3600 * 10);
            value = value % (3600 * 10);

            int minute = value / (60 * 10);
            value = value % (60 * 10);

            // 1287123 gives 35 degrees (1260000), remainder 27123; 45 minutes (27000), remainder
            // 123, which is 12.3 seconds in tenths.
            int second = value;

            // フォーマット指定をして、返却値に再セット
            string strCursorLocation = String.Format("{0}{1:00}{2:000}"
                                                    , degree, minute, second);

            // int型に変換
            retInt = int.Parse(strCursorLocation);
            
            // Concatenates degrees, two-digit minutes and three-digit tenths: "35" + "45" + "123"
            // = 3545123, the layout ConvCoordDMS2D(int) reads.
            return retInt;
        }

        /// <summary>
        /// 文字が JIS X 0208-1983 に属しているか判定する
        /// </summary>
        /// <param name="c">文字</param>
        /// <returns>
        ///   0=判定できないEUCではない文字
        ///   1=半角文字(半角カナ含む)
        ///   2=記号文字
        ///   3=英数字
        ///   4=ひらがな
        ///   5=カタカナ、第一水準、第二水準
        ///   6=その他EUCの文字
        /// </returns>
        public static int CheckJisType(char c)
        {
            int ret = 0;

            try
            {
                // Classifies by the Shift-JIS encoding of the character: its byte count, and for
                // two-byte characters the lead byte.
                byte[] tmp = IOUtil.ShiftJIS.GetBytes(new char[] {c});
                // Any character that encodes to one byte, including half-width katakana, returns
                // 1.
                if (tmp.Length == 1)
                {
                    ret = 1;
                }
                else if (tmp[0] >= 0x81 && tmp[0] <= 0x84)
                {
                    ret = 2;
                }
                else if (tmp[0] >= 0x88 && tmp[0] <= 0x97)
                {
                    // Lead bytes 0x88–0x97 return 3.
                    ret = 3;
                }
                else if (tmp[0] == 0x98 && tmp[1] <= 0x72)
                {
                    // Lead byte 0x98 with a second byte up to 0x72 returns 4. This test has to
                    // come before the wider 0x98–0xEA range, or that range would catch it.
                    ret = 4;
                }
                else if (tmp[0] >= 0x98 && tmp[0] <= 0xEA)
                {
                    // The remaining lead bytes 0x98–0xEA return 5, and anything above or between
                    // the ranges returns 6.
                    ret = 5;
                }
                else
                {
                    ret = 6;
                }
            }
            catch
            {
                // An encoding failure returns 0.
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// 入力可能な文字をチェックする。
        /// </summary>
        /// <param name="c">文字</param>
        /// <returns>結果
        /// (0=入力不可文字、1=英数文字、2=条件文字、3=2bytes文字)</returns>
        public static int CheckUseCharacte(char c)
        {
            int ret = 0;

            try
            {
                byte[] tmp = IOUtil.ShiftJIS.GetBytes(new char[] { c });
                // Any multi-byte character returns 3 and is not examined further.
                if (tmp.Length != 1)
                {
                    ret = 3;
                }
                else if (0x20 <= tmp[0] && tmp[0] <= 0x7F)
                {
                    byte _b = tmp[0];

                    switch (_b)
                    {
                        // These six single-byte punctuation characters return 2; the other
                        // printable ASCII bytes 0x20–0x7F return 1.
                        case 0x21:  // !
                        case 0x22:  // "
                        case 0x24:  // $
                        case 0x27:  // '
                        case 0x2C:  // ,
                        case 0x5E:  // ^
                            {
                                ret = 2;
                            }
                            break;
                        default:
                            {
                                ret = 1;
                            }
                            break;
                    }
                }
                else if (0xA0 <= tmp[0] && tmp[0] <= 0xDF)
                {
                    // Single-byte half-width katakana, 0xA0–0xDF, count as 1.
                    ret = 1;
                }
                else
                {
                    // Other single bytes, such as control characters, return 0.
                    ret = 0;
                }

            }
            catch
            {
                ret = 0;
            }

            return ret;
        }

        /// <summary>
        /// 入力可能かをチェックする。
        /// </summary>
        /// <param name="str">入力文字列</param>
        /// <returns>true:可,false:不可</returns>
        public static bool CanUseCharacter(string str)
        {
            bool result = true;

            // A null string is rejected, while an empty string passes because the loop never runs.
            if (str == null)
            {
                return false;
            }

            for (int i = 0; i < str.Length; ++i)
            {
                char c = str[i];
                bool chk = false;
                // Single-byte characters must also get 1 from CheckUseCharacte, so the six
                // punctuation characters it rates 2 are rejected.
                int j = DataUtility.CheckJisType(c);
                if (j == 1)
                {
                    if (CheckUseCharacte(c) == 1)
                    {
                        chk = true;
                    }
                }
                else if (2 <= j && j <= 4)
                {
                    // Two-byte characters of types 2–4 are accepted; types 0, 5 and 6 fail the
                    // check below.
                    chk = true;
                }

                if (!chk)
                {
                    result = false;
                    break;
                }
            }
            // The loop stops at the first rejected character, so result is true only when every
            // character passes.
            return result;
        }

        /// <summary>
        /// 入力可能な電話番号の文字をチェックする。
        /// </summary>
        /// <param name="c">文字</param>
        /// <returns>結果
        /// (0=入力不可文字、1=英数文字、2=条件文字、3=2bytes文字)</returns>
        /// <remarks>
        /// CheckUseCharacteから、81～85が数字記号として入力可能になっている部分をはずした。
        /// </remarks>
        public static int CheckUseTelephoneNumberCharacte(char c)
        {
            int ret = 0;

            try
            {
                byte[] tmp = IOUtil.ShiftJIS.GetBytes(new char[] { c });
                if (tmp.Length != 1)
                {
                    ret = 3;
                }
                else if (0x30 <= tmp[0] && tmp[0] <= 0x39)
                {
                    // The ASCII digits 0x30–0x39 return 1.
                    ret = 1;
                }
                else
                {
                    byte _b = tmp[0];

                    // '#', '(', ')', '*' and '-' also return 1; every other single-byte character,
                    // letters included, returns 2.
                    if (0x23 == _b
                        || (0x28 <= _b && _b <= 0x2a)
                        || _b == 0x2d)
                    {
                        ret = 1;
                    }
                    else
                    {
                        ret = 2;
                    }
                }

            }
            catch
            {
                ret = 0;
            }

            return ret;
        }

        /// <summary>
        /// 入力可能かをチェックする。
        /// </summary>
        /// <param name="str">入力文字列</param>
        /// <returns>true:可,false:不可</returns>
        public static bool CanUseTelephoneNumberCharacter(string str)
        {
            bool result = true;

            if (str == null)
            {
                return false;
            }

            for (int i = 0; i < str.Length; ++i)
            {
                char c = str[i];
                bool chk = false;
                int j = DataUtility.CheckJisType(c);

                // Each character must be single-byte (type 1) and rated 1 by
                // CheckUseTelephoneNumberCharacte, so "03-1234" passes and "03 1234" fails on the
                // space.
                if (j == 1
                    && CheckUseTelephoneNumberCharacte(c) == 1)
                {
                    chk = true;
                }

                if (!chk)
                {
                    result = false;
                    break;
                }
            }
            // Null returns false and an empty string true; the first character that fails ends the
            // loop.
            return result;
        }

        /// <summary>
        /// Substring（byte数で指定）
        /// </summary>
        /// <param name="value">変換対象の文字列</param>
        /// <param name="startindex">開始位置</param>
        /// <param name="length">文字数(0で最後迄)</param>
        /// <returns>変換後の文字列</returns> 
        public static string ByteSubstring(string value, int startindex, int length)
        {
            string result = string.Empty;

            // 抽出開始位置
            int start = 0;

            // Shift-JISでbyte数を数える
            Encoding en = Encoding.GetEncoding("Shift-JIS");

            // startindex&lengthが負数だったら0
            if (startindex < 0)
            {
                // Negative start and length values are treated as 0, and a length of 0 means
                // everything up to the end.
                startindex = 0;
            }

            if (length < 0)
            {
                length = 0;
            }

            // 開始位置の特定
            if (startindex == 0)
            {
                // 0ならそのまま
                start = 0;
            }
            else
            {
                // 全角半角混在ではbyte数-1の値が抽出開始位置とは限らないため半角と全角両方数えなおす
                int c = 0;
                // startindex is a byte offset. start becomes the index of the character after the
                // one where the running Shift-JIS byte count first reaches startindex, or
                // value.Length if it never does, which gives an empty result.
                start = value.Length;
                for (int i = 0; i < value.Length; i++)
                {
                    // With "あいう" (two bytes each), startindex 2 sets start to 1; startindex 1 also
                    // gives 1, so a double-byte character cut by the offset is skipped.
                    c = c + en.GetByteCount(value.Substring(i, 1));
                    if (c >= startindex)
                    {
                        start = i + 1;
                        break;
                    }
                }
            }

            // 文字列の取得
            for (int j = 0; j < value.Length; j++)
            {
                if (j >= start)
                {
                    // Stops before the first character that would push the byte count of the
                    // result past length: "あいう" from start 1 with length 3 returns "い".
                    if (en.GetByteCount(result + value.Substring(j, 1)) > length && length != 0)
                    {
                        break;
                    }
                    result = result + value.Substring(j, 1);
                }
            }

            // Returns an empty string when start is past the end or the first character alone is
            // longer than length.
            return result;
        }

        /// <summary>
        /// 数値を依頼をトレース用(100%)の文字列に変換する。
        /// </summary>
        /// <param name="value">変換対象の数値</param>
        /// <returns>変換後の文字列</returns> 
        public static string ConvDouble2Par(double value)
        {
            // 小数点第一位までの文字列に変換する。
            return string.Format("{0:f1}%", value * 100);
        }

        /// <summary>
        /// 数値を依頼をトレース用(なし)の文字列に変換する。
        /// </summary>
        /// <param name="value">変換対象の数値</param>
        /// <returns>変換後の文字列</returns> 
        public static string ConvDouble2ParEx(double value)
        {
            // 小数点第一位までの文字列に変換する。
            return string.Format("{0:f1}", value);
        }

        /// <summary>
        /// 数値を依頼をトレース用(なし2)の文字列に変換する。
        /// </summary>
        /// <param name="value">変換対象の数値</param>
        /// <returns>変換後の文字列</returns> 
        public static string ConvDouble2ParEx3(double value)
        {
            // 小数点第二位までの文字列に変換する。
            return string.Format("{0:f2}", value);
        }

        /// <summary>
        /// 数値を依頼をトレース用(%付き)の文字列に変換する。
        /// </summary>
        /// <param name="value">変換対象の数値</param>
        /// <returns>変換後の文字列</returns> 
        public static string ConvDouble2ParEx2(double value)
        {
            // 小数点第一位までの文字列に変換する。
            return string.Format("{0:f1}%", value);
        }

        /// <summary>
        /// 数値を依頼をトレース用(km)の文字列に変換する。
        /// </summary>
        /// <param name="value">変換対象の数値</param>
        /// <returns>変換後の文字列</returns> 
        public static string ConvInt2Km(int value)
        {
            // 小数点第一位までの文字列に変換する。
            return string.Format("{0:f1}km", value / (double)10);
        }

        /// <summary>
        /// 数値を依頼をトレース用(km 単位なし)の文字列に変換する。
        /// </summary>
        /// <param name="value">変換対象の数値</param>
        /// <returns>変換後の文字列</returns> 
        public static string ConvInt2KmEx(int value)
        {
            // 小数点第一位までの文字列に変換する。
            return string.Format("{0:f1}", value / (double)10);
        }

        /// <summary>
        /// 数値を依頼をトレース用(標準)の文字列に変換する。
        /// </summary>
        /// <param name="value">変換対象の数値</param>
        /// <returns>変換後の文字列</returns> 
        public static string ConvDouble3(double value)
        {
            // 小数点第一位までの文字列に変換する。
            return string.Format("{0:f1}", value);
        }

        /// <summary>
        /// 数値を依頼をトレース用(時間)の文字列に変換する。
        /// </summary>
        /// <param name="value">変換対象の数値</param>
        /// <returns>変換後の文字列</returns> 
        public static string ConvMin2Time(int value)
        {
            // value is in seconds: 3725 gives 1 hour and 2 minutes, and the leftover 5 seconds are
            // dropped.
            int hour = value / 60 / 60;
            int min = value % 3600 / 60;
            string strMin = min.ToString().Length == 1 ? "0" + min.ToString() : min.ToString();
            // Minutes are padded to two digits, so 3725 returns "1時間02分"; hours are not capped at
            // 24.
            return hour.ToString() + "時間" + strMin + "分";
        }

        /// <summary>
        /// 数値を依頼をトレース用(時間 簡易表示版)の文字列に変換する。
        /// </summary>
        /// <param name="value">変換対象の数値</param>
        /// <returns>変換後の文字列</returns> 
        public static string ConvMin2TimeEx(int value)
        {
            // Splits the same way as ConvMin2Time: 3725 returns "1:02".
            int hour = value / 60 / 60;
            int min = value % 3600 / 60;
            string strMin = min.ToString().Length == 1 ? "0" + min.ToString() : min.ToString();
            return hour.ToString() + ":" + strMin;
        }

        /// <summary>
        /// 秒を60で割って切り捨てた値から秒を荒用
        /// </summary>
        /// <param name="value">変換対象の数値(秒単位)</param>
        /// <returns>変換後の数値(秒単位):上記の説明通りに変換した数値</returns> 
        public static int CutMin(int value)
        {
            int hour = value / 60 / 60;
            int min = value % 3600 / 60;
            // Drops the seconds past the last whole minute: 3725 returns 3720.
            return hour*3600 + min*60;
        }

        /// <summary>
        /// 0 ～ 9 の数値文字列か判定します。
        /// </summary>
        /// <param name="value">判定する文字列</param>
        /// <returns>True:判定結果OK / False:判定結果NG</returns>
        public static bool IsNumeric(string value)
        {
            // 正常値
            bool ret = true;

            // 正規表現の設定
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("[^0-9]");

            // 数値以外が存在する場合は
            if (reg.IsMatch(value))
            {
                // 判定結果NG
                ret = false;
            }

            // 判定結果OK
            return ret;
        }

        /// <summary>
        /// DateTime型を文字列型(yyyy/MM/dd)に変換
        /// </summary>
        /// <param name="dt">変換対象のDateTime</param>
        /// <returns>変換後の文字列(yyyy/MM/dd)</returns>
        public static string ConvDateToYMD(DateTime dt)
        {
            // In a .NET custom format, "/" is replaced by the current culture's date separator, so
            // the output is not always slash-separated.
            return dt.Date.ToString("yyyy/MM/dd");
        }

        /// <summary>
        /// TimeSpan型を文字列型(XX時間xx分)に変換
        /// </summary>
        /// <param name="ts">TimeSpan</param>
        /// <returns>文字列(XX時間xx分)</returns>
        public static string ConvTimeSpanToString(TimeSpan ts)
        {
            StringBuilder sb = new StringBuilder();

            // A TimeSpan's Days, Hours and Minutes all share its sign, so a negative span has
            // every non-zero part negative; seconds are ignored.
            int day = ts.Days;
            int hour = ts.Hours;
            int min = ts.Minutes;

            // 値が1つでもマイナスならマイナスを付与する
            if (day < 0 || hour < 0 || min < 0)
            {
                // The sign is written once and every part is made positive, so minus one and a
                // half hours gives "-1時間30分" rather than "-1時間-30分".
                sb.Append("-");

                if (day < 0)
                {
                    day = day * -1;
                }

                if (hour < 0)
                {
                    hour = hour * -1;
                }

                if (min < 0)
                {
                    min = min * -1;
                }
            }

            // Days are folded into hours: 1 day, 2 hours and 5 minutes gives "26時間05分".
            hour = day * 24 + hour;
            sb.Append(hour.ToString() + "時間");
            // Pads single-digit minutes with one leading zero.
            sb.Append(((min.ToString()).Length == 1 ? "0" + min.ToString() : min.ToString()));
            sb.Append("分");

            return sb.ToString();
        }

        /// <summary>
        /// パターンによる文字列チェックを行います。
        /// </summary>
        /// <param name="strCheckString">チェック対象の文字列</param>
        /// <param name="strPattern">チェックパターン</param>
        /// <returns>true= パターンに合致する false＝伴ってない</returns>
        public static bool IsRegex(string strCheckString, string strPattern)
        {
            try
            {
                // The pattern is not anchored unless it carries its own ^ and $, so a match
                // anywhere in the string counts.
                Regex reg = new Regex(strPattern);
                if (!reg.IsMatch(strCheckString))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                // An invalid pattern or a null argument throws, and that is reported as no match.
                return false;
            }
        }

        /// <summary>
        /// 判定対象のDateTime型を"yyyy/MM/dd hh:mi"に変換
        /// </summary>
        /// <param name="time">変換対象のDateTime型</param>
        /// <returns>DateTime型</returns>
        public static DateTime ToMinuteUnit(DateTime time)
        {
            // Drops seconds and sub-second ticks. The new DateTime has Kind Unspecified, whatever
            // the input's Kind was.
            return new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0);
        }

        /// <summary>
        /// NULLもEMPTYもFALSE
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool IsObjectNullIsEmpty(object obj)
        {
            bool ret = false;

            // Returns true only when obj is non-null and its ToString() is non-empty; null or
            // empty text gives false.
            if (obj != null && !String.IsNullOrEmpty(obj.ToString()))
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// no dataを表示するdefault bitmapを取得します。
        /// </summary>
        /// <returns>defaultのbitmap</returns>
        public static Image GetNullImage()
        {
            // Creates a 480×360 bitmap and returns it; the caller owns it and must dispose it.
            Bitmap bmp = new Bitmap(480, 360);

            // The Graphics and Font are disposed when drawing ends; the bitmap keeps the gray
            // background and the two-line message drawn at (70, 140).
            using (Graphics graph = Graphics.FromImage(bmp))
            using (Font font = new Font("MS UI Gothic", 40,FontStyle.Regular))
            {
                graph.Clear(Color.Gray);
                graph.DrawString(" 画像データを \n取得していません",
                    font, Brushes.Black, 70f, 140f);
            }

            // The returned Bitmap is typed as Image.
            return bmp;
        }

        /// <summary>
        /// 2つの値を減算して比較<br/>
        /// 引数1 &gt; 引数2 = 1<br/>
        /// 引数1 &lt; 引数2 = -1<br/>
        /// 引数1 = 引数2 = 0<br/>
        /// </summary>
        /// <param name="str1">比較対象文字列１</param>
        /// <param name="str2">比較対象文字列２</param>
        /// <returns>比較結果</returns>
        public static int CompareDouble(string str1, string str2)
        {
            int ret = 0;
            double d1 = 0;
            double d2 = 0;

            //文字列に変換
            //変換不可能の場合は0にして計算
            double.TryParse(str1, out d1);
            // TryParse leaves 0 when parsing fails, so "1.5" against "abc" compares 1.5 with 0 and
            // returns 1.
            double.TryParse(str2, out d2);

            // If either value is NaN, all three tests are false and 0 is returned.
            if (d1 - d2 == 0)
            {
                ret = 0;
            }
            else if (d1 - d2 > 0)
            {
                ret = 1;
            }
            else if (d1 - d2 < 0)
            {
                ret = -1;
            }

            return ret;
        }

        /// <summary>
        /// オブジェクト配列の中身の比較.
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        /// <returns></returns>
        public static bool ArrayEquals(Array b1, Array b2)
        {
            // 長さが違ったら異なるものとする。
            if (b1.Length != b2.Length)
            {
                // Arrays of different lengths differ; two empty arrays are equal.
                return false;
            }

            // 各要素が同じかチェック
            for (int i = 0; i < b1.Length; i++)
            {
                // Elements are compared with Equals on boxed values, so an int 1 and a long 1 are
                // unequal, and a null element in b1 throws.
                if (!(b1.GetValue(i).Equals(b2.GetValue(i))))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// dateing時間の入力チェックを行います。
        /// </summary>
        /// <param name="strDateTime">チェック対象のﾃﾞｰﾀ</param>
        /// <returns>
        ///  結果 0=正常、1=形式エラー、2=値の範囲使用エラー、3=日時変換エラー
        /// </returns>
        public static int CheckDateTime(string strDateTime)
        {
            // 1 means the text is not "dddd/dd/dd dd:dd" with exactly those digit counts.
            if (!DataUtility.IsRegex(strDateTime, "^[0-9]{4}/[0-9]{2}/[0-9]{2} [0-9]{2}:[0-9]{2}$"))
            {
                return 1;
            }
            
            // 2 means an hour above 23 or a minute above 59, because the format already passed.
            if (!DataUtility.IsRegex(strDateTime, "^[0-9]{4}/[0-9]{2}/[0-9]{2} ([01]?[0-9]|2[0-3]):([0-5][0-9])$"))
            {
                return 2;
            }

            DateTime dt = DateTime.MinValue;
            // 3 means the digits are well-formed but not a real date, for example a month of 13;
            // TryParse follows the current culture.
            if (!DateTime.TryParse(strDateTime, out dt))
            {
                // もう一度チェック
                return 3;
            }
            return 0;    
        }

        /// <summary>
        /// インストールされているディレクトリを取得する
        /// </summary>
        /// <returns>ディレクトリの文字列</returns>
        public static string GetInstalledPath()
        {
            string strPath = string.Empty;

            // レジストリより取得
            using (RegistryKey key =
                    Registry.LocalMachine.OpenSubKey("SOFTWARE\\MELLEVO\\DriverSupport"))
            {
                // A missing key leaves the empty string, which is what is returned.
                if (key != null)
                {
                    strPath = key.GetValue("InstalledPath").ToString();
                }
            }

            return strPath;
        }

        #region ConvStrToBase64
        /// <summary>
        /// 指定された文字列をBase64文字列に変換
        /// </summary>
        /// <param name="strTgt">Base64文字列に変換する文字列</param>
        /// <returns>Base64文字列</returns>
        public static string ConvStrToBase64(string strTgt)
        {
            // The text is encoded with code page 932 before Base64 encoding, so the result decodes
            // correctly only with that code page.
            string strBase64 = string.Empty;

            try
            {
                // 指定された文字列をBase64文字列に変換
                strBase64 =
                    Convert.ToBase64String(Encoding.GetEncoding(932).GetBytes(strTgt));
            }
            catch (Exception)
            {
                throw;
            }

            return strBase64;
        }
        #endregion ConvStrToBase64

        /// <summary>
        /// 違反の名前出力
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetViolationName(ViolationType type)
        {
            // Values not listed in the switch keep this default label.
            string name = "すべての違反";
            switch (type) 
            {
                case ViolationType.Overspeed:
                    name = "速度超過";
                    break;
                case ViolationType.Accel:
                    name = "急加速";
                    break;
                case ViolationType.Decel:
                    name = "急減速";
                    break;
                case ViolationType.Swerve:
                    name = "急ハンドル";
                    break;
                case ViolationType.Idling:
                    name = "アイドリング";
                    break;
                case ViolationType.GDetection:
                    name = "G検知";
                    break;
                case ViolationType.LongRun:
                    name = "長時間運転";
                    break;
                case ViolationType.OverEnginespeed:
                    name = "エンジン回転数超過";
                    break;
                case ViolationType.VelocityGDetection:
                    name = "速度変化トリガ";
                    break;
            }
            return name;
        }

        /// <summary>
        /// 数字型の日付情報(yyyymmdd)をDateTimeに変換
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime toDateTime(int date)
        {
            // Splits yyyymmdd arithmetically: year = date / 10000, month = the middle two digits,
            // day = the last two.
            int year = date / 10000;
            int month = (date / 100) - (year * 100);
            int day = date - (year * 10000) - (month * 100);
            // Digits that do not form a real date make the DateTime constructor throw
            // ArgumentOutOfRangeException.
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// 先週の開始・終了日時の取得
        /// </summary>
        /// <param name="date"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        public static void getBeforeWeekDate(DateTime date, ref DateTime BeginDate, ref DateTime EndDate)
        {
            // 1週間の間隔で、
            // 開始終了を指定する
            DayOfWeek nowDayOfWeek = date.DayOfWeek;
            // Sunday is 0 in DayOfWeek, so adding 7 steps back to the Sunday of the previous week:
            // on a Wednesday (3) this goes back 10 days.
            int adjust = 7 + (int)nowDayOfWeek;
            BeginDate = date.AddDays(-1 * adjust).Date;
            // The end is Begin + 7 days - 1 second, which is the following Saturday at 23:59:59,
            // so the range covers exactly one week.
            EndDate = BeginDate.AddDays(7).Date.AddSeconds(-1);
        }

        /// <summary>
        /// Reads four hex digits as a signed 16-bit value, drops the low 4 bits and doubles what is
        /// left; "0100" gives 256 / 16 * 2 = 32.
        /// </summary>
        public static Int16 ConvertToDecimalG(string g)
        {
            int intG = Convert.ToInt32(g, 16);

            int ret = 0;

            // Values below 0x8000 are positive: the division by 16 drops the low nibble.
            if (intG < 32768)
            {
                ret = intG / 16 * 2;
            }
            else
            {
                // Values from 0x8000 up are negative: subtracting 4096 from the 12-bit quotient
                // gives two's complement, so "FFF0" gives (4095 - 4096) * 2 = -2.
                ret = (intG / 16 - 4096) * 2;
            }

            return Convert.ToInt16(ret);
        }
        #endregion
    }
}
