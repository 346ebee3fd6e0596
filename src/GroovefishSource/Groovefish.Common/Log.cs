/*
 * Shared event-based log: Write formats the message and raises Added with the current time, and
 * nothing is stored.
 */
using System;

namespace Groovefish.Common
{
    public class Log
    {
        public static readonly Log Default = new Log();

        public event EventHandler<LogEventArgs> Added;

        public void Write(string format, params object[] args)
        {
            // Local copy, so an unsubscribe between the check and the call cannot null the
            // handler.
            EventHandler<LogEventArgs> handler = Added;
            if (handler != null)
                handler(this, new LogEventArgs(DateTime.Now, string.Format(format, args)));
        }
    }
}
