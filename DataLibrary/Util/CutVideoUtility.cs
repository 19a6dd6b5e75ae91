using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DataLibrary.Pictures.Types;
using DataLibrary.Db.Types;

namespace DataLibrary.Util
{
    /// <summary>
    /// カットビデオ形式ファイルの取り扱い。
    /// </summary>
    public class CutVideoUtility
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated, so its members are used
        /// only as static methods.
        /// </summary>
        private CutVideoUtility()
        {
        }

        /// <summary>
        /// カットムービー基本情報の復元で扱う型のみを許可するバインダー
        /// </summary>
        private sealed class KihonInfoBinder : SerializationBinder
        {
            /// <summary>
            /// The type name and assembly name are joined and resolved without throwing, so an
            /// unresolvable name comes back as null and is rejected the same way as a disallowed
            /// type, which aborts the whole deserialization with SerializationException.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("許可されていない型です: " + typeName);
                }
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type, recursively, so int[][] is checked as
                // int[] and then as int.
                if (type.IsArray) return IsAllowed(type.GetElementType());
                // SortedDictionary は内部の TreeSet・KeyValuePair・比較子ごと直列化される
                if (type.IsGenericType && type.Namespace == "System.Collections.Generic")
                {
                    // A generic type from System.Collections.Generic passes only if every type
                    // argument passes, e.g. List<string> is allowed while List<object> falls
                    // through to the final check for object and is rejected.
                    return Array.TrueForAll(type.GetGenericArguments(), IsAllowed);
                }
                // Anything defined in the same assembly as CutVideoKihonInfo is accepted, along
                // with primitives, enums and the few listed framework value types.
                return type.Assembly == typeof(CutVideoKihonInfo).Assembly || type.IsPrimitive || type.IsEnum
                    || type == typeof(string) || type == typeof(DateTime) || type == typeof(decimal)
                    || type == typeof(TimeSpan) || type == typeof(Guid);
            }
        }

        /// <summary>
        /// カットムービー基本情報構造体をバイナリデータに変換
        /// </summary>
        /// <param name="classData">カットムービー基本情報</param>
        /// <returns>バイナリデータ</returns>
        public static byte[] WriteBinaryData(CutVideoKihonInfo classData)
        {
            // インスタンス生成
            byte[] candidData = null;
            BinaryFormatter bf = new BinaryFormatter();

            using (var ms = new MemoryStream())
            {
                // オブジェクトbinaryに直列化
                bf.Serialize(ms, classData);
                // ToArray returns all bytes written to the stream, independent of the current
                // position, so the result is exactly the serialized object graph.
                candidData = ms.ToArray();
            }
            return candidData;
        }

        /// <summary>
        /// バイナリデータをカットムービー基本情報構造体に変換
        /// </summary>
        /// <param name="byteArray">バイナリデータ</param>
        /// <returns>カットムービー基本情報</returns>
        public static CutVideoKihonInfo ReadBinaryData(byte[] byteArray)
        {
            object result = null;
            BinaryFormatter bf = new BinaryFormatter();
            // The binder is attached before Deserialize, so every type named in the stream,
            // including nested fields and collection internals, is checked against the allow-list.
            bf.Binder = new KihonInfoBinder();
            using (var ms = new MemoryStream(byteArray))
            {
                result = bf.Deserialize(ms);
            }
            if (result != null)
            {
                // If the root object is an allowed type other than CutVideoKihonInfo, this cast
                // throws InvalidCastException.
                return (CutVideoKihonInfo)result;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        ///  ビデオフッタ情報をビデオフレームに変換。
        /// </summary>
        /// <param name="footerInfo">ビデオフッタ情報</param>
        /// <param name="firstLongitude">先頭経度</param>
        /// <param name="firstLatitude">先頭緯度</param>
        /// <param name="firstTimeStamp">先頭タイムスタンプ</param>
        /// <param name="lastTimeStamp">最終タイムスタンプ</param>
        /// <param name="info">出力情報</param>
        /// <returns>ビデオフレーム情報</returns>
        public static VideoFrame CutVideoFooterInfoToVideoFrame(CutVideoFooterInfo footerInfo, ref int firstLongitude, ref int firstLatitude, ref uint firstTimeStamp, ref uint lastTimeStamp, ref VideoInfo info)
        {
            var frame = new VideoFrame();
            {
                frame.blockNo = footerInfo.BlockNo;    // ファイル中ブロック番号(1,2,3,…)
                frame.Time = footerInfo.Time;     // ムービ時刻
                frame.Longitude = footerInfo.Longitude; // 経度（ミリ秒＊３０；３０で割るとミリ秒）
                frame.Latitude = footerInfo.Latitude; // 緯度（ミリ秒＊３０；３０で割るとミリ秒）
                frame.PosWest = footerInfo.PosWest;    // Western hemisphere
                frame.PosSouth = footerInfo.PosSouth;   // Southern hemisphere
                frame.Speed = footerInfo.Speed;    // 速度(km/h)
                frame.GX = footerInfo.GX;       // Gx
                frame.GY = footerInfo.GY;       // Gy
                frame.GZ = footerInfo.GZ;       // Gz
                frame.Switch = footerInfo.Switch;   // 証拠保全スイッチ
                frame.GPS = footerInfo.GPS;      // GPS Stat
                frame.GPS2 = footerInfo.GPS2;     // GPS Stat2
                frame.PowerDown = footerInfo.PowerDown; // Power Low Down
                frame.pictureChannel = footerInfo.PictureChannel;
                frame.frameSize = footerInfo.FrameSize;
                // タイムスタンプ
                frame.TimeStamp = footerInfo.TimeStamp;
                frame.ID = footerInfo.Id;           // マーカー（85, 170）
                // Every converted frame gets ViolationType.All, whatever the footer contains.
                frame.Ex.ViolationType = ViolationType.All;
                frame.MovieTimeStamp = footerInfo.MovieTimeStamp;  // 動画のタイムスタンプ
            }

            // 最初の緯度経度をフレーム情報に代入
            if (firstLatitude == 0)
            {
                // The ref values accumulate over successive calls, with zero meaning not yet set.
                // The first call stores this frame's position, and later calls keep it unless the
                // stored latitude is still zero.
                firstLongitude = frame.Longitude;
                firstLatitude = frame.Latitude;
            }
            // 電源監視を更新
            if (!info.PowerDown && frame.PowerDown) info.PowerDown = true;

            // 動画フッタ
            if (frame.ID == 0x55 || frame.ID == 0xAA)
            {
                // 先頭と終わりの時間を更新
                if (firstTimeStamp == 0)
                {
                    // Only footers with marker 0x55 or 0xAA update the time range. The first such
                    // frame seeds firstTimeStamp and info.FirstTime, so the caller should pass
                    // firstTimeStamp as zero before the first frame.
                    firstTimeStamp = frame.TimeStamp;
                    info.FirstTime = frame.Time;
                }
                else
                {
                    // The earliest timestamp seen is kept, e.g. a stored 500 and a frame at 300
                    // give 300, and info.FirstTime is lowered to match in the same way.
                    firstTimeStamp = Math.Min(firstTimeStamp, Math.Max(frame.TimeStamp, 0));
                    if (info.FirstTime > frame.Time) info.FirstTime = frame.Time;
                }

                // lastTimeStamp keeps the largest timestamp seen, so a caller starting from zero
                // ends with the latest marked frame, e.g. 300 then 800 gives 800.
                lastTimeStamp = Math.Max(lastTimeStamp, frame.TimeStamp);
                if (info.LastTime < frame.Time) info.LastTime = frame.Time;

                lastTimeStamp = Math.Max(lastTimeStamp, frame.TimeStamp);
                if (info.LastTime < frame.Time) info.LastTime = frame.Time;
            }

            // The converted frame is returned, while the position, time range and power-down flag
            // travel back to the caller through the ref parameters.
            return frame;
        }
    }
}
