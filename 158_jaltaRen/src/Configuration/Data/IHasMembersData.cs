using System;
using System.Data;
using jaltaRen;
using jaltaRen.Framework.Common.Diagnostics;

namespace jaltaRen.Configuration.Data
{
    /// <summary>
    /// This is the data-side counterpart of IHasMemberBusiness. It takes the owning object's key
    /// explicitly.
    /// </summary>
    public interface IHasMembersData
    {

        #region "Methods"

        /// <summary>
        /// Gets all the members of a given object
        /// </summary>
        /// <param name="vintID"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        DataTable getMembers(Guid vintID);

        /// <summary>
        /// Gets all the non-members of a given object
        /// </summary>
        /// <param name="vintID"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        DataTable getNonMembers(Guid vintID);
        #endregion

    }
}
