using System;
using System.Collections.Generic;
using System.Data;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Configuration.BusinessObjects.OCS
{
    /// <summary>
    /// The endpoints (lines) of a media server: rows of tblEnterpriseConfig_Endpoint that name their
    /// node in FKNode. Adding an endpoint writes its row with the parent's key, removing one deletes it.
    /// </summary>
    [Serializable]
    public class EndpointMembershipHelper<P> : MembershipHelperBase<P, EndpointCollection, Endpoint> where P : Entity<P>
    {
        public override PropertyInfo<Guid> ParentReference
        {
            get { return Endpoint.Properties.NodeRefID; }
        }

        protected override string MembersPropertyName { get { return "Endpoints"; } }

        protected override string NonMembersPropertyName { get { return "EndpointNonMembers"; } }

        protected override string MembersIdsPropertyName { get { return "EndpointIds"; } }

        /// <summary>Reloads the IDs of the parent's endpoints from the database.</summary>
        public override void RefreshMemberIds()
        {
            mMemberIds.Clear();
            var lParent = ParentReference;
            var lCriteria = new DataProviderCriteria(GetType(), Endpoint.TableName,
                new Dictionary<string, IPropertyInfo> { { lParent.Name, lParent }, { Endpoint.Properties.ID.Name, Endpoint.Properties.ID } },
                new WhereInfo(lParent, Parent.ID));
            using (var lResult = DataProviderManager.GetProvider().GetResultFor(lCriteria))
            {
                while (lResult.NextRecord())
                {
                    mMemberIds.AddUnique(lResult.GetField<Guid>(Endpoint.Properties.ID));
                }
            }
        }

        public override void SetupAddedMemberCommand(IDbCommand aCommand, Endpoint aMember)
        {
            DbWrapper.SetParamValue(aCommand, "@" + Endpoint.Properties.ID.FieldName, aMember.ID);
            DbWrapper.SetParamValue(aCommand, "@" + Endpoint.Properties.NodeRefID.FieldName, Parent.ID);
            DbWrapper.SetParamValue(aCommand, "@" + Endpoint.Properties.Name.FieldName, aMember.Name);
            DbWrapper.SetParamValue(aCommand, "@" + Endpoint.Properties.Sip.FieldName, aMember.Sip);
            DbWrapper.SetParamValue(aCommand, "@" + Endpoint.Properties.LineUri.FieldName, aMember.LineUri);
        }

        public override void SetupDeleteItemCommand(IDbCommand aCommand, Endpoint aDeletedItem)
        {
            DbWrapper.SetParamValue(aCommand, "@" + Endpoint.Properties.ID.FieldName, aDeletedItem.ID);
        }
    }
}
