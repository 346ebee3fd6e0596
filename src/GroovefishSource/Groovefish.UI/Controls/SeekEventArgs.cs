/*
 * Carries a seek target as a fraction of the track, from 0 to 1.
 */
using System;

namespace Groovefish.UI.Controls
{
    public class SeekEventArgs : EventArgs
    {
        public SeekEventArgs(float seekPosition)
        {
            SeekPosition = seekPosition;
        }

        public float SeekPosition { get; private set; }
    }
}
