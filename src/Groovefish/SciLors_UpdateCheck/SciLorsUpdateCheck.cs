/*
 * Asks the configured update URL for the newest version string of a program and turns the result
 * into a message for display; failures become messages too, never exceptions.
 */
using System;
using System.IO;
using System.Net;

namespace SciLors_UpdateCheck
{
    public class SciLorsUpdateCheck
    {
        public string checkVersion(string name, string longname, string version)
        {
            string newest;
            try
            {
                WebRequest request = WebRequest.Create(Groovefish.AppSettings.GrooveFix.UpdateUrl + "?program=" + Uri.EscapeDataString(name));
                // Three seconds, so an unreachable server fails quickly into the error message.
                request.Timeout = 3000;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    newest = reader.ReadToEnd().Trim();
            }
            catch (Exception e)
            {
                return "Could not check for updates of " + longname + ": " + e.Message;
            }
            // Exact string comparison after trimming: any difference, such as "1.0" against
            // "1.0.0", is reported as a newer version.
            if (newest == version)
                return longname + " " + version + " is the newest version.";
            return "A newer version of " + longname + " is available: " + newest + " (you have " + version + ").";
        }
    }
}
