using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using jaltaRen.Ccmwa.Models;
using jaltaRen.Framework.Common.ExtensionMethods;

namespace jaltaRen.Ccmwa.Client
{
    public class QueueProxy
    {
        /// <summary>
        ///   Identify the types expected for deserialization
        /// </summary>
        private readonly static IEnumerable<Type> knownTypes = new[]
        {
            typeof(QueueDto)
        };

        /// <summary>
        ///   Queue base URI
        /// </summary>
        private readonly Uri _BaseUri;

        /// <summary>
        ///   SignalR connection to the server
        /// </summary>
        private HubConnection _Connection;

        /// <summary>
        ///   SignalR hub proxy
        /// </summary>
        private IHubProxy _Proxy;

        /// <summary>
        ///   UI observable event
        /// </summary>
        private IObservable<QueueStatisticsDto> _OnQueueNowDataReceivd;


        /// <summary>
        ///   Queue base URI (public)
        /// </summary>
        public Uri Address { get; private set; }

        /// <summary>
        ///   Determines if the client is connected.
        /// </summary>
        public bool IsConnected { get; private set; }

        /// <summary>
        ///   Creates the proxy for the provided base URI.
        /// </summary>
        /// <param name="baseAddress">The base URI</param>
        public QueueProxy(Uri baseAddress)
        {
            _BaseUri = baseAddress;

            // URI for the queues endpoint
            Address = baseAddress.AppendPaths("/api/v1/queues");
            // URI for the event stream endpoint
            _Connection = new HubConnection(baseAddress.ToString());
            // The hub proxy has to be created before the connection starts, which is why it is
            // done here rather than in Connect.
            _Proxy = _Connection.CreateHubProxy("QueueNow");
        }


        /// <summary>
        ///   Create event handlers
        /// </summary>
        private void CreateEventHandlers()
        {
            // Must run before Connect starts the connection; until then OnQueueNowDataReceivd
            // returns null.
            _OnQueueNowDataReceivd = _Proxy.Observe("onQueueNowDataUpdate")
                .ObserveOn(NewThreadScheduler.Default)   // Observe on a new thread
                .Select(tokens =>                        // Convert the tokens to types we understand
                                                         // SignalR uses JToken which our assemblies don't know
                    tokens[0].ToObject<QueueStatisticsDto>()
                                                             );
        }


        /// <summary>
        ///   Establishes the connection to the event stream.
        /// </summary>
        /// <returns>True if connected.  False if failed to connect.</returns>
        public Task<bool> Connect()
        {
            // Create a new completion source to return asynchronously
            var tcs = new TaskCompletionSource<bool>();

            // Each call replaces the observable, so subscribers to the previous one keep the old
            // stream.
            CreateEventHandlers();

            _Connection.Start()
                       .ContinueWith(task =>
                           {
                               // A faulted or cancelled start is reported as not connected.
                               if (task.IsFaulted || task.IsCanceled)
                               {
                                   IsConnected = false;
                               } else
                               {
                                   IsConnected = true;
                               }
                               // The task never faults; failure is only reported as false.
                               tcs.SetResult(IsConnected);
                           });
            return tcs.Task;
        }


        #region Queue Info

        /// <summary>
        ///   Stream of queue statistics updates pushed by the server.
        /// </summary>
        public IObservable<QueueStatisticsDto> OnQueueNowDataReceivd
        {
            get { return _OnQueueNowDataReceivd; }
        }


        /// <summary>
        ///   Retrieves the queues' basic information.
        ///   This method oupts the task into a new thread, and returns a task to the callee.
        /// </summary>
        /// <returns>
        ///   A task that when completed should contain the <see cref="IEnumerable" /> of <see cref="QueueDto" />
        ///   objects.
        /// </returns>
        public Task<IEnumerable<QueueDto>> GetQueues()
        {
            // Create a new completion source to return asynchronously
            var tcs = new TaskCompletionSource<IEnumerable<QueueDto>>();

            // Start a task to asynchronously retrieve queue foirmation.
            Task.Factory.StartNew(() =>
                {
                    // Invoke the proxy.  No threading is needed here, because the request
                    // is handed off to an I/O thread, and the request / response takes
                    // place off the UI thread, as we are returning the Task object to the callee.)
                    try
                    {
                    var client = new System.Net.Http.HttpClient();
                    // An error status or an exception here faults the returned task.
                    var response = client.GetAsync(Address).Result;
                    response.EnsureSuccessStatusCode();

                    // Convert the response to the callee's DTO.  Note, this is a synchronous deserialization, on
                    // the I/O thread.  This is OK because the response is short based on minimal data.
                    tcs.SetResult(JsonConvert.DeserializeObject<IEnumerable<QueueDto>>(response.Content.ReadAsStringAsync().Result));
                    }
                    catch (Exception ex)
                    {
                        tcs.SetException(ex);
                    }
                });

            // The completion source is set only from the background task, which faults it
            // if that task throws.
            return tcs.Task;
        }


