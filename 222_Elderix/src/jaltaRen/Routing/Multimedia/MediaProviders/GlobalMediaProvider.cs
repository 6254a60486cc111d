/*
 * Runs an open-media conversation provider that also hosts a self-hosted Web API endpoint, whose
 * address comes from application settings. Construction opens the HTTP server at once, and the
 * Initialization task tracks that open. When a conversation completes with the Resumed reason, the
 * provider marks its message record Completed in the index. It then rebuilds the media record from
 * storage and merges the completion's variable data into it. Finally it finds the matching
 * open-media server and starts that server's response workflow, stopping with a log entry at the
 * first lookup that fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.SelfHost;
using MassTransit;
using Elderix.Routing;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Multimedia.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using IConfigProvider = Elderix.Routing.Common.Configuration.IConfigProvider;

namespace jaltaRen.Routing.Multimedia.MediaProviders
{
   /// <summary>
   /// Represents a global media provider that can be used with any media server type.
   /// </summary>
   /// <remarks>
   /// This provider will open a self hosted HTTP endpoint on construction at the
   /// URL and port given by the application settings.
    /// </remarks>
    public class GlobalMediaProvider : MccMediaProvider, IGlobalMediaProvider
   {
      #region Constructors
      /// <summary>
      /// The HTTP host is started before the fields below are assigned, so it must not depend on
      /// them; on this first call the server field is still null and nothing is closed.
      /// </summary>
      public GlobalMediaProvider(
         IConfigProvider configProvider, IWorkflowProvider workflowProvider, global::Elderix.Routing.Workflow.Common.Media.IOpenMediaActions openMediaActions,
         IMessageIndexController messageIndexController, ISearchIndexWrapper searchIndexWrapper, IMediaRecordConstructorFactory mediaRecordConstructorFactory, IConversationMgr conversationMgr, IConversationRouter conversationRouter, IServiceBus serviceBus, ICaseHelper caseHelper)
         : base(configProvider, conversationMgr, conversationRouter, serviceBus, caseHelper)
      {
            InitializeHttpSelfHost();
            mWorkflowProvider = workflowProvider;
            mWorkflowHandler = openMediaActions;
            mMessageIndexController = messageIndexController;
            mSearchIndexWrapper = searchIndexWrapper;
            mMediaRecordConstructorFactory = mediaRecordConstructorFactory;
            mNodeType = NodeTypes.OpenMedia;
      }
      #endregion
      #region Properties
      /// <summary>
      /// Gets or sets the task that is working asynchronously in the background which represents the actual initialization process.
      /// </summary>
      public Task Initialization { get; private set; }
      #endregion
      #region Methods
      /// <summary>
      /// Initialize an HTTP Self Host at the settings designated path and port.
      /// </summary>
      public void InitializeHttpSelfHost()
      {
         // The log names the URL and port settings that GenerateSelfHostConfiguration joins into
         // the base address.
         Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.INFO, "GlobalMediaProvider has initializing http self hosted endpoint listening for ringing messages on [{0}:{1}]",
            Settings.Default.GlobalMediaProvider_URL, Settings.Default.GlobalMediaProvider_Port);

            HttpSelfHostConfiguration config = GenerateSelfHostConfiguration();

            // On a repeat call, the previous server is closed and disposed before being replaced,
            // so two hosts never hold the same address; the close is not awaited.
            if (server != null)
            {
               server.CloseAsync();
               server.Dispose();
            }

            server = new HttpSelfHostServer(config);
            // OpenAsync is not awaited here, so callers that need the endpoint listening must
            // await Initialization; a failed open only surfaces through that task.
            Initialization = server.OpenAsync();
      }


      /// <summary>
      /// Returns whether this provider is entitled to run, based on the MCC license.
      /// </summary>
      /// <returns>Whether or not this provider is entitled to execute.</returns>
      public override bool IsLicensed()
      {
         // Entitlement depends only on the MCC license flag from the config provider.
         return mConfigProvider.IsLicensedForMCC;
      }

      /// <summary>
      /// Called when [complete].
      /// </summary>
      /// <param name="workItemCompleted">The <see cref="WorkItemCompleted"/> value .</param>
      protected override async Task ConversationCompleted(WorkItemCompleted workItemCompleted)
      {
         // Handle MCC record updates
         try
         {
            this.ConversationLog(Level.DEBUG, workItemCompleted.MessageID, "OnComplete [{0}] triggered.", workItemCompleted.Reason);
            // Base completion handling always runs first; the index and workflow work below
            // happens only for Resumed completions.
            await base.ConversationCompleted(workItemCompleted);

            if (workItemCompleted.Reason == WorkItemCompletedReason.Resumed)
            {
               try
               {
                  // Update Entry
                  Guid handlingEmployeeId = Guid.Empty;
                  // Looks up the completing agent by ID; if no agent matches, the record's
                  // handling employee stays Guid.Empty.
                  Agent agent = mConfigProvider.Agents.Query(agentList => agentList.FirstOrDefault(a => a.ID == workItemCompleted.AgentID));
                  if (agent != null)
                     handlingEmployeeId = agent.EmployeeRefId;

                  // The update record carries only the message ID, the Completed folder and the
                  // handling employee.
                  MsgRecord msgRecord = new MsgRecord(workItemCompleted.MessageID)
                  {
                     Folder = FolderNames.Completed.ToString(),
                     HandlingEmployeeId = handlingEmployeeId
                  };

               // The index update is awaited before the workflow steps, so the record is already
               // in Completed even if a later step returns early.
               await mMessageIndexController.UpdateAsync(msgRecord);

               // Incorporate variable data into the workflow.
               global::Elderix.Routing.Workflow.Common.Media.IMediaRecord mediaRecord = mMediaRecordConstructorFactory.CreateMediaRecordConstructor().CreateMediaRecordFromStorage(workItemCompleted.MessageID);
               // A message that cannot be rebuilt from storage gets no response workflow, but its
               // index update above has already been made.
               if (mediaRecord == null)
               {
                  this.ConversationLog(Level.WARN, workItemCompleted.MessageID, "Unable to run response workflow.");
                  return;
               }

               // MediaSpecificInfo is read as a flat string-to-string JSON object; a null or empty
               // result leaves the record's variables unchanged.
               IDictionary<string, string> variableData = JsonConvert.DeserializeObject<IDictionary<string, string>>(workItemCompleted.MediaSpecificInfo);
               if (variableData != null && variableData.Any())
               {
                  MediaRecordContructor.UpdateMediaRecordVariables(mediaRecord, variableData);
               }

               // Start response workflow.
               OpenMediaMediaServer mediaServer = mConfigProvider.OpenMediaServers.Query(mediaServers => mediaServers.Cast<OpenMediaMediaServer>().FirstOrDefault(oms => oms.SiteRefId.ToString() == mediaRecord.GetVariableData<string>("<<SiteId>>")));
               // The server is found by matching its SiteRefId, as a string, to the record's
               // <<SiteId>> variable; the first match wins.
               if (mediaServer == null)
               {
                  this.ConversationLog(Level.ERROR, workItemCompleted.MessageID, "Could not find a openmedia server that matched siteId [{0}]", mediaRecord.GetVariableData<string>("<<SiteId>>"));
                  return;
               }
               // The matched server's ID is stored as <<MediaId>> before the check for a response
               // workflow.
               mediaRecord.UpdateVariableData("<<MediaId>>", mediaServer.ID);

               // Handle OpenMedia response trigger.
               if (mediaServer.ResponseRoutingWorkflowRefID == Guid.Empty)
               {
                  this.ConversationLog(Level.DEBUG, workItemCompleted.MessageID, "No response workflow was found for media server [{0}].", mediaServer.ID);
                  return;
               }

               // Reaching this point means the server names a non-empty response workflow ID.
               this.ConversationLog(Level.DEBUG, workItemCompleted.MessageID, "Running response workflow.");

               // Find the response workflow of the media server.
               Callflow workflow = mConfigProvider.Workflows.Query(workFlows => workFlows.FirstOrDefault(w => w.ID == mediaServer.ResponseRoutingWorkflowRefID));
               // A workflow ID that names no configured workflow is logged as an error and nothing
               // runs.
               if (workflow == null)
               {
                  this.ConversationLog(Level.ERROR, workItemCompleted.MessageID, "Could not find a workflow to run with ID: {0}", mediaServer.ResponseRoutingWorkflowRefID);
                  return;
               }
               // The workflow name is stored on the record before the run starts; the run is not
               // awaited, and its exceptions are only logged, so this method returns while the
               // workflow may still be executing.
               mediaRecord.UpdateVariableData("<<WorkflowName>>", workflow.Name);

               // Run the workflow.
               mWorkflowProvider.RunWorkflow(mediaRecord, new ExecutingWorkflow(workflow), mWorkflowHandler).LogExceptions();
            }
            catch (Exception ex2)
            {
               // Errors inside the Resumed branch are logged against the message ID and not
               // rethrown.
               this.ConversationLog(workItemCompleted.MessageID, ex2);
            }
         }
      }
      catch (Exception ex)
      {
         // Errors from logging or base completion handling are logged here and not rethrown, so
         // completion never throws to its caller.
         this.ConversationLog(workItemCompleted.MessageID, ex);
      }
      }

      /// <summary>
      /// Generate the self host configuration.
      /// </summary>
      /// <returns>The <see cref="HttpSelfHostConfiguration"/> value .</returns>
        private HttpSelfHostConfiguration GenerateSelfHostConfiguration()
        {
            // The base address is the URL setting, a colon, then the port setting; for example, a
            // URL value U and port 9000 give "U:9000".
            HttpSelfHostConfiguration config = new HttpSelfHostConfiguration(string.Format("{0}:{1}", Settings.Default.GlobalMediaProvider_URL, Settings.Default.GlobalMediaProvider_Port));

            // Removing the default formatters leaves only the two added below, with JSON first in
            // the list.
            config.Formatters.Clear();
            // Null properties are omitted, enums are written as their names, and property names
            // are camel-cased.
            JsonMediaTypeFormatter jsonFormatter = new JsonMediaTypeFormatter()
            {
                SerializerSettings =
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    Converters = { new StringEnumConverter() },
                    ContractResolver = new CamelCasePropertyNamesContractResolver()
                }
            };
            config.Formatters.Add(jsonFormatter);

            // XML uses XmlSerializer instead of the data contract serializer.
            XmlMediaTypeFormatter xmlFormatter = new XmlMediaTypeFormatter() { UseXmlSerializer = true };
            config.Formatters.Add(xmlFormatter);

            // Raises the request size limit to the largest int, so large media payloads are
            // accepted.
            config.MaxReceivedMessageSize = int.MaxValue;
            // Attribute-routed controllers are registered before the conventional route, which
            // maps, for example, "api/Status/Get" with the id left optional.
            config.MapHttpAttributeRoutes();

            config.Routes.MapHttpRoute(
               name: "DefaultApi",
               routeTemplate: "api/{controller}/{action}/{id}",
               defaults: new { id = RouteParameter.Optional }
            );

            // Every action runs under the culture taken from the request's highest-quality
            // Accept-Language value, when one is given.
            config.Filters.Add(new LocalizationFilter());
            // Non-success responses are logged and returned with their content removed.
            config.MessageHandlers.Add(new ErrorMessageHandler());

            return config;
        }
      #endregion

      #region Members
      /// <summary>
      /// Runs the response workflow in ConversationCompleted.
      /// </summary>
      private readonly IWorkflowProvider mWorkflowProvider;
      /// <summary>
      /// Passed to RunWorkflow as the workflow's open-media action handler.
      /// </summary>
      private readonly IOpenMediaActions mWorkflowHandler;
      private readonly IMessageIndexController mMessageIndexController;
      private readonly ISearchIndexWrapper mSearchIndexWrapper;
      /// <summary>
      /// Builds a fresh record constructor for each completion that rebuilds a media record from
      /// storage.
      /// </summary>
      private readonly IMediaRecordConstructorFactory mMediaRecordConstructorFactory;
      /// <summary>
      /// Current self-hosted server; InitializeHttpSelfHost closes any earlier one before replacing
      /// it.
      /// </summary>
      private HttpSelfHostServer server;
      #endregion
   }
}
