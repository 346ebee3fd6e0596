/*
 * Plain song record; the constructor fills every property except IsActive, which starts false.
 */
namespace Groovefish.Common.Entities
{
    public class SongInfo
    {
        public SongInfo(int songID, string name, string artistName, int artistID, string albumName, int albumID,
            int trackNum, string coverArtFilename, int itemID)
        {
            ID = songID;
            Name = name;
            ArtistName = artistName;
            ArtistID = artistID;
            AlbumName = albumName;
            AlbumID = albumID;
            TrackNum = trackNum;
            CoverArtFilename = coverArtFilename;
            this.itemID = itemID;
        }

        /// <summary>
        /// Song identifier, copied unchanged when a search result is added to the playlist.
        /// </summary>
        public int ID { get; set; }
        public string Name { get; set; }
        public string ArtistName { get; set; }
        public int ArtistID { get; set; }
        public string AlbumName { get; set; }
        public int AlbumID { get; set; }
        public int TrackNum { get; set; }
        public string CoverArtFilename { get; set; }
        /// <summary>
        /// ItemList sets this to the song's index in the playlist and renumbers it after removals.
        /// </summary>
        public int itemID { get; set; }
        /// <summary>
        /// When true, SongInfoItemTemplate paints the row highlighted.
        /// </summary>
        public bool IsActive { get; set; }
    }
}
