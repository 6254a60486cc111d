using System.Data;
using jaltaRen.Configuration.Data;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen;

namespace jaltaRen.Configuration.Business
{
    /// <summary>
    /// This is implemented by an object that has members. It returns its members and the rows that
    /// are not members.
    /// </summary>
    public interface IHasMemberBusiness
    {
        #region "Methods"
        /// <summary>
        /// Called to get members associated with the current object
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        DataTable getMembers();

        /// <summary>
        /// Called to get Non-Members of the current object
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        DataTable getNonMembers();

        #endregion

    }
}
