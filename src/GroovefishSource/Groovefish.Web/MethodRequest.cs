/*
 * Binds a request to one service method name and a fresh TParameters object that callers fill
 * before Begin. Execute passes these to GroovesharkClient.Call and converts the whole reply JSON
 * to TResponse.
 */
using System;
using System.Net;

namespace Groovefish.Web
{
    public abstract class MethodRequest<TParameters, TResponse> : Request where TParameters : new()
    {
        private readonly string method;

        protected MethodRequest(GroovesharkClient client, string method)
            : base(client)
        {
            this.method = method;
            Parameters = new TParameters();
        }

        public TParameters Parameters { get; private set; }

        protected override object Execute(Action<WebRequest> attach)
        {
            return Client.Call(method, Parameters, attach).ToObject<TResponse>();
        }
    }
}
