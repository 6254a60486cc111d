/*
 * Holds a list of ANI records, built from an IDataReader by the base EntityCollection. It adds the
 * ANI-specific pieces to the base behaviour. Ani becomes a required CSV field, the table name is
 * taken from AutomaticNumberIdentifier, and site filtering is passed to a shared helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable()]
    public class AutomaticNumberIdentifierCollection : EntityCollection<AutomaticNumberIdentifierCollection, AutomaticNumberIdentifier>
    {
        #region Factory Methods

        /// <summary>
        /// Internal factory: the base constructor reads aDataReader to fill the list.
        /// </summary>
        internal static AutomaticNumberIdentifierCollection Get(IDataReader aDataReader)
        {
            return new AutomaticNumberIdentifierCollection(aDataReader);
        }

        public AutomaticNumberIdentifierCollection() { }

        private AutomaticNumberIdentifierCollection(IDataReader aDataReader)
            : base(aDataReader)
        { }


       #endregion

        /// <summary>
        /// Appends Ani to the base mandatory list, so a CSV import must supply the ANI column too.
        /// </summary>
        public override List<Csla.Core.IPropertyInfo> GetMandatoryCSVFields()
        {
            return base.GetMandatoryCSVFields().Concat(new[] { AutomaticNumberIdentifier.Properties.Ani }).ToList();
        }

        /// <summary>
        /// Delegates to the entity's table name, so the collection and its items always refer to
        /// the same table.
        /// </summary>
        protected override string TableName
        {
            get { return AutomaticNumberIdentifier.TableName; }
        }

        protected override AutomaticNumberIdentifierCollection WhereAssociatedToSite()
        {
            return Util.Helper.WhereStandardAssociatedToSiteClause<AutomaticNumberIdentifierCollection, AutomaticNumberIdentifier>(this);
        }
    }
}
