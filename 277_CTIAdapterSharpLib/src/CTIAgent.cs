/*
 * Keeps an agent's current state plus a catalogue of selectable agent states keyed by id, and
 * writes them as XML. The constructor seeds five states ordered 0 to 4, all hidden, with no
 * current state. SetAgentState records the current state and forces its entry visible and
 * selected. EnableAgentStates recomputes visibility from the enabled list and selection from the
 * current state. SerializeToXML then emits a CTIAgent element holding the visible entries, or
 * nothing when the agent itself is hidden.
 */
using System.Collections.Generic;
using System.Xml;

using jaltaRen.Framework.Common.Logging;

namespace CTIAdapterSharpLib
{
    public class CTIAgent : CTIObject
    {
        protected Dictionary<string, CTIAgentState> m_mapAgentStates;
        protected string m_AgentState;

        public CTIAgent()
        {
            m_AgentState = string.Empty;
            m_mapAgentStates = new Dictionary<string, CTIAgentState>();
            // Each default starts hidden, so none is serialized until EnableAgentStates or
            // SetAgentState makes it visible.
            AddAgentState(AgentState.READY, 0);
            AddAgentState(AgentState.NOT_READY, 1);
            AddAgentState(AgentState.WRAPUP, 2);
            AddAgentState(AgentState.BUSY, 3);
            AddAgentState(AgentState.LOGOUT, 4);
        }

        ~CTIAgent()
        {
        }

        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            XmlDocumentFragment objectXML = XMLDoc.CreateDocumentFragment();
            // A hidden agent still returns a fragment, but an empty one.
            if (Visible)
            {
                XmlElement agentXML = XMLDoc.CreateElement("CTIAgent");
                AddAttributesToElement(XMLDoc, agentXML);
                foreach (KeyValuePair<string, CTIAgentState> pair in m_mapAgentStates)
                {
                    AddChildIfVisible(XMLDoc, agentXML, pair.Value);
                }
                objectXML.AppendChild(agentXML);
            }
            return objectXML;
        }

        public virtual void EnableAgentStates(List<string> listEnabledAgentStates)
        {
            foreach (KeyValuePair<string, CTIAgentState> pair in m_mapAgentStates)
            {
                // Every state is reset here, so a state left out of the list becomes hidden and
                // any state that differs from m_AgentState loses its selection.
                pair.Value.Visible = listEnabledAgentStates.Contains(pair.Key);
                pair.Value.Selected = CTIUtils.StringIsEqual(pair.Key, m_AgentState);
            }
            // Before any SetAgentState call m_AgentState is empty, so unless the list holds an
            // empty id this branch is skipped and the warning is logged.
            if (listEnabledAgentStates.Contains(m_AgentState))
            {
                m_mapAgentStates[m_AgentState].Visible = true;
                m_mapAgentStates[m_AgentState].Selected = true;
            }
            else
            {
                Logger.Log(Level.WARNING, new Token("CTIConnector"), string.Format("CTIAgent::EnableAgentStates: Current agent state {0} not provided in list.", m_AgentState), new object[] { });
            }
        }

        public virtual void SetAgentState(string AgentState)
        {
            // AgentState must already be a key, or the dictionary indexer throws
            // KeyNotFoundException after m_AgentState has already changed; other entries keep
            // their Selected flag.
            m_AgentState = AgentState;
            m_mapAgentStates[AgentState].Visible = true;
            m_mapAgentStates[AgentState].Selected = true;
        }

        public virtual string GetAgentState()
        {
            return m_AgentState;
        }

        public void AddAgentState(string Id, int nOrder)
        {
            AddAgentState(Id, nOrder, string.Empty);
        }

        public void AddAgentState(string Id, int nOrder, string Label)
        {
            // Re-adding an id replaces the entry with a fresh hidden one, dropping its earlier
            // Visible and Selected flags.
            if (m_mapAgentStates.ContainsKey(Id))
            {
                m_mapAgentStates.Remove(Id);
            }
            CTIAgentState state = new CTIAgentState(Id, Label);
            state.Visible = false;
            state.SetOrder(nOrder);
            m_mapAgentStates[Id] = state;
        }
    }
}
