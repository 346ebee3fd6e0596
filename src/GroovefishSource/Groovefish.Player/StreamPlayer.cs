/*
 * Plays an MPEG-1 Layer III byte stream on a background thread, reading it frame by frame into
 * AudioOutput. Start locates the first frame whose successor also parses. Each unload or thread
 * start bumps a generation counter, so an outdated playback thread exits without touching shared
 * state. The mutable fields are guarded by sync, and the thread rereads position for every frame,
 * which is how Seek takes effect.
 */
using System;
using System.IO;
using System.Threading;
using Groovefish.Common;

namespace Groovefish.Player
{
    public class StreamPlayer : IDisposable
    {
        /// <summary>
        /// Indexed by the header's bitrate field; indices 0 and 15 are rejected.
        /// </summary>
        private static readonly int[] bitrates = { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 };
        private static readonly int[] sampleRates = { 44100, 48000, 32000 };

        private readonly object sync = new object();
        private Stream stream;
        private PlayState state = PlayState.Stopped;
        /// <summary>
        /// Each PlayLoop keeps the value it started with and stops once this one differs.
        /// </summary>
        private int generation;
        private int sampleRate;
        private long audioStart;
        private long position;
        private long length;
        /// <summary>
        /// The first frame's bitrate in bytes per second: 128 kbps gives 16000.
        /// </summary>
        private double bytesPerSecond;

        public event EventHandler Started;
        public event EventHandler Stopping;

