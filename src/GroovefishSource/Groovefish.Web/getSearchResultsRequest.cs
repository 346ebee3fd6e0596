/*
 * Calls "getSearchResults" with a query and a type, plus limit and offset for paging. Results come
 * back in getSearchResultsResponse.
 */
namespace Groovefish.Web
{
    public class getSearchResultsRequest : MethodRequest<getSearchResultsRequest.ParameterSet, getSearchResultsResponse>
    {
        public getSearchResultsRequest(GroovesharkClient client)
            : base(client, "getSearchResults")
        {
        }

        public class ParameterSet
        {
            public string query;
            public string type;
            public int limit;
            public int offset;
        }
    }
}
