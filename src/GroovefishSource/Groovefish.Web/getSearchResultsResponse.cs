/*
 * The reply nests its song list inside result.result, each entry a SearchResult.
 */
using System.Collections.Generic;

namespace Groovefish.Web
{
    public class getSearchResultsResponse
    {
        public ResultData result;

        public class ResultData
        {
            public List<SearchResult> result;
        }
    }
}
