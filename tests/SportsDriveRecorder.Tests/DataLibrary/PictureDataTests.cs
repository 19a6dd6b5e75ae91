/*
 * Writes recorder card files with CardDataBuilder into a temporary directory for each test and
 * reads them through PictureData, checking the frames it returns for each camera. Read builds a
 * chapter MP4: an ffmpeg clip plus a udat box whose first entry is a movie header and whose other
 * entries are the given blocks. Other tests write a 0401 movie or event .DAT directly. Frame keys
 * are milliseconds after the first kept frame, so timestamps 1000 and 1500 give keys 0 and 500.
 * Card times are Tokyo wall-clock, and Local converts them for comparison.
 */
using System;
using System.IO;
using System.Linq;
using DataLibrary.Db.Types;
using DataLibrary.Map;
using DataLibrary.Pictures.Types;
using Xunit;
using static SportsDriveRecorder.Tests.DataLib.CardDataBuilder;

namespace SportsDriveRecorder.Tests.DataLib
{
    public class PictureDataTests : IDisposable
    {
        /// <summary>
        /// A unique directory per test instance keeps tests from sharing files; Dispose deletes it
        /// with its contents.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "picture-" + Guid.NewGuid().ToString("N"));

        public PictureDataTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        // A chapter MP4 (ffmpeg clip plus udat: a movie header and the given blocks), read as
        // ChapterData reads it.
        private PictureData Read(params byte[][] blocks)
        {
            string mp4 = Path.Combine(dir, "CHAPTER.MP4");
            // WriteClip runs ffmpeg, so these tests need it on the PATH.
            WriteClip(mp4);
            var header = Header(0x10, T0, 0,
                Option(0x00, 0x01, 0x01, 0x02), Option(0x01, 0x09, 0x01), Option(0x10, 0x03, 0x01));
            AppendUdat(mp4, new[] { header }.Concat(blocks).ToArray());
            // The udat starts with the header, not with FileInfoData, so the video is not read as
            // a cut video.
            return new PictureData(mp4, RecType.MOVMangaer, FileInfoData);
        }

        private static DateTime Local(DateTime jst) =>
            TimeZoneInfo.ConvertTime(jst, TimeZoneInfo.FindSystemTimeZoneById("Tokyo Standard Time"), TimeZoneInfo.Local);

        /// <summary>
        /// A frame record at T0 plus ts milliseconds with timestamp ts; id and keyword can be
        /// changed to make a non-frame or broken record.
        /// </summary>
        private static byte[] At(uint ts, int kmh = 40, byte id = 0x55, byte[] keyword = null) =>
            Record(T0.AddMilliseconds(ts), ts, 139.7, 35.68, kmh, 0, 0, 0, id, keyword);

        [Fact]
        public void ReadsTheFramesOfAChapterMp4()
        {
            // Two blocks of two records each, with timestamps 1000 to 2500, give keys 0, 500, 1000
            // and 1500 and a span of 2500 - 1000 = 1500.
            var picture = Read(
                Concat(Record(T0, 1000, 139.7, 35.68, 40, 0.25, -0.5, 0),
                       Record(T0, 1500, 139.701, 35.681, 42, 0.5, 0.25, -0.25)),
                Concat(Record(T0.AddSeconds(1), 2000, 139.702, 35.682, 44, 0, 0, 0),
                       Record(T0.AddSeconds(1), 2500, 139.703, 35.683, 46, 0, 0, 0)));

            Assert.Empty(picture.Errors);
            Assert.Equal(1500, picture.GetFrameTimeSpan);
            var frames = picture.Video.GetCameraFrames(0);
            Assert.Equal(new[] { 0, 500, 1000, 1500 }, frames.Keys.ToArray());
            Assert.Equal(new[] { 40, 42, 44, 46 }, frames.Values.Select(f => f.Speed).ToArray());
            var f1 = frames[500];
            Assert.Equal(Local(T0), f1.Time);
            Assert.Equal(Local(T0.AddSeconds(1)), frames[1500].Time);
            // Coordinates are in 1/10 arc-second, so 139.701 degrees is expected as round(139.701
            // × 36000).
            Assert.Equal((int)Math.Round(139.701 * 36000), f1.Longitude);
            Assert.Equal((int)Math.Round(35.681 * 36000), f1.Latitude);
            // The G values are multiples of 2 mG, so they survive the 12-bit encoding exactly; Z
            // comes back as written although Record adds 1 before storing it.
            Assert.Equal(new[] { 0.5, 0.25, -0.25 }, new[] { f1.GX, f1.GY, f1.GZ });
            Assert.Equal(-0.5, frames[0].GY);
            Assert.True(f1.GPS);
            // The second point is 0.001 degrees further east and north than the first, hence
            // north-east.
            Assert.Equal(IconId.NorthEast, f1.Ex.Direction);
            Assert.Equal("0102", picture.Video.FileVersion);
            Assert.Equal(TerminalType.Separate, picture.Video.TerminalType);
            Assert.False(picture.Video.IsCutVideo);
        }

