using jaltaRen.Configuration.BusinessObjects.Util;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    [System.Serializable]
    public class CallTypeCollection : EntityCollection<CallTypeCollection, CallType>
    {
        #region Constructors
        /// <summary>
        /// Builds the collection from a reader the caller has already opened.
        /// </summary>
        internal static CallTypeCollection Get(System.Data.IDataReader aDataReader)
        {
            return new CallTypeCollection(aDataReader);
        }

        public CallTypeCollection() { }

        private CallTypeCollection(System.Data.IDataReader aDataReader) : base(aDataReader) { }
        #endregion

        protected override string TableName { get { return Entity<CallType>.TableName; } }

        /// <summary>
        /// returns true if the call type name given was found in this collection, a
        /// case-insensitive comparison is used.
        /// </summary>
        /// <param name="callType">the name being searched for as a call type</param>
        /// <returns>true if found, false otherwise</returns>
        public bool Contains(string callType)
        {
            // Matches names case-insensitively by upper-casing both sides, so "Local" matches
            // "LOCAL". A null callType or a null Name on a stored item throws
            // NullReferenceException.
            return (Find(new System.Predicate<CallType>(delegate(CallType type)
            {
                return type.Name.ToUpper() == callType.ToUpper();
            }
            )) != null);
        }
    }
}
