// Written for this build (not in the tree): the Lync front-end media server that the Lync media
// provider starts the UCMA platform on (from its callers). Its row is a media server
// node (tblEnterpriseConfig_Node) with the front end's attributes (pool FQDN, port) in
// tblEnterpriseConfig_Node_Attributes_OCSFrontEnd, as FrontEndServerViewData lists them; its
// computers are node members like a SIP server's (SIPMediaServerMember carries the trusted
// application port and GRUU), and its endpoints are the OCS endpoints.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.SIP;

namespace jaltaRen.Configuration.BusinessObjects.OCS
{
    [Serializable]
    public class FrontEndMediaServer : MediaServerBase
    {
        private const string cJoinTableName = "tblEnterpriseConfig_Node_Attributes_OCSFrontEnd";

        public static readonly PropertyInfo<string> PoolFQDNProperty = RegisterLinked("PoolFQDN", string.Empty);
        public static readonly PropertyInfo<int> PortProperty = RegisterLinked("Port", 0);

        private static PropertyInfo<T> RegisterLinked<T>(string name, T defaultValue)
        {
            return RegisterProperty<T>(typeof(FrontEndMediaServer),
                new PropertyInfo<T>(name, name, defaultValue)
                {
                    FieldName = name,
                    FieldType = typeof(T),
                    LinkedProperty = new PropertyInfo<T>(name, name, RelationshipTypes.LinkedPrimitive)
                    {
                        FieldName = name,
                        FieldType = typeof(T),
                        SecondaryTableName = cJoinTableName,
                        PrimaryJoinFieldName = "Pkey",
                        SecondaryJoinFieldName = "FKNode",
                    }
                });
        }

        public FrontEndMediaServer() { }

        public FrontEndMediaServer(Guid id) : base(id) { }

        public FrontEndMediaServer(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        private string mPoolFqdn = string.Empty;
        /// <summary>The Lync pool the trusted application registers with.</summary>
        [PropertyMetadata("PoolFQDN")]
        [LinkPropertyMetadata("PoolFQDN", cJoinTableName, "FKNode")]
        public string PoolFQDN
        {
            get { return mPoolFqdn; }
            set { SetPropertyValue(ref mPoolFqdn, value, PoolFQDNProperty); }
        }

        private int mPort;
        /// <summary>The pool's SIP port.</summary>
        [PropertyMetadata("Port")]
        [LinkPropertyMetadata("Port", cJoinTableName, "FKNode")]
        public int Port
        {
            get { return mPort; }
            set { SetPropertyValue(ref mPort, value, PortProperty); }
        }

        private ComputerMembershipHelper<MediaServerBase, SIPMediaServerMemberCollection, SIPMediaServerMember> mNodeMemberHelper;
        private EndpointMembershipHelper<MediaServerBase> mEndpointHelper;

        /// <summary>The computers (trusted application pool members) the front end's application runs on.</summary>
        [Browsable(false)]
        public ComputerMembershipHelper<MediaServerBase, SIPMediaServerMemberCollection, SIPMediaServerMember> NodeMemberHelper
        {
            get
            {
                return mNodeMemberHelper ?? (mNodeMemberHelper = new ComputerMembershipHelper<MediaServerBase, SIPMediaServerMemberCollection, SIPMediaServerMember>
                {
                    Parent = this, DbWrapper = mDbWrapper, PropertyHasChanged = PropertyHasChanged, OnPropertyChanged = OnPropertyChanged, AddParams = AddParams
                });
            }
        }

        /// <summary>The front end's application endpoints.</summary>
        [Browsable(false)]
        public EndpointMembershipHelper<MediaServerBase> EndpointHelper
        {
            get
            {
                return mEndpointHelper ?? (mEndpointHelper = new EndpointMembershipHelper<MediaServerBase>
                {
                    Parent = this, DbWrapper = mDbWrapper, PropertyHasChanged = PropertyHasChanged, OnPropertyChanged = OnPropertyChanged, AddParams = AddParams
                });
            }
        }

        protected override DataProviderCriteria GetExtendedAttributesCriteria()
        {
            return new DataProviderCriteria(
                GetType(),
                Entity<MediaServerBase>.TableName,
                new Dictionary<string, IPropertyInfo> { { PoolFQDNProperty.Name, PoolFQDNProperty }, { PortProperty.Name, PortProperty }, { Properties.ID.Name, Properties.ID } },
                new WhereInfo(Properties.ID, ID));
        }

        protected override void LoadExtendedAttributesFromResult(IQueryResult aQueryResult)
        {
            base.LoadExtendedAttributesFromResult(aQueryResult);

            NodeMemberHelper.RefreshMemberIds();
            EndpointHelper.RefreshMemberIds();

            mPoolFqdn = aQueryResult.GetField<string>(PoolFQDNProperty);
            mPort = aQueryResult.GetField<int>(PortProperty);
        }

        public override MediaServerBase Reload()
        {
            return MediaServerBase.GetByID(ID);
        }
    }
}
