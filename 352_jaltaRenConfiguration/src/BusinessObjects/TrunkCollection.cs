namespace jaltaRen.Configuration.BusinessObjects
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Csla;
    using Csla.Core;
    using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
    using jaltaRen.Configuration.BusinessObjects.Messages;
    using jaltaRen.Configuration.BusinessObjects.QuickSetup;
    using jaltaRen.Configuration.BusinessObjects.Util;
    using jaltaRen.Lookup;

    /// <summary>
    /// A collection of Trunk objects.
    /// </summary>
    [Serializable]
    public class TrunkCollection : EntityCollection<TrunkCollection, Trunk>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TrunkCollection" /> class.
        /// Needed for serialization
        /// </summary>
        public TrunkCollection()
        {
            /* Empty constructor required for serialization */
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrunkCollection" /> class.
        /// </summary>
        /// <param name="aDataReader">An IDataReader object.</param>
        private TrunkCollection(IDataReader aDataReader)
            : base(aDataReader)
        {
        }
        #endregion

        #region Factory methods

        /// <summary>
        /// Gets a TrunkCollection object from a DataReader.
        /// </summary>
        /// <param name="aDataReader">An IDataReader object.</param>
        /// <returns>A TrunkCollection object.</returns>
        internal static TrunkCollection Get(IDataReader aDataReader)
        {
            return new TrunkCollection(aDataReader);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Gets the trunks that are members of a group, or those that are not.
        /// </summary>
        /// <param name="aGroup">Peer collection object</param>
        /// <param name="aReturnNonMembers">Indicator to return the peer's membership or the converse.</param>
        /// <returns>A TrunkCollection object</returns>
        public TrunkCollection Where(TrunkGroup aGroup, bool aReturnNonMembers)
        {
            // aReturnNonMembers true returns the trunks not in aGroup, which is what a picker for
            // adding members needs.
            return WhereMembership(aGroup, aReturnNonMembers);
        }

        /// <summary>
        /// Invokes QuickSetupTrunkCommand and returns its result, which holds
        /// any errors encountered in the process of Quick Set Up.
        /// </summary>
        /// <param name="qsInfo">Represents a QuickSetupInfoTrunk object</param>
        /// <returns>A QuickSetUpResponse object containing the response values that apply to the Quick Setup Trunk invocation.</returns>
        public static new QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
        {
            // The "as" cast gives null for any other IQuickSetupInfo type, and the command
            // receives that null.
            var command = new QuickSetupTrunkCommand(qsInfo as QuickSetupInfoTrunk);
            return DataPortal.Execute<QuickSetupTrunkCommand>(command).Result;
        }
        #endregion

        /// <summary>
        /// Some collections require an additional field or fields in order to be imported into the system.
        /// </summary>
        /// <returns>A list of mandatory properties</returns>
        public override List<IPropertyInfo> GetMandatoryCSVFields()
        {
            List<IPropertyInfo> properties = base.GetMandatoryCSVFields();
            // A CSV row must also supply Reporting and the media server, matching the rules the
            // trunk checks on save.
            properties.Add(Trunk.Properties.Reporting);
            properties.Add(Trunk.Properties.MediaServerRefId);

            return properties;
        }

        #region Overrides

        /// <summary>
        ///  Gets a table string that applies to this collection.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return Trunk.TableName;
            }
        }

        #endregion
        #region Child-association Helpers

        /// <summary>
        /// Helper method to wrap up some repetitive LINQ-related parts of the selection criteria for
        /// finding any objects associated to a given site.
        /// </summary>
        /// <returns>A collection containing only those Trunks belonging to a particular site</returns>
        protected override TrunkCollection WhereAssociatedToSite()
        {
            // Trunks have no site column of their own (SiteRefId is not stored), so site
            // membership comes from the trunk's media server node.
            return Helper.WhereMediaEntityNodeAssociatedToSiteClause<TrunkCollection, Trunk>(this);
        }
        #endregion
    }
}
