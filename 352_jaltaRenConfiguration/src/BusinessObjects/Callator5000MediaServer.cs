namespace jaltaRen.Configuration.BusinessObjects
{
    using System;
    using System.Collections.Generic;

    using Csla;

    using jaltaRen.Configuration.BusinessObjects.Reusable;

    /// <summary>
    /// A Callator 5000 voice media server. Its attribute row (tblEnterpriseConfig_Node_Attributes_Callator5000,
    /// read through vw_Callator5000MediaServer) adds the gateway id that its lookup value carries, and the
    /// OAI connection, kept in the row's ConnectionString as the other connections keep theirs.
    /// </summary>
    [Serializable]
    public class Callator5000MediaServer : VoiceMediaServerBase
    {
        public const string TableName = "vw_Callator5000MediaServer";

        private string mGatewayID;
        private bool mIsGatewayEnabled;
        private string mConnectionString;
        private MediaServerConnection mOAIConnection;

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

        /// <summary>Whether the server acts as a gateway. Not stored: derived from whether a gateway id was loaded.</summary>
        public bool IsGatewayEnabled
        {
            get { return mIsGatewayEnabled; }
            set { SetPropertyValue(ref mIsGatewayEnabled, value, Properties.IsGatewayEnabled); }
        }

        /// <summary>The OAI data collection connection, rebuilt from the row's delimited ConnectionString.</summary>
        [System.ComponentModel.Browsable(false)]
        public MediaServerConnection OAIConnection
        {
            get
            {
                if (mOAIConnection == null)
                {
                    mOAIConnection = new MediaServerConnection(mConnectionString ?? string.Empty, ConnectionSettingType.OAI);
                }
                return mOAIConnection;
            }
        }

        protected override void LoadExtendedAttributesFromResult(IQueryResult queryResult)
        {
            base.LoadExtendedAttributesFromResult(queryResult);
            mGatewayID = queryResult.GetField<string>(Properties.GatewayID);
            mIsGatewayEnabled = !string.IsNullOrEmpty(mGatewayID);
            mConnectionString = queryResult.GetField<string>(Properties.ConnectionString);
            mOAIConnection = null;
        }

        public static new class Properties
        {
            public static readonly PropertyInfo<string> GatewayID = RegisterProperty<string>(typeof(Callator5000MediaServer),
                new PropertyInfo<string>("GatewayID", "GatewayID", string.Empty) { FieldName = "GatewayID", FieldType = typeof(string) });
            public static readonly PropertyInfo<string> ConnectionString = RegisterProperty<string>(typeof(Callator5000MediaServer),
                new PropertyInfo<string>("ConnectionString", "ConnectionString", string.Empty) { FieldName = "ConnectionString", FieldType = typeof(string) });
            public static readonly PropertyInfo<bool> IsGatewayEnabled = RegisterProperty<bool>(typeof(Callator5000MediaServer),
                new PropertyInfo<bool>("IsGatewayEnabled", "IsGatewayEnabled"));

            /// <summary>The voice media server's properties and the gateway id, keyed by property name.</summary>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                var all = new Dictionary<string, Csla.Core.IPropertyInfo>(VoiceMediaServerBase.Properties.GetAll());
                all[GatewayID.Name] = GatewayID;
                all[ConnectionString.Name] = ConnectionString;
                all[IsGatewayEnabled.Name] = IsGatewayEnabled;
                return all;
            }
        }
    }
}
