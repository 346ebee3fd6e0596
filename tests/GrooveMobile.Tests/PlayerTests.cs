/*
 * Exercises StreamPlayer against synthetic in-memory songs built by Song. The tests cover three
 * things: rejecting a stream whose header is misplaced, playing to the end and then releasing the
 * stream on Stop, and pausing, seeking and resuming. Timing is checked with short sleeps and
 * polling, and estimated durations and positions are compared against fixed values.
 */
using System;
using System.IO;
using System.Threading;
using Groovefish.Player;
using Xunit;

namespace GrooveMobile.Tests
{
    public class PlayerTests
    {
        private static readonly byte[] header = { 0xFF, 0xFB, 0x90, 0 };

        /// <summary>
        /// Writes the header at every 417-byte boundary and leaves all other bytes zero; for
        /// example, Song(2) gives 834 bytes with the header at offsets 0 and 417.
        /// </summary>
        private static MemoryStream Song(int frames)
        {
            byte[] data = new byte[frames * 417];
            for (int i = 0; i < data.Length; i += 417)
                header.CopyTo(data, i);
            return new MemoryStream(data);
        }

        [Fact]
        public void StartRefusesStreamWithoutFrame()
        {
            StreamPlayer player = new StreamPlayer();
            byte[] data = new byte[3000];
            // The only copy of the header sits at offset 9, not at the start, and Start must
            // return false.
            header.CopyTo(data, 9);
            Assert.False(player.Start(new MemoryStream(data), true));
        }

        [Fact]
        public void SongPlaysToEndThenStopReleasesIt()
        {
            StreamPlayer player = new StreamPlayer();
            int started = 0, stopping = 0;
            player.Started += delegate { started++; };
            player.Stopping += delegate { stopping++; };
            MemoryStream song = Song(40);
            Assert.True(player.Start(song, true));
            // Started must already have fired once by the time Start returns.
            Assert.Equal(1, started);
            Thread.Sleep(500);
            Assert.Equal(PlayState.Playing, player.GetChannelState());
            // Polls every 50 ms, for about 2.5 s at most, until playback ends on its own.
            for (int i = 0; i < 50 && player.GetChannelState() != PlayState.Stopped; i++)
                Thread.Sleep(50);
            double duration = player.GetEstimatedDurationSeconds();
            // A 40-frame song is expected to estimate exactly 1.0425 s, and the position at the
            // natural end must equal it.
            Assert.Equal(1.0425, duration);
            Assert.Equal(TimeSpan.FromSeconds(duration), TimeSpan.FromSeconds(player.GetEstimatedPositionSeconds()));
            Assert.Equal(PlayState.Stopped, player.GetChannelState());
            // Reaching the end does not raise Stopping; only the first Stop does, and the second
            // Stop adds nothing.
            Assert.Equal(0, stopping);
            player.Stop();
            player.Stop();
            Assert.Equal(1, stopping);
            // Stop must have closed the stream the caller passed to Start.
            Assert.False(song.CanRead);
        }

        [Fact]
        public void PauseTogglesAndSeekMovesPosition()
        {
            StreamPlayer player = new StreamPlayer();
            player.Start(Song(400), true);
            player.Pause();
            Assert.Equal(PlayState.Paused, player.GetChannelState());
            // 400 frames is ten times the 40-frame song, so the estimate is 10.425 s, and seeking
            // to 0.5 gives 5.2125 s.
            player.Seek(0.5f);
            Thread.Sleep(300);
            // While paused, the position must stay exactly at the seek target.
            Assert.Equal(5.2125, player.GetEstimatedPositionSeconds());
            // A second Pause resumes, so after about 300 ms the position should have moved into
            // 5.4–5.6 s.
            player.Pause();
            Thread.Sleep(300);
            Assert.InRange(player.GetEstimatedPositionSeconds(), 5.4, 5.6);
            player.Dispose();
        }
    }
}
