/*
 * Holds the playlist's songs under result.Songs, as SearchResult entries.
 */
using System.Collections.Generic;

namespace Groovefish.Web
{
    public class playlistGetSongsResponse
    {
        public ResultData result;

        public class ResultData
        {
            public List<SearchResult> Songs;
        }
    }
}