        [Fact]
        public void LeavesOutRecordsThatAreNotVideoFrames()
        {
            // The middle record has id 0xAA, so its speed of 90 is not kept and the third record
            // takes key 500.
            var picture = Read(Concat(At(1000), At(1200, 90, 0xAA), At(1500)));

            Assert.Equal(new[] { 0, 500 }, picture.Video.GetCameraFrames(0).Keys.ToArray());
            Assert.DoesNotContain(picture.Video.GetCameraFrames(0).Values, f => f.Speed == 90);
        }

        [Fact]
        public void AKeywordMismatchEndsItsBlockButNotTheNext()
        {
            // The bad keyword in the second record drops that record and the 1400 record after it
            // in the same block; the next block's 2000 record is still read, giving keys 0 and
            // 1000.
            var picture = Read(
                Concat(At(1000), At(1200, keyword: new byte[] { 1, 2, 3, 4 }), At(1400)),
                At(2000));

            Assert.Equal(new[] { 0, 1000 }, picture.Video.GetCameraFrames(0).Keys.ToArray());
            Assert.Equal(1000, picture.GetFrameTimeSpan);
        }

        [Fact]
        public void SignFlagsGiveWestAndSouth_AndAFrameWithoutFixTakesTheFirstFix()
        {
            // The first record has west and south flags; the second has FF FF FF coordinates (no
            // fix).
            var picture = Read(Concat(
                Record(T0, 1000, -122.4, -37.8, 10, 0, 0, 0),
                Record(T0, 1500, double.NaN, double.NaN, 10, 0, 0, 0)));

            var frames = picture.Video.GetCameraFrames(0);
            Assert.Equal(-(int)Math.Round(122.4 * 36000), frames[0].Longitude);
            Assert.Equal(-(int)Math.Round(37.8 * 36000), frames[0].Latitude);
            Assert.Equal(frames[0].Longitude, frames[500].Longitude);
            Assert.Equal(frames[0].Latitude, frames[500].Latitude);
        }

        [Fact]
        public void AMovieDatWithASoundFrameIsReadWhole()
        {
            string dat = Path.Combine(dir, "M2405010930000001.DAT");
            // The middle frame has id 0xAA and a 30-byte payload; its payload size lets the reader
            // step past it to the 1200 frame, so keys are 0, 200 and 1000.
            File.WriteAllBytes(dat, MovieDat(Header(0x10, T0, 0),
                MovieBlock((At(1000, 20), new byte[100]), (At(1100, 0, 0xAA), new byte[30]), (At(1200, 30), new byte[100])),
                MovieBlock((At(2000, 40), new byte[100]))));

            var picture = new PictureData(dat, RecType.MovieRec, null);

            Assert.Empty(picture.Errors);
            var frames = picture.Video.GetCameraFrames(0);
            Assert.Equal(new[] { 0, 200, 1000 }, frames.Keys.ToArray());
            Assert.Equal(new[] { 20, 30, 40 }, frames.Values.Select(f => f.Speed).ToArray());
        }

        [Fact]
        public void AMovieDatKeepsTheSecondCamerasFramesOutOfTheFirstCamerasTimeline()
        {
            string dat = Path.Combine(dir, "M2405010930000001.DAT");
            byte[] second = At(1100, 30);
            // Byte 32 of a record is its camera number; this frame is moved to camera 2.
            second[32] = 2;
            File.WriteAllBytes(dat, MovieDat(Header(0x10, T0, 0),
                MovieBlock((At(1000, 20), new byte[100]), (second, new byte[100]), (At(1200, 40), new byte[100]))));

            var video = new PictureData(dat, RecType.MovieRec, null).Video;

            Assert.Equal(new[] { 20, 40 }, video.GetCameraFrames(1).Values.Select(f => f.Speed).ToArray());
            // Distinct lets camera 2 hold more than one frame, provided each has speed 30.
            Assert.Equal(new[] { 30 }, video.GetCameraFrames(2).Values.Select(f => f.Speed).Distinct().ToArray());
        }

        [Fact]
        public void AnEventDatGoesOnAfterADamagedBlockAtTheNextPicture()
        {
            // a picture starts with its SOI marker and the maker's identifier; the third block's data size is too short for one
            byte[] picture = Concat(new byte[] { 0xFF, 0xD8 }, DataLibrary.CommonConst.IMAGE_DATA_IDENTIFIER, new byte[50]);
            byte[] damaged = EventBlock(At(1200, 30), picture);
            // Byte 11 is the low byte of the big-endian data size at 8, so the damaged block
            // claims 4 bytes of data, fewer than its picture.
            damaged[11] = 4;
            string dat = Path.Combine(dir, "M240501093000-0001.DAT");
            File.WriteAllBytes(dat, MovieDat(Header(0x10, T0, 0),
                EventBlock(At(1000, 10), picture), EventBlock(At(1100, 20), picture), damaged, EventBlock(At(1300, 40), picture)));

            var video = new PictureData(dat, RecType.EventRec, null).Video;

            // The damaged block's speed 30 is absent, and reading resumes with the 1300 block at
            // speed 40.
            Assert.Equal(new[] { 20, 40 }, video.GetCameraFrames(0).Values.Select(f => f.Speed).Distinct().ToArray());
        }
    }
}
