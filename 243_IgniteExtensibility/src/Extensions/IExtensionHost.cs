using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.UI;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;

namespace Ignite.Extensibility.Extensions
{
    /// <summary>
    /// Represents the interface through which extensions can access host-provided capabilities and data.
    /// </summary> 
    public interface IExtensionHost : IEnterpriseStatusProvider
    {
        /// <summary>
        /// Returns a standard service used by event publishers and subscribers to communicate.
        /// </summary>
        IEventAggregator AppEventService { get; }
        /// <summary>
        /// Theme URI; extensions compare it with their own CurrentThemeUri.
        /// </summary>
        Uri AppCurrentTheme { get; }
        /// <summary>
        /// These factories wrap raw server objects, connections and monitors for extensions.
        /// </summary>
        IServerDataFactory ServerDataFactory { get; }
        IServerMonitorFactory ServerMonitorFactory { get; }    

        /// <summary>
        /// Provides the profile for the app on {Host}/app/profile to be added as data for other extensions. 
        /// </summary>
        string ApplicationProfileData { get; }
        /// <summary>
        /// Connection factory; its results implement IServerConnection.
        /// </summary>
        IServerFactory ServerFactory { get; }

        /// <summary>
        /// Provides the iXn/comms service capabilities for the collaboration package.
        /// </summary> 
        ICommunicatorController CommunicatorController { get; }

        /// <summary>
        /// Host setting read by extensions that use reply templates.
        /// </summary>
        bool UseLastReplyTemplateFolderLocation { get; }

        /// <summary>
        /// Provides the iXn IM capabilities for the IM package.
        /// </summary>
        ICommunicatorController IMCommunicatorController { get; }

        /// <summary>
        /// Indicates whether to show command line text box to users.
        /// </summary>
        bool AllowCommandLineParametersForMiCollab { get; }

        /// <summary>
        /// Commands used for click-to-call and click-to-IM when no collaboration tool is present.
        /// </summary>
        string ClickToCallCommandNoCollabTool { get; }

        string ClickToIMCommandNoCollabTool { get; }

        /// <summary>
        /// Notifications are keyed by string; an update with the same key changes an existing
        /// notification.
        /// </summary>
        void ShowNotificationMessage(string notificationKey, INotificationDetails info);
        void RemoveNotificationMessage(string notificationKey);
        /// <summary>
        /// The details map names to matched string pairs; nodeType gives the media kind.
        /// </summary>
        void UpdateNotificationMessage(string notificationKey, string fromName, string fromAddress, IDictionary<string, MatchedPair<string>> supplementalDetails, NodeTypes nodeType);

        /// <summary>
        /// Command names are strings, so a typo fails only at run time.
        /// </summary>
        void CallCommand(string commandName, object parameter);

        /// <summary>
        /// Profile data is stored and loaded by string key.
        /// </summary>
        void StoreProfileData(string key, string data);

        /// <summary>
        /// Loads the data at the specified key, or null if that key does not exist.
        /// </summary> 
        void LoadProfileData(string key, out string data);
        /// <summary>
        /// Shows or closes the sidebar region of the host.
        /// </summary>
        void ShowSidebarRegion();
        void CloseSidebarRegion();
        /// <summary>
        /// Gets the multimedia feature, which other extensions may call into.
        /// </summary>
        IFeature GetMultimediaFeature();
        void UpdateQueueSelectSettings();

        /// <summary>
        /// Returns a reference to the Agent Control feature.
        /// </summary> 
        IFeature GetAgentControlFeature();
        /// <summary>
        /// Add and remove queues for agent greetings; ResyncAgentGreeting refreshes them.
        /// </summary>
        void AddQueueForAgentGreeting(QueueBase queue);
        void RemoveQueueForAgentGreeting(QueueBase queue);
        void ResyncAgentGreeting(bool eventCheck);
    }

}
