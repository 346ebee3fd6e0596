// Stand-in for Windows Mobile's Microsoft.WindowsMobile.Status.ChangeEventArgs.
using System;

namespace Microsoft.WindowsMobile.Status
{
    public class ChangeEventArgs : EventArgs
    {
        public ChangeEventArgs(object newValue)
        {
            NewValue = newValue;
        }

        public object NewValue { get; private set; }
    }
}
