/*
 * Sends the "getStreamKeyFromSongIDEx" method through the shared client, serializing a
 * ParameterSet of song id, mobile and prefetch flags and country as its parameters, and reading
 * the reply into GetStreamKeyFromSongIDExResponse.
 */
using Newtonsoft.Json.Linq;

namespace Groovefish.Web
{
    public class GetStreamKeyFromSongIDExRequest : MethodRequest<GetStreamKeyFromSongIDExRequest.ParameterSet, GetStreamKeyFromSongIDExResponse>
    {
        public GetStreamKeyFromSongIDExRequest(GroovesharkClient client)
            : base(client, "getStreamKeyFromSongIDEx")
        {
        }

        public class ParameterSet
        {
            public int songID;
            public bool mobile;
            public bool prefetch;
            public JToken country;
        }
    }
}
