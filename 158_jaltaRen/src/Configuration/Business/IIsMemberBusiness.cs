using System.Collections;
using System.Data;
using jaltaRen.Configuration.Data;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen;

namespace jaltaRen.Configuration.Business
{
    /// <summary>
    /// This is implemented by an object that can belong to groups. It lists its groups and adds or
    /// removes memberships, one at a time or in bulk.
    /// </summary>
    public interface IIsMemberBusiness
    {

        #region "Methods"

        /// <summary>
        /// NonMembers of a given object
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        DataTable getNonMembersOf();

        /// <summary>
        /// Used for listing all the device an object belongs to.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        DataTable getMembersOf();

        /// <summary>
        /// Adds a member to a group (Assignes access to an object to the member)
        /// </summary>
        /// <param name="vintDeviceID"></param>
        /// <param name="vintGroupID"></param>
        /// <remarks></remarks>
        void AddToGroup(System.Guid vintDeviceID, System.Guid vintGroupID);

        /// <summary>
        /// Adds multiple members to a group (Assignes access to an object to the multiple members)
        /// </summary>
        /// <param name="vintDeviceID"></param>
        /// <param name="vintGroupID"></param>
        /// <remarks></remarks>
        void AddToGroup(System.Collections.ArrayList vintDeviceID, System.Guid vintGroupID);

        /// <summary>
        /// Removes a member from a group (Removes access to an object from the member)
        /// </summary>
        /// <param name="vintDeviceID"></param>
        /// <param name="vintGroupID"></param>
        /// <remarks></remarks>
        void RemoveFromGroup(System.Guid vintDeviceID, System.Guid vintGroupID);

        /// <summary>
        /// Removes multiple members from a group (Removes access to an object from the multiple members)
        /// </summary>
        /// <param name="vintDeviceID"></param>
        /// <param name="vintGroupID"></param>
        /// <remarks></remarks>
        void RemoveFromGroup(System.Collections.ArrayList vintDeviceID, System.Guid vintGroupID);
        #endregion
    }
}
