/*
 * Carries the view id ItemList switched to: 0 for search, 1 for playlist.
 */
using System;

namespace Groovefish.UI.Controls
{
    public class ChangedViewEventArgs : EventArgs
    {
        public ChangedViewEventArgs(int id)
        {
            ID = id;
        }

        public int ID { get; private set; }
    }
}
