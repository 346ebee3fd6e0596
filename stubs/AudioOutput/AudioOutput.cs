// Stands in for the device's audio output (waveOut): this machine has no sound, so each frame only takes its playing time.
using System.Diagnostics;
using System.Threading;

namespace Groovefish.Player
{
    public class AudioOutput
    {
        private Stopwatch clock = Stopwatch.StartNew();
        private double queuedSeconds;

        public void Write(byte[] frame, int length, int sampleRate)
        {
            queuedSeconds += 1152.0 / sampleRate;
            int wait = (int)(queuedSeconds * 1000 - clock.Elapsed.TotalMilliseconds);
            if (wait > 0)
                Thread.Sleep(wait);
        }
    }
}
