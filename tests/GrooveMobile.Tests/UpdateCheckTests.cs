/*
 * Checks the messages returned by SciLorsUpdateCheck.checkVersion against a StubServer. The server
 * serves a temporary copy of data.json in which the version is raised to Alpha v19. The test then
 * covers a newer version being available, an unknown application name, an unreachable server and
 * an unset update URL.
 */
using System;
using System.IO;
using Groovefish;
using SciLors_UpdateCheck;
using Xunit;

namespace GrooveMobile.Tests
{
    public class UpdateCheckTests
    {
        [Fact]
        public void CheckVersionNamesNewerOrCouldNotCheck()
        {
            string newer = Path.GetTempFileName();
            // Replacing Alpha v18 with Alpha v19 makes the served data report a newer version than
            // the one the checker is given.
            File.WriteAllText(newer, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")).Replace("Alpha v18", "Alpha v19"));
            SciLorsUpdateCheck checker = new SciLorsUpdateCheck();
            using (TestHost.StartServer(newer))
            {
                Assert.Contains("newer version of GM is available: Alpha v19", checker.checkVersion("groovemobile", "GM", "Alpha v18"));
                Assert.Contains("Could not check", checker.checkVersion("unknown", "GM", "Alpha v18"));
            }
            // The server is disposed by this point, so the request fails and the checker must
            // still return its could-not-check message.
            Assert.Contains("Could not check", checker.checkVersion("groovemobile", "GM", "Alpha v18"));
            // Leaves the static update URL null; the next StartServer call sets it again.
            AppSettings.GrooveFix.UpdateUrl = null;
            Assert.Contains("Could not check", checker.checkVersion("groovemobile", "GM", "Alpha v18"));
            File.Delete(newer);
        }
    }
}
