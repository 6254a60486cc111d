/*
 * Represents an extension record together with the employee and extension keys it links. The
 * record is bound to the extension table, and the member table name is passed to the property
 * registrations. Values come from a query row in LoadFields and go out as save parameters in
 * AdditionalParams. Equality and hashing combine the base result with both keys.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Lookup;


namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public partial class EmployeeExtensionMember : Entity<EmployeeExtensionMember>
    {
        #region Private Fields

        /// <summary>
        /// Join table used by the linked-property definitions in Properties.
        /// </summary>
        private const string cJoinTableName = "tblConfig_EmployeeExtensionMembers";

        private Guid mEmployeeRefId;
        private Guid mExtensionRefId;

        #endregion

        #region Constructors

        /// <summary>
        /// Property initialization runs before the table is bound. Both run once, before the first
        /// instance is created.
        /// </summary>
        static EmployeeExtensionMember()
        {
            Properties.Initialize();

            SetTableName("tblConfig_Extension");
        }

        internal EmployeeExtensionMember() { /* Required by Child DataPortal */ }

        internal EmployeeExtensionMember(Guid id)
            : base(id)
        { /* Required by Child DataPortal */ }

        public EmployeeExtensionMember(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        { }

        #endregion

        #region Public Properties

        [PropertyMetadata("FKEmployee")]
        [LinkPropertyMetadata("FKEmployee", "tblConfig_EmployeeExtensionMembers", "FKExtension", "Pkey")]
        public Guid EmployeeRefId
        {
            get { return mEmployeeRefId; }
            set
            {
                // SetPropertyValue updates the field and handles change tracking for the
                // registered property.
                SetPropertyValue(ref mEmployeeRefId, value, Properties.EmployeeRefId);
            }
        }

        [PropertyMetadata("FKExtension")]
        [LinkPropertyMetadata("FKExtension", "tblConfig_EmployeeExtensionMembers", "FKExtension", "Pkey")]
        public Guid ExtensionRefId
        {
            get { return mExtensionRefId; }
            set
            {
                SetPropertyValue(ref mExtensionRefId, value, Properties.ExtensionRefId);
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Two objects are equal when the base comparison holds and both EmployeeRefId and
        /// ExtensionRefId match. Null and other types compare false.
        /// </summary>
        public override bool Equals(object other)
        {
            EmployeeExtensionMember testObj = other as EmployeeExtensionMember;

            if (testObj == null)
                return false;
            if (this == testObj)
                return true;

            return base.Equals(testObj) && this.EmployeeRefId == testObj.EmployeeRefId
                                        && this.ExtensionRefId == testObj.ExtensionRefId;

        }

        public override int GetHashCode()
        {
            // XOR of the base hash with both keys, which are the same values Equals compares.
            return base.GetHashCode() ^ EmployeeRefId.GetHashCode() ^ ExtensionRefId.GetHashCode();
        }
        #endregion

        protected override string[] ConstraintValues()
        {
            // Returns no constraint values for this entity.
            return new string[] { };
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
           // Reads only the two foreign keys from the row. base.LoadFields is not called in this
           // override.
           mEmployeeRefId = aQueryResult.GetField<Guid>(Properties.EmployeeRefId);
            mExtensionRefId = aQueryResult.GetField<Guid>(Properties.ExtensionRefId);
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Both keys are added under their registered column names. No redundant parameters are
            // added here.
            AddParamTo(aParams, Properties.EmployeeRefId, EmployeeRefId);
            AddParamTo(aParams, Properties.ExtensionRefId, ExtensionRefId);
        }
    }
}
