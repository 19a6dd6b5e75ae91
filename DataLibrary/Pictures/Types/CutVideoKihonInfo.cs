/*
 * Builds the metadata for a cut clip from a VideoInfo frame range. Camera-channel-1 and sound
 * footers go into sorted maps keyed by frame offset from the start, and their MovieTimeStamp
 * values are rebased so the start frame reads 0. Add can then append later videos: new keys start
 * right after the current last key, and timestamps are shifted by the running clip length. The
 * constructor has to run before any Add, and each Add depends on the totals left by the one before
 * it.
 */
using System;
using System.Collections.Generic;

namespace DataLibrary.Pictures.Types
{
    [Serializable]
    public class CutVideoKihonInfo
    {
        private CutVideoSettingInfo settingInfo = new CutVideoSettingInfo();
        /// <summary>
        /// Keyed by frame offset within the clip, not by the source frame number. SortedDictionary
        /// keeps the keys ascending, so appended videos enumerate after the first.
        /// </summary>
        private SortedDictionary<long, CutVideoFooterInfo> footerCamera1List = new SortedDictionary<long, CutVideoFooterInfo>();
        private SortedDictionary<long, CutVideoFooterInfo> footerSoundList = new SortedDictionary<long, CutVideoFooterInfo>();
        private byte detectType;
        private DateTime detectTime;
        private byte sw;
        private int detectPosition;
        private DateTime firstTime;
        private DateTime lastTime;
        private bool powerDown;
        /// <summary>
        /// The highest frame key used so far. Add starts its keys at this value plus 1.
        /// </summary>
        private long totalTimeSpan;
        /// <summary>
        /// The running clip length in MovieTimeStamp units. It has no property and is read only by
        /// Add, to shift appended timestamps.
        /// </summary>
        private long totalMovieTimeSpan;
        private bool isDatetime;
        private bool isSpeed;
        private bool isAcceleration;
        private bool isPoint;

        public CutVideoSettingInfo SettingInfo { get => settingInfo; }
        public SortedDictionary<long, CutVideoFooterInfo> FooterCamera1List { get => footerCamera1List; }
        public SortedDictionary<long, CutVideoFooterInfo> FooterSoundList { get => footerSoundList; }
        public byte DetectType { get => detectType; }
        public DateTime DetectTime { get => detectTime; }
        public byte Sw { get => sw; }
        public int DetectPosition { get => detectPosition; }
        public DateTime FirstTime { get => firstTime; }
        public DateTime LastTime { get => lastTime; }
        public bool PowerDown { get => powerDown; }
        public long TotalTimeSpan { get => totalTimeSpan; }
        public bool IsDatetime { get => this.isDatetime; }
        public bool IsSpeed { get => this.isSpeed; }
        public bool IsAcceleration { get => this.isAcceleration; }
        public bool IsPoint { get => this.isPoint; }

