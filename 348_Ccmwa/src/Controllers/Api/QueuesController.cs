/*
 * Serves a REST API under api/v1/queues that reads queue configuration from IDeviceConfiguration
 * and live figures from IStatisticsService. The id string in a route is matched against each
 * queue's id, name or reporting value, and the first match is mapped to a DTO. Get and GetById
 * also add hypermedia links built from the current request. The statistics routes ask the service
 * to monitor a queue before reading its snapshot. Conversation reuses Now, looked up by queue
 * name, to get the estimated wait. Inside the try blocks any exception becomes a 500, and a
 * missing result becomes a 404.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Ccmwa.Models;
using Ccmwa.Services;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Ccmwa.Models;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using Newtonsoft.Json;
using jaltaRen.Lookup;
using Microsoft.AspNet.OData;

namespace Ccmwa.Controllers.Api
{
    [RoutePrefix("api/v1/queues")]
    public class QueuesController : ApiController
    {
        /// <summary>
        /// Holds the queue and media server configuration, while _Statistics holds live queue state
        /// and conversations.
        /// </summary>
        private readonly IDeviceConfiguration _Config;
        private readonly IStatisticsService _Statistics;

        public QueuesController(IDeviceConfiguration configuration, IStatisticsService realtime)
        {
            _Config = configuration;
            _Statistics = realtime;
        }

        /// <summary>
        /// The list is fully built with ToList inside the Query callback, and the OData options in
        /// the URL are then applied to it.
        /// </summary>
        [EnableQuery]
        [Route]
        public IEnumerable<QueueDto> Get()
        {
            return _Config.GetMccAndVoiceQueues().Query(queues => queues.Select(queue =>
            {
                var result = queue.ToQueueDto();
                result.BuildHypermediaLinks(Request);
                return result;
            }).ToList());
        }

        [Route("{id}")]
        public QueueDto GetById(string id)
        {
            QueueDto result = null;

            try
            {
                var queue = _Config.GetMccAndVoiceQueues().Query(queues =>
                    queues.FirstOrDefault(q => q.IsFuzzyIdNameOrReportingMatch(id)));

                if (queue != null)
                {
                    result = queue.ToQueueDto();
                    result.BuildHypermediaLinks(Request);
                }
            }
            catch(Exception)
            {
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.InternalServerError));
            }

            // This 404 is thrown after the try block. Inside it, the catch-all would turn it into
            // a 500.
            if (result == null)
            {
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));
            }

            return result;
        }

        [Route("{id}/now"),HttpGet]
        public QueueStatisticsDto Now(string id)
        {
            QueueStatisticsDto result = null;

            try
            {
                var queue = _Config.GetMccAndVoiceQueues().Query(queues =>
                    queues.FirstOrDefault(q => q.IsFuzzyIdNameOrReportingMatch(id)));

                if (queue != null)
                {
                    // Monitoring is requested first, and the snapshot is then searched by the
                    // configured queue ID rather than by the caller's id string.
                    _Statistics.MonitorQueueState(queue.ID);
                    var queueState = _Statistics.GetQueueStatistics().Query(states =>
                                                                            states.FirstOrDefault(
                                                                                q => q.QueueId == queue.ID));

                    if (queueState != null)
                    {
                        result = queueState.ToQueueNowData();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.InternalServerError));
            }

            if (result == null)
            {
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));
            }

            return result;
        }

        [Route("{id}/conversations"), HttpGet]
        [EnableQuery]
        public IEnumerable<ConversationDto> Conversations(string id)
        {
            IEnumerable<ConversationDto> result = null;

            try
            {
                var queue = _Config.GetMccAndVoiceQueues().Query(queues =>
                    queues.FirstOrDefault(q => q.IsFuzzyIdNameOrReportingMatch(id)));

                if (queue != null)
                {
                    // An empty list is still non-null. A matched queue with no conversations
                    // returns an empty array, and only an unmatched id gives 404.
                    _Statistics.MonitorQueueConversations(queue.ID);
                    result = _Statistics.GetQueueConversations().Query(conversations => conversations
                        .Where(q => q.QueueId == queue.ID)
                        .Select(c => c.ToConversationDto()).ToList());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.InternalServerError));
            }

            if (result == null)
            {
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));
            }

            return result;
        }


        /// <summary>
        /// Finds one conversation by its id across the routed queues and returns its queue position
        /// and the estimated wait of its queue.
        /// </summary>
        [Route("{id}/conversation"), HttpGet]
        public InqueueResponse Conversation(string id)
        {
            try
            {
                // Only queues with a non-empty FKInQueueRoutingWorkflow are monitored before the
                // lookup.
                var queues = _Config.GetMccAndVoiceQueues().Query(queueBases => queueBases.Where(q => q.FKInQueueRoutingWorkflow != Guid.Empty).ToList());

                foreach (var queue in queues)
                {
                    _Statistics.MonitorQueueConversations(queue.ID);
                }

                // An unknown conversation id falls back to a new ConversationDto instead of
                // failing.
                var result = _Statistics.GetQueueConversations()
                                        .Query(conversations => conversations.Where(q => q.ConversationId == id).Select(c => c.ToConversationDto()).FirstOrDefault())
                                        ?? new ConversationDto();


                // When QueueName is null, stats are a blank QueueStatisticsDto. Otherwise Now's
                // 404 or 500 is caught below and rethrown as 500.
                QueueStatisticsDto stats = result.QueueName != null 
                            ? Now(result.QueueName) 
                            : new QueueStatisticsDto();

                var response = new InqueueResponse(result.PositionInQueue, Convert.ToInt32(stats.EstimatedWaitTime));

                return response;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.InternalServerError));
            }
        }

        /// <summary>
        /// This route has no try block. Guid.Parse throws FormatException on a malformed queueId,
        /// and that exception is not mapped to a status here.
        /// </summary>
        [Route("{queueId}/businessHours"), HttpGet]
        public string getBusinessHours(string queueId)
        { 
            var businessScheduleId = Guid.Empty;
            // The queue is fetched twice by the same id. When it is not found, businessScheduleId
            // stays Guid.Empty and the schedule lookup decides the 404.
            if (QueueBase.GetByID(Guid.Parse(queueId)) != null)
                businessScheduleId = QueueBase.GetByID(Guid.Parse(queueId)).BusinessHoursRefId;

            var businessSchedule = BusinessSchedule.GetByID(businessScheduleId);
            if (businessSchedule == null)
            {
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));
            }

            // Each tuple is read by position: day, disabled flag, start time and end time.
            var businessHours = businessSchedule.GetBusinessHours();
            var queuebusinessHours = new List<QueueBusinessHoursDto>();

            foreach (var item in businessHours)
            {
                var businessHour = new QueueBusinessHoursDto();
                businessHour.Day = item.Item1;
                businessHour.IsDisabled = item.Item2;
                businessHour.StartTime = item.Item3;
                businessHour.EndTime = item.Item4;
                queuebusinessHours.Add(businessHour);
            }
            // The action returns the list as JSON text in a string, not as the list itself.
            return JsonConvert.SerializeObject(queuebusinessHours);
        }

        [Route("getqueuesbysite/{id}"), HttpGet]
        [EnableQuery]
        public IEnumerable<QueueDto> GetQueuesBySite(string id)
        {
            Guid siteGuid;
            // Only the hyphenated "D" form such as xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx is
            // accepted. Braces or a missing hyphen raise ArgumentException.
            if (!Guid.TryParseExact(id, "D", out siteGuid))
            {
                throw new ArgumentException("SiteId provided is in an invalid format");
            }

            IEnumerable<QueueDto> result = null;

            // Chat and SMS queues are kept only when MediaServerType is ReportStatsDevice. The
            // Select runs outside Query and stays lazy until the next line.
            result = _Config.GetChatAndSmsQueues().Query(mediaServers => mediaServers.Where(q => q.MediaServerType == NodeTypes.ReportStatsDevice)).Select(q => q.ToQueueDto());

            // Materializing once keeps the DTOs whose SiteId is set in the loop. If the sequence
            // were enumerated again, it would build new DTOs without SiteId.
            var allQueues = result as IList<QueueDto> ?? result.ToList();
            foreach (var q in allQueues)
            {
                // Each queue takes SiteRefId from the media server whose ID equals its
                // MediaServerId. If FirstOrDefault finds none, it returns null before SiteRefId is
                // read.
                q.SiteId = _Config.GetMediaServers().Query(ms => ms.Where(m => m.ID == q.MediaServerId)).FirstOrDefault().SiteRefId;
            }
            // Only queues whose site equals the parsed siteGuid are returned.
            return allQueues.Where(q => q.SiteId == siteGuid).ToList();
        }
    }
}
