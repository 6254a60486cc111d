/*
 * Sends a correlated request to one endpoint and blocks the calling thread until the matching
 * response arrives or the timeout passes. A temporary handler for R, filtered on CorrelationId,
 * hands the response to the waiting thread through a ManualResetEvent. The finally block removes
 * the handler and closes the event.
 */
using System;
using System.Threading;

using MassTransit;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Server.Messaging
{
    public static class BusHelper
    {
        public static R PublishWaitResponse<S, R>( this IServiceBus serviceBus, Uri uri, S message, TimeSpan timeout )
            where S : ServiceBusMessageRequest
            where R : ServiceBusMessageResponse, new()
        {
            
            // Default result used when no reply arrives; the handler replaces it with the received
            // message.
            var ret = new R();
            var resetEvent = new ManualResetEvent( false );
            UnsubscribeAction unsubscribe = null;

            try
            {

                // The handler is subscribed before the send so that a fast reply is not missed.
                unsubscribe = serviceBus.SubscribeHandler<R>( a =>
                        {
                            ret = a;
                            resetEvent.Set();
                        },
                    r => message.CorrelationId == r.CorrelationId );

                serviceBus.GetEndpoint( uri ).Send<S>( message );
                // On timeout the result is returned with TimedOut set to true.
                if (!resetEvent.WaitOne( timeout ))
                {
                    ret.TimedOut = true;
                }

                return ret;
            }
            catch (Exception e)
            {
                Logger.Log( e );
                ret.Exception = e;
                ret.TimedOut = true;
                ret.Success = false;
            }
            finally
            {
                if (unsubscribe != null)
                {
                    unsubscribe();
                }
                resetEvent.Close();
            }

            return ret;
        }
    }
}
