/*
 * Runs one service call at a time on a background thread, and lets a newer Begin or an Abort
 * cancel the earlier one. A run counter marks the current attempt: Stop aborts the live WebRequest
 * and increments the counter. The worker checks its id before registering a web request, before
 * reporting a result and before signalling idle. The idle event stays reset while a run is
 * outstanding.
 */
using System;
using System.Net;
using System.Threading;

namespace Groovefish.Web
{
    public abstract class Request
    {
        private readonly object sync = new object();
        /// <summary>
        /// Starts set, so waiting before any Begin returns at once.
        /// </summary>
        private readonly ManualResetEvent idle = new ManualResetEvent(true);
        private readonly GroovesharkClient client;
        private int run;
        private WebRequest web;

        protected Request(GroovesharkClient client)
        {
            this.client = client;
        }

        protected GroovesharkClient Client
        {
            get { return client; }
        }

        public void Begin(CompleteCallback complete, ErrorCallback error)
        {
            int id;
            lock (sync)
            {
                // Cancels any run in progress; that run's worker then sees a stale id and reports
                // nothing.
                id = Stop();
                idle.Reset();
            }
            Thread worker = new Thread(delegate() { Work(id, complete, error); });
            worker.IsBackground = true;
            worker.Start();
        }

        public void Abort()
        {
            lock (sync)
            {
                Stop();
                idle.Set();
            }
        }

        public void WaitForAbortOrCompletion()
        {
            idle.WaitOne();
        }

        protected abstract object Execute(Action<WebRequest> attach);

        private int Stop()
        {
            if (web != null)
                web.Abort();
            web = null;
            // For example, if run was 3 this returns 4, and a worker holding 3 stops being
            // current.
            return ++run;
        }

        private bool IsCurrent(int id)
        {
            lock (sync)
                return id == run;
        }

        private void Work(int id, CompleteCallback complete, ErrorCallback error)
        {
            Action<WebRequest> attach = delegate(WebRequest request)
            {
                lock (sync)
                {
                    // Throwing here stops Post before a cancelled run sends anything.
                    if (id != run)
                        throw new WebException("Request aborted", WebExceptionStatus.RequestCanceled);
                    web = request;
                }
            };
            try
            {
                while (true)
                {
                    object response;
                    try
                    {
                        response = Execute(attach);
                    }
                    catch (Exception ex)
                    {
                        // If the error callback returns true, the whole Execute is retried under
                        // the same id. Errors from stale runs are dropped.
                        if (IsCurrent(id) && error(this, ex))
                            continue;
                        return;
                    }
                    if (IsCurrent(id))
                        complete(this, response);
                    else if (response is IDisposable)
                        ((IDisposable)response).Dispose();
                    return;
                }
            }
            finally
            {
                lock (sync)
                {
                    // Only the current run clears web and sets idle, so a stale worker cannot
                    // signal idle for a newer run.
                    if (id == run)
                    {
                        web = null;
                        idle.Set();
                    }
                }
            }
        }
    }
}
