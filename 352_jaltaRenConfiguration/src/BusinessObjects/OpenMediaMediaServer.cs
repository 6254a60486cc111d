/*
 * Defines the open-media media server business object on top of MCCMediaServer. New() creates an
 * instance through the data portal, assigns a site and attaches default inbound and response
 * workflows with validation switched on. Reads go through the vw_MCC_OpenMediaMediaServer view
 * over every property in Properties.GetAll(), filtered by ID. A save rejects a second new
 * open-media server, then calls proc_InsertUpdate_MCC_OpenMediaMediaServer with only the ID and a
 * fixed PreferredMakeBusyAgents value.
 */
using System;
using System.Data;
using Csla;
using Csla.Validation;
using jaltaRen.CallRecording;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Lookup;
using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public partial class OpenMediaMediaServer : MCCMediaServer
    {
        #region Properties

        private bool m_PreferredMakeBusyAgents;
        [PropertyMetadataAttribute("PreferredMakeBusyAgents")]
        public bool PreferredMakeBusyAgents
        {
            get
            {
                return m_PreferredMakeBusyAgents;
            }
            set
            {
                SetPropertyValue(ref m_PreferredMakeBusyAgents, value, Properties.PreferredMakeBusyAgents);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Runs once, before the first instance is created or a static member of this type is used,
        /// so the column mappings in both Properties classes are set before any object or lookup is
        /// built.
        /// </summary>
        static OpenMediaMediaServer()
        {
            Properties.Initialize();
            MCCMediaServer.Properties.Initialize();
        }

        private OpenMediaMediaServer()
        {
        }

        internal OpenMediaMediaServer(Guid id)
            : base(id)
        {
        }
        #endregion

        #region Factory Methods

        public OpenMediaMediaServer(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        { }

        public static OpenMediaMediaServer EmptyOpenMediaMediaServer
        {
            get { return new OpenMediaMediaServer(); }
        }

        public static OpenMediaMediaServer New()
        {
            // Each call gets a new random Guid as the server's identity.
            return New(Guid.NewGuid());
        }

        public static OpenMediaMediaServer New(Guid id)
        {
            OpenMediaMediaServer mediaServer = DataPortal.Create<OpenMediaMediaServer>(id);

            AssignSiteIfTenanting(mediaServer);

            mediaServer.InboundWorkflow = DefaultWorkflowProvider.GetDefaultWorkFlow(DefaultWorkflowProvider.DefaultWorkflow.OpenMediaInbound, "");
            mediaServer.InboundWorkflow.EnableValidationRule = true;

            mediaServer.ResponseWorkflow = DefaultWorkflowProvider.GetDefaultWorkFlow(PlatformType.OpenMedia, WorkflowType.OpenMediaResponse, "");
            mediaServer.ResponseWorkflow.EnableValidationRule = true;

            return mediaServer;
        }
        #endregion

        #region Overriding methods
        public override MediaServerBase Reload()
        {
            // Fetches a new object by the current ID instead of refreshing this one, so callers
            // must use the returned object.
            return GetByID(ID);
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // Adds an Information-severity rule on IsHistorical with priority 2 that fails when
            // the server is historical; it shows a notice instead of an Error-severity break.
            ValidationRules.AddRule<OpenMediaMediaServer, RuleArgs>(
                 MediaServerIsActive,
                 new RuleArgs(Properties.IsHistorical.Name, RuleSeverity.Information, Resources.OpenMediaServerIsHistorical),
                 2);
        }

        private static bool MediaServerIsActive(OpenMediaMediaServer aEntity, RuleArgs aArgs)
        {
            return !aEntity.IsHistorical;
        }

        protected override DataProviderCriteria GetExtendedAttributesCriteria()
        {
            // Read criteria cover every registered property from the view, keyed on this ID.
            return new DataProviderCriteria(GetType(), "vw_MCC_OpenMediaMediaServer", Properties.GetAll(), new WhereInfo(OpenMediaMediaServer.Properties.ID, ID));
        }

        public override void OnBeforeSave()
        {
            if (IsNew)
            {
                // Only new servers are checked: if any open-media server already exists (a count
                // of 1 or more), the save throws; updates skip the check.
                if (new MediaServerCollection().WhereIsOpenMediaOnly().Load().Count > 0)
                {
                    throw new MaxOneMediaServerException(Resources.MaxMediaServerLimitReached);
                }
            }

            base.OnBeforeSave();
        }
        protected override void LoadExtendedAttributesFromResult(IQueryResult queryResult)
        {
            base.LoadExtendedAttributesFromResult(queryResult);
        }

        protected override void InsertUpdateCommandSetup(IDbCommand command)
        {
            // The base setup runs first; its parameters are then cleared, so only the two added
            // below are sent.
            base.InsertUpdateCommandSetup(command);

            command.Parameters.Clear();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "proc_InsertUpdate_MCC_OpenMediaMediaServer";

            mDbWrapper.AddParamWithValue(command, "@ID", ID);
            mDbWrapper.AddParamWithValue(command, "@PreferredMakeBusyAgents", false); //Property is not applicable to open media

            // The command is executed here, inside the setup step itself.
            command.ExecuteNonQuery();
        }
        #endregion

    } //end class OpenMediaMediaServer
}