        /// <summary>
        /// Returns false without unloading if no header is found; on success the player owns the
        /// stream and disposes it on the next unload.
        /// </summary>
        public bool Start(Stream stream, bool autoPlay)
        {
            byte[] h = new byte[4];
            int kbps, rate;
            long first = -1;
            // A candidate counts only if the next header has the same sample rate or the stream
            // ends there; otherwise the search resumes one byte later.
            do
            {
                first = FindFrame(stream, first + 1, h, 0);
                if (first < 0)
                    return false;
                stream.Position = first + ParseHeader(h, 0, out kbps, out rate);
            } while (ReadFully(stream, h, 0, 4) == 4 && ParseHeader(h, rate, out _, out _) == 0);
            Unload()?.Dispose();
            lock (sync)
            {
                this.stream = stream;
                sampleRate = rate;
                audioStart = position = first;
                length = stream.Length;
                bytesPerSecond = kbps * 125.0;
                if (autoPlay)
                    StartThread();
            }
            Started?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public void Play()
        {
            lock (sync)
                if (stream != null && state == PlayState.Stopped)
                    StartThread();
        }

        public void Pause()
        {
            lock (sync)
            {
                if (state == PlayState.Playing)
                    state = PlayState.Paused;
                else if (state == PlayState.Paused)
                {
                    state = PlayState.Playing;
                    Monitor.PulseAll(sync);
                }
            }
        }

        public void Seek(float fraction)
        {
            lock (sync)
            {
                WebAudioStream web = stream as WebAudioStream;
                // Example: audioStart 100, length 1100 and fraction 0.5 give 600, capped at
                // Arrived for a web stream; a target that falls mid-frame is resynced by PlayLoop.
                if (stream != null)
                    position = Math.Min(audioStart + (long)(fraction * (length - audioStart)), web != null ? web.Arrived : length);
            }
        }

        public void Stop()
        {
            Stream old = Unload();
            if (old == null)
                return;
            old.Dispose();
            // Raised only if a stream was loaded; Dispose never raises it.
            Stopping?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            Unload()?.Dispose();
        }

        public PlayState GetChannelState()
        {
            lock (sync)
                return state;
        }

        public float GetBufferProgress()
        {
            lock (sync)
            {
                WebAudioStream web = stream as WebAudioStream;
                // The value is 1 when the stream is not a WebAudioStream.
                return stream == null || length <= 0 ? 0 : web != null ? (float)web.Arrived / length : 1;
            }
        }

        public float GetPlayProgress()
        {
            lock (sync)
                return length > audioStart ? (float)(position - audioStart) / (length - audioStart) : 0;
        }

        public double GetEstimatedPositionSeconds()
        {
            lock (sync)
                return bytesPerSecond > 0 ? (position - audioStart) / bytesPerSecond : 0;
        }

        public double GetEstimatedDurationSeconds()
        {
            lock (sync)
                return bytesPerSecond > 0 ? (length - audioStart) / bytesPerSecond : 0;
        }

        /// <summary>
        /// Returns the old stream for disposal outside the lock; PulseAll wakes a paused thread so
        /// it sees the new generation and exits.
        /// </summary>
        private Stream Unload()
        {
            lock (sync)
            {
                Stream old = stream;
                stream = null;
                generation++;
                state = PlayState.Stopped;
                position = length = audioStart = 0;
                bytesPerSecond = 0;
                Monitor.PulseAll(sync);
                return old;
            }
        }

        /// <summary>
        /// Called with sync held.
        /// </summary>
        private void StartThread()
        {
            int gen = ++generation;
            Stream s = stream;
            state = PlayState.Playing;
            new Thread(() => PlayLoop(s, gen)) { IsBackground = true }.Start();
        }

        private void PlayLoop(Stream s, int gen)
        {
            // Largest frame: 144000 * 320 / 32000, plus one padding byte.
            byte[] frame = new byte[1441];
            AudioOutput output = new AudioOutput();
            bool ended = false;
            try
            {
                while (!ended)
                {
                    long pos, next = -1;
                    lock (sync)
                    {
                        if (state == PlayState.Paused)
                        {
                            while (state == PlayState.Paused && gen == generation)
                                Monitor.Wait(sync);
                            output = new AudioOutput();
                        }
                        if (gen != generation)
                            return;
                        pos = position;
                    }
                    s.Position = pos;
                    int frameLength = ReadFully(s, frame, 0, 4) < 4 ? -1 : ParseHeader(frame, sampleRate, out _, out _);
                    // Zero means there is no header at pos, as after a mid-frame seek, so the
                    // search restarts at pos + 1.
                    if (frameLength == 0)
                        next = FindFrame(s, pos + 1, frame, sampleRate);
                    else if (frameLength > 0 && ReadFully(s, frame, 4, frameLength - 4) == frameLength - 4)
                    {
                        output.Write(frame, frameLength, sampleRate);
                        next = pos + frameLength;
                    }
                    ended = next < 0;
                    // Advance only if no seek or unload happened while the frame was being read.
                    lock (sync)
                        if (gen == generation && position == pos && !ended)
                            position = next;
                }
            }
            catch (Exception ex)
            {
                if (gen == generation)
                    Log.Default.Write("Playback error: {0}", ex.Message);
            }
            lock (sync)
            {
                if (gen != generation)
                    return;
                state = PlayState.Stopped;
                // On a natural end, play progress then reads 1.
                if (ended)
                    position = length = s.Length;
            }
        }

        /// <summary>
        /// Slides a four-byte window and returns the offset of its first byte once it parses,
        /// leaving the stream just past it. A header at bytes 10 to 13, searched from 0, matches at
        /// n 14 and gives 10.
        /// </summary>
        private static long FindFrame(Stream s, long from, byte[] h, int rate)
        {
            s.Position = from;
            for (long n = 1; ; n++)
            {
                int b = s.ReadByte();
                if (b < 0)
                    return -1;
                h[0] = h[1];
                h[1] = h[2];
                h[2] = h[3];
                h[3] = (byte)b;
                if (n >= 4 && ParseHeader(h, rate, out _, out _) > 0)
                    return from + n - 4;
            }
        }

        /// <summary>
        /// Returns 0 unless the header is valid and matches a nonzero rate; otherwise returns the
        /// frame length including the header: 128 kbps at 44100 Hz gives 417, plus the padding bit.
        /// </summary>
        private static int ParseHeader(byte[] h, int rate, out int kbps, out int sampleRate)
        {
            int b = h[2] >> 4, r = (h[2] >> 2) & 3;
            kbps = b < 15 ? bitrates[b] : 0;
            sampleRate = r < 3 ? sampleRates[r] : 0;
            if (h[0] != 0xFF || (h[1] & 0xFE) != 0xFA || kbps == 0 || sampleRate == 0 || rate != 0 && sampleRate != rate)
                return 0;
            return 144000 * kbps / sampleRate + ((h[2] >> 1) & 1);
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than asked for; a short total means the stream has
        /// ended.
        /// </summary>
        private static int ReadFully(Stream s, byte[] buffer, int offset, int count)
        {
            int total = 0, n;
            while (total < count && (n = s.Read(buffer, offset + total, count - total)) > 0)
                total += n;
            return total;
        }
    }
}
