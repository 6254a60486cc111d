using System;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;
using MultimediaExtension.Models;
using System.Collections.Generic;
using System.Linq;

namespace MultimediaExtension.ViewModels
{
    /// <summary>
    /// Holds the colleagues, with their routing states, that can be offered for a conversation.
    /// </summary>
    public class AgentsACDStatesViewModel : ViewModelBase
    {
        List<AgentWithACDState> mAgentsWithACDStates;

        /// <summary>
        /// Provides access to framework features
        /// </summary>
        IExtensionHost ExtensionHost { get; set; }

        /// <summary>
        /// List of agents who are Routable for the conversation
        /// </summary>
        public List<AgentWithACDState> AgentsWithAcdStates
        {
            get { return mAgentsWithACDStates; }
            set
            {
                mAgentsWithACDStates = value;
                OnPropertyChanged("AgentsWithAcdStates");
            }
        }

        public IObservableCollection<AgentWithACDState> ObservableAgentsWithACDStates { get; private set; }

        public AgentsACDStatesViewModel(IExtensionHost extensionHost, List<AgentWithACDState> agentsWithIMStates)
            : base(false)
        {
            // Errors here are only logged, leaving the view model partly set up.
            try
            {
                ExtensionHost = extensionHost;
                mAgentsWithACDStates = agentsWithIMStates;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warning, "AgentAcdStatesViewModel construction error: {0}", ex);
            }
        }

        /// <summary>
        /// Called when the <see cref="ViewModelBase" /> should be persisted
        /// </summary>
        /// <returns>List of PropertyNames used for persisting</returns>
        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        /// <summary>
        /// Must be called before binding ObservableAgentsWithACDStates; until then it is null, and
        /// it stays null if sorting throws, such as when the list or an agent is null.
        /// </summary>
        public void Initialize()
        {
            try
            {
                //Create observable collection and sort it by first name
                ObservableAgentsWithACDStates = AgentsWithAcdStates.OrderBy(x => (x.Agent.FirstName)).ToObservableCollection();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warning, "Initialize: {0}", ex);
            }
        }
    }
}
