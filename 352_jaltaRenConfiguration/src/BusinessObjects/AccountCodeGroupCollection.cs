/*
 * Holds a collection of AccountCodeGroup entities, created empty or read from an IDataReader, and
 * takes its table name from AccountCodeGroup. QuickSetUp runs a quick-setup command through the
 * CSLA data portal and returns its response.
 */
using System;
using System.Data;
using Csla;
using Data = jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable()]
    public class AccountCodeGroupCollection : EntityCollection<AccountCodeGroupCollection, AccountCodeGroup>
    {
        #region Constructors
        public AccountCodeGroupCollection()
            : base()
        { }

        private AccountCodeGroupCollection(IDataReader aDataReader)
            : base(aDataReader)
        { }

        /// <summary>
        /// Internal factory that wraps the private reader constructor.
        /// </summary>
        internal static AccountCodeGroupCollection Get(IDataReader aDataReader)
        {
            return new AccountCodeGroupCollection(aDataReader);
        }
        #endregion

        #region static methods
        /// <summary>
        /// If qsInfo is not a QuickSetupInfoAccountCodeGroup, the as cast yields null and the
        /// command is built with null. The command's Result is returned once DataPortal.Execute
        /// completes.
        /// </summary>
        public static jaltaRen.Configuration.BusinessObjects.Messages.QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
        {
            return DataPortal.Execute<QuickSetupAccountCodeGroupCommand>
            (
                new QuickSetupAccountCodeGroupCommand(qsInfo as QuickSetupInfoAccountCodeGroup)
            ).Result;
        }

        protected override string TableName
        {
            get { return AccountCodeGroup.TableName; }
        }

        /// <summary>
        /// Passes this collection to Helper's shared site-association clause, typed for
        /// AccountCodeGroup.
        /// </summary>
        protected override AccountCodeGroupCollection WhereAssociatedToSite()
        {
            return Helper.WhereStandardAssociatedToSiteClause<AccountCodeGroupCollection, AccountCodeGroup>(this);
        }


        #endregion
    }
}
