/*
 * Base for WCF data servers. It keeps a static table of client callback channels keyed by each
 * callback's hash code, and every subclass and instance shares that table. OnDataChanged walks the
 * table on a BackgroundWorker thread and drops any key whose lookup throws. OnClientDisconnected
 * is shaped as a channel Closed handler: it unhooks itself from the channel and removes the
 * matching entry.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System;
using System.ComponentModel;
using Elderix.Routing.Common.Reporting.Data;
using Elderix.Routing.Common.Reporting.Voice.Callbacks;

namespace jaltaRen.Services.EnterpriseServer
{
    [KnownType(typeof(CallbackDataResponse))]
    public abstract class DataServerBase
    {
        /// <summary>
        /// Static, so one table serves all derived servers. Keys must equal the callback object's
        /// GetHashCode, since OnClientDisconnected finds entries that way.
        /// </summary>
        protected static ThreadSafeDictionary<int, IDataServiceCallback> mClientList;

        protected virtual void OnDataChanged(DataResponse response)
        {
            try
            {
                // The loop runs on a worker thread so the caller returns at once. Exceptions
                // thrown inside DoWork are not caught by the surrounding try, which only covers
                // creating and starting the worker.
                var bw = new BackgroundWorker();

                bw.DoWork += (args1, e1) =>
                {
                    // Walks the key collection. A key whose entry throws CommunicationException or
                    // any other exception is removed, so later passes skip it.
                    mClientList.Keys.ForEach(key =>
                    {
                        try
                        {
                            IDataServiceCallback client = mClientList[key];
                        }
                        catch (CommunicationException ex)
                        {
                            Logger.Log(Level.WARN, new Token(typeof(DataServerHost)), "Failed to send message to client. Client disconnected : " + ex.Message);
                            var client = mClientList[key];
                            mClientList.Remove(key);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.EXCEPTION, new Token(typeof(DataServerHost)), "Failed to send message to client. Reason unknown : " + ex);
                            mClientList.Remove(key);
                        }
                    });
                };

                bw.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.EXCEPTION, new Token(typeof(DataServerHost)), "Failed to iterate thru client list. Reason unknown : " + ex);
            }
        }


        protected void OnClientDisconnected(object sender, EventArgs e)
        {
            // Sender is the closed channel; anything that is not an IDataServiceCallback is
            // ignored.
            IDataServiceCallback callbackObj = sender as IDataServiceCallback;

            if (callbackObj != null)    
            {
				int id = callbackObj.GetHashCode();

                if (mClientList.ContainsKey(id))
                {
                    // The stored callback must also be an ICommunicationObject or this cast
                    // throws. The handler is detached before removal so the channel no longer
                    // references this object.
                    ICommunicationObject channel = (ICommunicationObject)mClientList[id];
                    channel.Closed -= OnClientDisconnected;

                    if (mClientList.Remove(id))
                    {
                        if (Logger.ShouldLog(Level.DEBUG))
                        {
                            Logger.Log(Level.DEBUG, new Token(typeof(DataServerHost)), "Client disconnected from server");
                        }
                    }
                }
                else
                {
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG, new Token(typeof(DataServerHost)), "Could not find client ");
                    }
                }
            }
        }
    }
}
