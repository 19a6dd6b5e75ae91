using System;
using System.IO;
using System.Linq;
using DataLibrary.Pictures.Types;
using Xunit;
using static SportsDriveRecorder.Tests.DataLib.CardDataBuilder;

namespace SportsDriveRecorder.Tests.DataLib
{
    public class MovieDatReadingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dat-" + Guid.NewGuid().ToString("N"));

        public MovieDatReadingTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        private static byte[] At(uint ts, int kmh, byte id = 0x55) =>
            Record(T0.AddMilliseconds(ts), ts, 139.7, 35.68, kmh, 0, 0, 0, id);

        [Fact]
        public void AMovieDatWithASoundFrameIsReadWhole()
        {
            string dat = Path.Combine(dir, "M2405010930000001.DAT");
            File.WriteAllBytes(dat, MovieDat(Header(0x10, T0, 0),
                MovieBlock((At(1000, 20), new byte[100]), (At(1100, 0, 0xAA), new byte[30]), (At(1200, 30), new byte[100])),
                MovieBlock((At(2000, 40), new byte[100]))));

            var picture = new PictureData(dat, RecType.MovieRec, null);

            Assert.Empty(picture.Errors);
            var frames = picture.Video.GetCameraFrames(0);
            Assert.Equal(new[] { 0, 200, 1000 }, frames.Keys.ToArray());
            Assert.Equal(new[] { 20, 30, 40 }, frames.Values.Select(f => f.Speed).ToArray());
        }
    }
}
