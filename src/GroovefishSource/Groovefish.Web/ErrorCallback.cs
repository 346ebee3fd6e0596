using System;

namespace Groovefish.Web
{
    public delegate bool ErrorCallback(Request request, Exception ex);
}
