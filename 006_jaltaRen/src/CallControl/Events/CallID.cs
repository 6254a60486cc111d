/*
 * Wraps a call identifier as a string that is compared and hashed by value; integer input is
 * stored as its decimal text.
 */
using System;

namespace jaltaRen.CallControl.Events
{
    public class CallID
    {
        #region Private Instance Variables

        private string m_callID;
        #endregion

        #region Public Properties

        public string ID
        {
            get { return m_callID; }
            set { m_callID = value; }
        }

        #endregion

        /// <summary>
        /// Any non-CallID argument, null included, is equal only when this ID is null. GetHashCode
        /// is derived from the ID text.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj is CallID)
            {
                return this.m_callID == ((CallID)obj).ID;
            }
            else
            {
                return this.m_callID == null;
            }
        }

        /// <summary>
        /// A null ID hashes to 0; otherwise the string's own hash is used, so IDs that are Equals
        /// also share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.m_callID == null ? 0 : this.m_callID.GetHashCode();
        }

        #region Constructors

        /// <summary>
        /// A parameterless CallID starts with the text "-1" rather than a null ID.
        /// </summary>
        public CallID() : this(-1) { }

        public CallID(int callID)
        {
            this.m_callID = callID.ToString() ;
        }

        public CallID(string callID)
        {
            this.m_callID = callID;
        }

        /// <summary>
        /// The copy is Equals to the source but is a separate object that can be changed on its
        /// own.
        /// </summary>
        public CallID Clone()
        {
            return new CallID(this.m_callID);
        }

        #endregion
    }
}
