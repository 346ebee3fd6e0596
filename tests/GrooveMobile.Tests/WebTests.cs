/*
 * Drives generated request classes against a StubServer to test their error, retry and abort
 * handling. A client built with the randomizer "wrong" makes every call end in the error callback.
 * When that callback returns true the request is retried, and when it returns false the request
 * ends. The good randomizer yields search results from the data file, and Abort must both stop
 * retries and suppress the callbacks of a following Begin.
 */
using System.Diagnostics;
using System.Threading;
using Groovefish.Web;
using GroovesharkServer;
using Xunit;

namespace GrooveMobile.Tests
{
    public class WebTests
    {
        private static GroovesharkClient Client(string randomizer)
        {
            // Every client uses gzip and the same client name and revision; only the randomizer
            // varies between tests.
            return new GroovesharkClient { UseGzip = true, ClientName = "gslite", ClientRevision = "1", StaticRandomizer = randomizer };
        }

        [Fact]
        public void FaultGoesToErrorAndTrueRetries()
        {
            using (StubServer server = TestHost.StartServer())
            {
                int errors = 0, completes = 0;
                getSearchResultsRequest bad = new getSearchResultsRequest(Client("wrong"));
                bad.Parameters.query = "shark";
                // The fault message must contain 256, and ++errors < 3 returns true twice, then
                // false on the third error, so exactly three attempts are made.
                bad.Begin((r, o) => completes++, (r, ex) => ex.Message.Contains("256") && ++errors < 3);
                bad.WaitForAbortOrCompletion();
                Assert.Equal(3, errors);
                Assert.Equal(0, completes);

                getSearchResultsResponse found = null;
                getSearchResultsRequest good = new getSearchResultsRequest(Client("groovemobileRandomizer"));
                good.Parameters.query = "shark";
                good.Parameters.limit = 50;
                good.Begin((r, o) => found = (getSearchResultsResponse)o, (r, ex) => false);
                good.WaitForAbortOrCompletion();
                // The three names must come back in this order.
                Assert.Equal(new[] { "Ocean Drive", "Fin Tastic", "Riptide" }, found.result.result.ConvertAll(s => s.name));
            }
        }

        [Fact]
        public void AbortStopsRetriesAndCallbacksWithoutBlocking()
        {
            using (StubServer server = TestHost.StartServer())
            {
                int calls = 0;
                ManualResetEvent inError = new ManualResetEvent(false);
                popularGetSongsRequest request = new popularGetSongsRequest(Client("wrong"));
                // The error callback blocks for one second and asks to retry, so an abort arrives
                // while a callback is still running.
                request.Begin((r, o) => calls++, (r, ex) =>
                {
                    calls++;
                    inError.Set();
                    Thread.Sleep(1000);
                    return true;
                });
                Assert.True(inError.WaitOne(10000));
                Stopwatch watch = Stopwatch.StartNew();
                request.Abort();
                request.WaitForAbortOrCompletion();
                // WaitForAbortOrCompletion must return within 500 ms even though the error
                // callback is still sleeping.
                Assert.True(watch.ElapsedMilliseconds < 500);
                request.Begin((r, o) => calls += 10, (r, ex) => { calls += 10; return false; });
                request.Abort();
                Thread.Sleep(2000);
                // Only the first error callback counted: the retry it requested never ran, and the
                // Begin that was aborted at once invoked neither of its callbacks.
                Assert.Equal(1, calls);
            }
        }
    }
}
