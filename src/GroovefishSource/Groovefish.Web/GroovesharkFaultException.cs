/*
 * Signals a reply carrying a "fault" object. GroovesharkClient.Call catches it to drop the
 * session, then rethrows it.
 */
using System;

namespace Groovefish.Web
{
    public class GroovesharkFaultException : Exception
    {
        public GroovesharkFaultException(string message)
            : base(message)
        {
        }
    }
}
