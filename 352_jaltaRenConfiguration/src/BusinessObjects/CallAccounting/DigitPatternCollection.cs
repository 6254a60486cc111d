/*
 * DigitPatternCollection holds DigitPattern entities, either as a plain list or as the children of
 * one pattern, which it records in Parent. Entities it creates take the parent's ID as their
 * ParentRefId, and a CSV import copies the parent onto the import collection. During CSV import,
 * call type and rate cells are treated as names: they are matched in static shared collections, a
 * new CallType or Rate is created for an unknown name, and the cell value is replaced by that
 * object's ID before the base mapping runs. A rate with error-severity broken rules stores a
 * message in mBrokenRuleString and sets mExitImportForBrokenRule.
 */
using System;
using System.Collections.Generic;
using Csla.Core;
using System.Linq;
using Csla;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    [Serializable()]
    public class DigitPatternCollection : EntityCollection<DigitPatternCollection, DigitPattern>
    {
        #region Declarations
        /// <summary>
        /// Excluded from undo; DigitPattern's Children getter and LoadFields set it, and
        /// CreateEntity reads it.
        /// </summary>
        [NotUndoable] private DigitPattern m_parent;        
        #endregion

        #region Constructors

        public DigitPatternCollection()
            : base() { }

        /// <summary>
        /// Private; instances built from a query result come only through Get.
        /// </summary>
        private DigitPatternCollection(IQueryResult aQueryResult)
            : base(aQueryResult) { }

        internal static DigitPatternCollection Get(IQueryResult aQueryResult)
        {
            return new DigitPatternCollection(aQueryResult);
        }

        #endregion

        #region Properties

        public DigitPattern Parent
        {
            get { return m_parent; }
            internal set
            {
                m_parent = value;
            }
        }

        /// <summary>
        /// 
        /// Note - this returns one parent DigitPattern collection.
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public DigitPatternCollection Where(DigitPattern parent)
        {
            // Returns the patterns whose ParentRefId equals the given pattern's ID, which are its
            // direct children.
            return Where(DigitPattern.Properties.ParentRefId, parent.ID);
        }

        #region Csv Import Data

        //Import only
        public static CallTypeCollection CsvImportNewCallTypes;
        /// <summary>
        /// Static, so shared by every collection and every import; CsvImportNewCallTypes is filled
        /// from CallTypeCollection.GetAll on first use in MapPropertyValue, while CsvImportNewRates
        /// is only read and added to there.
        /// </summary>
        public static jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates.RateCollection CsvImportNewRates;

        #endregion
        #endregion

        #region Data Access
        
        #region Lifecycle

        #region Csv Import

        public override List<IPropertyInfo> GetMandatoryCSVFields()
        {
            // Pattern is the only CSV column that must be present.
            return new List<IPropertyInfo> { DigitPattern.Properties.Pattern};
        }

        #endregion
        #endregion

        #region Data Access Overrides

        protected override string TableName
        {
            // Uses the same table as the entity, tblConfig_CA_DigitPatterns.
            get { return Entity<DigitPattern>.TableName; } 
        }

        protected override DigitPattern CreateEntity(Guid id)
        {
            var entity = base.CreateEntity(id);

            // A new entity in a child list is linked to its owner at once; a top-level list leaves
            // ParentRefId as Guid.Empty.
            if (m_parent != null)
            {
                entity.ParentRefId = m_parent.ID;
            }

            return entity;            
        }

        #region Csv Import 

        /// <summary>
        /// Override to customize
        /// </summary>        
        protected override void OnBeforeCSVImport(DigitPatternCollection collection)
        {          
            base.OnBeforeCSVImport(collection);

            // Copies this collection's parent, so entities the import creates get the same
            // ParentRefId through CreateEntity.
            collection.Parent = this.Parent;          
        }

        protected override void MapPropertyValue(DigitPattern target, string propertyName, object value)
        {
            // The comparison is case-insensitive through ToUpper, so "CallTypeRefId" and
            // "calltyperefid" both match.
            if (propertyName.ToUpper() == "CALLTYPEREFID")
            {                
                if (CsvImportNewCallTypes == null)
                {
                    CsvImportNewCallTypes = CallTypeCollection.GetAll();
                }

                var callType = CsvImportNewCallTypes.Find(value.ToString());
                if (callType == null)
                {
                    callType = CallType.New();
                    callType.Name = value.ToString();
                    CsvImportNewCallTypes.Add(callType);
                }
                target.SetCallType(callType);
                // The name in the cell is swapped for the call type's Guid, so the base mapping
                // writes an ID and not a name.
                value = callType.ID;
            }

            if (propertyName.ToUpper() == "RATEREFID")
            {
                // reset returns
                mBrokenRuleString = string.Empty;                
                mExitImportForBrokenRule = false;

                var rate = CsvImportNewRates.Find(value.ToString());

                if (rate == null)
                {
                    rate = jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates.Rate.New();                    
                    rate.Name = value.ToString();
                    CsvImportNewRates.Add(rate);
                }
                rate.Validate();
                if (!rate.IsValid)
                {
                    // will cause exit if this fails
                    var brokenRules = from t in rate.BrokenRulesCollection
                                      where t.Severity == Csla.Validation.RuleSeverity.Error
                                      select t;

                    // Joins the descriptions, each followed by a newline; two errors "A" and "B"
                    // give "A", newline, "B", newline.
                    var inValidRule = brokenRules.Aggregate(String.Empty,
                                                            (current, t) =>
                                                            current + (t.Description + System.Environment.NewLine));
                    if (!String.IsNullOrEmpty(inValidRule))
                    {
                        var msg = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ImportCSVErrorDefaultChargeBand
                            + System.Environment.NewLine + System.Environment.NewLine;

                        mBrokenRuleString = msg + inValidRule;
                        mExitImportForBrokenRule = true;
                    }
                }

                // The rate is assigned even when it failed validation; ending the import is left
                // to the flag set above.
                target.SetRate(rate);
                value = rate.ID;
            }

            // All other columns, and the two ID columns after their values have been replaced, go
            // through the base mapping.
            base.MapPropertyValue(target, propertyName, value);
        }

        #endregion

        #endregion
        #endregion
    }
}
