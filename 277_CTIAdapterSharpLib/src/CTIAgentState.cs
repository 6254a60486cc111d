/*
 * An agent-state entry built on the selectable id/label base class, written under the XML tag
 * CTIAgentState.
 */
using System;

namespace CTIAdapterSharpLib
{
    public class CTIAgentState : CTISelectableIdLabelObject
    {
        public CTIAgentState()
            : base(false)
        {

        }

        public CTIAgentState(String Id, String Label)
            : base(Id, Label, false)
        {

        }

        ~CTIAgentState()
        {
        }

        public override string Tag
        {
            get
            {
                return "CTIAgentState";
            }
        }

        /// <summary>
        /// Stores the display position as the ORDER attribute; CTIAgent gives its defaults 0 to 4.
        /// </summary>
        public virtual void SetOrder(int nOrder)
        {
            SetAttribute(Key.ORDER, nOrder);
        }
    }
}
