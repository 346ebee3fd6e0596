/*
 * Calls "playlistGetSongs" for one playlist id and returns its songs through
 * playlistGetSongsResponse.
 */
namespace Groovefish.Web
{
    public class playlistGetSongsRequest : MethodRequest<playlistGetSongsRequest.ParameterSet, playlistGetSongsResponse>
    {
        public playlistGetSongsRequest(GroovesharkClient client)
            : base(client, "playlistGetSongs")
        {
        }

        public class ParameterSet
        {
            public int playlistID;
        }
    }
}
