namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Contains information for the employee in jaltaRen Configuration.BusinessObjects namespace.
    /// </summary>
    public partial class Employee : Entity<Employee>
    {
        #region -- Class Variables - Private --
        #region -- Static Members --
        /// <summary>
        /// Kinds of item an employee can be linked to; explicit values keep stored links stable, so
        /// never renumber existing members.
        /// </summary>
        private enum EmployeeAssociationType
        {
            AccountCode = 1,
            Agent = 2,
            /// <summary>
            /// Extension is 9, not 3.
            /// </summary>
            Extension = 9,
        }
        #endregion
        #endregion
    }
}
