/*
 * Loads two JSON settings files from the application folder once, through static field
 * initializers, and falls back to default-constructed objects when a file is missing; Save writes
 * back only AppSettings values, never the GrooveFix ones.
 */
using System.IO;
using Groovefish.Common;
using Newtonsoft.Json;

namespace Groovefish
{
    public class AppSettings
    {
        public static readonly AppSettings Default = Read<AppSettings>("settings.json");
        public static readonly GrooveFixSettings GrooveFix = Read<GrooveFixSettings>("GrooveFix.json");

        public bool PauseOnIncomingCall { get; set; }
        public bool PauseOnHeadsetDisconnect { get; set; }
        public bool PlayNextSong { get; set; }
        public bool UseGzip { get; set; }
        public bool RepeatPlaylist { get; set; }
        public bool RandomPlay { get; set; }

        public void Save()
        {
            File.WriteAllText(Path.Combine(Utilities.GetAppPath(), "settings.json"), JsonConvert.SerializeObject(this));
        }

        private static T Read<T>(string fileName) where T : new()
        {
            string path = Path.Combine(Utilities.GetAppPath(), fileName);
            if (!File.Exists(path))
                return new T();
            // Deserialization errors are not caught here, so a malformed file surfaces when the
            // class is first used.
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
        }
    }
}
