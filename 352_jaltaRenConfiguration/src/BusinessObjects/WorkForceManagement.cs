/*
 * An entity with no table, no constraint values and no persisted fields: loading and parameter
 * building do nothing, and IsDirty always reports false, so the object never counts as changed.
 */
using Csla;
using jaltaRen.Configuration.BusinessObjects.Properties;
using System;

namespace jaltaRen.Configuration.BusinessObjects
{

    [Serializable]
    public class WorkForceManagement : Entity<WorkForceManagement>
    {

        protected WorkForceManagement()
        {
        }

        internal WorkForceManagement(Guid id) : base(id) { }

        public WorkForceManagement(Reusable.IQueryResult aResult, bool isChild) : base(aResult, isChild)
        {
        }

        override protected string[] ConstraintValues() { return new string[]
            {

            };
        }

        protected override void LoadFields(Reusable.IQueryResult aQueryResult)
        {
        }

        protected override void AdditionalParams(System.Collections.Generic.IDictionary<string, object> aParams)
        {
        }

        public override bool IsDirty => false; //Not used for this class at the moment, as it does not have any set methods (there are no parameters to change)

        /// <summary>
        /// Name is overridden only to attach an empty PropertyMetadata; reads and writes still go
        /// to the base.
        /// </summary>
        [PropertyMetadata("")]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        protected override string GetTableName()
        {
            // An empty table name, matching the empty constraint list.
            return string.Empty;
        }
    }
}
