/*
 * Holds the popular songs under result.Songs, as SearchResult entries.
 */
using System.Collections.Generic;

namespace Groovefish.Web
{
    public class popularGetSongsResponse
    {
        public ResultData result;

        public class ResultData
        {
            public List<SearchResult> Songs;
        }
    }
}
