/*
 * Fields matching the song entries in search, playlist and popular-song replies, filled by JSON
 * deserialization.
 */
namespace Groovefish.Web
{
    public class SearchResult
    {
        public int songID;
        public string name;
        public string artistName;
        public int artistID;
        public string albumName;
        public int albumID;
        public int trackNum;
        public string coverArtFilename;
    }
}
