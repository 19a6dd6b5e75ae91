/*
 * Reads binary or MP4 video files into a VideoInfo that maps each camera number to frames keyed by
 * millisecond offset. The FromFile overloads funnel into a dispatcher that chooses readFile,
 * readFile0401Event, readFile0401Move or readFileYohin14Move. Each reader parses a header and
 * option entries, walks frame records, sorts frames per camera and keys them through the
 * cameraSortConvert family. Every full reader then builds the key lists that the time-based
 * GetCameraFrames and GetSoundFrames search, computes TimeSpan and snaps the detection position to
 * a camera-0 key. Other entry points load only a thumbnail or one frame, and some readers write
 * concatenated payloads to temp files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DataLibrary.Db.Types;
using DataLibrary.Setting.Types;
using DataLibrary.MemoryCard;
using DataLibrary.MemoryCard.Types;
using DataLibrary.Util;

namespace DataLibrary.Pictures.Types
{
    /// <summary>ビデオ 情報 クラスのデータの保持やファイルの読み込みを行う</summary>
    public class VideoInfo
    {
        /// <summary>車番</summary>
        public string UserCarCode = "00000000";
        /// <summary>乗務員番号</summary>
        public string UserDriverCode = "00000000";
        /// <summary>GX値</summary>
        public double GX;
        /// <summary>GY値</summary>
        public double GY;
        /// <summary>検知の種類</summary>
        public DetectionType DetectionType = DetectionType.GSensor;
        /// <summary>検知の種類(ファイル上の値)</summary>
        public byte DetectType;
        /// <summary>状態</summary>
        public byte State;
        /// <summary>スイッチ</summary>
        public byte Sw;
        /// <summary>電源断</summary>
        public bool PowerDown;
        /// <summary>JPEGヘッダー</summary>
        private byte[] JpegHeader = new byte[]
        {
            0xff, 0xd8, 0xff, 0xc4, 0x01, 0xa2, 0x00, 0x00,
            0x01, 0x05, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01
        };
        /// <summary>
        /// Two 16-byte prefixes are copied over the first 16 bytes of each kept image payload
        /// before it is stored as ImageData. JpegHeader is used for the readFile and getFirstTime
        /// layouts, and JpegHeader12 for the blocks read by both getVideoData12 overloads. The
        /// payload bytes in those positions are overwritten, not shifted, so the stored array keeps
        /// the length given in the file.
        /// </summary>
        private byte[] JpegHeader12 = new byte[]
        {
            0xff, 0xd8, 0xff, 0xdb, 0x00, 0x84, 0x00, 0x10,
            0x0b, 0x0c, 0x0e, 0x0c, 0x0a, 0x10, 0x0e, 0x0d
        };

        /// <summary>カメラ数</summary>
        public int Cameras = 1;
        /// <summary>カメラの画像情報のリスト(key=カメラ番号 key=撮影時刻)</summary>
        private SortedDictionary<int, SortedDictionary<int, VideoFrame>> cameraFrames = new SortedDictionary<int, SortedDictionary<int, VideoFrame>>();
        /// <summary>音声の画像情報のリスト(key=カメラ番号 key=撮影時刻)</summary>
        private SortedDictionary<int, SortedDictionary<int, VideoFrame>> soundFrames = new SortedDictionary<int, SortedDictionary<int, VideoFrame>>();
        /// <summary>カメラの画像情報の撮影時刻のリスト(key=カメラ番号)</summary>
        public ArrayList ArrayCamera = new ArrayList();
        /// <summary>音声の画像情報の撮影時刻のリスト(key=カメラ番号)</summary>
        public ArrayList ArraySound = new ArrayList();
        /// <summary>バイブレータの情報(key=撮影時刻)</summary>
        public ArrayList ArrayViorate = new ArrayList();
        /// <summary>再生環境情報</summary>
        private PlaybackInfo playback = new PlaybackInfo();
        /// <summary>フレームリスト</summary>
        private ArrayList frameList = new ArrayList();
        /// <summary>ブロックの先頭アドレス</summary>
        private uint _addrs;
        /// <summary>ブロックサイズ</summary>
        private uint _blockSize;
        /// <summary>データサイズ</summary>
        private uint _dataSize;
        /// <summary>機器区分</summary>
        private TerminalType terminalType;
        /// <summary>切り出し動画かどうか</summary>
        private bool isCutVideo = false;
        /// <summary>切り出し動画の時刻通知</summary>
        private bool isDatetime = false;
        /// <summary>切り出し動画の速度表示</summary>
        private bool isSpeed = false;
        /// <summary>切り出し動画の加速度表示</summary>
        private bool isAcceleration = false;
        /// <summary>切り出し動画の検知ポイント表示</summary>
        private bool isPoint = false;
        /// <summary>チャンネル1の一時ファイル名</summary>
        private string channel1TempName = "";
        /// <summary>チャンネル2の一時ファイル名</summary>
        private string channel2TempName = "";
        /// <summary>音声の一時ファイル名</summary>
        private string aacTempName = "";
        /// <summary>記録時の音声のミュート状態</summary>
        public bool bMoveSoundMute = true;
        /// <summary>ソフト・ハードバージョン</summary>
        private string fileVersion = "";
        /// <summary>記録モード</summary>
        private CommonConst.RecMode recMode = CommonConst.RecMode.Nomal;

        /// <summary>
        /// 初期化
        /// </summary>
        public VideoInfo()
        {
            // A fresh instance reports a TimeSpan of 1, so the FromFile dispatchers, which flag
            // TimeSpan <= 0, do not flag an untouched instance by that test alone. Every full
            // reader recomputes it from the kept frame timestamps.
            this.timeSpan = 1;

            // 初期値としてダミー画像
            SortedDictionary<int, VideoFrame> frames = new SortedDictionary<int, VideoFrame>();
            // Camera 1 starts with one blank frame at key 0, so GetCameraFrames(1) and the [0]
            // fallbacks in the lookup methods have a frame to return before any file is read.
            // Every full reader overwrites this entry with its own dictionary.
            frames[0] = new VideoFrame();
            this.cameraFrames[1] = frames;
        }

        /// <summary>検知位置</summary>
        public int DetectPosition
        {
            // Reads through to Playback, so after a full reader has run this gives the camera-0
            // key chosen by GetDetectPostion, not the raw position stored in the header.
            get { return this.Playback.DetectPosition; }
        }
        /// <summary>ファイルの先頭日時</summary>
        private DateTime firstTime;
        /// <summary>
        /// Holds the wall-clock time of the earliest frame a reader counted. getVideoData leaves
        /// the thumbnail frame out of this value, and the first getVideoData12 overload leaves out
        /// the first in-window block. The setter is public, so callers can replace it.
        /// </summary>
        public DateTime FirstTime
        {
            get { return firstTime; }
            set { firstTime = value; }
        }
        /// <summary>動態記録装置起動回数</summary>
        private int bootID;
        /// <summary>
        /// Set only by readFile, from the three option-header bytes decoded with
        /// DataUtility.toHexInt; every other reader leaves it 0.
        /// </summary>
        public int BootID
        {
            get { return bootID; }
        }
        /// <summary>ファイルの最終日時</summary>
        private DateTime lastTime;
        /// <summary>
        /// Holds the wall-clock time of the latest counted frame; each full reader copies it to
        /// Playback.EndTime at the end.
        /// </summary>
        public DateTime LastTime
        {
            get { return lastTime; }
            set { lastTime = value; }
        }
        /// <summary>再生時間[ms]</summary>
        private int timeSpan;
        /// <summary>
        /// The difference between the largest and smallest counted TimeStamp. The FromFile
        /// dispatchers treat zero or less as a load failure, which happens for example when no
        /// frame passes the time window.
        /// </summary>
        public int TimeSpan
        {
            get { return timeSpan; }
        }
        /// <summary>1つ前のLSBタイマ時刻からの再生時間[ms]</summary>
        private uint preTimeSpan;
        /// <summary>
        /// TimeStamp of the second-to-last frame in the merged camera list minus the first counted
        /// TimeStamp. Only getVideoData and the loading getVideoData12 overload set it, and only
        /// when at least two frames were kept; otherwise it stays 0.
        /// </summary>
        public uint PreTimeSpan
        {
            get { return preTimeSpan; }
        }
        /// <summary>サムネイル画像</summary>
        private VideoFrame thumbnail;
        /// <summary>
        /// Set by getVideoData, both getVideoData12 overloads and getFirstTime. readFile0401Move
        /// and readFileYohin14Move leave it null. When a full reader sets it, that frame is not
        /// added to any per-camera dictionary.
        /// </summary>
        public VideoFrame Thumbnail
        {
            get { return thumbnail; }
        }
        /// <summary>再生環境情報</summary>
        public PlaybackInfo Playback
        {
            // Each reader replaces this object. readFile, readFile0401Event and readFile0401Move
            // first load it from Playback.inf beside the data file, and header and option fields
            // then overwrite parts of it.
            get { return playback; }
        }
        /// <summary>
        /// readFile0401Move sets the three temp paths only when pictureDataType is All.
        /// readFile0401Event and readDivisionFile0401 set only AacTempName. A path may name a file
        /// that was deleted again because nothing was written to it.
        /// </summary>
        public string Channel1TempName
        {
            get { return channel1TempName; }
        }
        public string Channel2TempName
        {
            get { return channel2TempName; }
        }
        public string AacTempName
        {
            get { return aacTempName; }
        }
        public string FileVersion
        {
            get { return fileVersion; }
        }
        /// <summary>
        /// Set from option 0x01/0x09 in readFile0401Move and in the MP4 header path, or copied from
        /// the cut-video settings. A first data byte of 0x01 gives Separate, and any other value
        /// gives AllInOne.
        /// </summary>
        public TerminalType TerminalType
        {
            get { return terminalType; }
        }
        /// <summary>
        /// True only when readFileYohin14Move found the caller's eight-byte file info at the start
        /// of the MP4 udat box.
        /// </summary>
        public bool IsCutVideo
        {
            get { return isCutVideo; }
        }
        /// <summary>
        /// These four display flags are copied from the cut-video data in readFileYohin14Move and
        /// can be changed by callers afterwards.
        /// </summary>
        public bool IsDatetime
        {
            get { return isDatetime; }
            set { isDatetime = value; }
        }
        public bool IsSpeed
        {
            get { return isSpeed; }
            set { isSpeed = value; }
        }
        public bool IsAcceleration
        {
            get { return isAcceleration; }
            set { isAcceleration = value; }
        }
        public bool IsPoint
        {
            get { return isPoint; }
            set { isPoint = value; }
        }
        /// <summary>
        /// Defaults to Nomal and changes only in readFileYohin14Move, either from option 0x0a/0x03
        /// or from the cut-video settings.
        /// </summary>
        public CommonConst.RecMode RecMode
        {
            get { return recMode; }
        }
        public float RecModeFps
        {
            get {
                // Every case and the fallback return 28, so cameraSortConvertYohin14 always
                // receives 28 frames per second. That gives a fill step of ceil(1000 / 28) =
                // ceil(35.7) = 36 ms.
                switch (this.recMode)
                {
                    case CommonConst.RecMode.HighQuality:
                        return 28F;
                    case CommonConst.RecMode.Nomal:
                        return 28F;
                    case CommonConst.RecMode.LongRec:
                        return 28F;
                }
                return 28F;
            }
        }

        /// <summary>
        /// カメラ番号ごとのフレームリストを取得する
        /// </summary>
        /// <param name="number">カメラ番号</param>
        /// <returns>カメラ番号ごとのフレームリスト</returns>
        public SortedDictionary<int, VideoFrame> GetCameraFrames(int number)
        {
            // Returns the live dictionary for a camera number and never an empty one. An unknown
            // number gets a new entry with a blank frame at key 0, and an empty dictionary gets
            // one frame at key 0 stamped with Playback.DetectTime. Asking for a new number
            // therefore adds a key and raises cameraFrames.Count. Callers that index [0] also rely
            // on the cameraSortConvert builders always inserting key 0 into a non-empty
            // dictionary.
            if (this.cameraFrames.ContainsKey(number))
            {
                if (this.cameraFrames[number].Count == 0)
                {
                    VideoFrame frame = new VideoFrame();
                    frame.Time = this.playback.DetectTime;
                    this.cameraFrames[number].Add(0, frame);
                }
                return this.cameraFrames[number];
            }
            else
            {
                SortedDictionary<int, VideoFrame> frames = new SortedDictionary<int, VideoFrame>();
                frames.Add(0, new VideoFrame());
                this.cameraFrames.Add(number, frames);
                return this.cameraFrames[number];
            }
        }

        /// <summary>
        /// 音声の番号ごとのフレームリストを取得する
        /// </summary>
        /// <param name="number">音声番号</param>
        /// <returns>音声の番号ごとのフレームリスト</returns>
        public SortedDictionary<int, VideoFrame> GetSoundFrames(int number)
        {
            // Same contract as GetCameraFrames(int), applied to soundFrames. It never returns an
            // empty dictionary, and asking for a missing number adds an entry with a blank frame
            // at key 0.
            if (this.soundFrames.ContainsKey(number))
            {
                if (this.soundFrames[number].Count == 0)
                {
                    VideoFrame frame = new VideoFrame();
                    frame.Time = this.playback.DetectTime;
                    this.soundFrames[number].Add(0, frame);
                }
                return this.soundFrames[number];
            }
            else
            {
                SortedDictionary<int, VideoFrame> frames = new SortedDictionary<int, VideoFrame>();
                frames.Add(0, new VideoFrame());
                this.soundFrames.Add(number, frames);
                return this.soundFrames[number];
            }
        }

        /// <summary>時間指定でカメラ番号ごとのフレームリストを取得する</summary>
        /// <param name="camera">カメラ番号</param>
        /// <param name="frame">検知時点からの再生開始時刻[ms]</param>
        /// <param name="playflg">連続再生するかどうか</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        public VideoFrame GetCameraFrames(int camera, int frame, bool playflg)
        {
            // key is an index into the ArrayCamera key list for this camera, not a frame key. -1
            // means no usable index, and that case ends in the key-0 fallback.
            int key = -1;
            // Continuous-play path: picks the latest frame key at or before the requested offset.
            // ArrayCamera must have an entry at this camera's index; the readers create these
            // entries by walking cameraFrames after filling it.
            if (playflg && this.ArrayCamera.Count > camera && this.ArrayCamera.Count != 0)
            {
                ArrayList arrays = new ArrayList();
                arrays = (ArrayList)this.ArrayCamera[camera];
                // ArrayList.BinarySearch returns the index on an exact hit, or the bitwise
                // complement of the index of the first larger key. Example with keys [0, 40, 80]
                // and frame 50: it returns ~2 = -3, and ~(-3) - 1 gives index 1, which is key 40.
                key = arrays.BinarySearch(frame);
                if (key < 0)
                {
                    key = ~key - 1;
                    // Clamps the index to the last key if it would run past the list. A frame
                    // before the first key leaves -1, which falls to the key-0 fallback below.
                    if ((arrays.Count - 1) < key)
                    {
                        key = arrays.Count - 1;
                    }
                }
                // The key is checked against the dictionary before use, because ArrayCamera is
                // built separately and SetDictionary replaces a dictionary without touching it.
                if (key >= 0 && this.GetCameraFrames(camera).ContainsKey((int)arrays[key]))
                {
                    return this.GetCameraFrames(camera)[(int)arrays[key]];
                }
                else
                {
                    return this.GetCameraFrames(camera)[0];
                }
            }
            else if (this.ArrayCamera.Count > camera && this.ArrayCamera.Count != 0)
            {
                ArrayList arrays = new ArrayList();
                arrays = (ArrayList)this.ArrayCamera[camera];
                key = arrays.BinarySearch(frame);
                if (key < 0)
                {
                    // Same floor index as the continuous-play path; the block below compares the
                    // floor key with the next one.
                    key = ~key - 1;

                    // Only runs when a later key exists. Example with keys [0, 40, 80]: frame 70
                    // gives floor 40, and 70 - 40 = 30 exceeds 80 - 70 = 10, so the index moves to
                    // 80. Frame 60 ties at 20 and stays on 40. A frame past the last key takes the
                    // else branch and lands on the last key.
                    if ((arrays.Count - 1) > key)
                    {
                        // A frame before the first key yields floor -1. Then before clamps to 0
                        // and next becomes 0, so both sides read the first key, the index stays -1
                        // and the lookup ends in the key-0 fallback.
                        int before = key < 0 ? 0 : key;
                        int next = key + 1;
                        if ((frame - (int)arrays[before]) > ((int)arrays[next] - frame))
                        {
                            key++;
                        }
                    }
                    else
                    {
                        key = arrays.Count - 1;
                    }
                }
                if (key >= 0 && this.GetCameraFrames(camera).ContainsKey((int)arrays[key]))
                {
                    return this.GetCameraFrames(camera)[(int)arrays[key]];
                }
                else
                {
                    return this.GetCameraFrames(camera)[0];
                }
            }
            else
            {
                // No key list exists for this index, so the sorted keys are scanned linearly for
                // the first key at or above the frame. That key is compared with the previous one,
                // and a tie goes to the earlier key. Example with keys 0, 40, 80 and frame 60: at
                // key 80 both differences are 20, so key 40 is returned.
                if (this.cameraFrames.ContainsKey(camera))
                {
                    int before = 0;
                    foreach (int next in this.GetCameraFrames(camera).Keys)
                    {
                        if (frame <= next)
                        {
                            uint beforeDiff = (uint)(frame - before);
                            uint nextDiff = (uint)(next - frame);

                            if (nextDiff < beforeDiff)
                            {
                                return this.GetCameraFrames(camera)[next];
                            }
                            else
                            {
                                return this.GetCameraFrames(camera)[before];
                            }
                        }
                        before = next;
                    }
                    // The requested offset lies beyond every key, so the last key is returned.
                    return this.GetCameraFrames(camera)[before];
                }
                else
                {
                    // For an unknown camera, a dictionary with a blank frame is registered. The
                    // call still returns a frame, and later calls find the entry.
                    SortedDictionary<int, VideoFrame> frames = new SortedDictionary<int, VideoFrame>();
                    frames.Add(0, new VideoFrame());
                    this.cameraFrames.Add(camera, frames);
                    return this.cameraFrames[camera][0];
                }
            }
        }

        /// <summary>時間指定で音声の番号ごとのフレームリストを取得する</summary>
        /// <param name="frame">検知時点からの再生開始時刻[ms]</param>
        /// <param name="playflg">連続再生するかどうか</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        public VideoFrame GetSoundFrames(int frame, bool playflg)
        {
            // Sound counterpart of the time-based camera lookup, always using index 0:
            // ArraySound[0] holds the sorted keys of soundFrames[0]. The three branches follow the
            // same floor, nearest-neighbour and linear-scan rules as the camera version, and all
            // fall back to key 0.
            int key = -1;
            // Continuous play takes the latest key at or before the offset. A request before the
            // first key returns key 0.
            if (playflg && this.ArraySound.Count != 0)
            {
                ArrayList arrays = new ArrayList();
                arrays = (ArrayList)this.ArraySound[0];
                key = arrays.BinarySearch(frame);
                if (key < 0)
                {
                    key = ~key - 1;
                    if ((arrays.Count - 1) < key)
                    {
                        key = arrays.Count - 1;
                    }
                }
                if (key >= 0 && this.GetSoundFrames(0).ContainsKey((int)arrays[key]))
                {
                    return this.GetSoundFrames(0)[(int)arrays[key]];
                }
                else
                {
                    return this.GetSoundFrames(0)[0];
                }
            }
            else if (this.ArraySound.Count != 0)
            {
                ArrayList arrays = new ArrayList();
                arrays = (ArrayList)this.ArraySound[0];
                key = arrays.BinarySearch(frame);
                if (key < 0)
                {
                    key = ~key - 1;

                    if ((arrays.Count - 1) > key)
                    {
                        int before = key < 0 ? 0 : key;
                        int next = key + 1;
                        if ((frame - (int)arrays[before]) > ((int)arrays[next] - frame))
                        {
                            key++;
                        }
                    }
                    else
                    {
                        key = arrays.Count - 1;
                    }
                }
                if (key >= 0 && this.GetSoundFrames(0).ContainsKey((int)arrays[key]))
                {
                    return this.GetSoundFrames(0)[(int)arrays[key]];
                }
                else
                {
                    return this.GetSoundFrames(0)[0];
                }
            }
            else
            {
                // Without key lists, soundFrames[0] is scanned linearly for the nearest key; past
                // the end, the last key is returned.
                if (this.soundFrames.ContainsKey(0))
                {
                    int before = 0;
                    foreach (int next in this.GetSoundFrames(0).Keys)
                    {
                        if (frame <= next)
                        {
                            uint beforeDiff = (uint)(frame - before);
                            uint nextDiff = (uint)(next - frame);

                            if (nextDiff < beforeDiff)
                            {
                                return this.GetSoundFrames(0)[next];
                            }
                            else
                            {
                                return this.GetSoundFrames(0)[before];
                            }
                        }
                        before = next;
                    }
                    return this.GetSoundFrames(0)[before];
                }
                else
                {
                    // Creates sound entry 0 with a blank frame when none exists, so a frame is
                    // always returned.
                    SortedDictionary<int, VideoFrame> frames = new SortedDictionary<int, VideoFrame>();
                    frames.Add(0, new VideoFrame());
                    this.soundFrames.Add(0, frames);
                    return this.soundFrames[0][0];
                }
            }
        }

        /// <summary>
        /// ｉインスペクターキット動画(1.0~2.0)を読み込む
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="ver">バージョン情報</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        public static VideoInfo FromFile(string path, VersionInfo ver)
        {
            // Passes no error list, so failures show only as a blank or partly filled instance.
            return FromFile(path, ver, null);
        }

        /// <summary>
        /// 数字の文字を数値に変換する
        /// </summary>
        /// <param name="c">文字</param>
        /// <returns>数値</returns>
        /// <exception cref="FormatException"></exception>
        public static int CheckDigit(char c)
        {
            // Accepts only ASCII '0' to '9', so '7' gives 7. Hex digits A–F coming from
            // non-decimal bytes make ConvertLongitude and ConvertLatitude throw here.
            if ('0' <= c && c <= '9')
            {
                return c - '0';
            }
            else
            {
                throw new FormatException("数値に変換できません。");
            }
        }

        /// <summary>
        /// ｉインスペクターキット動画(1.0~2.0)を読み込む
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="ver">バージョン情報</param>
        /// <param name="errors">エラーメッセージ出力先</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        public static VideoInfo FromFile(string path, VersionInfo ver, List<string> errors)
        {
            // Default window: new DateTime() is DateTime.MinValue, and the right bound sits just
            // below DateTime.MaxValue, so frames at any practical time pass the left/right filter.
            DateTime left = new DateTime();
            DateTime right = new DateTime(9999, 12, 31, 23, 59, 59);
            return VideoInfo.FromFile(path, ver, errors, left, right, PictureDataType.All);
        }

        /// <summary>
        /// ｉインスペクターキット動画(1.0~2.0)を読み込む
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="ver">バージョン情報</param>
        /// <param name="errors">エラーメッセージ出力先</param>
        /// <param name="left">時間の大きい方ベースの日時</param>
        /// <param name="right">時間の小さい方ベースの日時</param>
        /// <param name="pictureDataType">再生環境</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        public static VideoInfo FromFile(string path, VersionInfo ver, List<string> errors, DateTime left, DateTime right, PictureDataType pictureDataType)
        {
            // Passes no FullTimeDataInfo, so car and driver codes come from the file's own options
            // whenever Playback.inf leaves them null.
            return FromFile(path, ver, errors, left, right, pictureDataType, null);
        }

        /// <summary>
        /// ｉインスペクターキット動画(1.0~2.0)を読み込む
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="ver">バージョン情報</param>
        /// <param name="errors">エラーメッセージ出力先</param>
        /// <param name="left">時間の大きい方ベースの日時</param>
        /// <param name="right">時間の小さい方ベースの日時</param>
        /// <param name="pictureDataType">再生環境</param>
        /// <param name="fullTimeDataInfo">常時記録情報</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        public static VideoInfo FromFile(string path, VersionInfo ver, List<string> errors, DateTime left, DateTime right, PictureDataType pictureDataType, FullTimeDataInfo fullTimeDataInfo)
        {
            // The blank constructor instance is returned when the file is missing or the reader
            // throws. Callers therefore always get a non-null VideoInfo, with camera 1 holding a
            // blank frame.
            VideoInfo instance = new VideoInfo();

            if (File.Exists(path))
            {
                bool isError = false;
                try
                {
                    // Only the older readFile layout is used here; the overload that takes a
                    // RecType chooses among the newer readers.
                    instance = readFile(path, ver, left, right, pictureDataType, fullTimeDataInfo, ref isError);
                    // A TimeSpan of zero or less means no usable frame range was found, and it is
                    // reported the same way as a parse failure.
                    if (instance.TimeSpan <= 0)
                    {
                        isError = true;
                    }
                }
                catch (Exception)
                {
                    isError = true;
                }

                // The reader's own isError, set on recoverable record or option faults, also
                // produces the message, even though a partly filled instance is still returned.
                if (isError && errors != null)
                {
                    errors.Add("正常な画像詳細情報ではありません。");
                }
            }
            else if (errors != null)
            {
                // Missing file: the message is added and the blank instance is returned.
                errors.Add("画像データがありません。");
            }

            return instance;
        }

        /// <summary>
        /// 04.01以降版動画を読み込む
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="ver">バージョン情報</param>
        /// <param name="errors">エラーメッセージ出力先</param>
        /// <param name="left">時間の大きい方ベースの日時</param>
        /// <param name="right">時間の小さい方ベースの日時</param>
        /// <param name="pictureDataType">再生環境</param>
        /// <param name="fullTimeDataInfo">常時記録情報</param>
        /// <param name="recType">記録方法</param>
        /// <param name="fileInfoData">再生ファイル情報</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        public static VideoInfo FromFile(string path, VersionInfo ver, List<string> errors, DateTime left, DateTime right, PictureDataType pictureDataType, FullTimeDataInfo fullTimeDataInfo, RecType recType, byte[] fileInfoData)
        {
            // Dispatcher for the newer formats. recType chooses the reader; for Yohin14Rec the
            // file extension also matters, because that type covers both MP4 files and the 0401
            // block layout.
            VideoInfo instance = new VideoInfo();

            if (File.Exists(path))
            {
                bool isError = false;
                try
                {
                    if (recType == RecType.EventRec)
                    {
                        instance = readFile0401Event(path, ver, left, right, pictureDataType, fullTimeDataInfo, ref isError);
                    }
                    else if (recType == RecType.MovieRec)
                    {
                        instance = readFile0401Move(path, ver, left, right, pictureDataType, fullTimeDataInfo, ref isError);
                    }
                    else if (recType == RecType.Yohin14Rec)
                    {
                        // The extension is upper-cased, so .mp4 and .MP4 both go to the MP4
                        // reader. Any other extension under Yohin14Rec is parsed as a 0401 movie
                        // file.
                        string fileExtention = Path.GetExtension(path).ToUpper();
                        if (fileExtention == ".MP4")
                            instance = readFileYohin14Move(path, ver, left, right, pictureDataType, fullTimeDataInfo, ref isError, fileInfoData);
                        else
                            instance = readFile0401Move(path, ver, left, right, pictureDataType, fullTimeDataInfo, ref isError);
                    }
                    else
                    {
                        // Any other recType falls back to the older layout read by readFile.
                        instance = readFile(path, ver, left, right, pictureDataType, fullTimeDataInfo, ref isError);
                    }

                    // The same TimeSpan test as the older overload: an empty or zero-length range
                    // is reported as an error.
                    if (instance.TimeSpan <= 0)
                    {
                        isError = true;
                    }
                }
                catch (Exception)
                {
                    isError = true;
                }

                if (isError && errors != null)
                {
                    errors.Add("正常な画像詳細情報ではありません。");
                }
            }
            else if (errors != null)
            {
                errors.Add("画像データがありません。");
            }

            return instance;
        }


        /// <summary>
        /// ｉインスペクターキット動画(1.0〜2.0)を読み込む
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="ver">バージョン情報</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        private static VideoInfo readFile(
            string filePath,
            VersionInfo ver,
            DateTime left,
            DateTime right,
            PictureDataType pictureDataType,
            FullTimeDataInfo fullTimeDataInfo,
            ref bool isError)
        {
            // Layout read here: a 32-byte header, then a 16-byte option header whose first byte
            // counts the 8-byte option entries that follow, then the frame records handed to
            // getVideoData. The local timestamp is a running file offset, not a time.
            VideoInfo instance = new VideoInfo();
            // Swaps the file name in the path for Playback.inf, so playback settings are loaded
            // from the same folder as the data file.
            string playbackPath = filePath.Replace(Path.GetFileName(filePath), "Playback.inf");
            instance.playback = new PlaybackInfo();
            // Load runs before header parsing. Header and option values therefore override
            // Playback.inf, and the null checks on the car and driver codes below see what Load
            // produced.
            instance.playback.Load(playbackPath);
            byte[] data = null;
            long fileSize = 0;
            uint bufferSize = 0;
            uint size = 0;
            uint timestamp = 0;
            uint index = 0;
            // The stream and reader stay open through getVideoData, which seeks on br.BaseStream
            // for every record.
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                fileSize = stream.Length;
                using (BinaryReader br = new BinaryReader(stream, Encoding.ASCII))
                {
                    // ヘッダー情報の処理
                    bufferSize = 32;
                    // Offsets in the 32-byte header: detection type at 0, BCD date-time at 2 (6
                    // bytes), detection position at 8, state at 27, switch at 28, and a two-byte
                    // record size ending at 31. The other fields are skipped by advancing both
                    // counters, which leaves timestamp at 32.
                    data = new byte[bufferSize];
                    br.Read(data, 0, data.Length);

                    // 検知の種類
                    index = 0;
                    size = 1;
                    try
                    {
                        // An unreadable byte leaves DetectType at 0, and GetDetectType then maps
                        // 0.
                        instance.DetectType = DataUtility.toByteBCD1(data, index);
                    }
                    catch
                    {
                    }
                    // The file byte is mapped to a DetectionType; Movie makes GetDetectPostion
                    // always return key 0 later.
                    instance.Playback.DetectionType = instance.GetDetectType(instance.DetectType);
                    timestamp += size;
                    index += size;
                    size = 1;
                    timestamp += size;
                    index += size;
                    // 検知日時
                    size = 6;
                    try
                    {
                        // If the date fails to parse, DetectTime keeps the value loaded from
                        // Playback.inf until getVideoData replaces it with the snapped frame's
                        // time.
                        instance.Playback.DetectTime = DataUtility.toDateTimeBCD(data, index);
                    }
                    catch { }
                    timestamp += size;
                    index += size;
                    // 検知位置[ms]
                    size = 4;
                    // Raw position in the same units as frame TimeStamp. GetDetectPostion later
                    // subtracts the first counted TimeStamp and snaps the result to a camera-0
                    // key.
                    instance.Playback.DetectPosition = (int)DataUtility.toUInt32(data, index);
                    timestamp += size;
                    index += size;
                    // 状態
                    size = 2;
                    timestamp += size;
                    index += size;
                    // スイッチ
                    size = 2;
                    timestamp += size;
                    index += size;
                    // LEDフォーマット
                    size = 2;
                    timestamp += size;
                    index += size;
                    // 最終記録位置
                    size = 4;
                    timestamp += size;
                    index += size;
                    // カメラ切り替え位置
                    size = 4;
                    timestamp += size;
                    index += size;
                    // 10ms 
                    size = 1;
                    timestamp += size;
                    index += size;

                    // 状態
                    size = 1;
                    // State and switch are single bytes at header offsets 27 and 28.
                    instance.State = DataUtility.toByte(data, index);
                    timestamp += size;
                    index += size;
                    // スイッチ
                    size = 1;
                    instance.Sw = DataUtility.toByte(data, index);
                    timestamp += size;
                    index += size;

                    // 予約
                    size = 1;
                    timestamp += size;
                    index += size;

                    // レコードサイズ
                    size = 2;
                    timestamp += size;
                    index += size;

                    // オプションブロック情報の処理
                    bufferSize = 16;
                    data = new byte[bufferSize];
                    // timestamp is 32 here, so the option header is read right after the main
                    // header.
                    br.BaseStream.Seek(timestamp, SeekOrigin.Begin);
                    br.Read(data, 0, data.Length);

                    // オプションブロック数
                    index = 0;
                    byte optionNumber = 0;
                    size = 1;
                    // Option header: entry count at offset 32, six reserved bytes, three bytes at
                    // 39 to 41 for BootID, and six more reserved bytes. Entries therefore begin at
                    // offset 48.
                    optionNumber = DataUtility.toByte(data, index);
                    timestamp += size;
                    index += size;
                    // 予約
                    size = 6;
                    timestamp += size;
                    index += size;
                    // 起動回数
                    size = 3;
                    Byte[] bootIDByte = new Byte[size];
                    Array.Copy(data, index, bootIDByte, 0, size);
                    // The three boot-count bytes are converted through DataUtility.toHexInt into
                    // BootID.
                    instance.bootID = DataUtility.toHexInt(bootIDByte);
                    timestamp += size;
                    index += size;
                    // 予約
                    size = 6;
                    timestamp += size;
                    index += size;

                    // Each option entry is 8 bytes: option ID, parameter ID, 5 data bytes and a
                    // spare byte. After n entries the offset is 48 + 8n, where getVideoData
                    // starts; with 3 entries that is 72.
                    for (byte i = 0; i < optionNumber; i++)
                    {
                        // オプションブロック個別情報
                        bufferSize = 8;
                        data = new byte[bufferSize];
                        br.BaseStream.Seek(timestamp, SeekOrigin.Begin);
                        br.Read(data, 0, data.Length);
                        index = 0;
                        // NEXTADDRS用インデックス
                        uint nextAddrsIndex = timestamp;
                        try
                        {
                            // オプションIDBCD
                            size = 1;
                            byte parameterIDBCD = DataUtility.toByteBCD1(data, index);
                            timestamp += size;
                            index += size;
                            // パラメータIDBCD
                            size = 1;
                            byte telegraphIDBCD = DataUtility.toByteBCD1(data, index);
                            timestamp += size;
                            index += size;
                            // パラメータデータ
                            size = 5;
                            byte[] bytes = DataUtility.toBytes(data, index, size);
                            timestamp += size;
                            index += size;
                            // 予備
                            size = 1;
                            timestamp += size;
                            index += size;

                            // A car code is taken only if Playback.inf left it null. A
                            // FullTimeDataInfo value wins over the file's value, and the decoded
                            // number is zero-padded to eight characters, so 1234 becomes 00001234.
                            if (parameterIDBCD == 0x01 && telegraphIDBCD == 0x03 && instance.Playback.UserCarCode == null)
                            {
                                if (fullTimeDataInfo != null && fullTimeDataInfo.UserCarCode != null)
                                {
                                    instance.Playback.UserCarCode = fullTimeDataInfo.UserCarCode;
                                }
                                else
                                {
                                    instance.Playback.UserCarCode = Convert.ToString(DataUtility.toUInt32BCD4(bytes, 0)).PadLeft(8, '0');
                                }
                            }
                            else if (parameterIDBCD == 0x01 && telegraphIDBCD == 0x04 && instance.Playback.UserDriverCode == null)
                            {
                                if (fullTimeDataInfo != null && fullTimeDataInfo.UserDriverCode != null)
                                {
                                    instance.Playback.UserDriverCode = fullTimeDataInfo.UserDriverCode;
                                }
                                else
                                {
                                    // A driver code is written only when none of the first four
                                    // data bytes is 0xFF; otherwise UserDriverCode stays null.
                                    if (bytes[0] != 0xFF && bytes[1] != 0xFF && bytes[2] != 0xFF && bytes[3] != 0xFF)
                                    {
                                        instance.Playback.UserDriverCode = Convert.ToString(DataUtility.toUInt32BCD4(bytes, 0)).PadLeft(8, '0');
                                    }
                                }
                            }
                            else if (parameterIDBCD == 0x04 && telegraphIDBCD == 0x06)
                            {
                                // The remaining recognised options are stored as hex strings of
                                // the first one or two data bytes, copied to Playback without
                                // interpretation here.
                                instance.Playback.D2US = DataUtility.toHexString(bytes, 0, 1);
                            }
                            else if (parameterIDBCD == 0x08 && telegraphIDBCD == 0x01)
                            {
                                instance.Playback.GValue = DataUtility.toHexString(bytes, 0, 2);
                            }
                            else if (parameterIDBCD == 0x09 && telegraphIDBCD == 0x01)
                            {
                                instance.Playback.EventFPS = DataUtility.toHexString(bytes, 0, 1);
                            }
                            else if (parameterIDBCD == 0x0A && telegraphIDBCD == 0x03)
                            {
                                instance.Playback.MovieFPS = DataUtility.toHexString(bytes, 0, 1);
                            }
                        }
                        catch
                        {
                            isError = true;
                            // After a failed entry the offset jumps to the next 8-byte entry, so
                            // parsing stays in step with the layout.
                            timestamp = nextAddrsIndex + bufferSize;
                        }
                    }
                    // 映像データ情報の処理
                    instance = getVideoData(br, fileSize, timestamp, ver, instance, left, right, pictureDataType, ref isError);
                }
            }
            return instance;
        }

        /// <summary>
        /// 映像データ情報を読み込む
        /// </summary>
        /// <param name="br">読み込み元</param>
        /// <param name="fileSize">ファイルサイズ</param>
        /// <param name="_addrs">映像データの開始位置</param>
        /// <param name="ver">バージョン情報</param>
        /// <param name="info">ビデオ 情報 クラスのインスタンス</param>
        /// <param name="left">時間の大きい方ベースの日時</param>
        /// <param name="right">時間の小さい方ベースの日時</param>
        /// <param name="pictureDataType">再生環境</param>
        /// <param name="isError">エラー有無</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        private static VideoInfo getVideoData(
            BinaryReader br,
            long fileSize,
            uint _addrs,
            VersionInfo ver,
            VideoInfo info,
            DateTime left,
            DateTime right,
            PictureDataType pictureDataType,
            ref bool isError
            )
        {
            // Walks records from _addrs to the end of the file. Each record is a 32-byte record
            // header, a 32-byte message block and a payload whose size is given in the first four
            // bytes, so the next record starts 64 + size bytes later. Frames are split by camera
            // number, and a merged list feeds key 0.
            ArrayList cao1ArrayList = new ArrayList();
            ArrayList cao2ArrayList = new ArrayList();
            ArrayList camera3ArrayList = new ArrayList();
            ArrayList cameraAllArrayList = new ArrayList();
            // firstTime and lastTime are raw TimeStamp bounds. 0 marks firstTime as unset, so a
            // counted frame with TimeStamp 0 does not fix the minimum, and the next frame's value
            // is taken instead.
            uint firstTime = 0;
            uint lastTime = 0;
            int size = 0;
            while (_addrs < fileSize)
            {
                // Start of this record, kept as the base of the resync scan in the catch.
                uint tempAddrs = _addrs;
                uint index = 0;
                uint ds = 0;
                Boolean errorflg = false;
                try
                {
                    VideoFrame frame = new VideoFrame();

                    byte[] ridBuff = new byte[32];
                    // Each record header is read at its absolute offset, so an earlier short read
                    // cannot shift the parsing.
                    br.BaseStream.Seek(_addrs, SeekOrigin.Begin);
                    br.Read(ridBuff, 0, ridBuff.Length);
                    index = 0;

                    // レコードサイズ
                    ds = 4;
                    // Payload size. The record header holds TimeStamp at 4, a keyword at 8 and the
                    // ID at 12.
                    size = (int)DataUtility.toUInt32(ridBuff, index);
                    _addrs += ds;
                    index += ds;

                    // タイムスタンプ
                    ds = 4;
                    // Raw TimeStamp. Dictionary keys are later this value minus the smallest
                    // counted TimeStamp.
                    frame.TimeStamp = DataUtility.toUInt32(ridBuff, index);
                    _addrs += ds;
                    index += ds;
                    // キーワード
                    ds = 4;
                    _addrs += ds;
                    index += ds;
                    // 番号
                    ds = 1;
                    // Record ID. Only 0x55 records reach the image and frame lists below.
                    frame.ID = DataUtility.toByte(ridBuff, index);
                    _addrs += ds;
                    index += ds;
                    // 予備
                    ds = 19;
                    _addrs += ds;
                    index += ds;

                    // メッセージブロック
                    ridBuff = new byte[32];
                    // Message block at record offset 32: camera at 0, BCD date-time at 4, GX and
                    // GY at 10 and 12, speed at 14, longitude and latitude digits at 16 and 20,
                    // violation type at 24, status 27, switch 28, power flags 29.
                    br.BaseStream.Seek(_addrs, SeekOrigin.Begin);
                    br.Read(ridBuff, 0, ridBuff.Length);
                    index = 0;

                    // カメラ番号
                    ds = 1;
                    frame.Camera = DataUtility.toByte(ridBuff, index);
                    _addrs += ds;
                    index += ds;

                    //予備
                    ds = 2;
                    _addrs += ds;
                    index += ds;

                    // シリアルBCD
                    ds = 1;
                    _addrs += ds;
                    index += ds;

                    // 日時
                    ds = 6;
                    frame.Time = DataUtility.toDateTimeBCD(ridBuff, index);
                    _addrs += ds;
                    index += ds;

                    // GX値
                    ds = 2;
                    try
                    {
                        // A GX or GY value that will not convert marks the file as faulty but
                        // keeps the frame, with the field left at its default.
                        frame.GX = ver.BinaryToGValue(DataUtility.toShortGValueBCD(ridBuff, index));
                    }
                    catch
                    {
                        isError = true;
                    }
                    _addrs += ds;
                    index += ds;

                    // GY値
                    ds = 2;
                    try
                    {
                        frame.GY = ver.BinaryToGValue(DataUtility.toShortGValueBCD(ridBuff, index));
                    }
                    catch
                    {
                        isError = true;
                    }
                    _addrs += ds;
                    index += ds;

                    // 速度
                    ds = 2;
                    frame.Speed = (short)DataUtility.toUShortBCD2(ridBuff, index);
                    _addrs += ds;
                    index += ds;

                    // 経度
                    ds = 4;
                    // The four bytes become a number padded to eight digits, such as 13930123,
                    // which ConvertLongitude folds into 502,212,300. A non-digit character throws
                    // and sends the record to the resync catch.
                    frame.Longitude = info.ConvertLongitude(Convert.ToString(DataUtility.toUInt32BCD4(ridBuff, index)).PadLeft(8, '0'));
                    _addrs += ds;
                    index += ds;

                    // 緯度
                    ds = 4;
                    frame.Latitude = info.ConvertLatitude(Convert.ToString(DataUtility.toUInt32BCD4(ridBuff, index)).PadLeft(8, '0'));
                    if (frame.Longitude == 0 && frame.Latitude == 0)
                    {
                        frame.Longitude = 0;
                        frame.Latitude = 0;
                    }
                    _addrs += ds;
                    index += ds;

                    // 検知種類
                    ds = 1;
                    // The detection-kind byte is mapped to a ViolationType; unmapped values give
                    // ViolationType.All.
                    frame.Ex.ViolationType = info.GetViolationType(DataUtility.toByteBCD1(ridBuff, index));
                    _addrs += ds;
                    index += ds;

                    // サブ情報
                    ds = 1;
                    _addrs += ds;
                    index += ds;

                    // 予備
                    ds = 1;
                    _addrs += ds;
                    index += ds;

                    // 状態
                    ds = 1;
                    frame.Status = DataUtility.toByte(ridBuff, index);
                    _addrs += ds;
                    index += ds;

                    // スイッチ
                    ds = 1;
                    frame.Switch = DataUtility.toByte(ridBuff, index);
                    _addrs += ds;
                    index += ds;

                    // 電源状態
                    ds = 1;
                    int power = DataUtility.toByte(ridBuff, index);
                    _addrs += ds;
                    index += ds;
                    // Power byte bits: 0x04 sets GPS, 0x02 sets GPS2, and 0x01 sets the frame's
                    // PowerDown. Bit 0x01 on any parsed record, counted or not, also sets the
                    // file-level PowerDown.
                    frame.GPS = ((power & 0x04) == 0) ? false : true;
                    frame.GPS2 = ((power & 0x02) == 0) ? false : true;

                    if (!info.PowerDown && (power & 0x01) != 0)
                    {
                        info.PowerDown = true;
                    }
                    frame.PowerDown = ((power & 0x01) == 0) ? false : true;

                    // 予備
                    ds = 2;
                    _addrs += ds;
                    index += ds;

                    // Only 0x55 records inside the left/right window are kept. Other records are
                    // still parsed, so the offset advances past them.
                    if (
                        frame.Time >= left &&
                        frame.Time <= right &&
                        frame.ID == 0x55)
                    {
                        // Classify mode skips reading payloads, so its frames carry metadata only
                        // and ImageData stays unset.
                        if (pictureDataType != PictureDataType.Classify)
                        {
                            // 画像データ
                            byte[] bits = new byte[size];
                            br.BaseStream.Seek(_addrs, SeekOrigin.Begin);
                            br.Read(bits, 0, bits.Length);
                            // The first 16 payload bytes are overwritten with JpegHeader; the
                            // payload length is unchanged.
                            Array.Copy(info.JpegHeader, 0, bits, 0, info.JpegHeader.Length);
                            frame.ImageData = bits;
                        }
                        // The first kept frame becomes the thumbnail. It is left out of the time
                        // bounds and the camera lists, so TimeSpan and the dictionaries start from
                        // the second kept frame.
                        if (info.thumbnail == null)
                        {
                            info.thumbnail = frame;
                        }
                        else
                        {
                            if (firstTime == 0)
                            {
                                firstTime = frame.TimeStamp;
                                info.firstTime = frame.Time;
                            }
                            else
                            {
                                firstTime = Math.Min(firstTime, Math.Max(frame.TimeStamp, 0u));
                                if (info.firstTime > frame.Time)
                                {
                                    info.firstTime = frame.Time;
                                }
                            }
                            // lastTime only grows, so frames can arrive in any order.
                            lastTime = Math.Max(lastTime, frame.TimeStamp);
                            if (info.lastTime < frame.Time)
                            {
                                info.lastTime = frame.Time;
                            }

                            // Camera numbers other than 1, 2 and 3 are filed under camera 1. Every
                            // kept frame also goes to the merged list used for key 0.
                            switch (frame.Camera)
                            {
                                case 1:
                                    cao1ArrayList.Add(frame);
                                    break;
                                case 2:
                                    cao2ArrayList.Add(frame);
                                    break;
                                case 3:
                                    camera3ArrayList.Add(frame);
                                    break;
                                default:
                                    cao1ArrayList.Add(frame);
                                    break;
                            }
                            // The merged list is what GetDetectPostion searches after keying.
                            cameraAllArrayList.Add(frame);
                        }
                    }
                }
                catch
                {
                    // Recovery: scans forward from 80 bytes after the failed record start for
                    // CommonConst.IMAGE_DATA_IDENTIFIER and resumes 66 bytes before the match.
                    // That point is always past the failed record, so the loop makes progress.
                    // With no match the scan runs off the buffer, Array.Copy throws, and the inner
                    // catch ends the loop by jumping to the file end.
                    errorflg = true;
                    isError = true;
                    try
                    {
                        byte[] toolongbyte = new byte[fileSize - tempAddrs];
                        br.BaseStream.Seek(tempAddrs + 80, SeekOrigin.Begin);
                        br.Read(toolongbyte, 0, toolongbyte.Length);

                        for (uint tooindex = 0; tooindex < toolongbyte.Length; tooindex++)
                        {
                            byte[] identCode = new byte[CommonConst.IMAGE_DATA_IDENTIFIER.Length];
                            Array.Copy(toolongbyte, tooindex, identCode, 0, identCode.Length);
                            if (DataUtility.ArrayEquals(identCode, CommonConst.IMAGE_DATA_IDENTIFIER))
                            {
                                _addrs = tempAddrs + 80 + tooindex - 66;
                                break;
                            }
                        }
                    }
                    catch
                    {
                        _addrs = (uint)fileSize;
                    }
                }

                // After a good record, _addrs already points past the 64 header bytes, so adding
                // the payload size lands on the next record. After recovery it has already been
                // set by the scan.
                if (!errorflg)
                {
                    ds = (uint)size;
                    _addrs += ds;
                }
            }
            // The camera count follows the highest camera group with kept frames: any camera-3
            // frame gives 3, even if camera 2 had none.
            if (camera3ArrayList.Count > 0)
            {
                info.Cameras = 3;
            }
            else if (cao2ArrayList.Count > 0)
            {
                info.Cameras = 2;
            }
            else
            {
                info.Cameras = 1;
            }

            // ソートを行なうために入れ物を作る
            IComparer sort = new VideoFrameSort();
            // Lists are ordered with VideoFrameSort before keying, because cameraSortConvert keeps
            // the first frame it sees for each key and also stores the first frame at key 0.
            cao1ArrayList.Sort(sort);
            cao2ArrayList.Sort(sort);
            camera3ArrayList.Sort(sort);
            cameraAllArrayList.Sort(sort);
            // Camera 1 overwrites the constructor's blank entry. Cameras 2 and 3 are added only if
            // they have frames, and key 0 always receives the merged list.
            info.cameraFrames[1] = info.cameraSortConvert(cao1ArrayList, firstTime);
            if (cao2ArrayList.Count != 0)
            {
                info.cameraFrames.Add(2, info.cameraSortConvert(cao2ArrayList, firstTime));
            }
            if (camera3ArrayList.Count != 0)
            {
                info.cameraFrames.Add(3, info.cameraSortConvert(camera3ArrayList, firstTime));
            }

            // Key 0 merges all cameras and is the dictionary that GetDetectPostion searches and
            // marks.
            info.cameraFrames.Add(0, info.cameraSortConvert(cameraAllArrayList, firstTime));

            // ArrayCamera is positional: entry i holds the ascending keys of camera i, which is
            // what the time-based lookup indexes by camera number. GetCameraFrames is used here,
            // so a gap such as cameras 0, 1 and 3 adds a blank camera-2 entry and raises Count
            // during the loop, and camera 3 is still listed.
            for (int i = 0; i < info.cameraFrames.Count; i++)
            {
                ArrayList arrayList = new ArrayList();

                foreach (int index in info.GetCameraFrames(i).Keys)
                {
                    arrayList.Add(index);
                }
                info.ArrayCamera.Add(arrayList);
            }
            // Example: counted TimeStamps from 1000 to 6040 give a TimeSpan of 5040.
            info.timeSpan = (int)(lastTime - firstTime);
            size = cameraAllArrayList.Count;
            if (size >= 2)
            {
                // Taken from the sorted merged list, so this is the second-last frame's offset
                // from the first.
                info.preTimeSpan = ((VideoFrame)cameraAllArrayList[size - 2]).TimeStamp - firstTime;
            }

            // Snapping must run after key 0 exists, because GetDetectPostion searches the camera-0
            // keys and marks the chosen frame GDetected. DetectTime then comes from that frame.
            info.Playback.DetectPosition = info.GetDetectPostion(info, firstTime, lastTime);
            info.Playback.DetectTime = info.GetCameraFrames(0)[info.Playback.DetectPosition].Time;
            // RecordTime and EndTime take the wall-clock bounds of the counted frames, without the
            // thumbnail.
            info.Playback.RecordTime = info.FirstTime;
            info.Playback.EndTime = info.LastTime;
            return info;
        }

        /// <summary>
        /// 240WX・V動画を読み込む
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="ver">バージョン情報</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        private static VideoInfo readFile0401Event(
            string filePath,
            VersionInfo ver,
            DateTime left,
            DateTime right,
            PictureDataType pictureDataType,
            FullTimeDataInfo fullTimeDataInfo,
            ref bool isError)
        {
            // Reads the 8192-byte header of the 0401 event layout and then hands the block area
            // after it to getVideoData12. The four bytes at header offset 44 are passed on as the
            // keyword that every block must carry twice.
            VideoInfo instance = new VideoInfo();
            string playbackPath = filePath.Replace(Path.GetFileName(filePath), "Playback.inf");
            instance.playback = new PlaybackInfo();
            instance.playback.Load(playbackPath);
            long fileSize = 0;
            uint size = 0;
            uint index = 0;

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                fileSize = stream.Length;
                using (BinaryReader br = new BinaryReader(stream, Encoding.ASCII))
                {

                    // ヘッダー情報の処理
                    byte[] data = new byte[8192];
                    // Header offsets: detection type at 0, 4-byte date-time at 2, state at 29,
                    // switch at 30, detection position at 40, block keyword at 44, option count at
                    // 64, and 8-byte option entries from 80.
                    br.Read(data, 0, data.Length);

                    // 検知の種類
                    size = 1;
                    try
                    {
                        instance.DetectType = DataUtility.toByteBCD1(data, index);
                    }
                    catch
                    {
                    }
                    instance.Playback.DetectionType = instance.GetDetectType(instance.DetectType);
                    index += size;

                    // 予約
                    size = 1;
                    index += size;

                    // 検知日時
                    size = 4;
                    byte[] detectTime = new byte[size];
                    Array.Copy(data, index, detectTime, 0, size);
                    try
                    {
                        // A date that fails to parse leaves the Playback.inf value until
                        // getVideoData12 replaces it.
                        instance.Playback.DetectTime = DataUtility.toDateTime(detectTime, 0);
                    }
                    catch { }
                    index += size;

                    // 予約
                    size = 3;
                    index += size;

                    // 予約
                    size = 3;
                    index += size;

                    // 予約
                    size = 2;
                    index += size;

                    // 予約
                    size = 2;
                    index += size;

                    // 状態
                    size = 2;
                    index += size;

                    // スイッチ
                    size = 2;
                    index += size;

                    // 最終記録位置
                    size = 2;
                    index += size;

                    // 予約
                    size = 6;
                    index += size;

                    // ソフト・ハードバージョン
                    size = 1;
                    index += size;

                    // 1状態
                    size = 1;
                    byte[] state = new byte[size];
                    Array.Copy(data, index, state, 0, size);
                    // State and switch are copied as raw bytes from offsets 29 and 30.
                    instance.State = state[0];
                    index += size;

                    // 1スイッチ
                    size = 1;
                    byte[] sw = new byte[size];
                    Array.Copy(data, index, sw, 0, size);
                    instance.Sw = sw[0];
                    index += size;

                    // 予約
                    size = 1;
                    index += size;

                    // データの記録数
                    size = 8;
                    index += size;

                    // 検知位置[ms]
                    size = 4;
                    byte[] position = new byte[size];
                    Array.Copy(data, index, position, 0, size);
                    // Raw position in TimeStamp units, snapped to a camera-0 key at the end of
                    // getVideoData12.
                    instance.Playback.DetectPosition = (int)DataUtility.toUInt32(position, 0);
                    index += size;

                    // GスタートのあるLSBタイマ
                    size = 4;
                    byte[] gStartLsb = new byte[size];
                    Array.Copy(data, index, gStartLsb, 0, size);
                    index += size;

                    // 予約
                    size = 16;
                    index += size;

                    // オプションブロック数
                    size = 1;
                    // The count byte at offset 64 bounds the loop; each entry is read by absolute
                    // offset.
                    byte optionNumber = DataUtility.toByte(data, index);
                    index += size;

                    // 予約
                    size = 15;
                    index += size;

                    // Entries are read at absolute offset 80 + 8i, so one bad entry only flags an
                    // error and does not shift the others. Example: the third entry starts at 96.
                    for (byte i = 0; i < optionNumber; i++)
                    {
                        try
                        {
                            // オプションID
                            byte optionID = DataUtility.toByteBCD1(data, (uint)(index + (i * 8)));
                            // パラメータID
                            byte parameterID = DataUtility.toByteBCD1(data, (uint)(index + 1 + (i * 8)));

                            byte[] parameterData = new byte[5];
                            Array.Copy(data, index + 2 + (i * 8), parameterData, 0, 5);

                            byte[] spare = new byte[1];
                            // 予備
                            Array.Copy(data, index + 7 + (i * 8), spare, 0, 1);

                            // Same precedence as readFile: a value from Playback.inf stays;
                            // otherwise FullTimeDataInfo wins, and failing that the file's number
                            // is padded to eight digits.
                            if (optionID == 0x01 && parameterID == 0x03 && instance.Playback.UserCarCode == null)
                            {
                                if (fullTimeDataInfo != null && fullTimeDataInfo.UserCarCode != null)
                                {
                                    instance.Playback.UserCarCode = fullTimeDataInfo.UserCarCode;
                                }
                                else
                                {
                                    instance.Playback.UserCarCode = Convert.ToString(DataUtility.toUInt32BCD4(parameterData, 0)).PadLeft(8, '0');
                                }
                            }
                            else if (optionID == 0x01 && parameterID == 0x04 && instance.Playback.UserDriverCode == null)
                            {
                                if (fullTimeDataInfo != null && fullTimeDataInfo.UserDriverCode != null)
                                {
                                    instance.Playback.UserDriverCode = fullTimeDataInfo.UserDriverCode;
                                }
                                else
                                {
                                    // No driver code is written when any of the first four data
                                    // bytes is 0xFF.
                                    if (parameterData[0] != 0xFF && parameterData[1] != 0xFF && parameterData[2] != 0xFF && parameterData[3] != 0xFF)
                                    {
                                        instance.Playback.UserDriverCode = Convert.ToString(DataUtility.toUInt32BCD4(parameterData, 0)).PadLeft(8, '0');
                                    }
                                }
                            }
                            else if (optionID == 0x04 && parameterID == 0x06)
                            {
                                instance.Playback.D2US = DataUtility.toHexString(parameterData, 0, 1);
                            }
                            else if (optionID == 0x08 && parameterID == 0x01)
                            {
                                instance.Playback.GValue = DataUtility.toHexString(parameterData, 0, 2);
                            }
                            else if (optionID == 0x09 && parameterID == 0x01)
                            {
                                instance.Playback.EventFPS = DataUtility.toHexString(parameterData, 0, 1);
                            }
                            else if (optionID == 0x0A && parameterID == 0x03)
                            {
                                instance.Playback.MovieFPS = DataUtility.toHexString(parameterData, 0, 1);
                            }
                            else if (optionID == 0x02 && parameterID == 0x01)
                            {
                                // カメラ数
                                instance.Cameras = DataUtility.bcd2Num(parameterData[0]);
                            }
                        }
                        catch
                        {
                            isError = true;
                        }
                    }
                    // The temp path is fixed under the system temp folder, so a file left by an
                    // earlier load is deleted before getVideoData12 may write a new one there.
                    instance.aacTempName = Path.Combine(Path.GetTempPath(), CommonConst.AACSOUND_FILE);
                    if (File.Exists(instance.aacTempName))
                    {
                        File.Delete(instance.aacTempName);
                    }
                    // getVideoData12 seeks to offset 8192 itself, so it does not matter how far
                    // the header read advanced the reader.
                    instance = getVideoData12(br, fileSize, ver, gStartLsb, instance, left, right, pictureDataType, ref isError);
                }
            }

            return instance;
        }

        /// <summary>
        /// 切り出し動画及び240WX・V動画のイベント画像記録部分を読み込む
        /// </summary>
        /// <param name="br">読み込み元</param>
        /// <param name="fileSize">ファイルサイズ</param>
        /// <param name="ver">バージョン情報</param>
        /// <param name="dataid">ブロックのキーワード</param>
        /// <param name="info">ビデオ 情報 クラスのインスタンス</param>
        /// <param name="left">時間の大きい方ベースの日時</param>
        /// <param name="right">時間の小さい方ベースの日時</param>
        /// <param name="pictureDataType">再生環境</param>
        /// <param name="isError">エラー有無</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        private static VideoInfo getVideoData12(
            BinaryReader br,
            long fileSize,
            VersionInfo ver,
            byte[] dataid,
            VideoInfo info,
            DateTime left,
            DateTime right,
            PictureDataType pictureDataType,
            ref bool isError)
        {
            // Walks blocks from offset 8192. Each block is a 96-byte header followed by dataSize
            // payload bytes, and the next block starts blockSize bytes after the current one. A
            // block of 96 bytes or less, or one whose keyword at header offset 28 or 92 differs
            // from dataid, ends the walk.
            ArrayList cao1ArrayList = new ArrayList();
            ArrayList cao2ArrayList = new ArrayList();
            ArrayList cameraAllArrayList = new ArrayList();
            ArrayList soundArrayList = new ArrayList();
            uint firstTime = 0;
            uint lastTime = 0;
            uint sizeReadBlokc = 0;
            uint dataSize = 0;
            uint audioTotal = 0;
            int longitude = 0;
            int latitude = 0;
            uint index = 0;
            uint _addrs = 0;
            uint ds = 0;
            // Set after the first in-window block, so that block is left out of the time bounds.
            Boolean firstFlag = false;
            // blockInfo is a scratch instance. It records the current block's size, data size and
            // payload address, and its frameList collects every in-window frame for the payload
            // pass at the end.
            VideoInfo blockInfo = new VideoInfo();

            // ヘッダー分を最初に飛ばす
            br.BaseStream.Seek(8192, SeekOrigin.Begin);
            // The read position and _addrs both start past the header.
            _addrs = 8192;

            while (_addrs < fileSize)
            {
                Boolean errorflg = false;
                uint ridTempAddrs = _addrs;

                try
                {
                    VideoFrame frame = new VideoFrame();

                    // ブロック
                    index = 0;
                    // Header offsets: block size 0, data size 8, keyword 28, date-time 34,
                    // longitude 38, latitude 41, speed 44, engine speed 46, GX/GY/GZ 48/50/52,
                    // status 61, switch 62, power 63, camera 64, TimeStamp 72, ID 76, violation
                    // 77, second keyword 92.
                    byte[] blockBuffer = new byte[96];
                    br.Read(blockBuffer, 0, blockBuffer.Length);
                    // ブロックサイズ
                    ds = 4;
                    sizeReadBlokc = DataUtility.toUInt32(blockBuffer, index);
                    blockInfo._blockSize = sizeReadBlokc;
                    index += ds;
                    // A size of 96 or less cannot hold a payload after the header, so the walk
                    // stops there.
                    if (sizeReadBlokc <= 96)
                    {
                        break;
                    }

                    //予備
                    ds = 2;
                    index += ds;
                    //予備
                    ds = 2;
                    index += ds;
                    // データのサイズ
                    ds = 4;
                    // Payload length; it may be smaller than blockSize - 96, because the next
                    // block is found from blockSize.
                    dataSize = DataUtility.toUInt32(blockBuffer, index);
                    index += ds;
                    blockInfo._dataSize = dataSize;
                    //予備
                    ds = 4;
                    index += ds;
                    ds = 4;
                    index += ds;
                    ds = 4;
                    index += ds;
                    ds = 4;
                    index += ds;
                    //キーワード
                    ds = 4;
                    byte[] identifier = new byte[ds];
                    Array.Copy(blockBuffer, index, identifier, 0, ds);
                    index += ds;
                    // The keyword at offset 28 must match dataid, otherwise the walk ends.
                    if (false == System.Linq.Enumerable.SequenceEqual(dataid, identifier))
                    {
                        break;
                    }

                    ds = 1;
                    DataUtility.toByte(blockBuffer, index);
                    index += ds;
                    //予備
                    ds = 1;
                    index += ds;
                    // 撮影日時
                    ds = 4;
                    byte[] timeData = new byte[ds];
                    Array.Copy(blockBuffer, index, timeData, 0, ds);
                    frame.Time = DataUtility.toDateTime(timeData, 0);
                    index += ds;
                    // 経度
                    ds = 3;
                    byte[] longitudeData = new byte[ds];
                    Array.Copy(blockBuffer, index, longitudeData, 0, ds);
                    // Three 0xFF bytes mean no position. Both coordinates are 0, and the latitude
                    // bytes are skipped with it, since index advances by three here and by three
                    // again below.
                    if (longitudeData[0] == 0xFF && longitudeData[1] == 0xFF && longitudeData[2] == 0xFF)
                    {
                        frame.Longitude = 0;
                        frame.Latitude = 0;
                        index += ds;
                    }
                    else
                    {
                        Location location = null;
                        int positionWrite = 0;
                        // The top bit of the 24-bit value marks west (south for latitude) and is
                        // removed before conversion. Example: 0x812345 sets PosWest and leaves
                        // 0x012345 = 74565.
                        if (0x800000 <= Convert.ToInt32(BitConverter.ToString(longitudeData).Replace("-", ""), 16))
                        {
                            frame.PosWest = 1;
                            positionWrite = Convert.ToInt32(BitConverter.ToString(longitudeData).Replace("-", ""), 16) - 0x800000;
                        }
                        else
                        {
                            frame.PosWest = 0;
                            positionWrite = Convert.ToInt32(BitConverter.ToString(longitudeData).Replace("-", ""), 16);
                        }
                        index += ds;

                        // 緯度
                        ds = 3;
                        byte[] latitudeData = new byte[3];
                        Array.Copy(blockBuffer, index, latitudeData, 0, ds);
                        int positionWrite2 = 0;
                        if (0x800000 <= Convert.ToInt32(BitConverter.ToString(latitudeData).Replace("-", ""), 16))
                        {
                            frame.PosSouth = 1;
                            positionWrite2 = Convert.ToInt32(BitConverter.ToString(latitudeData).Replace("-", ""), 16) - 0x800000;
                        }
                        else
                        {
                            frame.PosSouth = 0;
                            positionWrite2 = Convert.ToInt32(BitConverter.ToString(latitudeData).Replace("-", ""), 16);
                        }
                        // The two 23-bit values go through MemoryCardUtil.ConvStringCoordW2J, and
                        // the resulting location is multiplied by 100 before storing.
                        location = MemoryCardUtil.ConvStringCoordW2J(positionWrite, positionWrite2);
                        frame.Longitude = location.Longitude * 100;
                        frame.Latitude = location.Latitude * 100;

                        // The first located frame's position is remembered; the merged camera-0
                        // dictionary uses it to fill frames that have no position.
                        if (latitude == 0)
                        {
                            longitude = frame.Longitude;
                            latitude = frame.Latitude;
                        }
                    }
                    index += ds;

                    // 速度
                    ds = 2;
                    byte[] speedData = new byte[ds];
                    Array.Copy(blockBuffer, index, speedData, 0, ds);
                    // Integer division: a raw value of 523 gives a speed of 52.
                    frame.Speed = DataUtility.toUShort(speedData, 0) / 10;
                    index += ds;

                    // エンジン回転数
                    ds = 2;
                    byte[] engineData = new byte[ds];
                    Array.Copy(blockBuffer, index, engineData, 0, ds);
                    frame.EngineSpeed = DataUtility.toUShort(engineData, 0);
                    index += ds;

                    // GX値
                    ds = 2;
                    byte[] gxData = new byte[ds];
                    Array.Copy(blockBuffer, index, gxData, 0, ds);
                    string str = BitConverter.ToString(gxData).Replace("-", "");
                    // The two bytes are turned into a hex string for ConvertToDecimalG, and the
                    // result is divided by 1000.
                    frame.GX = DataUtility.ConvertToDecimalG(str) / 1000d;
                    index += ds;

                    // GY値
                    ds = 2;
                    byte[] gyData = new byte[ds];
                    Array.Copy(blockBuffer, index, gyData, 0, ds);
                    str = BitConverter.ToString(gyData).Replace("-", "");
                    frame.GY = DataUtility.ConvertToDecimalG(str) / 1000d;
                    index += ds;

                    // GZ値
                    ds = 2;
                    byte[] gzData = new byte[ds];
                    Array.Copy(blockBuffer, index, gzData, 0, ds);
                    str = BitConverter.ToString(gzData).Replace("-", "");
                    // GZ is reduced by 1000 before scaling, so a converted 1000 yields 0.
                    frame.GZ = (DataUtility.ConvertToDecimalG(str) - 1000) / 1000d;
                    index += ds;

                    //予備
                    ds = 6;
                    index += ds;
                    ds = 1;
                    index += ds;

                    // 状態
                    ds = 1;
                    frame.Status = DataUtility.toByte(blockBuffer, index);
                    index += ds;

                    // スイッチ
                    ds = 1;
                    frame.Switch = DataUtility.toByte(blockBuffer, index);
                    index += ds;

                    // 電源状態
                    ds = 1;
                    int power = DataUtility.toByte(blockBuffer, index);
                    frame.GPS = ((power & 0x04) == 0) ? false : true;
                    frame.GPS2 = ((power & 0x02) == 0) ? false : true;
                    if (!info.PowerDown && (power & 0x01) != 0)
                    {
                        info.PowerDown = true;
                    }
                    frame.PowerDown = ((power & 0x01) == 0) ? false : true;
                    index += ds;

                    // カメラ番号
                    ds = 1;
                    // The camera byte at 64 chooses the list below; values other than 1 and 2 are
                    // filed under camera 1.
                    frame.Camera = DataUtility.toByte(blockBuffer, index);
                    index += ds;
                    //予備
                    ds = 2;
                    index += ds;
                    ds = 1;
                    index += ds;
                    ds = 4;
                    index += ds;

                    // 経過時間
                    ds = 4;
                    // Raw TimeStamp at offset 72; it gives the dictionary key and the time bounds.
                    frame.TimeStamp = DataUtility.toUInt32(blockBuffer, index);
                    index += ds;

                    // ID
                    ds = 1;
                    frame.ID = DataUtility.toByte(blockBuffer, index);
                    index += ds;

                    // 検知種類
                    ds = 1;
                    try
                    {
                        frame.Ex.ViolationType = info.GetViolationType(DataUtility.toByteBCD1(blockBuffer, index));
                        // If the mapped violation type has the value 0 and the next byte decodes
                        // to non-zero, the frame is marked ViolationType.All.
                        if (0 == (int)frame.Ex.ViolationType && DataUtility.toByteBCD1(blockBuffer, index + 1) != 0)
                        {
                            frame.Ex.ViolationType = ViolationType.All;
                        }
                    }
                    catch
                    {
                        isError = true;
                    }
                    index += ds;

                    //予備
                    ds = 14;
                    index += ds;

                    //キーワード
                    ds = 4;
                    Array.Copy(blockBuffer, index, identifier, 0, ds);
                    index += ds;
                    // The second keyword at offset 92 must also match; otherwise the walk ends.
                    if (false == System.Linq.Enumerable.SequenceEqual(dataid, identifier))
                    {
                        break;
                    }

                    // index is 96 here, so _addrs moves to the payload start, where the reader
                    // already is after reading the header.
                    _addrs += index;
                    blockInfo._addrs = _addrs;

                    byte[] framebits = null;
                    // In Thumbnail mode, payloads are read only until the thumbnail exists. Later
                    // frames keep framebits null, matching the copy below, which runs under the
                    // same condition.
                    if (pictureDataType != PictureDataType.Thumbnail || (pictureDataType == PictureDataType.Thumbnail && info.thumbnail == null))
                    {
                        // 画像データ
                        framebits = new byte[dataSize];
                        br.Read(framebits, 0, framebits.Length);
                        // The payload address is kept so the payload pass can read 0xAA payloads
                        // back later.
                        frame.addrs = _addrs;
                    }

                    // Frames outside the window are skipped entirely, including for the payload
                    // pass.
                    if (frame.Time >= left && frame.Time <= right)
                    {
                        // The first in-window block, of any ID, is left out of the time bounds.
                        // From the second one on, firstTime and lastTime widen over every ID.
                        if (firstFlag)
                        {
                            if (firstTime == 0)
                            {
                                firstTime = frame.TimeStamp;
                                info.firstTime = frame.Time;
                            }
                            else
                            {
                                firstTime = Math.Min(firstTime, Math.Max(frame.TimeStamp, 0u));
                                if (info.firstTime > frame.Time)
                                {
                                    info.firstTime = frame.Time;
                                }
                            }
                            lastTime = Math.Max(lastTime, frame.TimeStamp);
                            if (info.lastTime < frame.Time)
                            {
                                info.lastTime = frame.Time;
                            }
                        }
                        firstFlag = true;

                        if (frame.ID == 0x55)
                        {
                            // Image bytes are kept in All mode, or in Thumbnail mode for the frame
                            // that becomes the thumbnail.
                            if (pictureDataType == PictureDataType.All || (pictureDataType == PictureDataType.Thumbnail && info.thumbnail == null))
                            {
                                Array.Copy(info.JpegHeader12, 0, framebits, 0, info.JpegHeader12.Length);
                                frame.ImageData = framebits;
                            }
                            if (info.thumbnail == null)
                            {
                                // The first in-window 0x55 frame becomes the thumbnail and is left
                                // out of the camera lists.
                                info.thumbnail = frame;
                            }
                            else
                            {
                                switch (frame.Camera)
                                {
                                    case 1:
                                        cao1ArrayList.Add(frame);
                                        break;
                                    case 2:
                                        cao2ArrayList.Add(frame);
                                        break;
                                    default:
                                        cao1ArrayList.Add(frame);
                                        break;
                                }
                                cameraAllArrayList.Add(frame);
                            }
                        }
                        // 0xAA payload sizes are summed so that the concatenation pass can size
                        // its buffer exactly.
                        if (frame.ID == 0xAA)
                        {
                            frame.frameSize = dataSize;
                            audioTotal += dataSize;
                        }
                        // Every in-window frame is kept in file order; the 0xAA ones are read back
                        // by address later.
                        blockInfo.frameList.Add(frame);
                    }
                }
                catch
                {
                    // Same recovery as getVideoData, with 112 and 98 in place of 80 and 66: the
                    // walk resumes 98 bytes before the identifier match, which is still past the
                    // failed block. The stream is repositioned as well, because the next pass
                    // reads without seeking.
                    errorflg = true;
                    isError = true;
                    try
                    {
                        byte[] toolongbyte = new byte[fileSize - ridTempAddrs];
                        br.BaseStream.Seek(ridTempAddrs + 112, SeekOrigin.Begin);
                        br.Read(toolongbyte, 0, toolongbyte.Length);

                        for (uint tooindex = 0; tooindex < toolongbyte.Length; tooindex++)
                        {
                            byte[] identCode = new byte[CommonConst.IMAGE_DATA_IDENTIFIER.Length];
                            Array.Copy(toolongbyte, tooindex, identCode, 0, identCode.Length);
                            if (DataUtility.ArrayEquals(identCode, CommonConst.IMAGE_DATA_IDENTIFIER))
                            {
                                br.BaseStream.Seek(ridTempAddrs + 112 + tooindex - 98, SeekOrigin.Begin);
                                _addrs = ridTempAddrs + 112 + tooindex - 98;
                                break;
                            }
                        }
                    }
                    catch
                    {
                        _addrs = (uint)fileSize;
                    }
                }

                // The next block is located from the block start and its declared size, however
                // many header and payload bytes were read.
                if (!errorflg && sizeReadBlokc > 96)
                {
                    // 1ブロックのサイズ分シークする
                    _addrs = ridTempAddrs + sizeReadBlokc;
                    br.BaseStream.Seek(_addrs, SeekOrigin.Begin);
                }
            }

            // ソートを行なうために入れ物を作る
            IComparer sort = new VideoFrameSort();
            cao1ArrayList.Sort(sort);
            cao2ArrayList.Sort(sort);
            soundArrayList.Sort(sort);
            cameraAllArrayList.Sort(sort);

            // Camera 1 overwrites the constructor's blank entry, and camera 2 is added only when
            // it has frames.
            info.cameraFrames[1] = info.cameraSortConvert(cao1ArrayList, firstTime);
            if (cao2ArrayList.Count != 0)
            {
                info.cameraFrames.Add(2, info.cameraSortConvert(cao2ArrayList, firstTime));
            }

            if (soundArrayList.Count != 0)
            {
                // 音声フレーム分の処理
                info.soundFrames.Add(0, info.cameraSortConvert(soundArrayList, firstTime, 92.9M));
            }

            // 必ず呼ぶ
            info.cameraFrames.Add(0, info.cameraSortConvert(cameraAllArrayList, firstTime, 0M, longitude, latitude));

            // Keys 0, 1 and possibly 2 are contiguous here, so direct indexing covers every entry
            // and ArrayCamera[j] lines up with camera j.
            for (int j = 0; j < info.cameraFrames.Count; j++)
            {
                ArrayList arrayList = new ArrayList();

                foreach (int index_key in info.cameraFrames[j].Keys)
                {
                    arrayList.Add(index_key);
                }
                info.ArrayCamera.Add(arrayList);
            }

            for (int j = 0; j < info.soundFrames.Count; j++)
            {
                ArrayList arrayList = new ArrayList();

                foreach (int index_key in info.soundFrames[j].Keys)
                {
                    arrayList.Add(index_key);
                }
                info.ArraySound.Add(arrayList);
            }

            // In All mode, the payloads of in-window 0xAA frames are concatenated in file order
            // into the file at aacTempName, which the caller must have set. An empty result
            // deletes the file after it was created.
            if (pictureDataType == PictureDataType.All)
            {
                Byte[] bits = new Byte[audioTotal];
                uint add = 0;
                using (FileStream stream = new FileStream(info.aacTempName, FileMode.Create))
                {
                    foreach (VideoFrame frame in blockInfo.frameList)
                    {
                        if (frame.ID == 0xAA)
                        {
                            // Each payload is read back from its recorded address; the buffer was
                            // sized from the same frameSize values.
                            br.BaseStream.Seek(frame.addrs, SeekOrigin.Begin);
                            byte[] buff = new byte[frame.frameSize];
                            br.Read(buff, 0, buff.Length);
                            Array.Copy(buff, 0, bits, add, frame.frameSize);
                            add += frame.frameSize;
                        }
                    }

                    if (bits.Length != 0)
                    {
                        stream.Write(bits, 0, bits.Length);
                    }
                }
                if (bits.Length == 0)
                {
                    File.Delete(info.aacTempName);
                }
            }
            // Example: a first counted TimeStamp of 200 and a last of 10200 give 10000.
            info.timeSpan = (int)(lastTime - firstTime);
            int count = cameraAllArrayList.Count;
            if (count >= 2)
            {
                info.preTimeSpan = ((VideoFrame)cameraAllArrayList[count - 2]).TimeStamp - firstTime;
            }

            // No kept 0x55 frame besides the thumbnail counts as an error.
            if (count == 0)
            {
                isError = true;
            }

            // Snapping runs after key 0 exists; DetectTime then comes from the snapped frame.
            info.Playback.DetectPosition = info.GetDetectPostion(info, firstTime, lastTime);
            info.Playback.DetectTime = info.GetCameraFrames(0)[info.Playback.DetectPosition].Time;
            info.Playback.RecordTime = info.FirstTime;
            info.Playback.EndTime = info.LastTime;

            return info;
        }

        /// <summary>
        /// 常時記録の240WX動画を読み込む
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="ver">バージョン情報</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        public static VideoInfo readFile0401Move(
            string filePath,
            VersionInfo ver,
            DateTime left,
            DateTime right,
            PictureDataType pictureDataType,
            FullTimeDataInfo fullTimeDataInfo,
            ref bool isError)
        {
            // Reads the whole file into memory, parses the same 8192-byte header as the event
            // layout, then walks blocks. Each block has a 48-byte header, a data region of
            // dataSize bytes, and a table of 64-byte frame records up to the block end. Payloads
            // sit back to back in the data region in table order.
            VideoInfo instance = new VideoInfo();

            // 再生環境情報読み出し
            string playbackPath = filePath.Replace(Path.GetFileName(filePath), "Playback.inf");
            instance.playback = new PlaybackInfo();
            instance.playback.Load(playbackPath);
            byte[] data = null;
            byte[] writeData = null;
            long fileSize = 0;
            ArrayList blockList = new ArrayList();
            uint addrs = 0;
            uint size = 0;
            uint audioTotal = 0;
            uint gpsTotal = 0;
            // The step added per frame to MovieTimeStamp in the camera dictionaries, chosen from
            // the MovieFPS option below. It is 100 when that option is absent.
            decimal speedPerSec = 100;
            uint _addrs = 0;
            byte[] addrsIden = null;
            uint firstTime = 0;
            uint lastTime = 0;
            int longitude = 0;
            int latitude = 0;
            ArrayList videoArrayList1 = new ArrayList();
            ArrayList videoArrayList2 = new ArrayList();
            ArrayList soundArrayList = new ArrayList();
            ArrayList cameraAllArrayList = new ArrayList();

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                fileSize = stream.Length;

                data = new byte[fileSize];
                stream.Read(data, 0, Convert.ToInt32(fileSize));

                // 検知の種類
                try
                {
                    // Header fields are read at fixed offsets: detection type 0, date-time 2,
                    // state 29, switch 30, detection position 40.
                    instance.DetectType = DataUtility.toByteBCD1(data, 0);
                }
                catch
                {
                }
                instance.Playback.DetectionType = instance.GetDetectType(instance.DetectType);

                // 検知日時
                try
                {
                    instance.Playback.DetectTime = DataUtility.toDateTime(data, 2);
                }
                catch { }

                // 状態
                instance.State = DataUtility.toByte(data, 29);

                // スイッチ
                instance.Sw = DataUtility.toByte(data, 30);

                // 検知位置[ms]
                instance.Playback.DetectPosition = (int)DataUtility.toUInt32(data, 40);

                // キーワード
                addrsIden = new byte[4];
                // The four bytes at 44 are the keyword every block header and frame record must
                // carry.
                Array.Copy(data, 44, addrsIden, 0, 4);

                // オプションブロックの数
                size = 1;
                // The option count is at offset 64, and the entries start 16 bytes later at 80.
                uint index = 64;
                byte optionNumber = DataUtility.toByte(data, index);
                index += size;
                index += 15;

                for (byte i = 0; i < optionNumber; i++)
                {
                    try
                    {
                        // オプションID
                        byte optionID = DataUtility.toByteBCD1(data, (uint)(index + (i * 8)));
                        // パラメータID
                        byte parameterID = DataUtility.toByteBCD1(data, (uint)(index + 1 + (i * 8)));

                        byte[] parameterData = new byte[5];
                        Array.Copy(data, index + 2 + (i * 8), parameterData, 0, 5);

                        byte[] spare = new byte[1];
                        Array.Copy(data, index + 7 + (i * 8), spare, 0, 1);

                        // Car and driver codes follow the same precedence as the other readers:
                        // Playback.inf, then FullTimeDataInfo, then the file, with 0xFF bytes
                        // blocking a driver code.
                        if (optionID == 0x01 && parameterID == 0x03 && instance.Playback.UserCarCode == null)
                        {
                            if (fullTimeDataInfo != null && fullTimeDataInfo.UserCarCode != null)
                            {
                                instance.Playback.UserCarCode = fullTimeDataInfo.UserCarCode;
                            }
                            else
                            {
                                instance.Playback.UserCarCode = Convert.ToString(DataUtility.toUInt32BCD4(parameterData, 0)).PadLeft(8, '0');
                            }
                        }
                        else if (optionID == 0x01 && parameterID == 0x04 && instance.Playback.UserDriverCode == null)
                        {
                            if (fullTimeDataInfo != null && fullTimeDataInfo.UserDriverCode != null)
                            {
                                instance.Playback.UserDriverCode = fullTimeDataInfo.UserDriverCode;
                            }
                            else
                            {
                                if (parameterData[0] != 0xFF && parameterData[1] != 0xFF && parameterData[2] != 0xFF && parameterData[3] != 0xFF)
                                {
                                    instance.Playback.UserDriverCode = Convert.ToString(DataUtility.toUInt32BCD4(parameterData, 0)).PadLeft(8, '0');
                                }
                            }
                        }
                        else if (optionID == 0x04 && parameterID == 0x06)
                        {
                            instance.Playback.D2US = DataUtility.toHexString(parameterData, 0, 1);
                        }
                        else if (optionID == 0x08 && parameterID == 0x01)
                        {
                            instance.Playback.GValue = DataUtility.toHexString(parameterData, 0, 2);
                        }
                        else if (optionID == 0x09 && parameterID == 0x01)
                        {
                            instance.Playback.EventFPS = DataUtility.toHexString(parameterData, 0, 1);
                        }
                        else if (optionID == 0x0A && parameterID == 0x03)
                        {
                            instance.Playback.MovieFPS = DataUtility.toHexString(parameterData, 0, 1);
                            // Mapping: 00, 04 and 05 give 100; 01, 06 and 07 give 199.8; 02 and 08
                            // give 500; 03 and 09 give 1000; any other code gives 35.
                            switch (instance.Playback.MovieFPS)
                            {
                                case "00":
                                    speedPerSec = 100;
                                    break;
                                case "01":
                                    speedPerSec = 199.8M;
                                    break;
                                case "02":
                                    speedPerSec = 500;
                                    break;
                                case "03":
                                    speedPerSec = 1000;
                                    break;
                                case "04":
                                    speedPerSec = 100;
                                    break;
                                case "05":
                                    speedPerSec = 100;
                                    break;
                                case "06":
                                    speedPerSec = 199.8M;
                                    break;
                                case "07":
                                    speedPerSec = 199.8M;
                                    break;
                                case "08":
                                    speedPerSec = 500;
                                    break;
                                case "09":
                                    speedPerSec = 1000;
                                    break;
                                default:
                                    speedPerSec = 35;
                                    break;
                            }
                        }
                        else if (optionID == 0x02 && parameterID == 0x01)
                        {
                            // カメラ数
                            instance.Cameras = DataUtility.bcd2Num(parameterData[0]);
                        }
                        else if (optionID == 0x0A && parameterID == 0x06)
                        {
                            // 記録時の音声のミュート状態
                            instance.bMoveSoundMute = (parameterData[0] == 0) ? true : false;
                        }
                        else if (optionID == 0x00 && parameterID == 0x01)
                        {
                            // ソフト・ハードバージョン
                            instance.fileVersion = DataUtility.toHexString(parameterData, 0, 2);
                        }
                        else if (optionID == 0x01 && parameterID == 0x09)
                        {
                            // 機器区分
                            if (parameterData[0] == 0x01)
                            {
                                // A first data byte of 0x01 gives Separate, and any other value
                                // gives AllInOne.
                                instance.terminalType = TerminalType.Separate;
                            }
                            else
                            {
                                instance.terminalType = TerminalType.AllInOne;
                            }
                        }
                    }
                    catch
                    {
                        isError = true;
                    }
                }

                // レコードの読み込み処理
                addrs = 8192;
                // Blocks start at 8192. A keyword mismatch in a block header ends the walk, while
                // a fault inside a block only flags an error and moves on to the next block.
                while (addrs < fileSize)
                {
                    // ブロック単位の情報
                    VideoInfo videoAddrsCheckInfo = new VideoInfo();
                    uint blockAudioTotal = 0;
                    uint blockGpsTotal = 0;
                    ArrayList cameraArray = new ArrayList();
                    ArrayList cameraArray2 = new ArrayList();
                    ArrayList cameraArray3 = new ArrayList();
                    uint blockFirstTime = 0;
                    uint blockLastTime = 0;

                    // ブロック要素
                    size = 48;
                    writeData = new byte[size];
                    // Block header: block size at 0, data size at 8 and keyword at 28, with the
                    // sizes read through DataUtility.toHexUInt.
                    Array.Copy(data, (long)addrs, writeData, 0, (long)writeData.Length);

                    byte[] keyword = new byte[4];
                    Array.Copy(writeData, 28, keyword, 0, 4);
                    if (false == System.Linq.Enumerable.SequenceEqual(addrsIden, keyword))
                    {
                        break;
                    }
                    byte[] sizeData = new byte[4];
                    Array.Copy(writeData, 0, sizeData, 0, 4);
                    videoAddrsCheckInfo._blockSize = DataUtility.toHexUInt(sizeData);
                    Array.Copy(writeData, 8, sizeData, 0, 4);
                    videoAddrsCheckInfo._dataSize = DataUtility.toHexUInt(sizeData);
                    // The block end, used both to bound the record table and as the next block's
                    // start.
                    uint nextaddrs = addrs + videoAddrsCheckInfo._blockSize;

                    // Payload addresses start right after the 48-byte header, and the frame table
                    // starts after the data region. Example: a block at 8192 with dataSize 5000
                    // has payloads from 8240 and records from 13240.
                    videoAddrsCheckInfo._addrs = addrs + size;
                    _addrs = videoAddrsCheckInfo._addrs;
                    addrs = addrs + size + videoAddrsCheckInfo._dataSize;
                    try
                    {
                        // Records are read while a full 64 bytes fit before the next block. A
                        // record whose keyword at offset 60 differs ends the table.
                        for (; addrs + 64 <= nextaddrs; addrs += 64)
                        {
                            // フレーム情報をひとつずつ見る
                            byte[] frameData = new byte[64];
                            Array.Copy(data, (long)addrs, frameData, 0, (long)frameData.Length);

                            VideoFrame videoAddrsChuckInfo = new VideoFrame();
                            // キーワード
                            Array.Copy(frameData, 60, keyword, 0, 4);
                            if (false == System.Linq.Enumerable.SequenceEqual(addrsIden, keyword))
                            {
                                break;
                            }

                            // 撮影日時
                            videoAddrsChuckInfo.Time = DataUtility.toDateTime(frameData, 2);
                            int positionWrite;
                            // Record offsets: date-time 2, longitude 6, latitude 9, speed 12,
                            // engine 14, GX/GY/GZ 16/18/20, status 29, switch 30, power 31,
                            // channel 32, payload size 36, TimeStamp 40, ID 44, violation 45.
                            // Three 0xFF longitude bytes mean no position.
                            if (frameData[6] == 0xFF && frameData[7] == 0xFF && frameData[8] == 0xFF)
                            {
                                videoAddrsChuckInfo.Longitude = 0;
                                videoAddrsChuckInfo.Latitude = 0;
                            }
                            else
                            {
                                //経度
                                Location location = null;
                                // Same west/south top bit and ConvStringCoordW2J conversion as
                                // getVideoData12, with the result scaled by 100.
                                if (0x800000 <= DataUtility.to3ByteInt32(frameData, 6))
                                {
                                    videoAddrsChuckInfo.PosWest = 1;
                                    positionWrite = DataUtility.to3ByteInt32(frameData, 6) - 0x800000;
                                }
                                else
                                {
                                    videoAddrsChuckInfo.PosWest = 0;
                                    positionWrite = DataUtility.to3ByteInt32(frameData, 6);
                                }

                                int positionWrite2 = 0;
                                //緯度
                                if (0x800000 <= DataUtility.to3ByteInt32(frameData, 9))
                                {
                                    videoAddrsChuckInfo.PosSouth = 1;
                                    positionWrite2 = DataUtility.to3ByteInt32(frameData, 9) - 0x800000;
                                }
                                else
                                {
                                    videoAddrsChuckInfo.PosSouth = 0;
                                    positionWrite2 = DataUtility.to3ByteInt32(frameData, 9);
                                }
                                location = MemoryCardUtil.ConvStringCoordW2J(positionWrite, positionWrite2);
                                videoAddrsChuckInfo.Longitude = (location.Longitude) * 100;
                                videoAddrsChuckInfo.Latitude = (location.Latitude) * 100;

                                // The first located record's position is kept to fill unlocated
                                // frames in the merged dictionary.
                                if (latitude == 0)
                                {
                                    longitude = videoAddrsChuckInfo.Longitude;
                                    latitude = videoAddrsChuckInfo.Latitude;
                                }
                            }

                            // 速度
                            videoAddrsChuckInfo.Speed = DataUtility.toUShort(frameData, 12) / 10;

                            //エンジン回転数
                            videoAddrsChuckInfo.EngineSpeed = DataUtility.toUShort(frameData, 14);

                            // G値(符号無しの16進数値)
                            size = 2;
                            var writeData2 = new byte[size];
                            Array.Copy(frameData, 16, writeData2, 0, size);
                            string str = BitConverter.ToString(writeData2).Replace("-", "");
                            videoAddrsChuckInfo.GX = DataUtility.ConvertToDecimalG(str) / 1000d;

                            Array.Copy(frameData, 18, writeData2, 0, size);
                            str = BitConverter.ToString(writeData2).Replace("-", "");
                            videoAddrsChuckInfo.GY = DataUtility.ConvertToDecimalG(str) / 1000d;

                            Array.Copy(frameData, 20, writeData2, 0, size);
                            str = BitConverter.ToString(writeData2).Replace("-", "");
                            videoAddrsChuckInfo.GZ = (DataUtility.ConvertToDecimalG(str) - 1000) / 1000d;

                            // Status and switch bytes are taken straight from offsets 29 and 30.
                            videoAddrsChuckInfo.Status = DataUtility.toByte(frameData, 29);
                            videoAddrsChuckInfo.Switch = DataUtility.toByte(frameData, 30);
                            // 0x04がＧＰＳ、0x01が電断
                            int powerState = DataUtility.toByte(frameData, 31);
                            videoAddrsChuckInfo.GPS = ((powerState & 0x04) == 0) ? false : true;
                            videoAddrsChuckInfo.GPS2 = ((powerState & 0x02) == 0) ? false : true;

                            // The block's PowerDown reaches the file only if the block is kept.
                            if (!videoAddrsCheckInfo.PowerDown && ((powerState & 0x01) != 0))
                            {
                                videoAddrsCheckInfo.PowerDown = true;
                            }
                            videoAddrsChuckInfo.PowerDown = ((powerState & 0x01) == 0) ? false : true;

                            // カメラ番号
                            videoAddrsChuckInfo.pictureChannel = frameData[32];

                            //フレームサイズを取得
                            Array.Copy(frameData, 36, sizeData, 0, 4);
                            // Payload length of this record; it advances the running payload
                            // address.
                            videoAddrsChuckInfo.frameSize = DataUtility.toHexUInt(sizeData);

                            // 経過時間
                            videoAddrsChuckInfo.TimeStamp = DataUtility.toUInt32(frameData, 40);
                            // ID
                            videoAddrsChuckInfo.ID = frameData[44];

                            // 検知種類
                            try
                            {
                                // A mapped violation value of 0 with a non-zero following byte
                                // becomes ViolationType.All.
                                videoAddrsChuckInfo.Ex.ViolationType = instance.GetViolationType(DataUtility.toByteBCD1(frameData, 45));

                                if (0 == (int)videoAddrsChuckInfo.Ex.ViolationType)
                                {
                                    if (DataUtility.toByteBCD1(frameData, 46) != 0)
                                    {
                                        videoAddrsChuckInfo.Ex.ViolationType = ViolationType.All;
                                    }
                                }
                            }
                            catch
                            {
                                isError = true;
                            }

                            // The block time bounds use both 0x55 and 0xAA records.
                            if (videoAddrsChuckInfo.ID == 0x55 || videoAddrsChuckInfo.ID == 0xAA)
                            {
                                if (blockFirstTime == 0)
                                {
                                    blockFirstTime = videoAddrsChuckInfo.TimeStamp;
                                    videoAddrsCheckInfo.firstTime = videoAddrsChuckInfo.Time;
                                }
                                else
                                {
                                    blockFirstTime = Math.Min(blockFirstTime, Math.Max(videoAddrsChuckInfo.TimeStamp, 0u));
                                    if (videoAddrsCheckInfo.firstTime > videoAddrsChuckInfo.Time)
                                    {
                                        videoAddrsCheckInfo.firstTime = videoAddrsChuckInfo.Time;
                                    }
                                }
                                blockLastTime = Math.Max(blockLastTime, videoAddrsChuckInfo.TimeStamp);
                                if (videoAddrsCheckInfo.lastTime < videoAddrsChuckInfo.Time)
                                {
                                    videoAddrsCheckInfo.lastTime = videoAddrsChuckInfo.Time;
                                }
                            }

                            // 0x55 records on channel 1 go to camera 1, and those on any other
                            // channel go to camera 2. All 0x55 records form the merged list.
                            if (videoAddrsChuckInfo.ID == 0x55)
                            {
                                if (videoAddrsChuckInfo.pictureChannel == 1)
                                {
                                    cameraArray.Add(videoAddrsChuckInfo);
                                }
                                else
                                {
                                    cameraArray2.Add(videoAddrsChuckInfo);
                                }
                                cameraArray3.Add(videoAddrsChuckInfo);
                            }

                            // Byte totals for the temp files: channel-1 0x55 payloads go into
                            // blockAudioTotal and 0xAA payloads into blockGpsTotal. They join the
                            // file totals only if the block is kept.
                            if (videoAddrsChuckInfo.ID == 0x55 && videoAddrsChuckInfo.pictureChannel == 1)
                            {
                                blockAudioTotal += videoAddrsChuckInfo.frameSize;
                            }
                            else if (videoAddrsChuckInfo.ID == 0xAA)
                            {
                                blockGpsTotal += videoAddrsChuckInfo.frameSize;
                            }

                            // Each record's payload begins where the previous one ended, so the
                            // running address gives its offset in data.
                            videoAddrsChuckInfo.addrs = _addrs;
                            _addrs += videoAddrsChuckInfo.frameSize;
                            videoAddrsCheckInfo.frameList.Add(videoAddrsChuckInfo);
                        }
                        // A block is kept when its time range overlaps [left, right]. The file's
                        // firstTime comes from the first kept block only, while lastTime is the
                        // maximum over all kept blocks.
                        if (videoAddrsCheckInfo.lastTime >= left && videoAddrsCheckInfo.firstTime <= right)
                        {
                            if (firstTime == 0)
                            {
                                firstTime = blockFirstTime;
                                instance.firstTime = videoAddrsCheckInfo.firstTime;
                            }
                            lastTime = Math.Max(lastTime, blockLastTime);
                            if (instance.lastTime <= videoAddrsCheckInfo.lastTime)
                            {
                                instance.lastTime = videoAddrsCheckInfo.lastTime;
                            }
                            if (instance.PowerDown == false && videoAddrsCheckInfo.PowerDown == true)
                            {
                                instance.PowerDown = true;
                            }
                            foreach (VideoFrame cameraFrame in cameraArray)
                            {
                                videoArrayList1.Add(cameraFrame);
                            }
                            foreach (VideoFrame cameraFrame in cameraArray2)
                            {
                                videoArrayList2.Add(cameraFrame);
                            }
                            foreach (VideoFrame cameraFrame in cameraArray3)
                            {
                                cameraAllArrayList.Add(cameraFrame);
                            }
                            // The totals size the concatenation buffers below exactly.
                            audioTotal += blockAudioTotal;
                            gpsTotal += blockGpsTotal;
                            blockList.Add(videoAddrsCheckInfo);
                        }
                    }
                    catch
                    {
                        isError = true;
                    }
                    // The walk always continues at the declared block end, even after a fault
                    // inside the block.
                    addrs = nextaddrs;
                }

                // Temp files are produced only in All mode. Old files at all three paths are
                // removed first, so nothing from an earlier load is left behind.
                if (pictureDataType == PictureDataType.All)
                {
                    instance.channel1TempName = Path.Combine(Path.GetTempPath(), CommonConst.CHANNEL1_TMP_FILE);
                    if (File.Exists(instance.channel1TempName))
                    {
                        File.Delete(instance.channel1TempName);
                    }
                    instance.channel2TempName = Path.Combine(Path.GetTempPath(), CommonConst.CHANNEL2_TMP_FILE);
                    if (File.Exists(instance.channel2TempName))
                    {
                        File.Delete(instance.channel2TempName);
                    }
                    instance.aacTempName = Path.Combine(Path.GetTempPath(), CommonConst.AACSOUND_FILE);
                    if (File.Exists(instance.aacTempName))
                    {
                        File.Delete(instance.aacTempName);
                    }
                    // Channel-1 0x55 payloads from kept blocks are concatenated in block and table
                    // order. An empty result removes the file after it was created.
                    Byte[] bits = new Byte[audioTotal];
                    using (FileStream channelStream = new FileStream(instance.channel1TempName, FileMode.Create))
                    {
                        addrs = 0;
                        foreach (VideoInfo videoinfo in blockList)
                        {
                            foreach (VideoFrame frame in videoinfo.frameList)
                            {
                                if (frame.ID == 0x55 && frame.pictureChannel == 1)
                                {
                                    Array.Copy(data, (long)frame.addrs, bits, (long)addrs, (long)frame.frameSize);
                                    addrs += frame.frameSize;
                                }
                            }
                        }
                        channelStream.Write(bits, 0, bits.Length);
                    }
                    if (bits.Length == 0)
                    {
                        File.Delete(instance.channel1TempName);
                    }

                    // The same is done for 0xAA payloads into the file at aacTempName, which is
                    // written only when non-empty.
                    bits = new Byte[gpsTotal];
                    addrs = 0;
                    using (FileStream aacStream = new FileStream(instance.aacTempName, FileMode.Create))
                    {
                        foreach (VideoInfo videoinfo in blockList)
                        {
                            foreach (VideoFrame frame in videoinfo.frameList)
                            {
                                if (frame.ID == 0xAA)
                                {
                                    Array.Copy(data, (long)frame.addrs, bits, (long)addrs, (long)frame.frameSize);
                                    addrs += frame.frameSize;
                                }
                            }
                        }

                        if (bits.Length != 0)
                        {
                            aacStream.Write(bits, 0, bits.Length);
                        }
                    }
                    if (bits.Length == 0)
                    {
                        File.Delete(instance.aacTempName);
                    }
                }
            }

            // ソートを行なうために入れ物を作る
            IComparer sort = new VideoFrameSort();
            // Lists are ordered before keying, because the first frame per key wins.
            videoArrayList1.Sort(sort);
            soundArrayList.Sort(sort);
            cameraAllArrayList.Sort(sort);

            // The camera dictionaries get MovieTimeStamp values spaced by speedPerSec. The merged
            // key-0 dictionary gets none (step 0), but it fills missing positions from the first
            // located frame.
            instance.cameraFrames[1] = instance.cameraSortConvert(videoArrayList1, firstTime, speedPerSec);
            if (videoArrayList2.Count != 0)
            {
                videoArrayList2.Sort(sort);
                instance.cameraFrames.Add(2, instance.cameraSortConvert(videoArrayList2, firstTime, speedPerSec));
            }
            if (soundArrayList.Count != 0)
            {
                instance.soundFrames.Add(0, instance.cameraSortConvert(soundArrayList, firstTime, 92.9M));
            }

            instance.cameraFrames.Add(0, instance.cameraSortConvert(cameraAllArrayList, firstTime, 0M, longitude, latitude));
            // No camera-1 frame in range counts as an error.
            if (videoArrayList1.Count == 0)
            {
                isError = true;
            }

            // Keys 0, 1 and possibly 2 are contiguous, so direct indexing fills ArrayCamera in
            // camera order.
            for (int j = 0; j < instance.cameraFrames.Count; j++)
            {
                ArrayList arrayList = new ArrayList();

                foreach (int index_key in instance.cameraFrames[j].Keys)
                {
                    arrayList.Add(index_key);
                }
                instance.ArrayCamera.Add(arrayList);
            }

            for (int j = 0; j < instance.soundFrames.Count; j++)
            {
                ArrayList arrayList = new ArrayList();

                foreach (int index_key in instance.soundFrames[j].Keys)
                {
                    arrayList.Add(index_key);
                }
                instance.ArraySound.Add(arrayList);
            }

            // TimeSpan spans from the first kept block's minimum to the overall maximum TimeStamp.
            instance.timeSpan = (int)(lastTime - firstTime);

            instance.Playback.DetectPosition = instance.GetDetectPostion(instance, firstTime, lastTime);
            instance.Playback.DetectTime = instance.GetCameraFrames(0)[instance.Playback.DetectPosition].Time;
            instance.Playback.RecordTime = instance.FirstTime;
            instance.Playback.EndTime = instance.LastTime;

            return instance;
        }

        /// <summary>
        /// MP4形式の動画を読み込む
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="ver">バージョン情報</param>
        /// <param name="fileInfoData">再生ファイル情報</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        public static VideoInfo readFileYohin14Move(
            string filePath,
            VersionInfo ver,
            DateTime left,
            DateTime right,
            PictureDataType pictureDataType,
            FullTimeDataInfo fullTimeDataInfo,
            ref bool isError,
            byte[] fileInfoData)
        {
            // Reads an MP4 through Mp4Reader. When the caller's eight-byte file info matches the
            // start of the udat box, frames come from the cut-video data after those eight bytes.
            // Otherwise the first entry is a 0401-style header, and the later entries hold 64-byte
            // frame records.
            VideoInfo instance = new VideoInfo();
            instance.playback = new PlaybackInfo();

            using (var mp4Reader = new Mp4Reader(filePath))
            {
                // udatをBOXから取得
                byte[] udatBuff = mp4Reader.UdatData;
                Boolean isCutMovie = false;

                // 再生ファイル情報が一致するかを確認する
                if ((fileInfoData != null) && (fileInfoData.Length == 8))
                {
                    // Compares the first eight udat bytes with fileInfoData. A null value or any
                    // other length means a normal file.
                    byte[] s1 = new byte[fileInfoData.Length];
                    Array.Copy(udatBuff, s1, s1.Length);
                    if (System.Linq.Enumerable.SequenceEqual(fileInfoData.ToArray(), s1.ToArray()))
                    {
                        isCutMovie = true;
                    }
                }
                instance.isCutVideo = isCutMovie;

                uint firstTime = 0;
                uint lastTime = 0;
                int lastLongitude = 0;
                int lastLatitude = 0;

                if (isCutMovie)
                {
                    // 切り出し動画の場合はボックスから読んだ情報をVideoInfoに格納する
                    byte[] buff = new byte[udatBuff.Length - 8];
                    Array.Copy(udatBuff, 8, buff, 0, buff.Length);
                    // CutVideoUtility parses the udat bytes after the eight-byte file info into
                    // detection data, settings, display flags and footer lists of frames.
                    CutVideoKihonInfo cuVideoInfo = CutVideoUtility.ReadBinaryData(buff);
                    instance.DetectType = cuVideoInfo.DetectType;
                    instance.Playback.DetectionType = instance.GetDetectType(instance.DetectType);
                    instance.Playback.DetectTime = cuVideoInfo.DetectTime;
                    instance.Sw = cuVideoInfo.Sw;
                    instance.Playback.DetectPosition = cuVideoInfo.DetectPosition;
                    instance.fileVersion = cuVideoInfo.SettingInfo.FileVersion;
                    instance.terminalType = cuVideoInfo.SettingInfo.TerminalType;
                    instance.recMode = cuVideoInfo.SettingInfo.RecMode;
                    instance.isDatetime = cuVideoInfo.IsDatetime;
                    instance.isSpeed = cuVideoInfo.IsSpeed;
                    instance.isAcceleration = cuVideoInfo.IsAcceleration;
                    instance.isPoint = cuVideoInfo.IsPoint;

                    // 動画データをカメラ毎に振り分けるための変数
                    Dictionary<long, VideoFrame> camera1Dic = new Dictionary<long, VideoFrame>();
                    Dictionary<long, VideoFrame> soundDic = new Dictionary<long, VideoFrame>();
                    Dictionary<long, VideoFrame> allDic = new Dictionary<long, VideoFrame>();

                    // Timestamp bounds and the last known position are filled by reference by the
                    // converter as footers are processed.
                    uint firstTimestamp = 0;
                    uint lastTimestamp = 0;

                    VideoInfo tmpInstanceFrame = new VideoInfo();

                    // Each footer becomes a frame. The converter also updates the position, the
                    // timestamp bounds and tmpInstanceFrame by reference. Keys are taken from the
                    // footer list, and the first frame per key wins.
                    foreach (KeyValuePair<long, CutVideoFooterInfo> entryFooter in cuVideoInfo.FooterCamera1List)
                    {
                        VideoFrame videoFrame = CutVideoUtility.CutVideoFooterInfoToVideoFrame(
                            entryFooter.Value, ref lastLongitude, ref lastLatitude,
                            ref firstTimestamp, ref lastTimestamp, ref tmpInstanceFrame);

                        if (videoFrame.ID == 0x55)
                        {
                            if (!camera1Dic.ContainsKey(entryFooter.Key))
                            {
                                camera1Dic.Add(entryFooter.Key, videoFrame);
                            }
                            if (!allDic.ContainsKey(entryFooter.Key))
                            {
                                allDic.Add(entryFooter.Key, videoFrame);
                            }
                        }

                        tmpInstanceFrame.frameList.Add(videoFrame);
                    }


                    // The sound footer list supplies 0xAA frames to the sound dictionary and any
                    // 0x55 frames to camera 1 and the merged list.
                    foreach (KeyValuePair<long, CutVideoFooterInfo> entryFooter in cuVideoInfo.FooterSoundList)
                    {
                        VideoFrame videoFrame = CutVideoUtility.CutVideoFooterInfoToVideoFrame(
                            entryFooter.Value, ref lastLongitude, ref lastLatitude,
                            ref firstTimestamp, ref lastTimestamp, ref tmpInstanceFrame);

                        if (videoFrame.ID == 0xAA)
                        {
                            if (!soundDic.ContainsKey(entryFooter.Key))
                            {
                                soundDic.Add(entryFooter.Key, videoFrame);
                            }
                        }

                        if (videoFrame.ID == 0x55)
                        {
                            if (!camera1Dic.ContainsKey(entryFooter.Key))
                            {
                                camera1Dic.Add(entryFooter.Key, videoFrame);
                            }
                            if (!allDic.ContainsKey(entryFooter.Key))
                            {
                                allDic.Add(entryFooter.Key, videoFrame);
                            }
                        }

                        tmpInstanceFrame.frameList.Add(videoFrame);
                    }

                    // The whole cut video is accepted or rejected as one unit, by overlap with
                    // [left, right].
                    if (tmpInstanceFrame.lastTime >= left && tmpInstanceFrame.firstTime <= right)
                    {
                        if (firstTime == 0)
                        {
                            firstTime = firstTimestamp;
                            instance.firstTime = tmpInstanceFrame.firstTime;
                        }
                        lastTime = Math.Max(lastTime, lastTimestamp);
                        if (instance.lastTime <= tmpInstanceFrame.lastTime)
                        {
                            instance.lastTime = tmpInstanceFrame.lastTime;
                        }
                        if (instance.PowerDown == false && tmpInstanceFrame.PowerDown == true)
                        {
                            instance.PowerDown = true;
                        }
                    }

                    // Keys come straight from the footer lists, with no first timestamp
                    // subtracted. Only the merged key-0 dictionary fills missing positions.
                    instance.cameraFrames[1] = instance.cameraSortConvertCutVideo(camera1Dic, -1, -1);
                    if (soundDic.Count != 0)
                    {
                        instance.soundFrames.Add(0, instance.cameraSortConvertCutVideo(soundDic, -1, -1));
                    }
                    instance.cameraFrames.Add(0, instance.cameraSortConvertCutVideo(allDic, lastLongitude, lastLatitude));

                    // No camera-1 frame counts as an error.
                    if (camera1Dic.Count == 0)
                    {
                        isError = true;
                    }
                }
                else
                {
                    // Header offsets match the 0401 layout: detection type 0, date-time 2, switch
                    // 30, detection position 40, keyword 44, option count 64, entries from 80.
                    // State is not read here.
                    uint camera1FirstTime = 0;
                    uint soundFirstTime = 0;
                    List<Mp4Reader.EntryData> entryDataList = mp4Reader.EntryDataList;
                    byte[] addrsIden = new byte[4];

                    // ヘッダー情報の処理
                    byte[] headerBuff = entryDataList[0].GetBuff();
                    try
                    {
                        instance.DetectType = DataUtility.toByteBCD1(headerBuff, 0);
                    }
                    catch
                    {
                    }
                    instance.Playback.DetectionType = instance.GetDetectType(instance.DetectType);
                    try
                    {
                        instance.Playback.DetectTime = DataUtility.toDateTime(headerBuff, 2);
                    }
                    catch
                    {
                    }
                    instance.Sw = DataUtility.toByte(headerBuff, 30);
                    instance.Playback.DetectPosition = (int)DataUtility.toUInt32(headerBuff, 40);
                    // キーワード
                    Array.Copy(headerBuff, 44, addrsIden, 0, 4);

                    // オプションブロック数
                    uint index = 64;
                    byte optionNumber = DataUtility.toByte(headerBuff, index);
                    index++;
                    index += 15;
                    for (byte i = 0; i < optionNumber; i++)
                    {
                        // Each entry is read at its absolute offset, so a faulty entry does not
                        // shift the ones after it.
                        uint optionIndex = (uint)(index + (i * 8));
                        try
                        {
                            // オプションID
                            byte optionID = DataUtility.toByteBCD1(headerBuff, optionIndex);
                            // パラメータID
                            byte parameterID = DataUtility.toByteBCD1(headerBuff, optionIndex + 1);
                            byte[] parameterData = new byte[5];
                            Array.Copy(headerBuff, (long)(optionIndex + 2), parameterData, 0, 5);
                            byte[] spare = new byte[1];
                            // 予備
                            Array.Copy(headerBuff, (long)(optionIndex + 7), spare, 0, 1);

                            if (optionID == 0x00 && parameterID == 0x01)
                            {
                                // ソフト・ハードバージョン
                                instance.fileVersion = DataUtility.toHexString(parameterData, 0, 2);
                            }
                            else if (optionID == 0x01 && parameterID == 0x09)
                            {
                                // 機器区分
                                if (parameterData[0] == 0x01)
                                {
                                    instance.terminalType = TerminalType.Separate;
                                }
                                else
                                {
                                    instance.terminalType = TerminalType.AllInOne;
                                }
                            }
                            else if (optionID == 0x0a && parameterID == 0x03)
                            {
                                // 記録モード
                                switch (parameterData[0])
                                {
                                    // Recording-mode byte: 0x00 gives HighQuality, 0x01 Nomal and
                                    // 0x02 LongRec; other values fall back to Nomal. RecModeFps
                                    // later turns the mode into the fill rate.
                                    case 0x00:
                                        instance.recMode = CommonConst.RecMode.HighQuality;
                                        break;
                                    case 0x01:
                                        instance.recMode = CommonConst.RecMode.Nomal;
                                        break;
                                    case 0x02:
                                        instance.recMode = CommonConst.RecMode.LongRec;
                                        break;
                                    default:
                                        instance.recMode = CommonConst.RecMode.Nomal;
                                        break;
                                }
                            }
                        }
                        catch
                        {
                            isError = true;
                        }
                    }

                    ArrayList camera1ArrayList = new ArrayList();
                    ArrayList soundArrayList = new ArrayList();
                    ArrayList motionArrayList = new ArrayList();
                    // Entries after the header each hold a run of 64-byte records, read until the
                    // keyword at record offset 60 differs.
                    for (int readblock = 1; readblock < entryDataList.Count; readblock++)
                    {
                        // エントリ毎のブロック
                        byte[] readbuff = entryDataList[readblock].GetBuff();

                        ArrayList cameraArrayList = new ArrayList();
                        ArrayList entryMotionArrayList = new ArrayList();

                        // エントリ毎のブロックの初期化
                        uint entryTimestampMin = UInt32.MaxValue;
                        uint soundTimestampMin = UInt32.MaxValue;
                        uint entryTimestampMax = 0;
                        uint soundTimestampMax = 0;
                        // tmpInstance collects this entry's time bounds from 0x55 records only,
                        // and its PowerDown from every record.
                        VideoInfo tmpInstance = new VideoInfo();
                        // エントリ毎の処理
                        try
                        {
                            // フレーム情報
                            for (uint i = 0; i + 64 <= readbuff.Length; i += 64)
                            {
                                byte[] keyword = new byte[4];
                                Array.Copy(readbuff, (long)(i + 60), keyword, 0, 4);
                                if (false == System.Linq.Enumerable.SequenceEqual(addrsIden, keyword))
                                {
                                    break;
                                }
                                VideoFrame frame = new VideoFrame();
                                // blockNo records the entry index, so gap filling and
                                // MovieTimeStamp can tell entries apart.
                                frame.blockNo = readblock;
                                frame.Time = DataUtility.toDateTime(readbuff, i + 2);
                                if (readbuff[i + 6] == 0xFF && readbuff[i + 7] == 0xFF && readbuff[i + 8] == 0xFF)
                                {
                                    frame.Longitude = 0;
                                    frame.Latitude = 0;
                                }
                                else
                                {
                                    int positionWrite1 = 0;
                                    if (0x800000 <= DataUtility.to3ByteInt32(readbuff, i + 6))
                                    {
                                        frame.PosWest = 1;
                                        positionWrite1 = DataUtility.to3ByteInt32(readbuff, i + 6) - 0x800000;
                                    }
                                    else
                                    {
                                        frame.PosWest = 0;
                                        positionWrite1 = DataUtility.to3ByteInt32(readbuff, i + 6);
                                    }

                                    int positionWrite2 = 0;
                                    if (0x800000 <= DataUtility.to3ByteInt32(readbuff, i + 9))
                                    {
                                        frame.PosSouth = 1;
                                        positionWrite2 = DataUtility.to3ByteInt32(readbuff, i + 9) - 0x800000;
                                    }
                                    else
                                    {
                                        frame.PosSouth = 0;
                                        positionWrite2 = DataUtility.to3ByteInt32(readbuff, i + 9);
                                    }
                                    // Unlike the other readers, positions stay as the raw 23-bit
                                    // values, negated for west or south, with no
                                    // ConvStringCoordW2J conversion or scaling.
                                    frame.Longitude = frame.PosWest == 0 ? positionWrite1 : positionWrite1 * -1;
                                    frame.Latitude = frame.PosSouth == 0 ? positionWrite2 : positionWrite2 * -1;
                                    if (lastLatitude == 0)
                                    {
                                        lastLongitude = frame.Longitude;
                                        lastLatitude = frame.Latitude;
                                    }
                                }

                                // 速度
                                frame.Speed = DataUtility.toUShort(readbuff, i + 12) / 10;

                                // G値(符号無しの16進数値)
                                uint size = 2;
                                byte[] writeData = new byte[size];
                                Array.Copy(readbuff, (long)(i + 16), writeData, 0, size);
                                string str = BitConverter.ToString(writeData).Replace("-", "");
                                frame.GX = DataUtility.ConvertToDecimalG(str) / 1000d;

                                Array.Copy(readbuff, (long)(i + 18), writeData, 0, size);
                                str = BitConverter.ToString(writeData).Replace("-", "");
                                frame.GY = DataUtility.ConvertToDecimalG(str) / 1000d;

                                Array.Copy(readbuff, (long)(i + 20), writeData, 0, size);
                                str = BitConverter.ToString(writeData).Replace("-", "");
                                frame.GZ = (DataUtility.ConvertToDecimalG(str) - 1000) / 1000d;

                                // スイッチ
                                frame.Switch = DataUtility.toByte(readbuff, i + 30);

                                // 電源状態
                                int powerState = DataUtility.toByte(readbuff, i + 31);

                                frame.GPS = ((powerState & 0x04) == 0) ? false : true;
                                frame.GPS2 = ((powerState & 0x02) == 0) ? false : true;

                                if (!tmpInstance.PowerDown && ((powerState & 0x01) != 0))
                                {
                                    tmpInstance.PowerDown = true;
                                }
                                frame.PowerDown = ((powerState & 0x01) == 0) ? false : true;

                                // カメラ番号
                                frame.pictureChannel = readbuff[i + 32];

                                // 画像サイズ
                                byte[] frameSize = new byte[4];
                                Array.Copy(readbuff, (long)(i + 36), frameSize, 0, 4);
                                // Payload size from record offset 36, read through
                                // DataUtility.toHexUInt.
                                frame.frameSize = DataUtility.toHexUInt(frameSize);

                                // 経過時間
                                frame.TimeStamp = DataUtility.toUInt32(readbuff, i + 40);

                                // ID
                                frame.ID = readbuff[i + 44];

                                // 検知種類
                                try
                                {
                                    frame.Ex.ViolationType = instance.GetViolationType(DataUtility.toByteBCD1(readbuff, i + 45));

                                    if (0 == (int)frame.Ex.ViolationType)
                                    {
                                        if (DataUtility.toByteBCD1(readbuff, i + 46) != 0)
                                        {
                                            frame.Ex.ViolationType = ViolationType.All;
                                        }
                                    }
                                }
                                catch
                                {
                                    isError = true;
                                }

                                // Only 0x55 records are collected, and the same frames go to both
                                // the camera-1 list and the merged list.
                                if (frame.ID == 0x55)
                                {
                                    cameraArrayList.Add(frame);
                                    entryMotionArrayList.Add(frame);
                                    if (tmpInstance.firstTime == default(DateTime))
                                    {
                                        tmpInstance.firstTime = frame.Time;
                                    }
                                    else if (tmpInstance.firstTime > frame.Time)
                                    {
                                        tmpInstance.firstTime = frame.Time;
                                    }
                                    if (tmpInstance.lastTime < frame.Time)
                                    {
                                        tmpInstance.lastTime = frame.Time;
                                    }
                                    // Per-entry TimeStamp bounds feed firstTime, camera1FirstTime
                                    // and lastTime when the entry is kept.
                                    entryTimestampMin = Math.Min(entryTimestampMin, Math.Max(frame.TimeStamp, 0u));
                                    entryTimestampMax = Math.Max(entryTimestampMax, frame.TimeStamp);
                                }

                                tmpInstance.frameList.Add(frame);
                            }

                            // An entry is kept when its 0x55 time range overlaps the window.
                            // soundTimestampMin is not lowered in this loop, so Math.Min gives the
                            // first kept entry's 0x55 minimum as firstTime.
                            if (tmpInstance.lastTime >= left && tmpInstance.firstTime <= right)
                            {
                                if (firstTime == 0)
                                {
                                    firstTime = Math.Min(entryTimestampMin, soundTimestampMin);
                                    instance.firstTime = tmpInstance.firstTime;
                                }
                                lastTime = Math.Max(lastTime, Math.Max(entryTimestampMax, soundTimestampMax));
                                // camera1FirstTime is the base for camera-1 keys in
                                // cameraSortConvertYohin14, taken from the first kept entry.
                                if (camera1FirstTime == 0)
                                {
                                    camera1FirstTime = entryTimestampMin;
                                }
                                if (soundFirstTime == 0)
                                {
                                    soundFirstTime = soundTimestampMin;
                                }
                                if (instance.lastTime <= tmpInstance.lastTime)
                                {
                                    instance.lastTime = tmpInstance.lastTime;
                                }
                                if (instance.PowerDown == false && tmpInstance.PowerDown == true)
                                {
                                    instance.PowerDown = true;
                                }
                                foreach (VideoFrame cameraFrame in cameraArrayList)
                                {
                                    camera1ArrayList.Add(cameraFrame);
                                }
                                foreach (VideoFrame motionFrame in entryMotionArrayList)
                                {
                                    motionArrayList.Add(motionFrame);
                                }
                            }
                        }
                        catch
                        {
                            isError = true;
                        }
                    }

                    // ソートを行なうために入れ物を作る
                    IComparer sort = new VideoFrameSort();
                    camera1ArrayList.Sort(sort);
                    soundArrayList.Sort(sort);
                    motionArrayList.Sort(sort);

                    // Camera 1 is keyed with gap filling at RecModeFps. The merged key-0
                    // dictionary uses plain keying from firstTime with position fill.
                    instance.cameraFrames[1] = instance.cameraSortConvertYohin14(camera1ArrayList, camera1FirstTime, instance.RecModeFps);
                    if (soundArrayList.Count != 0)
                    {
                        // 音声フレーム分の処理
                        instance.soundFrames.Add(0, instance.cameraSortConvert(soundArrayList, soundFirstTime, 92.9M));
                    }
                    // 必ず呼ぶ
                    instance.cameraFrames.Add(0, instance.cameraSortConvert(motionArrayList, firstTime, 0M, lastLongitude, lastLatitude));

                    if (camera1ArrayList.Count == 0)
                    {
                        isError = true;
                    }
                }

                // Both branches share this tail. cameraFrames holds keys 0 and 1 only, so direct
                // indexing covers them.
                for (int j = 0; j < instance.cameraFrames.Count; j++)
                {
                    ArrayList arrayList = new ArrayList();

                    foreach (int index_key in instance.cameraFrames[j].Keys)
                    {
                        arrayList.Add(index_key);
                    }
                    instance.ArrayCamera.Add(arrayList);
                }

                for (int j = 0; j < instance.soundFrames.Count; j++)
                {
                    ArrayList arrayList = new ArrayList();

                    foreach (int index_key in instance.soundFrames[j].Keys)
                    {
                        arrayList.Add(index_key);
                    }
                    instance.ArraySound.Add(arrayList);
                }

                instance.timeSpan = (int)(lastTime - firstTime);

                // Snapping searches the merged key-0 dictionary built in either branch.
                instance.Playback.DetectPosition = instance.GetDetectPostion(instance, firstTime, lastTime);
                instance.Playback.DetectTime = instance.GetCameraFrames(0)[instance.Playback.DetectPosition].Time;
                instance.Playback.RecordTime = instance.FirstTime;
                instance.Playback.EndTime = instance.LastTime;
            }
            return instance;
        }

        /// <summary>
        /// フレーム情報を配列からディクショナリ型に変換する
        /// </summary>
        /// <param name="array">フレーム情報の配列</param>
        /// <param name="firstTime">最初の時刻</param>
        /// <returns>フレーム情報のディクショナリ型</returns>
        private SortedDictionary<int, VideoFrame> cameraSortConvert(ArrayList array, uint firstTime)
        {
            // Defaults: no MovieTimeStamp step and no position fill (-1).
            return this.cameraSortConvert(array, firstTime, 0, -1, -1);
        }

        /// <summary>
        /// フレーム情報を配列からディクショナリ型に変換する
        /// </summary>
        /// <param name="array">フレーム情報の配列</param>
        /// <param name="firstTime">最初の時刻</param>
        /// <param name="timeSpan">再生間隔[ｓ]</param>
        /// <returns>フレーム情報のディクショナリ型</returns>
        private SortedDictionary<int, VideoFrame> cameraSortConvert(ArrayList array, uint firstTime, decimal timeSpan)
        {
            // A step is given, but there is still no position fill.
            return this.cameraSortConvert(array, firstTime, timeSpan, -1, -1);
        }

        /// <summary>
        /// フレーム情報を配列からディクショナリ型に変換する
        /// </summary>
        /// <param name="array">フレーム情報の配列</param>
        /// <param name="firstTime">最初の時刻</param>
        /// <param name="timeSpan">再生間隔[ｓ]</param>
        /// <param name="startLongitude">経度開始位置</param>
        /// <param name="startLatitude">緯度開始位置</param>
        /// <returns>フレーム情報のディクショナリ型</returns>
        private SortedDictionary<int, VideoFrame> cameraSortConvert(ArrayList array, uint firstTime, decimal timeSpan, int startLongitude, int startLatitude)
        {
            // Builds the key map from a list that is already sorted. Keys are TimeStamp minus
            // firstTime, the first frame is also stored at key 0, and for duplicate keys the first
            // frame wins. With a positive timeSpan, frame n gets MovieTimeStamp n × timeSpan
            // truncated, so 92.9 gives 0, 92, 185, 278.
            SortedDictionary<int, VideoFrame> dictionary = new SortedDictionary<int, VideoFrame>();
            decimal time = 0;
            foreach (VideoFrame frame in array)
            {
                int timestamp = (int)(frame.TimeStamp - firstTime);

                if (timeSpan > 0)
                {
                    frame.MovieTimeStamp = (uint)time;
                    time += timeSpan;
                }

                if (!dictionary.ContainsKey(0))
                {
                    dictionary.Add(0, frame);
                }
                if (!dictionary.ContainsKey(timestamp))
                {
                    dictionary.Add(timestamp, frame);
                }
                // A startLongitude of -1 disables filling. Otherwise frames whose Longitude is 0
                // take the start position, and a start longitude of 0 forces the filled latitude
                // to 0 as well.
                if (startLongitude != -1)
                {
                    if (startLongitude == 0)
                    {
                        startLongitude = 0;
                        startLatitude = 0;
                    }
                    if (frame.Longitude == 0)
                    {
                        frame.Longitude = startLongitude;
                        frame.Latitude = startLatitude;
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// イベント動画・トリガー動画フレーム情報を生成時間リストからディクショナリ型に変換する
        /// </summary>
        /// <param name="array">フレーム情報の配列</param>
        /// <param name="startLongitude">経度開始位置</param>
        /// <param name="startLatitude">緯度開始位置</param>
        /// <returns>フレーム情報のディクショナリ型</returns>
        private SortedDictionary<int, VideoFrame> cameraSortConvertCutVideo(Dictionary<long, VideoFrame> array, int startLongitude, int startLatitude)
        {
            SortedDictionary<int, VideoFrame> dictionary = new SortedDictionary<int, VideoFrame>();
            foreach (var kvList in array)
            {
                // Cut-video keys are already offsets, so they are only cast to int. The first pair
                // enumerated is also stored at key 0, and existing keys are kept.
                int timestamp = (int)(kvList.Key);

                if (!dictionary.ContainsKey(0))
                {
                    dictionary.Add(0, kvList.Value);
                }
                if (!dictionary.ContainsKey(timestamp))
                {
                    dictionary.Add(timestamp, kvList.Value);
                }
                if (startLongitude != -1)
                {
                    if (startLongitude == 0)
                    {
                        startLongitude = 0;
                        startLatitude = 0;
                    }
                    // The same position fill as cameraSortConvert, applied to frames whose
                    // Longitude is 0.
                    if (kvList.Value.Longitude == 0)
                    {
                        kvList.Value.Longitude = startLongitude;
                        kvList.Value.Latitude = startLatitude;
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// フレームの間隔を補完してディクショナリ型に変換する
        /// </summary>
        /// <param name="array">フレーム情報の配列</param>
        /// <param name="firstTime">最初の時刻</param>
        /// <param name="brockFrame">1秒あたりのフレーム数</param>
        /// <returns>フレーム情報のディクショナリ型</returns>
        private SortedDictionary<int, VideoFrame> cameraSortConvertYohin14(ArrayList array, uint firstTime, float brockFrame)
        {
            // Fills gaps inside one entry (blockNo) with copies of the previous frame every
            // repeatTimestamp ms. At 28 fps that is ceil(1000 / 28) = 36, so frames at 0 and 100
            // in one entry gain copies at 36 and 72. Frames from different entries are never
            // bridged.
            uint repeatTimestamp = (uint)Math.Ceiling((decimal)(1000 / brockFrame));
            List<VideoFrame> repeatList = new List<VideoFrame>();
            // An empty list leaves tmpVideoFrame null, but the loop body then never runs.
            VideoFrame tmpVideoFrame = array.Count > 0 ? (VideoFrame)array[0] : null;
            foreach (VideoFrame videoFrame in array)
            {
                if (tmpVideoFrame.blockNo == videoFrame.blockNo)
                {
                    while (tmpVideoFrame.TimeStamp + repeatTimestamp < videoFrame.TimeStamp)
                    {
                        // A copy is made from the previous frame and only its TimeStamp is
                        // advanced, so it repeats the earlier picture and data.
                        VideoFrame repeatVideoFrame = new VideoFrame(tmpVideoFrame);
                        repeatVideoFrame.TimeStamp = repeatVideoFrame.TimeStamp + repeatTimestamp;
                        repeatList.Add(repeatVideoFrame);

                        tmpVideoFrame = repeatVideoFrame;
                    }
                }

                repeatList.Add(videoFrame);
                tmpVideoFrame = videoFrame;
            }

            // フレーム情報を配列からディクショナリ型に変換する
            SortedDictionary<int, VideoFrame> dictionary = new SortedDictionary<int, VideoFrame>();
            tmpVideoFrame = null;
            uint tmpTimestamp = 0;

            // MovieTimeStamp places each entry in its own 1000 ms slot: (blockNo - 1) × 1000 plus
            // the offset from the entry's first TimeStamp. Example: in entry 2 starting at 5000, a
            // frame at 5036 gets 1036.
            foreach (VideoFrame videoFrame in repeatList)
            {
                if (tmpVideoFrame == null)
                {
                    tmpVideoFrame = videoFrame;
                    tmpTimestamp = videoFrame.TimeStamp;
                }
                else if (tmpVideoFrame.blockNo < videoFrame.blockNo)
                {
                    tmpTimestamp = videoFrame.TimeStamp;
                }
                // Dictionary keys still use TimeStamp minus firstTime, so filled copies get their
                // own keys.
                int timestamp = (int)(videoFrame.TimeStamp - firstTime);

                videoFrame.MovieTimeStamp = (uint)((videoFrame.blockNo - 1) * 1000 + (long)videoFrame.TimeStamp - (long)tmpTimestamp);

                if (!dictionary.ContainsKey(0))
                {
                    dictionary.Add(0, videoFrame);
                }
                if (!dictionary.ContainsKey(timestamp))
                {
                    dictionary.Add(timestamp, videoFrame);
                }

                tmpVideoFrame = videoFrame;
            }

            return dictionary;
        }

        /// <summary>フレーム情報のディクショナリを配列に変換する</summary>
        /// <param name="frames">フレーム情報のディクショナリ</param>
        /// <returns>フレーム情報の配列</returns>
        public VideoFrame[] ConvertDictionary(SortedDictionary<int, VideoFrame> frames)
        {
            // SortedDictionary values copy out in ascending key order.
            VideoFrame[] videoFrames = new VideoFrame[frames.Count];
            frames.Values.CopyTo(videoFrames, 0);
            return videoFrames;
        }

        /// <summary>
        /// 経度を変換する
        /// </summary>
        /// <param name="longitude">経度の数字列</param>
        /// <returns>経度</returns>
        public int ConvertLongitude(string longitude)
        {
            // Needs at least eight characters: three digits of degrees, two of minutes and three
            // multiplied by 100. Example 13930123 gives 139 × 3,600,000 + 30 × 60,000 + 123 × 100
            // = 502,212,300. A shorter string throws from Substring, and a non-digit throws from
            // CheckDigit.
            int digit0 = CheckDigit(char.Parse(longitude.Substring(0, 1)));
            int digit1 = CheckDigit(char.Parse(longitude.Substring(1, 1)));
            int digit2 = CheckDigit(char.Parse(longitude.Substring(2, 1)));
            int digit3 = CheckDigit(char.Parse(longitude.Substring(3, 1)));
            int digit4 = CheckDigit(char.Parse(longitude.Substring(4, 1)));
            int digit5 = CheckDigit(char.Parse(longitude.Substring(5, 1)));
            int digit6 = CheckDigit(char.Parse(longitude.Substring(6, 1)));
            int digit7 = CheckDigit(char.Parse(longitude.Substring(7, 1)));

            int degrees = digit0 * 100 + digit1 * 10 + digit2;
            int minutes = digit3 * 10 + digit4;
            int seconds = digit5 * 100 + digit6 * 10 + digit7;

            return degrees * 3600 * 1000 + minutes * 60 * 1000 + seconds * 100;
        }

        /// <summary>
        /// 緯度を変換する
        /// </summary>
        /// <param name="latitude">緯度の数字列</param>
        /// <returns>緯度</returns>
        public int ConvertLatitude(string latitude)
        {
            // Ignores the first character and reads two degree digits. Example 03541234 gives 35 ×
            // 3,600,000 + 41 × 60,000 + 234 × 100 = 128,483,400.
            int digit1 = CheckDigit(char.Parse(latitude.Substring(1, 1)));
            int digit2 = CheckDigit(char.Parse(latitude.Substring(2, 1)));
            int digit3 = CheckDigit(char.Parse(latitude.Substring(3, 1)));
            int digit4 = CheckDigit(char.Parse(latitude.Substring(4, 1)));
            int digit5 = CheckDigit(char.Parse(latitude.Substring(5, 1)));
            int digit6 = CheckDigit(char.Parse(latitude.Substring(6, 1)));
            int digit7 = CheckDigit(char.Parse(latitude.Substring(7, 1)));

            int degrees = digit1 * 10 + digit2;
            int minutes = digit3 * 10 + digit4;
            int seconds = digit5 * 100 + digit6 * 10 + digit7;

            return degrees * 3600 * 1000 + minutes * 60 * 1000 + seconds * 100;
        }

        /// <summary>
        /// 検知の種類を変換する
        /// </summary>
        /// <param name="type">ファイル上の検知の種類</param>
        /// <returns>検知の種類</returns>
        private DetectionType GetDetectType(byte type)
        {
            // The file byte is cast to DriveInfoType. Values with no case map to
            // DetectionType.None.
            switch ((DriveInfoType)type)
            {
                case DriveInfoType.GDetection:
                    return DetectionType.GSensor;
                case DriveInfoType.Movie:
                    return DetectionType.Movie;
                case DriveInfoType.TriggerSwitch:
                    return DetectionType.ExtSW;
                case DriveInfoType.Urgency:
                    return DetectionType.UrgencySW;
                case DriveInfoType.D1:
                    return DetectionType.D1;
                case DriveInfoType.D2:
                    return DetectionType.D2;
                case DriveInfoType.D3:
                    return DetectionType.D3;
                case DriveInfoType.D4:
                    return DetectionType.D4;
                case DriveInfoType.VelocityGDetection:
                    return DetectionType.SpeedTrigger;
                case DriveInfoType.ExternalTrigger:
                    return DetectionType.ExtTrigger;
            }
            return DetectionType.None;
        }

        /// <summary>
        /// 違反の種類を変換する
        /// </summary>
        /// <param name="type">ファイル上の検知種類</param>
        /// <returns>違反の種類</returns>
        private ViolationType GetViolationType(byte type)
        {
            // Overspeed start and end both give Overspeed. Unmapped values give ViolationType.All.
            switch ((DriveInfoType)type)
            {
                case DriveInfoType.OverspeedStart:
                case DriveInfoType.OverspeedEnd:
                    return ViolationType.Overspeed;
                case DriveInfoType.Accel:
                    return ViolationType.Accel;
                case DriveInfoType.Decel:
                    return ViolationType.Decel;
                case DriveInfoType.Swerve:
                    return ViolationType.Swerve;
                case DriveInfoType.GDetection:
                    return ViolationType.GDetection;
                case DriveInfoType.VelocityGDetection:
                    return ViolationType.VelocityGDetection;
            }
            return ViolationType.All;
        }

        /// <summary>
        /// 検知位置のタイムスタンプを取得する
        /// </summary>
        /// <param name="info">ビデオ 情報 クラスのインスタンス</param>
        /// <param name="first">最初の時刻</param>
        /// <param name="last">最後の時刻</param>
        /// <returns>検知位置のタイムスタンプ</returns>
        private int GetDetectPostion(VideoInfo info, uint first, uint last)
        {
            // Movie detections always use key 0. Otherwise the header position is made relative to
            // the first TimeStamp and snapped to the nearest camera-0 key, and that frame is
            // marked GDetected. Example: position 1055, first 1000 and keys 0, 40, 80 give 55, and
            // since 15 < 25 the result is 40.
            if (info.Playback.DetectionType == DetectionType.Movie)
            {
                // 動画の場合は 最初の時刻
                return 0;
            }

            int key = info.Playback.DetectPosition;

            key = (int)(key - first);
            // An offset of zero or less, or one not below the raw last TimeStamp, becomes 0, which
            // matches key 0.
            if (key <= 0 || key >= (long)last)
            {
                key = 0;
            }

            int before = 0;

            foreach (int next in info.GetCameraFrames(0).Keys)
            {
                if (key == next)
                {
                    info.GetCameraFrames(0)[next].GDetected = true;
                    return next;
                }
                else if (key < next)
                {
                    // A tie goes to the later key, because the comparison is strict.
                    if ((key - before) < (next - key))
                    {
                        info.GetCameraFrames(0)[before].GDetected = true;
                        return before;
                    }
                    else
                    {
                        info.GetCameraFrames(0)[next].GDetected = true;
                        return next;
                    }
                }
                before = next;
            }

            // Reached only when the offset lies past every key; nothing is marked.
            return 0;
        }


        /// <summary>
        /// 抽出動画を読み込む
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="errors">エラーメッセージ出力先</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        public static VideoInfo FromDivisionFile(string path, List<string> errors)
        {
            VideoInfo instance = new VideoInfo();

            if (File.Exists(path))
            {
                try
                {
                    // Common covers Video.dat and names such as M123456789012-0001.DAT, which
                    // readDivisionFile handles. Every other name, including unmatched ones, goes
                    // to the 0401 reader, and is read as a movie when the name starts with M.
                    if (VideoInfo.GetTargetType(path) != TargetType.Common)
                    {
                        if (Path.GetFileName(path).Substring(0, 1).ToCharArray()[0] == 'M')
                        {
                            instance = readDivisionFile0401(path, RecType.MovieRec);
                        }
                        else
                        {
                            instance = readDivisionFile0401(path, RecType.EventRec);
                        }
                    }
                    else
                    {
                        instance = readDivisionFile(path);
                    }
                }
                catch (Exception)
                {
                    // Unlike FromFile, no TimeSpan check is made. Any exception adds the message,
                    // and the blank instance is returned.
                    if (errors != null)
                    {
                        errors.Add("正常な画像詳細情報ではありません。");
                    }
                }
            }
            else if (errors != null)
            {
                errors.Add("画像データがありません。");
            }

            return instance;
        }

        /// <summary>
        /// Reads only what the division view needs from the older layout: detection time, option
        /// entries, the first 0x55 record as thumbnail with its position, and the first and last
        /// frame times. The last time comes from a backward scan for the image identifier rather
        /// than from walking every record.
        /// </summary>
        private static VideoInfo readDivisionFile(string filepath)
        {
            // The extreme starting values are replaced by the forward walk; lastTime may be
            // replaced again by the backward scan.
            DateTime firstTime = DateTime.MaxValue;
            DateTime lastTime = DateTime.MinValue;

            long fileSize = 0;
            VideoInfo instance = new VideoInfo();
            instance.playback = new PlaybackInfo();

            byte[] data = new byte[6];

            using (FileStream stream = new FileStream(filepath, FileMode.Open, FileAccess.Read))
            {
                fileSize = stream.Length;
                using (BinaryReader br = new BinaryReader(stream, Encoding.ASCII))
                {
                    // 検知日時
                    br.BaseStream.Seek(2, SeekOrigin.Begin);
                    br.Read(data, 0, data.Length);

                    // The six bytes at offset 2 hold the detection date-time.
                    instance.playback.DetectTime = DataUtility.toDateTimeBCD(data, 0);

                    // 音声数
                    byte[] bytes = new byte[1];
                    br.BaseStream.Seek(32, SeekOrigin.Begin);
                    br.Read(bytes, 0, bytes.Length);

                    // The byte at 32 counts 8-byte option entries starting at 48, so image records
                    // begin at 48 + 8 × count. For example, 3 entries put the first record at 72.
                    int sound = DataUtility.toHexInt(bytes);

                    // 画像情報のスタート
                    long _addrs = 48 + sound * 8;

                    uint bufferSize = 0;
                    uint size = 0;
                    uint addrs = 48;
                    byte[] data2 = null;

                    uint index2 = 0;
                    for (int i = 0; i < sound; i++)
                    {
                        bufferSize = 8;
                        data2 = new byte[bufferSize];
                        br.BaseStream.Seek(addrs, SeekOrigin.Begin);
                        br.Read(data2, 0, data2.Length);
                        index2 = 0;
                        uint tempaddrs = addrs;
                        try
                        {
                            size = 1;
                            // オプションID
                            byte optinonID = DataUtility.toByteBCD1(data2, index2);
                            addrs += size;
                            index2 += size;
                            size = 1;
                            // パラメータID
                            byte parameterID = DataUtility.toByteBCD1(data2, index2);
                            addrs += size;
                            index2 += size;
                            size = 5;
                            // パラメータデータ
                            byte[] writeData = DataUtility.toBytes(data2, index2, size);
                            addrs += size;
                            index2 += size;
                            size = 1;
                            // 予備
                            addrs += size;
                            index2 += size;

                            if (optinonID == 0x01 && parameterID == 0x03)
                            {
                                // The car code is filled when it is null or equals the string 不明;
                                // the driver code below follows the same rule.
                                if (instance.playback.UserCarCode == null || instance.playback.UserCarCode.Equals("不明"))
                                {
                                    instance.playback.UserCarCode = Convert.ToString(DataUtility.toUInt32BCD4(writeData, 0)).PadLeft(8, '0');
                                }
                            }
                            else if (optinonID == 0x01 && parameterID == 0x04)
                            {
                                if (instance.playback.UserDriverCode == null || instance.playback.UserDriverCode.Equals("不明"))
                                {
                                    instance.playback.UserDriverCode = Convert.ToString(DataUtility.toUInt32BCD4(writeData, 0)).PadLeft(8, '0');
                                }
                            }
                            else if (optinonID == 0x04 && parameterID == 0x06)
                            {
                                // D2US
                                instance.playback.D2US = DataUtility.toHexString(writeData, 0, 1);
                            }
                            else if (optinonID == 0x08 && parameterID == 0x01)
                            {
                                // GValue
                                instance.playback.GValue = DataUtility.toHexString(writeData, 0, 2);
                            }
                            else if (optinonID == 0x09 && parameterID == 0x01)
                            {
                                instance.playback.EventFPS = DataUtility.toHexString(writeData, 0, 1);
                            }
                            else if (optinonID == 0x0A && parameterID == 0x03)
                            {
                                instance.playback.MovieFPS = DataUtility.toHexString(writeData, 0, 1);
                            }
                        }
                        catch
                        {
                            // A failed entry skips to the next 8-byte entry.
                            addrs = tempaddrs + bufferSize;
                        }
                    }

                    int syncCount = 0;
                    // Forward walk: each record is its 4-byte size plus 64 bytes, with a date-time
                    // at offset 36. The walk stops once a 0x55 record has set the thumbnail or the
                    // end is reached, and firstTime follows the first two records visited.
                    while (true)
                    {
                        bytes = new byte[4];
                        br.BaseStream.Seek(_addrs, SeekOrigin.Begin);
                        br.Read(bytes, 0, bytes.Length);

                        int byteSize = DataUtility.toHexInt(bytes);

                        byte[] bufferTime = new byte[6];
                        br.BaseStream.Seek(_addrs + 36, SeekOrigin.Begin);
                        br.Read(bufferTime, 0, bufferTime.Length);

                        DateTime frameTime = DataUtility.toDateTimeBCD(bufferTime, 0);

                        if (syncCount <= 1)
                        {
                            firstTime = frameTime;
                        }
                        lastTime = frameTime;

                        if (instance.thumbnail == null)
                        {
                            // The buffer covers the 64 header bytes plus the payload that
                            // getFirstTime copies from offset 64.
                            byte[] buffer = new byte[byteSize + 64];

                            br.BaseStream.Seek(_addrs, SeekOrigin.Begin);
                            br.Read(buffer, 0, buffer.Length);

                            instance = getFirstTime(instance, buffer);
                        }

                        _addrs += byteSize + 64;
                        if (_addrs >= fileSize || instance.thumbnail != null)
                        {
                            break;
                        }
                        syncCount++;
                    }

                    // Backward scan in 20000-byte windows that step back by 20000 minus the
                    // identifier length n, so an identifier across a window edge is still seen,
                    // and the last match in a window wins. With fileSize 50000, windows start at
                    // 30000 and 10000 + n. A window that would start before offset 0 ends the
                    // scan, so a file under 20000 bytes is not scanned.
                    bufferSize = 20000;
                    int tempsize = (int)(bufferSize - CommonConst.IMAGE_DATA_IDENTIFIER.Length);

                    uint frameposition = uint.MaxValue;
                    int sizeCount = 0;

                    while (true)
                    {
                        long readsize = fileSize - (tempsize * sizeCount + bufferSize);
                        addrs = (uint)readsize;

                        if (readsize < 0)
                        {
                            break;
                        }

                        byte[] buffer = new byte[bufferSize];
                        br.BaseStream.Seek(addrs, SeekOrigin.Begin);
                        br.Read(buffer, 0, buffer.Length);

                        for (int i = 0; i < buffer.Length - CommonConst.IMAGE_DATA_IDENTIFIER.Length; i++)
                        {
                            byte[] identCode = new byte[CommonConst.IMAGE_DATA_IDENTIFIER.Length];
                            Array.Copy(buffer, i, identCode, 0, identCode.Length);
                            if (DataUtility.ArrayEquals(identCode, CommonConst.IMAGE_DATA_IDENTIFIER))
                            {
                                frameposition = (uint)(addrs + i);
                            }
                        }

                        if (frameposition != uint.MaxValue)
                        {
                            break;
                        }

                        sizeCount++;
                    }

                    byte[] lastTimeBuffer = new byte[6];

                    // The last frame time is read 30 bytes before the last identifier found. If
                    // parsing throws, lastTime keeps the value from the forward walk.
                    br.BaseStream.Seek(frameposition - 30, SeekOrigin.Begin);
                    br.Read(lastTimeBuffer, 0, lastTimeBuffer.Length);

                    try
                    {
                        lastTime = DataUtility.toDateTimeBCD(lastTimeBuffer, 0);
                    }
                    catch
                    {

                    }
                    instance.firstTime = firstTime;
                    instance.lastTime = lastTime;
                }
            }
            return instance;
        }

        /// <summary>
        /// Parses the 8192-byte 0401 header for detection time, block keyword and options. Movie
        /// files stop after the header. Event files go on to getVideoData12 in Thumbnail mode,
        /// which picks the first 0x55 frame and sets the time bounds.
        /// </summary>
        private static VideoInfo readDivisionFile0401(
           string filepath,
           RecType recType)
        {
            DateTime firstTime = DateTime.MaxValue;
            DateTime lastTime = DateTime.MinValue;

            VideoInfo instance = new VideoInfo();
            instance.playback = new PlaybackInfo();

            long fileSize = 0;
            uint size = 0;
            uint index = 0;

            using (FileStream stream = new FileStream(filepath, FileMode.Open, FileAccess.Read))
            {
                fileSize = stream.Length;
                using (BinaryReader br = new BinaryReader(stream, Encoding.ASCII))
                {
                    // ヘッダー情報の処理
                    byte[] data = new byte[8192];
                    br.Read(data, 0, data.Length);

                    // 検知の種類
                    size = 1;
                    index += size;

                    // 予約
                    size = 1;
                    index += size;

                    // 検知日時
                    size = 4;
                    byte[] detectTime = new byte[size];
                    Array.Copy(data, index, detectTime, 0, size);
                    // Unlike the event reader, a date that fails to parse here throws out to
                    // FromDivisionFile.
                    instance.playback.DetectTime = DataUtility.toDateTime(detectTime, 0);
                    index += size;

                    // 予約
                    size = 3;
                    index += size;

                    // 予約
                    size = 3;
                    index += size;

                    // 予約
                    size = 2;
                    index += size;

                    // 予約
                    size = 2;
                    index += size;

                    // 状態
                    size = 2;
                    index += size;

                    // スイッチ
                    size = 2;
                    index += size;

                    // 最終記録位置
                    size = 2;
                    index += size;

                    // 予約
                    size = 6;
                    index += size;

                    // ハードソフトバージョン
                    size = 1;
                    index += size;

                    // 予約
                    size = 1;
                    index += size;

                    // サイクルオプション
                    size = 1;
                    index += size;

                    // 予約
                    size = 1;
                    index += size;

                    // ブロック内フレーム数
                    size = 8;
                    index += size;

                    // 検知位置[ms]
                    size = 4;
                    index += size;

                    // GスタートのあるLSBタイマ
                    size = 4;
                    byte[] gStartLsb = new byte[size];
                    // The four bytes at offset 44 become the keyword that every block must carry.
                    Array.Copy(data, index, gStartLsb, 0, size);
                    index += size;

                    // 予約
                    size = 16;
                    index += size;

                    // オプションブロック数
                    size = 1;
                    byte optionNumber = DataUtility.toByte(data, index);
                    index += size;

                    // 予約
                    size = 15;
                    index += size;

                    // オプションブロック個別情報
                    for (byte i = 0; i < optionNumber; i++)
                    {
                        // オプションID
                        byte optionID = DataUtility.toByteBCD1(data, (uint)(index + (i * 8)));
                        // パラメータID
                        byte parameterID = DataUtility.toByteBCD1(data, (uint)(index + 1 + (i * 8)));

                        byte[] parameterData = new byte[5];
                        Array.Copy(data, index + 2 + (i * 8), parameterData, 0, 5);

                        byte[] spare = new byte[1];
                        // 予備
                        Array.Copy(data, index + 7 + (i * 8), spare, 0, 1);

                        // Only the assignments are guarded; a bad option or parameter ID read
                        // above throws out to FromDivisionFile.
                        try
                        {
                            if (optionID == 0x01 && parameterID == 0x03 && instance.Playback.UserCarCode == null)
                            {
                                instance.playback.UserCarCode = Convert.ToString(DataUtility.toUInt32BCD4(parameterData, 0)).PadLeft(8, '0');
                            }
                            else if (optionID == 0x01 && parameterID == 0x04 && instance.Playback.UserDriverCode == null)
                            {
                                instance.playback.UserDriverCode = Convert.ToString(DataUtility.toUInt32BCD4(parameterData, 0)).PadLeft(8, '0');
                            }
                            else if (optionID == 0x04 && parameterID == 0x06)
                            {
                                // D2US
                                instance.playback.D2US = DataUtility.toHexString(parameterData, 0, 1);
                            }
                            else if (optionID == 0x08 && parameterID == 0x01)
                            {
                                // GValue
                                instance.playback.GValue = DataUtility.toHexString(parameterData, 0, 2);
                            }
                            else if (optionID == 0x09 && parameterID == 0x01)
                            {
                                instance.playback.EventFPS = DataUtility.toHexString(parameterData, 0, 1);
                            }
                            else if (optionID == 0x0A && parameterID == 0x03)
                            {
                                instance.playback.MovieFPS = DataUtility.toHexString(parameterData, 0, 1);
                            }
                        }
                        catch
                        {
                        }
                    }

                    // Movie files return here with header data only, and aacTempName stays empty.
                    if (recType == RecType.MovieRec)
                    {
                        return instance;
                    }

                    // 音声の一時ファイル
                    instance.aacTempName = Path.Combine(Path.GetTempPath(), CommonConst.AACSOUND_FILE);
                    // An old file at the fixed temp path is removed, although Thumbnail mode
                    // writes no new one.
                    if (File.Exists(instance.aacTempName))
                    {
                        File.Delete(instance.aacTempName);
                    }

                    bool isError = false;
                    // firstTime is still DateTime.MaxValue and lastTime DateTime.MinValue, so
                    // passing them as left and right opens the window to every frame.
                    // getVideoData12 never reads ver, so null is accepted.
                    instance = getVideoData12(br, fileSize, null, gStartLsb, instance, lastTime, firstTime, PictureDataType.Thumbnail, ref isError);
                }
            }
            return instance;
        }

        /// <summary>
        /// 日時情報を取得する
        /// </summary>
        /// <param name="info">ビデオ 情報 クラスのインスタンス</param>
        /// <param name="data">データ</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        private static VideoInfo getFirstTime(VideoInfo info, byte[] data)
        {
            // Parses one older-layout record from a buffer that starts at the record: size at 0,
            // TimeStamp at 4 read as big-endian hex, ID at 12, date-time at 36, position digits at
            // 48 and 52, payload from 64. Only a 0x55 record becomes the thumbnail and writes its
            // position into the camera-0 key-0 frame.
            VideoFrame frame = new VideoFrame();

            byte[] headerSize = new byte[4];
            Array.Copy(data, 0, headerSize, 0, 4);
            byte[] timestamp = new byte[4];
            Array.Copy(data, 4, timestamp, 0, 4);
            frame.TimeStamp = Convert.ToUInt32(BitConverter.ToString(timestamp).Replace("-", ""), 16);

            frame.Time = DataUtility.toDateTimeBCD(data, 36);

            // ID
            byte[] id = new byte[1];
            Array.Copy(data, 12, id, 0, 1);
            frame.ID = DataUtility.toByte(data, 12);

            // The size field gives the payload length copied from offset 64; the caller must
            // supply at least 64 + size bytes.
            int headerInt = DataUtility.toHexInt(headerSize);
            byte[] imageData = new byte[headerInt];
            Array.Copy(data, 64, imageData, 0, headerInt);

            if (frame.ID == 0x55)
            {
                Array.Copy(info.JpegHeader, 0, imageData, 0, info.JpegHeader.Length);
                frame.ImageData = imageData;
                info.thumbnail = frame;
                byte[] position = new byte[4];
                Array.Copy(data, 48, position, 0, 4);
                // Bytes 12 34 56 78 become the string 12345678, so the position bytes must hold
                // decimal digits for ConvertLongitude to accept them.
                string str = BitConverter.ToString(position).Replace("-", "");
                frame.Longitude = info.ConvertLongitude(str);

                Array.Copy(data, 52, position, 0, 4);
                str = BitConverter.ToString(position).Replace("-", "");
                frame.Latitude = info.ConvertLatitude(str);

                if (frame.Longitude == 0 && frame.Latitude == 0)
                {
                    frame.Longitude = 0;
                    frame.Latitude = 0;
                }

                // GetCameraFrames creates camera 0 with a blank frame if needed, so the position
                // always has a target.
                info.GetCameraFrames(0)[0].Longitude = frame.Longitude;
                info.GetCameraFrames(0)[0].Latitude = frame.Latitude;
            }
            return info;
        }


        /// <summary>
        /// 指定の画像を取得する
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        /// <param name="realTimestamp">タイムスタンプ</param>
        /// <returns>画像 クラスのインスタンス</returns>
        public VideoInfo GetVideoInfoByRealTimestamp(string filepath, int realTimestamp)
        {

                // Builds and returns a new instance and leaves this one unchanged. Records start
                // at 48 + 8 × (the byte at 32). The walk stops at a non-positive size, at the file
                // end, or at the first 0x55 record whose TimeStamp equals realTimestamp, which
                // becomes the thumbnail.
                long fileSize = 0;
                VideoInfo instance = new VideoInfo();

                byte[] data = new byte[1];

                using (FileStream stream = new FileStream(filepath, FileMode.Open, FileAccess.Read))
                {
                    fileSize = stream.Length;
                    using (BinaryReader br = new BinaryReader(stream, Encoding.ASCII))
                    {

                        // データ数
                        br.BaseStream.Seek(32, SeekOrigin.Begin);
                        br.Read(data, 0, data.Length);

                        int sound = DataUtility.toHexInt(data);

                        // 画像情報のスタート
                        long addrs = 48 + sound * 8;

                        // フレームサイズ情報
                        while (true)
                        {
                            byte[] rid = new byte[8];
                            br.BaseStream.Seek(addrs, SeekOrigin.Begin);
                            br.Read(rid, 0, rid.Length);

                            byte[] frame_size = new byte[4];
                            byte[] timestamp = new byte[4];
                            Array.Copy(rid, 0, frame_size, 0, 4);
                            Array.Copy(rid, 4, timestamp, 0, 4);


                            int byteSize = DataUtility.toHexInt(frame_size);
                            // TimeStamp bytes are read as big-endian hex, matching getFirstTime.
                            int time = Convert.ToInt32(BitConverter.ToString(timestamp).Replace("-", ""), 16);

                            if (byteSize <= 0)
                            {
                                break;
                            }

                            if (time == realTimestamp)
                            {
                                byte[] buffer = new byte[byteSize + 64];
                                br.BaseStream.Seek(addrs, SeekOrigin.Begin);
                                br.Read(buffer, 0, buffer.Length);
                                // 85 is 0x55, the ID that getFirstTime accepts as an image.
                                if (85 == DataUtility.toByte(buffer, 12))
                                {
                                    instance = getFirstTime(instance, buffer);
                                    break;
                                }
                            }

                            // Records are 64 header bytes plus the payload, so this lands on the
                            // next record.
                            addrs += byteSize + 64;
                            if (addrs >= fileSize)
                            {
                                break;
                            }
                        }
                    }
                }
                return instance;
        }

        /// <summary>
        /// フレーム情報を設定する
        /// </summary>
        /// <param name="camera">カメラ番号</param>
        /// <param name="frames">フレーム情報のリスト</param>
        /// <param name="timestamp">再生時間[ms]</param>
        /// <param name="first">先頭日時</param>
        /// <param name="last">最終日時</param>
        public void SetDictionary(int camera, SortedDictionary<int, VideoFrame> frames, int timestamp, DateTime first, DateTime last)
        {
            // Replaces one camera's dictionary and the scalar timing fields, and sets Cameras to
            // the camera number passed in. ArrayCamera is not rebuilt, so the time-based lookup
            // keeps any existing key list and checks each key against the new dictionary.
            this.cameraFrames[camera] = frames;
            this.Cameras = camera;
            this.timeSpan = timestamp;
            this.firstTime = first;
            this.lastTime = last;
        }

        /// <summary>
        /// レコード情報を取得する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="realTimestamp">リアルタイム</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        public static VideoInfo GetVideoInfoByRealTimestamp0401(string filePath, int realTimestamp)
        {
            // Reads the whole file to get the block keyword at header offset 44, then scans blocks
            // for one frame.
            VideoInfo instance = new VideoInfo();

            long fileSize = 0;

            uint size = 0;
            uint index = 0;

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                byte[] bytes = new byte[stream.Length];
                fileSize = stream.Length;
                using (BinaryReader br = new BinaryReader(stream, Encoding.ASCII))
                {
                    // ヘッダー情報の処理
                    br.Read(bytes, 0, bytes.Length);
                    // 検知の種類
                    size = 1;
                    index += size;
                    // 予約
                    size = 1;
                    index += size;
                    // 検知日時
                    size = 4;
                    index += size;
                    size = 3;
                    index += size;
                    size = 3;
                    index += size;
                    size = 2;
                    index += size;
                    size = 2;
                    index += size;
                    size = 2;
                    index += size;
                    size = 2;
                    index += size;
                    size = 2;
                    index += size;
                    size = 6;
                    index += size;
                    size = 1;
                    index += size;
                    size = 1;
                    index += size;
                    size = 1;
                    index += size;
                    size = 1;
                    index += size;
                    // ブロック内フレーム数
                    size = 8;
                    index += size;
                    // 検知位置[ms]
                    size = 4;
                    index += size;

                    size = 4;
                    // GスタートのあるLSBタイマ
                    byte[] gStartLsb = new byte[size];
                    Array.Copy(bytes, index, gStartLsb, 0, size);
                    index += size;

                    // 予約
                    size = 16;
                    index += size;
                    // オプションブロック数
                    size = 1;
                    index += size;
                    // 予約
                    size = 15;
                    index += size;

                    // The five-argument getVideoData12 seeks to 8192 itself, so the position left
                    // by the whole-file read does not matter.
                    instance = getVideoData12(br, fileSize, gStartLsb, instance, realTimestamp);
                    GC.Collect();
                }
            }

            return instance;
        }


        /// <summary>
        /// 指定の画像を取得する
        /// </summary>
        /// <param name="br">読み込み元</param>
        /// <param name="fileSize">ファイルサイズ</param>
        /// <param name="dataid">ブロックのキーワード</param>
        /// <param name="info">ビデオ 情報 クラスのインスタンス</param>
        /// <param name="realTimestamp">タイムスタンプ</param>
        /// <returns>ビデオ 情報 クラスのインスタンス</returns>
        private static VideoInfo getVideoData12(
            BinaryReader br,
            long fileSize,
            byte[] dataid,
            VideoInfo info,
            int realTimestamp)
        {
            // Same block layout and stop rules as the loading overload, but only TimeStamp and ID
            // are taken from each header. Every payload is read to advance the reader. The first
            // 0x55 block whose TimeStamp equals realTimestamp gets JpegHeader12 and becomes the
            // thumbnail, which ends the walk.
            uint sizeReadBlokc = 0;
            uint dataSize = 0;
            uint index = 0;
            uint _addrs = 0;
            uint ds = 0;

            // ヘッダー分を最初に飛ばす
            br.BaseStream.Seek(8192, SeekOrigin.Begin);
            _addrs = 8192;
            while (_addrs < fileSize)
            {
                uint ridTempAddrs = _addrs;

                try
                {
                    VideoFrame frame = new VideoFrame();

                    // ブロック
                    index = 0;
                    byte[] blockBuffer = new byte[96];
                    br.Read(blockBuffer, 0, blockBuffer.Length);

                    // ブロックサイズ
                    ds = 4;
                    sizeReadBlokc = DataUtility.toUInt32(blockBuffer, index);
                    index += ds;
                    // A block of 96 bytes or less ends the walk, as in the loading overload.
                    if (sizeReadBlokc <= 96)
                    {
                        break;
                    }

                    // 予備
                    ds = 2;
                    index += ds;
                    // 予備
                    ds = 2;
                    index += ds;
                    // データのサイズ
                    ds = 4;
                    dataSize = DataUtility.toUInt32(blockBuffer, index);
                    index += ds;
                    // 予備
                    ds = 4;
                    index += ds;
                    ds = 4;
                    index += ds;
                    ds = 4;
                    index += ds;
                    ds = 4;
                    index += ds;
                    // キーワード
                    ds = 4;
                    byte[] identifier = new byte[ds];
                    Array.Copy(blockBuffer, index, identifier, 0, ds);
                    index += ds;
                    // Both keywords, at header offsets 28 and 92, must match dataid.
                    if (false == System.Linq.Enumerable.SequenceEqual(dataid, identifier))
                    {
                        break;
                    }

                    // フレーム情報
                    ds = 1;
                    index += ds;
                    ds = 1;
                    index += ds;
                    // 撮影日時
                    ds = 4;
                    index += ds;
                    // 経度
                    ds = 3;
                    index += ds;
                    // 緯度
                    ds = 3;
                    index += ds;
                    // 速度
                    ds = 2;
                    index += ds;
                    // エンジン回転数
                    ds = 2;
                    index += ds;
                    // GX値
                    ds = 2;
                    index += ds;
                    // GY値
                    ds = 2;
                    index += ds;
                    // GZ値
                    ds = 2;
                    index += ds;
                    // 予備
                    ds = 6;
                    index += ds;
                    ds = 1;
                    index += ds;
                    // 状態
                    ds = 1;
                    index += ds;
                    // スイッチ
                    ds = 1;
                    index += ds;
                    // 電源状態
                    ds = 1;
                    index += ds;
                    // カメラ番号
                    ds = 1;
                    index += ds;
                    // 予備
                    ds = 2;
                    index += ds;
                    ds = 1;
                    index += ds;
                    ds = 4;
                    index += ds;
                    // 経過時間
                    ds = 4;
                    // Only the TimeStamp at offset 72 and the ID at 76 are used from this header.
                    frame.TimeStamp = DataUtility.toUInt32(blockBuffer, index);
                    index += ds;
                    // ID
                    ds = 1;
                    frame.ID = DataUtility.toByte(blockBuffer, index);
                    index += ds;
                    // 検知種類
                    ds = 1;
                    index += ds;
                    // 予備
                    ds = 14;
                    index += ds;
                    // キーワード
                    ds = 4;
                    Array.Copy(blockBuffer, index, identifier, 0, ds);
                    index += ds;
                    if (false == System.Linq.Enumerable.SequenceEqual(dataid, identifier))
                    {
                        break;
                    }

                    // 画像データ
                    byte[] framebits = new byte[dataSize];
                    br.Read(framebits, 0, framebits.Length);
                    // realTimestamp is compared with the uint TimeStamp as a wider integer, so a
                    // negative request never matches.
                    if (realTimestamp == frame.TimeStamp && frame.ID == 0x55)
                    {
                        Array.Copy(info.JpegHeader12, 0, framebits, 0, info.JpegHeader12.Length);
                        frame.ImageData = framebits;
                        if (info.thumbnail == null)
                        {
                            info.thumbnail = frame;
                            break;
                        }
                    }

                    // 次のブロックへ
                    _addrs = ridTempAddrs + sizeReadBlokc;
                    // The walk continues at the declared block end.
                    br.BaseStream.Seek(_addrs, SeekOrigin.Begin);
                }
                catch
                {
                    // Resynchronises exactly as the loading overload does, 98 bytes before the
                    // next identifier, or ends at the file end when none is found.
                    try
                    {
                        byte[] toolongbyte = new byte[fileSize - ridTempAddrs];
                        br.BaseStream.Seek(ridTempAddrs + 112, SeekOrigin.Begin);
                        br.Read(toolongbyte, 0, toolongbyte.Length);

                        for (uint tooindex = 0; tooindex < toolongbyte.Length; tooindex++)
                        {
                            byte[] identCode = new byte[CommonConst.IMAGE_DATA_IDENTIFIER.Length];
                            Array.Copy(toolongbyte, tooindex, identCode, 0, identCode.Length);
                            if (DataUtility.ArrayEquals(identCode, CommonConst.IMAGE_DATA_IDENTIFIER))
                            {
                                br.BaseStream.Seek(ridTempAddrs + 112 + tooindex - 98, SeekOrigin.Begin);
                                _addrs = ridTempAddrs + 112 + tooindex - 98;
                                break;
                            }
                        }
                    }
                    catch
                    {
                        _addrs = (uint)fileSize;
                    }

                }
            }

            return info;
        }

        /// <summary>
        /// 型式を判別する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>取得対象</returns>
        public static TargetType GetTargetType(string filePath)
        {
            // Video.dat and names of M, twelve digits, a dash, four digits and .DAT are Common.
            // One of G, V, S, E or M followed by sixteen digits and .DAT is Gyomu12, and anything
            // else is None. Matching is case-sensitive.
            string fileName = Path.GetFileName(filePath);
            if ("Video.dat" == fileName)
            {
                return TargetType.Common;
            }

            // 0401以降ファイル形式
            Regex recEvent = new Regex("^M([0-9]{12})-([0-9]{4}).DAT$");
            Regex recMove = new Regex(@"^[GVSEM]([0-9]{12})([0-9]{4}).DAT$");

            if (recEvent.Match(fileName).Success)
            {
                return TargetType.Common;
            }
            else if (recMove.Match(fileName).Success)
            {
                return TargetType.Gyomu12;
            }

            return TargetType.None;
        }

        /// <summary>
        /// 動画ファイルのセキュリティコードをチェックする
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="securityCode">セキュリティコード</param>
        /// <returns>チェック結果</returns>
        public static bool CheckSecurityCode(string filePath, string securityCode)
        {

            // Walks the same 8192-byte header to the option count at 64 and the 8-byte entries
            // from 80, and option 0x01/0x15 decides the result. If its first four hex characters
            // are 0000, FFFF or equal to securityCode, the result is true; anything else gives
            // false. Without that option, or if the file cannot be read, the method returns true.
            try
            {
                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    var buffer = new byte[8192];
                    using (BinaryReader br = new BinaryReader(stream, Encoding.ASCII))
                    {
                        br.Read(buffer, 0, buffer.Length);
                        // 検知の種類
                        uint size = 1;
                        uint index = 0;
                        index += size;

                        // 予約
                        size = 1;
                        index += size;

                        // 検知日時
                        size = 4;
                        index += size;

                        // 予約
                        size = 3;
                        index += size;

                        // 予約
                        size = 3;
                        index += size;

                        // 予約
                        size = 2;
                        index += size;

                        // 予約
                        size = 2;
                        index += size;

                        // 状態
                        size = 2;
                        index += size;

                        // スイッチ
                        size = 2;
                        index += size;

                        // 最終記録位置
                        size = 2;
                        index += size;

                        // 予約
                        size = 6;
                        index += size;

                        // ソフト・ハードバージョン
                        size = 1;
                        index += size;

                        // 予約
                        size = 1;
                        index += size;

                        // サイクルオプション
                        size = 1;
                        index += size;

                        // 予約
                        size = 1;
                        index += size;

                        // ブロック内フレーム数
                        size = 8;
                        index += size;

                        // 検知位置[ms]
                        size = 4;
                        index += size;

                        // Gスタート位置
                        size = 4;
                        index += size;

                        // 予約
                        size = 16;
                        index += size;

                        // オプションブロック数
                        size = 1;
                        byte[] optionNumTemp = new byte[size];
                        Array.Copy(buffer, index, optionNumTemp, 0, size);
                        // The option count comes from the single byte at offset 64, read through
                        // DataUtility.toHexInt.
                        int optionNum = DataUtility.toHexInt(optionNumTemp);
                        index += size;
                        
                        // 予約
                        size = 15;
                        index += size;

                        for (int i = 0; i < optionNum; i++)
                        {
                            size = 1;
                            // オプションID 
                            byte optionID = DataUtility.toByteBCD1(buffer, index);
                            index += size;
                            size = 1;
                            // パラメータID 
                            byte parameterID = DataUtility.toByteBCD1(buffer, index);
                            index += size;
                            size = 5;
                            // パラメータデータ 
                            byte[] parameterData = DataUtility.toBytes(buffer, index, size);
                            index += size;
                            size = 1;
                            // 予備
                            index += size;

                            try
                            {
                                if (optionID == 0x01 && parameterID == 0x15)
                                {
                                    // Only the first two data bytes take part, as four hex
                                    // characters. The comparison with securityCode is an exact,
                                    // case-sensitive string match.
                                    String parameterDataString = DataUtility.toHexString(parameterData).Substring(0, 4);
                                    if (parameterDataString.Equals("0000") || parameterDataString.Equals("FFFF"))
                                    {
                                        // セキュリティコードなしの場合
                                        return true;
                                    }
                                    else if (parameterDataString.Equals(securityCode))
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Reached when no 0x01/0x15 entry exists or an exception was swallowed.
            return true;
        }
    }
}
