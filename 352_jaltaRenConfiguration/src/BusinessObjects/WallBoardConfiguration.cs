/*
 * Defines an entity with no backing table, together with a collection of SyncPreview items whose
 * table name is also empty. The entity contributes no constraint values, reads no extra fields,
 * adds no parameters and always reports itself as not dirty. Its Name passes through to the base
 * unchanged.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class WallboarderConfiguration : Entity<WallboarderConfiguration>
    {
        #region Constructors

        protected WallboarderConfiguration() { }

        internal WallboarderConfiguration(Guid id) : base(id) { }

        public WallboarderConfiguration(IQueryResult aResult, bool isChild) : base(aResult, isChild) { }

        #endregion

        #region Overrides

        protected override string[] ConstraintValues()
        {
            return new string[] { };
        }

        protected override void LoadFields(IQueryResult aQueryResult) { }

        protected override void AdditionalParams(System.Collections.Generic.IDictionary<string, object> aParams) { }

        #endregion

        #region Properties
        /// <summary>
        /// Fixed at false whatever has changed, so any base logic that checks IsDirty treats this
        /// object as unchanged.
        /// </summary>
        public override bool IsDirty { get { return false; } }

        [PropertyMetadata("")]
        public override string Name
        {
            get
            {
                return base.Name;
            }

            set
            {
                base.Name = value;
            }
        }

        #endregion

        protected override string GetTableName()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// The item type is SyncPreview rather than the WallboarderConfiguration entity above.
    /// </summary>
    [Serializable]
    public class WallboarderConfigurationCollection : EntityCollection<WallboarderConfigurationCollection, SyncPreview>
    {
        protected override string TableName
        {
            get { return string.Empty; }
        }
    }
}
