namespace Groovefish.Web
{
    public class PlaylistResult
    {
        public int playlistID;
        public string name;
    }
}
