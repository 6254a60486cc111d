using System;
using System.Collections;
using System.Data;
using jaltaRen;
using jaltaRen.Framework.Common.Diagnostics;

namespace jaltaRen.Configuration.Data
{
    /// <summary>
    /// This is the data-side counterpart of IIsMemberBusiness. Each lookup takes the object's key
    /// explicitly.
    /// </summary>
    public interface IIsMemberData
    {

        #region "Methods"

        /// <summary>
        /// Called for returning all the memebrs a given object does not belong too
        /// </summary>
        /// <param name="vintId"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        DataTable getNonMembersOf(Guid vintId);

        /// <summary>
        /// Called for listing all the members a given object is a member of
        /// </summary>
        /// <param name="vintID"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        DataTable getMembersOf(Guid vintID);

        /// <summary>
        /// Adds a memeber to a group (Assigns access to the given object to the specified member)
        /// </summary>
        /// <param name="vintDeviceID"></param>
        /// <param name="vintGroupID"></param>
        /// <remarks></remarks>
        void AddToGroup(Guid vintDeviceID, Guid vintGroupID);

        /// <summary>
        /// Adds multipel memebrs to a group (Assigns access to the given object to the specified multiple members)
        /// </summary>
        /// <param name="vintDeviceID"></param>
        /// <param name="vintGroupID"></param>
        /// <remarks></remarks>
        void AddToGroup(ArrayList vintDeviceID, Guid vintGroupID);

        /// <summary>
        /// Removes a member from a group (Removes access from a given object for the specified member)
        /// </summary>
        /// <param name="vintDeviceID"></param>
        /// <param name="vintGroupID"></param>
        /// <remarks></remarks>
        void RemoveFromGroup(Guid vintDeviceID, Guid vintGroupID);

        /// <summary>
        /// Removes multipel members from a group (Removes access from a given object for the specified multiple members)
        /// </summary>
        /// <param name="vintDeviceID"></param>
        /// <param name="vintGroupID"></param>
        /// <remarks></remarks>
        void RemoveFromGroup(ArrayList vintDeviceID, Guid vintGroupID);
        #endregion

    }
}
