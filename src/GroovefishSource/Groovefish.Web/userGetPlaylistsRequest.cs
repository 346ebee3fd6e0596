/*
 * Calls "userGetPlaylists" for one user id and returns that user's playlists through
 * userGetPlaylistsResponse.
 */
namespace Groovefish.Web
{
    public class userGetPlaylistsRequest : MethodRequest<userGetPlaylistsRequest.ParameterSet, userGetPlaylistsResponse>
    {
        public userGetPlaylistsRequest(GroovesharkClient client)
            : base(client, "userGetPlaylists")
        {
        }

        public class ParameterSet
        {
            public int userID;
        }
    }
}
