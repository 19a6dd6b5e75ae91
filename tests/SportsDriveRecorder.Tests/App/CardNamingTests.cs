using System;
using System.IO;
using System.Linq;
using DataLibrary.Util;
using SportsDriveRecorder.Types;
using Xunit;
using static SportsDriveRecorder.Tests.DataLib.CardDataBuilder;

namespace SportsDriveRecorder.Tests.App
{
    // A card's MOVE folder read as the viewer opens it: chapters grouped by the trip name and the
    // number (oiban) in their file names, and the management records matched by the same rules.
    public class CardNamingTests
    {
        private const long Secs = 0x644FA9C0; // 2023-05-01 12:00:00 in Tokyo wall-clock time

        private static byte[] Vrec(string name, long secs) =>
            Entry(0x17, Record(new DateTime(1970, 1, 1).AddSeconds(secs), 0, double.NaN, double.NaN, 0, 0, 0, 0), name, 80);

        [Fact]
        public void OpeningACardGroupsChaptersByTripNameAndConsecutiveNumbers()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "MOVE");
            Directory.CreateDirectory(Path.Combine(dir, "MOVE001"));
            foreach (string f in new[] { "m2305011200000001.MP4", "m2305011200000002.MP4", "m2305011200000004.MP4",
                "230501130000_0001.MP4", Path.Combine("MOVE001", "m2305011200000002.MP4"), "CUT.MP4" })
            {
                File.WriteAllBytes(Path.Combine(dir, f), new byte[0]);
            }
            File.WriteAllBytes(Path.Combine(dir, "VREC_MOV_MNG.DAT"), new byte[64]
                .Concat(Vrec("2305011200000001", Secs)).Concat(Vrec("2305011200000002", Secs + 60))
                .Concat(Vrec("2305011200000004", Secs + 180)).Concat(Vrec("2305011300000001", Secs + 3600))
                .Concat(Vrec("NOT-A-CARD-NAME.", Secs)).ToArray());

            using (var card = new CardData(dir, false))
            {
                // A gap in the numbers starts a new trip; the copy of chapter 2 and the unnamed file are left out.
                Assert.Equal(new[] { "230501120000:1,2", "230501120000:4", "230501130000:1" },
                    card.TripList.Select(t => t.TripName + ":" + string.Join(",", t.ChapterDataList.Select(c => c.Oiban))));
                // Records are kept only for card names, and each chapter takes its start from its own record.
                Assert.Equal(4, card.VrecList.Count);
                Assert.Equal(DataUtility.FromUnixTime(Secs + 60), card.TripList[0].ChapterDataList[1].StartTime);
                Assert.Equal(DataUtility.FromUnixTime(Secs + 3600), card.TripList[2].ChapterDataList[0].StartTime);
            }
        }
    }
}
