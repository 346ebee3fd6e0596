/*
 * Carries the item clicked in ItemList's playlist view, untyped.
 */
using System;

namespace Groovefish.UI.Controls
{
    public class ItemClickedEventArgs : EventArgs
    {
        public ItemClickedEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; private set; }
    }
}
