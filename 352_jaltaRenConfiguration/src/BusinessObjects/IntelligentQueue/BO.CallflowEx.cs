/*
 * Loads Callflow entities into a collection and builds WhereInfo filter clauses that pick
 * workflows by type. Every clause helper ends in one overload, which stores the workflow type as a
 * 16-bit integer against the Type property. The section helpers wrap several of these clauses
 * between begin-group and end-group markers, so they act as one bracketed condition.
 * GetAllVisibleWorkflows narrows the current collection by visibility and, when the client context
 * calls for it, by site. The overrides tell the base collection which table it reads, how it
 * builds a Callflow from each query result, and which data-change notifications concern it.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    [global::System.Serializable]
    public class CallflowCollection : EntityCollection<CallflowCollection, Callflow>
    {
        #region Collection static methods

        /// <summary>
        /// Internal factory that only forwards to the private reader constructor, so code outside
        /// the assembly can't build a collection from a raw reader.
        /// </summary>
        internal static CallflowCollection Get(System.Data.IDataReader aDataReader)
        {
            return new CallflowCollection(aDataReader);
        }

        #endregion

        #region Collection void methods

        public CallflowCollection()
        {
        }

        /// <summary>
        /// Reachable only through Get; the reader is passed unchanged to the base collection.
        /// </summary>
        private CallflowCollection(System.Data.IDataReader aDataReader)
            : base(aDataReader)
        {
        }

        /// <summary>
        /// Returns the visible workflows of this collection, limited to the associated site when site based security is used.
        /// </summary>
        public CallflowCollection GetAllVisibleWorkflows()
        {
            // The result is reassigned below, so the site filter narrows the visible set rather
            // than the whole collection.
            var lWorkflows = Where<bool>(Callflow.Properties.Visible, true, CombinationOperator.And);
            // The site filter applies only under site based security; otherwise every visible
            // workflow is returned, whatever its site.
            if (ClientContext.UsingSiteBasedSecurity())
                lWorkflows = lWorkflows.Where<Guid>(Callflow.Properties.SiteRefId, ClientContext.AssociatedSite);
            return lWorkflows;
        }

        public static WhereInfo WhereClauseByWorkflowType(WorkflowType type)
        {
            // Defaults to Or, so a run of type clauses matches any one of the listed types, as the
            // section helpers below need.
            return WhereClauseByWorkflowType(type, CombinationOperator.Or);
        }

        public static WhereInfo WhereClauseByWorkflowType(WorkflowType type, CombinationOperator operatorType)
        {
            // The enum value is stored as a 16-bit integer; Convert.ToInt16 throws
            // OverflowException for an underlying value outside the Int16 range.
            return new WhereInfo(Callflow.Properties.Type, Convert.ToInt16(type), operatorType);
        }

        public static WhereInfo WhereClauseByWorkflowType(ExtensionType extType, CombinationOperator operatorType)
        {
            // VwmRad maps to PremiumRouting and VwmOutbound to Outbound; every other extension
            // type, including unlisted values, falls back to Main.
            if (extType == ExtensionType.VwmRad)
            {
                return WhereClauseByWorkflowType(WorkflowType.PremiumRouting, operatorType);
            }
            if (extType == ExtensionType.VwmOutbound)
            {
                return WhereClauseByWorkflowType(WorkflowType.Outbound, operatorType);
            }
            return WhereClauseByWorkflowType(WorkflowType.Main, operatorType);
        }

        /// <summary>
        /// Helps create the WhereInfo list for an IvrSection lookup based on the set of LicenseInformation.
        /// </summary>
        public static List<WhereInfo> WhereClauseByIvrSection(LicenseInformation licenseInfo)
        {
            var lCollection = new List<WhereInfo>();
            // The group markers keep this Or chain apart from any And clauses the caller places
            // around the list.
            lCollection.Add(WhereInfo.BeginGroup());
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.PricingEngineTransaction));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.Main));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.PilotNumberWorkflow));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.PremiumRouting));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.InboundVoiceSegment));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.PremiumRoutingException));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.PreTransferSurvey));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.PostTransferSurvey));
            // Outbound and OutboundSegment are added only with a premium IVR license, giving ten
            // types inside the group instead of eight; a null licenseInfo throws here.
            if (licenseInfo.HasPremiumIvrLicense)
            {
                lCollection.Add(WhereClauseByWorkflowType(WorkflowType.Outbound));
                lCollection.Add(WhereClauseByWorkflowType(WorkflowType.OutboundSegment));
            }
            lCollection.Add(WhereInfo.EndGroup());
            return lCollection;
        }

        /// <summary>
        /// Unlike the IVR section, this list does not depend on licensing: it always holds the same
        /// eighteen email, web, social, message and video types between its group markers.
        /// </summary>
        public static List<WhereInfo> WhereClauseByMultimediaSection()
        {
            var lCollection = new List<WhereInfo>();
            lCollection.Add(WhereInfo.BeginGroup());
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.EmailTicket));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.InboundEmailSegment));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.EmailPostTicketSurvey));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.EmailPreTicketSurvey));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.EmailAutoResponse));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.WebTicket));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.WebPreTicketSurvey));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.WebPostTicketSurvey));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.WebAttachmentSegment));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.InboundWebSegment));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.SocialMediaTicket));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.SocialMediaUserActivityResponse));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.WebMediaTicket));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.WebMediaPostTicketSurvey));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.WebMediaAttachmentSegment));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.Message));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.VideoMediaPostTicketSurvey));
            lCollection.Add(WhereClauseByWorkflowType(WorkflowType.VideoMediaTicket));
            lCollection.Add(WhereInfo.EndGroup());
            return lCollection;
        }

        #endregion
        #region Overrides

        protected override string EntityDataChangedExpressionFilter
        {
            // Only changes whose DeviceType equals the Callflow class name, in quotes, pass the
            // filter, e.g. [DeviceType] = "Callflow".
            get { return string.Format("[DeviceType] = \"{0}\"", typeof(Callflow).Name); }
        }

        protected override CallflowCollection WhereAssociatedToSite()
        {
            // Site association uses the shared helper's standard clause for this collection and
            // entity type.
            return Helper.WhereStandardAssociatedToSiteClause<CallflowCollection, Callflow>(this);
        }

        protected override string TableName
        {
            get { return Callflow.CallflowTableName; }
        }

        protected override Callflow CreateEntity(jaltaRen.Configuration.BusinessObjects.Reusable.IQueryResult aQueryResult)
        {
            // Each entity is built with the child flag set, and its extended attributes are loaded
            // before the collection gets it.
            var lCallflow = new Callflow(aQueryResult, true);
            lCallflow.LoadExtendedAttributes();
            return lCallflow;
        }

        protected override EntityCollectionCriteria CreateCollectionCriteria()
        {
            // The criteria cover every registered Callflow property; the last two arguments are
            // left null.
            return new EntityCollectionCriteria(typeof(CallflowCollection), Callflow.Properties.GetAll(), null, null);
        }
        #endregion

        #region Non-serialized members
        #endregion
    }
}
