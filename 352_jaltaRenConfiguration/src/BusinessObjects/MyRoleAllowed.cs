/*
 * Defines an entity that maps to no table, loads no fields, adds no save parameters and returns no
 * constraint values. It also never reports itself dirty, so it carries only the id and name
 * handled by the base entity.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class MyRoleAllowed : Entity<MyRoleAllowed>
    {
        protected MyRoleAllowed() { }
        internal MyRoleAllowed(Guid id)
            : base(id)
        {
        }
        public MyRoleAllowed(IQueryResult aResult, bool isChild)
            : base(aResult, isChild)
        { }

        protected override string[] ConstraintValues()
        {
            return new string[] { };
        }
        protected override void LoadFields(IQueryResult aQueryResult)
        { }
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        { }

        /// <summary>
        /// Always false, so any code that checks IsDirty sees no pending change, even after Name
        /// has been set.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return false;
            }
        }

        protected override string GetTableName()
        {
            return string.Empty;
        }
        [PropertyMetadataAttribute("")]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }
    }
}
