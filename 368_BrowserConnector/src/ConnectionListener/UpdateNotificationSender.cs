using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

using BrowserConnector.AdapterConnector;
using jaltaRen.Framework.Common.Logging;

namespace BrowserConnector.ConnectionListener
{
    /// <summary>
    /// Answers the page's waiting KEEPALIVE request with the adapter's next XML update. The page
    /// keeps one such request open; each update goes to it on the sender thread, in order, and an
    /// update that is the same as the last XML the page already has is not sent again.
    /// </summary>
    internal class UpdateNotificationSender
    {
        private readonly object mLock = new object();
        private readonly Queue<string> mMessages = new Queue<string>();
        private readonly AutoResetEvent mSignal = new AutoResetEvent(false);
        private readonly Thread mSenderThread;
        private HttpListenerContext mTargetContext;
        private volatile bool mIsCancelled;

        public bool IsClientIe { get; set; }

        /// <summary>
        /// The XML the page has last been given.
        /// </summary>
        public string LastMessage { get; set; } = string.Empty;

        public UpdateNotificationSender()
        {
            AdapterLink.UIRefreshed += SendUpdatedXML;
            mSenderThread = new Thread(SendMessages) { Name = "SFDC_msgSenderThread", IsBackground = true };
            mSenderThread.Start();
        }

        /// <summary>
        /// The page's new waiting request replaces the one before, which is answered empty.
        /// </summary>
        public void UpdateTargetContext(HttpListenerContext context)
        {
            HttpListenerContext previous;
            lock (mLock)
            {
                previous = mTargetContext;
                mTargetContext = context;
            }
            if (previous != null)
            {
                Utils.DoResponse(previous.Response, string.Empty, 0);
            }
            mSignal.Set();
        }

        public void SendUpdatedXML(string xml)
        {
            lock (mLock)
            {
                mMessages.Enqueue(xml);
            }
            mSignal.Set();
        }

        public int GetMessageQueueSize()
        {
            lock (mLock)
            {
                return mMessages.Count;
            }
        }

        /// <summary>
        /// Tells the waiting page that the adapter has gone (503).
        /// </summary>
        public void SendAdapterNotAvailable()
        {
            HttpListenerContext context;
            lock (mLock)
            {
                context = mTargetContext;
                mTargetContext = null;
            }
            if (context != null)
            {
                Utils.DoResponse(context.Response, string.Empty, HttpStatusCode.ServiceUnavailable, "Adapter Not Available", 0);
            }
        }

        public void CancelMsgSenderThread()
        {
            mIsCancelled = true;
            AdapterLink.UIRefreshed -= SendUpdatedXML;
            mSignal.Set();
            mSenderThread.Join(1000);
        }

        private void SendMessages()
        {
            while (!mIsCancelled)
            {
                mSignal.WaitOne();
                while (!mIsCancelled)
                {
                    HttpListenerContext context = null;
                    string message = null;
                    lock (mLock)
                    {
                        while (mMessages.Count > 0 && mMessages.Peek() == LastMessage)
                        {
                            mMessages.Dequeue();
                        }
                        if (mTargetContext != null && mMessages.Count > 0)
                        {
                            message = mMessages.Dequeue();
                            context = mTargetContext;
                            mTargetContext = null;
                            LastMessage = message;
                        }
                    }
                    if (context == null)
                    {
                        break;
                    }
                    Logger.Log(Level.DEBUG, new Token("BrowserConnector"), "UpdateNotificationSender: sending an update to the page.");
                    Utils.DoResponse(context.Response, message, 0);
                }
            }
        }
    }
}
