/*
 * Calls "popularGetSongs", sending an empty object as its parameters.
 */
namespace Groovefish.Web
{
    public class popularGetSongsRequest : MethodRequest<object, popularGetSongsResponse>
    {
        public popularGetSongsRequest(GroovesharkClient client)
            : base(client, "popularGetSongs")
        {
        }
    }
}
