using System;
using System.IO;
using System.Linq;
using static SportsDriveRecorder.Tests.DataLib.CardDataBuilder;

namespace SportsDriveRecorder.Tests.App
{
    // A memory card as a recorder leaves it: <root>/MOVE holds two trips of 2-second chapters
    // (m + YYMMDDhhmmss + 4-digit number + .MP4, each an ffmpeg clip with a udat box: version 0713,
    // all-in-one, two one-second blocks of frames 500 ms apart that move east at 40-46 km/h),
    // VREC_MOV_MNG.DAT with one record per chapter and MOV_PRCT.DAT with one G event and one
    // parking-surveillance event. Times are Tokyo wall-clock; TimeStamps are the recorder's ms clock.
    public static class TestCard
    {
        public static readonly DateTime[] TripStart = { T0, T0.AddMinutes(30) };

        // The G event: trip 1, chapter 1 (or gChapter), 1.5 s in; the surveillance event: trip 2, chapter 1, 0.5 s in.
        public const int GTrip = 0, GOffsetMs = 1500, SurvTrip = 1, SurvChapter = 0, SurvOffsetMs = 500;

        private static readonly Lazy<string> Clip = new Lazy<string>(() =>
        {
            string path = Path.Combine(Path.GetTempPath(), "testcard-clip-" + Guid.NewGuid().ToString("N") + ".mp4");
            WriteClip(path);
            return path;
        });

        // "2405010930000001": trip name and number, as the records name the chapters.
        public static string Name(int trip, int chapter) => TripStart[trip].ToString("yyMMddHHmmss") + (chapter + 1).ToString("0000");

        public static DateTime Start(int trip, int chapter) => TripStart[trip].AddSeconds(2 * chapter);

        public static uint TimeStamp(int trip, int chapter) => (uint)(100000 + 1000000 * trip + 2000 * chapter);

        /// <summary>Writes the card into a new temp folder (or <paramref name="root"/>) and returns the root; the chapter counts default to 3 and 2.</summary>
        public static string Write(string root = null, int gChapter = 0, params int[] chapters)
        {
            root = root ?? Path.Combine(Path.GetTempPath(), "card-" + Guid.NewGuid().ToString("N"));
            if (chapters.Length == 0) chapters = new[] { 3, 2 };
            string move = Directory.CreateDirectory(Path.Combine(root, "MOVE")).FullName;
            var vrec = new MemoryStream();
            vrec.Write(new byte[64], 0, 64);
            for (int t = 0; t < chapters.Length; t++)
            {
                for (int c = 0; c < chapters[t]; c++)
                {
                    string mp4 = Path.Combine(move, "m" + Name(t, c) + ".MP4");
                    File.Copy(Clip.Value, mp4);
                    var header = Header(0x10, Start(t, c), 0, Option(0x00, 0x01, 0x07, 0x13), Option(0x01, 0x09, 0x00), Option(0x10, 0x03, 0x01));
                    AppendUdat(mp4, header, Frames(t, c, 0), Frames(t, c, 1));
                    byte[] r = Entry(0x17, Frame(t, c, 0), Name(t, c), 80);
                    vrec.Write(r, 0, r.Length);
                }
            }
            File.WriteAllBytes(Path.Combine(move, "VREC_MOV_MNG.DAT"), vrec.ToArray());

            var prct = new byte[13312];
            byte[] g = Entry(0x10, Frame(GTrip, gChapter, GOffsetMs), Name(GTrip, gChapter), 512),
                surv = Entry(0x10, Frame(SurvTrip, SurvChapter, SurvOffsetMs), Name(SurvTrip, SurvChapter), 512);
            g[80] = 1;    // protected
            surv[81] = 1; // valid surveillance recording
            g.CopyTo(prct, 512);
            surv.CopyTo(prct, 512 + 10 * 512);
            File.WriteAllBytes(Path.Combine(move, "MOV_PRCT.DAT"), prct);
            return root;
        }

        // One second of frames (block 0 or 1 of a chapter).
        private static byte[] Frames(int t, int c, int block) => Concat(Enumerable.Range(0, 2).Select(i => Frame(t, c, 1000 * block + 500 * i)).ToArray());

        private static byte[] Frame(int t, int c, int ms)
        {
            double along = (2000 * c + ms) / 1000.0; // seconds into the trip
            return Record(Start(t, c).AddSeconds(ms / 1000), TimeStamp(t, c) + (uint)ms, 139.7 + 0.0001 * along + 0.01 * t,
                35.68, 40 + (int)along, 0.1 * (ms / 500), -0.1, 0);
        }
    }
}
