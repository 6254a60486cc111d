/*
 * Holds CallflowSubroutineMember entities. Beyond the base collection it adds only building from a
 * data reader through the internal Get factory and pointing the base at the entity's table name.
 */
#region Namespaces

using System;

using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    [global::System.Serializable]
    public class CallflowSubroutineMemberCollection : EntityCollection<CallflowSubroutineMemberCollection, CallflowSubroutineMember>
    {
        #region Collection void methods

        public CallflowSubroutineMemberCollection() { }

        private CallflowSubroutineMemberCollection(System.Data.IDataReader aDataReader)
            : base(aDataReader) { }

        #endregion
        #region Collection static methods

        /// <summary>
        /// The only way to reach the private reader constructor.
        /// </summary>
        internal static CallflowSubroutineMemberCollection Get(System.Data.IDataReader aDataReader)
        {
            return new CallflowSubroutineMemberCollection(aDataReader);
        }
        #endregion

        #region Overrides
        
        protected override string TableName
        {
            // The name comes from the entity type, so the collection and the entity always refer
            // to the same table.
            get { return CallflowSubroutineMember.TableName; }
        }

        #endregion

        #region Non-serialized members

        #endregion
    }
}
