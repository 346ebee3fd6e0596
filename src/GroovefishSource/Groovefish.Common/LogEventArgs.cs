/*
 * Carries a timestamped log line; GetMessage prefixes the 24-hour time, for example "14:03:09
 * Playback error: timeout".
 */
using System;

namespace Groovefish.Common
{
    public class LogEventArgs : EventArgs
    {
        private DateTime time;
        private string message;

        public LogEventArgs(DateTime time, string message)
        {
            this.time = time;
            this.message = message;
        }

        public string GetMessage()
        {
            return time.ToString("HH:mm:ss") + " " + message;
        }
    }
}
