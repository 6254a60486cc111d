/*
 * Abstract base for call-accounting entities, holding a Guid primary key and a validity flag;
 * subclasses write the protected fields directly, and both properties are unchecked read-write
 * accessors.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.CallAccounting
{
    public abstract class CAEntityBase
    {
        #region Fields(Private)

        protected System.Guid m_PKey;
        protected bool m_IsValid;

        #endregion

        #region Properties(Public)

        public System.Guid PKey
        {
            get { return m_PKey; }
            set
            {
                m_PKey = value;
            }
        }

        public bool IsValid
        {
            get { return m_IsValid; }
            set { m_IsValid = value; }
        }

        #endregion

    }
}
