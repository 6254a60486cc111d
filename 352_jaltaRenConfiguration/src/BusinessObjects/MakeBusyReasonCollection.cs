/*
 * Holds a list of MakeBusyReason entities. It can be created empty and then narrowed with Where
 * and Load, as the uniqueness rule does, or filled from a data reader through Get. It shares the
 * entity's table, adds Reporting to the base's mandatory CSV fields, filters by site through a
 * shared helper, and runs quick setup as a command through the DataPortal.
 */
using System.Collections.Generic;
using System.Data;
using Csla;
using System.Resources;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects
{
    [ System.Serializable ]
    public class MakeBusyReasonCollection : EntityCollection<MakeBusyReasonCollection, MakeBusyReason>
    {
        internal static MakeBusyReasonCollection Get( IDataReader aDataReader )
        {
            return new MakeBusyReasonCollection( aDataReader );
        }

        /// <summary>
        /// Creates a new instance of the class
        /// </summary>
        public MakeBusyReasonCollection() { }

        private MakeBusyReasonCollection( IDataReader aDataReader )
            : base( aDataReader ) { }

        /// <summary>
        /// The cast uses "as", so any IQuickSetupInfo that is not a QuickSetupInfoMakeBusyReason
        /// reaches the command as null; the command's Result is returned once DataPortal.Execute
        /// finishes.
        /// </summary>
        public static QuickSetUpResponse QuickSetUp( QuickSetup.IQuickSetupInfo qsInfo )
        {
            var lCmd = new QuickSetupMakeBusyReasonCommand( qsInfo as QuickSetupInfoMakeBusyReason );
            return DataPortal.Execute<QuickSetupMakeBusyReasonCommand>( lCmd ).Result;
        }

        public override List<Csla.Core.IPropertyInfo> GetMandatoryCSVFields()
        {
            List<Csla.Core.IPropertyInfo> lList = base.GetMandatoryCSVFields();
            // Reporting is appended to the base class's mandatory list, so CSV input must include
            // the reporting code.
            lList.Add(MakeBusyReason.Properties.Reporting);

            return lList;
        }

        protected override string TableName
        {
            get { return Entity<MakeBusyReason>.TableName; }
        }

        protected override MakeBusyReasonCollection WhereAssociatedToSite()
        {
            return Helper.WhereStandardAssociatedToSiteClause<MakeBusyReasonCollection, MakeBusyReason>(this);
        }
    }
}
