/*
 * Abstract role base that adds an employee key to YSCRole. Anyone can read the key, but it can
 * only be set inside the assembly through the write-only setEmployeeID property.
 */
using System;

namespace jaltaRen.Configuration.Business
{
    public abstract class RoleEmployee : YSCRole
    {
        #region Declarations
        protected Guid _intEmployeeID;
        #endregion
        protected RoleEmployee()
        {
        }

        #region Properties
        public Guid EmployeeID
        {
            get
            {
                return _intEmployeeID;
            }
        }
        internal Guid setEmployeeID
        {
            set
            {
                _intEmployeeID = value;
            }
        }
        #endregion
    }
}