        public CutVideoKihonInfo(VideoInfo videoInfo, int startFrameNo, int endFrameNo, int duration, bool isDatetime, bool isSpeed, bool isAcceleration, bool isPoint)
        {
            this.detectType = videoInfo.DetectType;
            this.detectTime = videoInfo.Playback.DetectTime;
            this.sw = videoInfo.Sw;
            this.detectPosition = videoInfo.Playback.DetectPosition;
            // Times come from channel 0, while the footer lists below use channel 1.
            this.firstTime = videoInfo.GetCameraFrames(0, startFrameNo, true).Time;
            this.lastTime = videoInfo.GetCameraFrames(0, endFrameNo, true).Time;
            this.powerDown = videoInfo.PowerDown;
            this.settingInfo.FileVersion = videoInfo.FileVersion;
            this.settingInfo.TerminalType = videoInfo.TerminalType;
            this.settingInfo.RecMode = videoInfo.RecMode;
            this.isDatetime = isDatetime;
            this.isSpeed = isSpeed;
            this.isAcceleration = isAcceleration;
            this.isPoint = isPoint;

            // The timestamp of the start frame becomes the clip's zero point. For example, if it
            // is 5000, a frame at 5400 is stored as 400.
            uint startTimeStamp = videoInfo.GetCameraFrames(1, startFrameNo, true).MovieTimeStamp;
            // Keys below startFrameNo are skipped. The break on the first key above endFrameNo
            // assumes the frames enumerate in ascending key order.
            foreach (KeyValuePair<int, VideoFrame> i in videoInfo.GetCameraFrames(1))
            {
                if (i.Key < startFrameNo)
                {
                    continue;
                }
                if (i.Key > endFrameNo)
                {
                    break;
                }
                // With startFrameNo 100, source frame 130 is stored under key 30.
                this.footerCamera1List[i.Key - startFrameNo] = new CutVideoFooterInfo(i.Value);
                this.footerCamera1List[i.Key - startFrameNo].MovieTimeStamp -= startTimeStamp;
            }
            // Rewrites key 0 from the frame looked up directly at startFrameNo, so the clip always
            // has a first entry even if the enumeration has no key equal to startFrameNo.
            this.footerCamera1List[0] = new CutVideoFooterInfo(videoInfo.GetCameraFrames(1, startFrameNo, true));
            this.footerCamera1List[0].MovieTimeStamp -= startTimeStamp;

            // Sound frames get their own zero point, taken from the sound frame at startFrameNo,
            // and then the same filtering and rebasing as the camera loop.
            startTimeStamp = videoInfo.GetSoundFrames(startFrameNo, true).MovieTimeStamp;
            foreach (KeyValuePair<int, VideoFrame> i in videoInfo.GetSoundFrames(0))
            {
                if (i.Key < startFrameNo)
                {
                    continue;
                }
                if (i.Key > endFrameNo)
                {
                    break;
                }
                this.footerSoundList[i.Key - startFrameNo] = new CutVideoFooterInfo(i.Value);
                this.footerSoundList[i.Key - startFrameNo].MovieTimeStamp -= startTimeStamp;
            }
            this.footerSoundList[0] = new CutVideoFooterInfo(videoInfo.GetSoundFrames(startFrameNo, true));
            this.footerSoundList[0].MovieTimeStamp -= startTimeStamp;

            // Equals the last key written. For frames 100 to 250 it is 150.
            this.totalTimeSpan = endFrameNo - startFrameNo;
            // For example, a duration of 60000 with a start timestamp of 5000 gives 55000, the
            // clip's length in timestamp units.
            this.totalMovieTimeSpan = duration - videoInfo.GetCameraFrames(1, startFrameNo, true).MovieTimeStamp;
        }

        /// <summary>
        /// Appends frames 0 to endFrameNo of another video. There is no lower bound, so the
        /// appended video contributes from its own frame 0. FirstTime is kept, while LastTime and
        /// both totals move forward.
        /// </summary>
        public void Add(VideoInfo videoInfo, int endFrameNo, int duration)
        {
            // With TotalTimeSpan 150, the appended frame 0 goes under key 151.
            long initFrameNo = this.totalTimeSpan + 1;
            long startTimeStamp = this.totalMovieTimeSpan;
            foreach (KeyValuePair<int, VideoFrame> i in videoInfo.GetCameraFrames(1))
            {
                if (i.Key > endFrameNo)
                {
                    break;
                }
                this.footerCamera1List[initFrameNo + i.Key] = new CutVideoFooterInfo(i.Value);
                // Shifts each appended timestamp by the clip length so far, so it follows on from
                // the frames already stored.
                this.footerCamera1List[initFrameNo + i.Key].MovieTimeStamp += (uint)startTimeStamp;
            }
            foreach (KeyValuePair<int, VideoFrame> i in videoInfo.GetSoundFrames(0))
            {
                if (i.Key > endFrameNo)
                {
                    break;
                }
                this.footerSoundList[initFrameNo + i.Key] = new CutVideoFooterInfo(i.Value);
                this.footerSoundList[initFrameNo + i.Key].MovieTimeStamp += (uint)startTimeStamp;
            }
            this.lastTime = videoInfo.GetCameraFrames(0, endFrameNo, true).Time;
            // Continuing the example, endFrameNo 90 gives 151 + 90 = 241, which is again the last
            // key written.
            this.totalTimeSpan = initFrameNo + endFrameNo;
            // The next Add shifts its timestamps by this new length.
            this.totalMovieTimeSpan = startTimeStamp + duration;
        }
    }
}
