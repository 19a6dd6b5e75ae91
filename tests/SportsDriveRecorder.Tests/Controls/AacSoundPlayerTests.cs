/*
 * Feeds AacSoundPlayer an ADTS AAC file made by ffmpeg and checks its state and position through
 * play, pause, stop, a start past the end, and release. A second test checks that a file ffmpeg
 * cannot convert is left on disk. The asserted ranges read positions in 100-ns units, with
 * 10,000,000 as the end of the one-second clip.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Controls;
using Xunit;

namespace SportsDriveRecorder.Tests.Controls
{
    public class AacSoundPlayerTests
    {
        [Fact]
        public void PlaysAConvertedAacTrackThroughTheGraph()
        {
            // The card's extracted sound: one second of ADTS AAC.
            string aac = Path.Combine(Path.GetTempPath(), "sound-" + Guid.NewGuid().ToString("N") + ".dat");
            var psi = new ProcessStartInfo("ffmpeg", $"-v error -y -f lavfi -i sine=frequency=440:duration=1 -c:a aac -f adts \"{aac}\"") { UseShellExecute = false };
            // Waits for ffmpeg to exit, so the file is complete before conversion.
            using (Process p = Process.Start(psi)) p.WaitForExit();

            var player = new AacSoundPlayer();
            player.CreateSoundFileFilter("ffmpeg", aac);
            // A successful conversion removes the source file.
            Assert.False(File.Exists(aac));
            Assert.Equal(AacSoundPlayer.PlayState.Stopped, player.CurrentState);

            player.Play(200);
            Assert.Equal(AacSoundPlayer.PlayState.Running, player.CurrentState);
            Thread.Sleep(300);
            player.GetCurrentPosition(out long position);
            // Playback starts 200 ms in and runs about 300 ms, which gives roughly 5,000,000; the
            // range allows for timing jitter.
            Assert.InRange(position, 4000000, 10000000);
            player.Pause();
            player.Stop();
            player.GetCurrentPosition(out position);
            Assert.Equal(0, position);
            Assert.Equal(AacSoundPlayer.PlayState.Stopped, player.CurrentState);

            // Past the end it starts at the end; a later call after release does nothing.
            player.Play(5000);
            player.GetCurrentPosition(out position);
            Assert.InRange(position, 9000000, 11000000);
            // After release, Play does nothing and the position reads 0.
            player.ReleaseObject();
            player.Play();
            player.GetCurrentPosition(out position);
            Assert.Equal(0, position);
        }

        [Fact]
        public void KeepsTheRecordingWhenTheConversionFails()
        {
            string bad = Path.Combine(Path.GetTempPath(), "sound-" + Guid.NewGuid().ToString("N") + ".dat");
            // Four arbitrary bytes that ffmpeg cannot convert.
            File.WriteAllBytes(bad, new byte[] { 1, 2, 3, 4 });
            try
            {
                new AacSoundPlayer().CreateSoundFileFilter("ffmpeg", bad);
                Assert.True(File.Exists(bad));
            }
            finally
            {
                File.Delete(bad);
            }
        }
    }
}
