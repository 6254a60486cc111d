using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// How a routing flow hands a call on. The FreeSWITCH provider leaves a consultation bridge
    /// alone while the call runs in a Blind flow.
    /// </summary>
    public enum SRFlowType
    {
        Blind = 1
    }

    /// <summary>
    /// A routing flow, read by its ID from the entity cache (written for this build from the
    /// FreeSWITCH provider, which looks the call's current flow up to learn its Type).
    /// </summary>
    [Serializable]
    public class SRFlow : Entity<SRFlow>
    {
        private SRFlowType mType;

        static SRFlow()
        {
            SetTableName("tblConfig_SRFlow");
        }

        private SRFlow()
        {
        }

        internal SRFlow(Guid id)
            : base(id)
        {
        }

        public SRFlow(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        public SRFlowType Type
        {
            get { return mType; }
            set { SetPropertyValue(ref mType, value, nameof(Type)); }
        }

        /// <summary>
        /// A flow is unique by its name.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Name };
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            Type = (SRFlowType)aQueryResult.GetField<int>(nameof(Type));
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            aParams[nameof(Type)] = (int)Type;
        }
    }
}
