/*
 * Holds the user's playlists under result.Playlists, as PlaylistResult entries.
 */
using System.Collections.Generic;

namespace Groovefish.Web
{
    public class userGetPlaylistsResponse
    {
        public ResultData result;

        public class ResultData
        {
            public List<PlaylistResult> Playlists;
        }
    }
}
