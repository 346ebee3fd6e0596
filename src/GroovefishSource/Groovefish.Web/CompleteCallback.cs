/*
 * Callback that takes the finished request and its untyped response.
 */
namespace Groovefish.Web
{
    public delegate void CompleteCallback(Request request, object response);
}
