/*
 * Calls "authenticateUserEx" with username, password and auth token as parameters, and returns the
 * realm and user id in authenticateUserExResponse.
 */
namespace Groovefish.Web
{
    public class authenticateUserExRequest : MethodRequest<authenticateUserExRequest.ParameterSet, authenticateUserExResponse>
    {
        public authenticateUserExRequest(GroovesharkClient client)
            : base(client, "authenticateUserEx")
        {
        }

        public class ParameterSet
        {
            public string username;
            public string password;
            public string authToken;
        }
    }
}