        /// <summary>
        ///   Retrives the queue's information from the provided ID.
        ///   Note, this method throws the proxy invocation off to a new thread, returning a new
        ///   task to the client.
        /// </summary>
        /// <returns>
        ///   A task that when completed should contain the <see cref="QueueDto" />
        ///   object for the provided ID / name.
        /// </returns>
        public Task<QueueDto> GetQueueById(string idOrName)
        {
            // Create a new completion source to return asynchronously
            var tcs = new TaskCompletionSource<QueueDto>();

            // Start a task to asynchronously retrieve queue formation.
            Task.Factory.StartNew(() =>
                {
                    // Invoke the proxy.  No threading is needed here, because the request
                    // is handed off to an I/O thread, and the request / response takes
                    // place off the UI thread, as we are returning the Task object to the callee.)
                    try
                    {
                    var client = new System.Net.Http.HttpClient();
                    // Appends the ID or name as one path segment, e.g. base/api/v1/queues/Sales.
                    var uri = _BaseUri.AppendPaths("/api/v1/queues", idOrName);
                    var response = client.GetAsync(uri).Result;

                    // Convert the response to the callee's DTO.  Note, this is a synchronous deserialization, on
                    // the I/O thread.  This is OK because the response is short based on minimal data.
                    tcs.SetResult(JsonConvert.DeserializeObject<QueueDto>(response.Content.ReadAsStringAsync().Result));
                    }
                    catch (Exception ex)
                    {
                        tcs.SetException(ex);
                    }
                });

            return tcs.Task;
        }


        /// <summary>
        ///   Retrives the queue's current information
        ///   Note, this method throws the proxy invocation off to a new thread, returning a new
        ///   task to the client.
        /// </summary>
        /// <returns>
        ///   A task that when completed should contain the <see cref="QueueDto" />
        ///   object's current information for the provided ID / name.
        /// </returns>
        public Task<QueueStatisticsDto> GetQueueNowData(string idOrName, bool startEventStream)
        {
            // Create a new completion source to return asynchronously
            var tcs = new TaskCompletionSource<QueueStatisticsDto>();

            // Start a task to asynchronously retrieve queue formation.
            Task.Factory.StartNew(() =>
                {
                    // Invoke the proxy.  No threading is needed here, because the request
                    // is handed off to an I/O thread, and the request / response takes
                    // place off the UI thread, as we are returning the Task object to the callee.)
                    try
                    {
                    var client = new System.Net.Http.HttpClient();
                    var uri = _BaseUri.AppendPaths("/api/v1/queues", idOrName)
                                      .AppendPaths("now");
                    // The REST snapshot is fetched before monitoring is requested, so an update
                    // arriving between the two is missed.
                    var response = client.GetAsync(uri).Result;

                    // Pushed updates reach only OnQueueNowDataReceivd, which exists once Connect
                    // has run.
                    if (startEventStream)
                    {
                        // Fire-and-forget: the returned task is not awaited, so a failed
                        // AddMonitor is silent and the connection must already be started or the
                        // call fails.
                        _Proxy.Invoke("AddMonitor", idOrName);
                    }

                    // Convert the response to the callee's DTO.  Note, this is a synchronous deserialization, on
                    // the I/O thread.  This is OK because the response is short based on minimal data.
                    tcs.SetResult(JsonConvert.DeserializeObject<QueueStatisticsDto>(response.Content.ReadAsStringAsync().Result));
                    }
                    catch (Exception ex)
                    {
                        tcs.SetException(ex);
                    }
                });

            return tcs.Task;
        }

        #endregion
    }
}
