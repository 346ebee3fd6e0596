/*
 * Shape of the stream-key reply, filled by JSON deserialization from the reply's "result" object.
 */
namespace Groovefish.Web
{
    public class GetStreamKeyFromSongIDExResponse
    {
        public ResultData result;

        public class ResultData
        {
            public string streamKey;
            public string ip;
        }
    }
}
