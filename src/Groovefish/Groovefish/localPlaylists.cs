/*
 * Stores playlists as JSON files at paths relative to the application folder, and creates the
 * Playlists subfolder on construction.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Groovefish.Common;
using Groovefish.Common.Entities;
using Newtonsoft.Json;

namespace Groovefish
{
    public class localPlaylists
    {
        public localPlaylists()
        {
            Directory.CreateDirectory(Path.Combine(Utilities.GetAppPath(), "Playlists"));
        }

        /// <summary>
        /// Any enumerable is serialized, but Load reads it back only as a list of SongInfo.
        /// </summary>
        public void Save(IEnumerable items, string path)
        {
            File.WriteAllText(Path.Combine(Utilities.GetAppPath(), path), JsonConvert.SerializeObject(items));
        }

        public List<SongInfo> Load(string path)
        {
            try
            {
                return JsonConvert.DeserializeObject<List<SongInfo>>(File.ReadAllText(Path.Combine(Utilities.GetAppPath(), path)));
            }
            catch (IOException)
            {
                // IO and JSON failures both yield null, so callers must treat null as no playlist
                // loaded.
                return null;
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
