/*
 * Holds a call reference as a string. The device Clone methods call its internal Clone, so each
 * copied device gets its own CallReferenceID object.
 */
using System;

namespace jaltaRen.CallControl.Events
{
	public class CallReferenceID
    {
     	#region Private Instance Variables
		private string m_callRefID ;
		#endregion

		#region Public Properties

		public string ID
		{
			get { return m_callRefID ; }
			set { m_callRefID = value ; }
		}

        /// <summary>
        /// Null or any other type is never equal; otherwise the two ID strings are compared by
        /// value.
        /// </summary>
        public override bool Equals(Object obj)
        {
            CallReferenceID other = obj as CallReferenceID;
            if (other == null)
            {
                return false;
            }
            return this.m_callRefID == other.ID;
        }

        #endregion

        #region Constructors
		
		/// <summary>
		/// With no argument the ID is the text "-1".
		/// </summary>
		public CallReferenceID() : this(-1) {}
		
		public CallReferenceID( int callRefID )
		{
			this.m_callRefID = Convert.ToString( callRefID ) ;
		}

        public CallReferenceID(string callRefID)
        {
            this.m_callRefID = callRefID;
        }

        internal CallReferenceID Clone()
		{
            return new CallReferenceID(this.m_callRefID);
		}

        public override string ToString()
        {
            return this.m_callRefID.ToString();
        }
		#endregion
	}
}
