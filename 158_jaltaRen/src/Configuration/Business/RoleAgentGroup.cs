/*
 * Abstract role base that adds an agent-group key to YSCRole. Anyone can read the key, but it can
 * only be set inside the assembly through an object-typed setter.
 */
using System;
using Microsoft.VisualBasic;

namespace jaltaRen.Configuration.Business
{
    public abstract class RoleAgentGroup : YSCRole
    {
        #region Declarations
        protected Guid _intAgentGroup;
        #endregion
        internal RoleAgentGroup()
        {
        }

        #region Properties

        public Guid AgentGroupID
        {
            get
            {
                return _intAgentGroup;
            }
        }

        internal object setAgentGroupID
        {
            set
            {
                // A null value becomes Guid.Empty. Any boxed value that is not a Guid throws
                // InvalidCastException on unboxing.
                _intAgentGroup = ((value == null) ? new Guid() : (Guid)value);
            }
        }
        #endregion
    }
}
