namespace jaltaRen.Configuration.BusinessObjects
{
    using System;
    using System.Collections.Generic;

    using Csla;

    using jaltaRen.Configuration.BusinessObjects.Reusable;

    /// <summary>
    /// A Callator 5000 voice media server. Its attribute row (tblEnterpriseConfig_Node_Attributes_Callator5000,
    /// read through vw_Callator5000MediaServer) adds the gateway id that its lookup value carries.
    /// </summary>
    [Serializable]
    public class Callator5000MediaServer : VoiceMediaServerBase
    {
        public const string TableName = "vw_Callator5000MediaServer";

        private string mGatewayID;

        private Callator5000MediaServer()
        {
        }

        public Callator5000MediaServer(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        public string GatewayID
        {
            get { return mGatewayID; }
            set { SetPropertyValue(ref mGatewayID, value, Properties.GatewayID); }
        }

        protected override void LoadExtendedAttributesFromResult(IQueryResult queryResult)
        {
            base.LoadExtendedAttributesFromResult(queryResult);
            mGatewayID = queryResult.GetField<string>(Properties.GatewayID);
        }

        public static new class Properties
        {
            public static readonly PropertyInfo<string> GatewayID = RegisterProperty<string>(typeof(Callator5000MediaServer),
                new PropertyInfo<string>("GatewayID", "GatewayID", string.Empty) { FieldName = "GatewayID", FieldType = typeof(string) });

            /// <summary>The voice media server's properties and the gateway id, keyed by property name.</summary>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                var all = new Dictionary<string, Csla.Core.IPropertyInfo>(VoiceMediaServerBase.Properties.GetAll());
                all[GatewayID.Name] = GatewayID;
                return all;
            }
        }
    }
}
