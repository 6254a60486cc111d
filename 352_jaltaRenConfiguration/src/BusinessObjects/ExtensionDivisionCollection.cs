/*
 * Collection of extension divisions. It reads the division table, adds Reporting to the mandatory
 * CSV fields, restricts results to a site with the standard helper, and hands quick setup to a
 * data portal command.
 */
using System;
using System.Data;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects
{


    [Serializable]
    public class ExtensionDivisionCollection : EntityCollection<ExtensionDivisionCollection, ExtensionDivision>
	{
		public ExtensionDivisionCollection() { }

		internal ExtensionDivisionCollection(IDataReader aDataReader) : base(aDataReader) { }

		#region Extension dial methods

		public static jaltaRen.Configuration.BusinessObjects.Messages.QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
		{
			// Any other info type becomes null through the as cast and is passed to the command
			// that way.
			var qsInfoVM = qsInfo as QuickSetupInfoExtensionDivision;
            return Csla.DataPortal.Execute<QuickSetupExtensionDivisionGroupCommand>(new QuickSetupExtensionDivisionGroupCommand(qsInfoVM)).Result;
		}
        #endregion
        public override List<Csla.Core.IPropertyInfo> GetMandatoryCSVFields()
        {
            List<Csla.Core.IPropertyInfo> fields = base.GetMandatoryCSVFields();

            fields.Add(ExtensionDivision.Properties.Reporting);
            return fields;
        }


        protected override string TableName
        {
            get { return ExtensionDivision.TableName; }
        }

        protected override ExtensionDivisionCollection WhereAssociatedToSite()
        {
            return Util.Helper.WhereStandardAssociatedToSiteClause<ExtensionDivisionCollection, ExtensionDivision>(this);
        }
    }
}
