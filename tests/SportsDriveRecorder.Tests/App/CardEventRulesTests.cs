using System.Drawing;
using System.IO;
using System.Linq;
using SportsDriveRecorder.Types;
using Xunit;

namespace SportsDriveRecorder.Tests.App
{
    // The rules the lists rest on: which chapters an event or a surveillance record plays
    // (12 s before to 8 s after a G event, 60 s after a surveillance start, over consecutive
    // chapters only), and where the thumbnails are cut from.
    public class CardEventRulesTests
    {
        private static CardData Open(string root) => new CardData(Path.Combine(root, "MOVE"), false);

        [Fact]
        public void EventAndSurveillanceWindowsSpanTheConsecutiveChaptersAroundThem()
        {
            // Trip 1: five 2-second chapters, the G event 1.5 s into the third; trip 2: three chapters,
            // surveillance 0.5 s into the first.
            using (var card = Open(TestCard.Write(null, 2, 5, 3)))
            {
                var g = card.MoveProtectList.Single(e => e.Detect == MoveProtectInfo.DetectStatus.G);
                card.GetEventChapter(g, out var chapters, out int at, out int start, out int end);
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, chapters.Select(c => c.Oiban));
                Assert.Equal(2 * 2000 + 1500, at);                           // from the first chapter's start
                Assert.Equal(0, start);                                       // 12 s before is before the trip
                Assert.Equal(4 * 2000 + 4 + 1500, end);                       // 8 s after is past the last chapter

                var surv = card.MoveProtectList.Single(e => e.Detect == MoveProtectInfo.DetectStatus.SURV);
                card.GetSurveillanceChapter(surv, out chapters, out at, out start, out end);
                Assert.Equal(new[] { 1, 2, 3 }, chapters.Select(c => c.Oiban));
                Assert.Same(card.TripList[1], chapters[0].Parent);
                Assert.Equal(new[] { 500, 500, 2 * 2000 + 2 + 1500 }, new[] { at, start, end });
            }
        }

        [Fact]
        public void ThumbnailsAreCutAtTheChapterStartAndAtTheEventMoment()
        {
            using (var card = Open(TestCard.Write()))
            {
                var chapter = card.TripList[0].ChapterDataList[0];
                var g = card.MoveProtectList.Single(e => e.Detect == MoveProtectInfo.DetectStatus.G);
                string trip = card.TripList[0].GetPathThumbnail(true), ev = card.GetPathProtectThumbnail(true, g);

                Assert.Equal("m" + TestCard.Name(0, 0) + "_000000.jpeg", Path.GetFileName(trip));
                Assert.Equal("m" + TestCard.Name(0, 0) + "_000001.jpeg", Path.GetFileName(ev)); // 1.5 s in
                Assert.Same(chapter, g.EventChapter);
                using (var image = Image.FromFile(ev)) Assert.Equal(new Size(320, 240), image.Size);
            }
        }
    }
}
