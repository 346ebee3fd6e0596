/*
 * Request that posts its stream key, URL-escaped and form-encoded, to stream.php on the host in ip
 * over plain HTTP; both public fields must be set before it runs.
 */
using System;
using System.Net;

namespace Groovefish.Web
{
    public class GetStreamFromKeyRequest : Request
    {
        public string streamKey;
        public string ip;

        public GetStreamFromKeyRequest(GroovesharkClient client)
            : base(client)
        {
        }

        protected override object Execute(Action<WebRequest> attach)
        {
            return Client.Post("http://" + ip + "/stream.php", "application/x-www-form-urlencoded",
                "streamKey=" + Uri.EscapeDataString(streamKey), false, attach);
        }
    }
}
