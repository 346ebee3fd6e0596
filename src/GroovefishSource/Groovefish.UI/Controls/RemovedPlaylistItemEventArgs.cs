/*
 * Carries the index the removed item had in the playlist before removal.
 */
using System;

namespace Groovefish.UI.Controls
{
    public class RemovedPlaylistItemEventArgs : EventArgs
    {
        public RemovedPlaylistItemEventArgs(int id)
        {
            ID = id;
        }

        public int ID { get; private set; }
    }
}
