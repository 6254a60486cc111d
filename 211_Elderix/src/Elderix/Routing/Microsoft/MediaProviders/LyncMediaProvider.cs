/*
 * Defines the constructor and fields of a voice media provider built on the UCMA platform, which
 * also consumes AcdLoginRequest messages from the service bus. The constructor hands its shared
 * services to the VoiceMediaProvider base and keeps the platform for itself. It then sets this
 * provider's node type and creates empty string-keyed caches for music engines and presence
 * managers.
 */
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Prompts;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Common.Reporting.Data;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.TextToSpeech;
using Ninject;
using Newtonsoft.Json;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Server.Messaging;
using System.Collections.Concurrent;
using System.Reactive.Linq;
using Csla.Core;
using Elderix.Routing.Common.WorkflowExtensions;


namespace Elderix.Routing.Microsoft.MediaProviders
{
   public partial class LyncMediaProvider : VoiceMediaProvider, IVoiceActions, IInteractiveActions, IRoutingActions, Consumes<AcdLoginRequest>.All
   {
      /// <summary>
      /// Static, so one value is shared by every instance of this provider.
      /// </summary>
      public static bool RunOutboundWorkflow { get; set; }
      private readonly object mMusicEnginesLock = new object();
      /// <summary>
      /// Takes fifteen dependencies and passes fourteen of them to the base, in the base's
      /// parameter order; only the platform stays here.
      /// </summary>
      public LyncMediaProvider(IRealtimeProvider realtimeProvider,
         IWorkflowProvider workflowProvider,
         IConfigProvider configProvider,
         IAlarmProvider alarmProvider,
         IInqueueDataService inqueueDataService,
         IPromptPlayerFactory promptPlayerFactory,
         ITextToSpeechProvider textToSpeechProvider,
         IReportingProvider reportingProvider,
         IServiceBus serviceBus,
         IConversationRouter conversationRouter,
         [Named("UcmaPlatform")] IPlatform ucmaPlatform,
         IObservableEntityCache entityCache,
         IConversationMgr conversationMgr,
         ICaseHelper caseHelper,
         IRenvoVikDiagnostics renvoVikDiagnostics)
         : base(configProvider,
         reportingProvider,
         workflowProvider,
         realtimeProvider,
         alarmProvider,
         promptPlayerFactory,
         textToSpeechProvider,
         inqueueDataService,
         conversationRouter,
         serviceBus,
         entityCache,
         conversationMgr,
         caseHelper,
         renvoVikDiagnostics)
      {
         // The Named attribute makes Ninject inject the "UcmaPlatform" binding. The direct cast
         // throws InvalidCastException if that binding is not a UcmaPlatform.
         mUcmaPlatform = (UcmaPlatform)ucmaPlatform;
         // Marks this provider as running on a Lync node, not another node type.
         mNodeType = NodeTypes.LyncNode;
         // Concurrent dictionaries let several threads read and add entries without a separate
         // lock.
         mMusicEngines = new ConcurrentDictionary<string, IMusicEngine>();
         mPresenceControllers = new ConcurrentDictionary<string, IPresenceManager>();
      }

      /// <summary>
      /// Readonly: assigned once in the constructor, so the reference never changes, though entries
      /// can.
      /// </summary>
      private readonly ConcurrentDictionary<string, IMusicEngine> mMusicEngines;
      private readonly ConcurrentDictionary<string, IPresenceManager> mPresenceControllers;
      private readonly UcmaPlatform mUcmaPlatform;
   }
}
