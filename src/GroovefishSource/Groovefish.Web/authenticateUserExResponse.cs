/*
 * Holds the "result" object of an authenticateUserEx reply, with its auth realm and user id.
 */
namespace Groovefish.Web
{
    public class authenticateUserExResponse
    {
        public ResultData result;

        public class ResultData
        {
            public int authRealm;
            public int userID;
        }
    }
}
