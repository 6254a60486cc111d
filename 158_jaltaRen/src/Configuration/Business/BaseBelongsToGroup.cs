/*
 * Adds group-membership queries and edits to reporting devices, forwarding each one by method name
 * to whatever object a subclass has put in _DataLayer. The member and non-member lists are looked
 * up for the record's own _intID, while adds and removes take explicit device and group keys.
 */
using System.Data;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{
	public abstract class BaseBelongsToGroup : BaseWithReportingDeviceBusiness, IIsMemberBusiness
	{

		protected BaseBelongsToGroup() : base()
		{
		}

		public System.Data.DataTable getMembersOf()
		{
			return (DataTable)NewLateBinding.LateGet(_DataLayer, null, "getMembersOf", new object[] { _intID }, null, null, null);
		}

		public System.Data.DataTable getNonMembersOf()
		{
			return (DataTable)NewLateBinding.LateGet(_DataLayer, null, "getNonMembersOf", new object[] { _intID }, null, null, null);
		}

		public void AddToGroup(System.Guid vintDeviceID, System.Guid vintGroupID)
		{
			// The final true tells the late binder to discard the call's return value.
			NewLateBinding.LateCall(_DataLayer, null, "AddToGroup", new object[] { vintDeviceID, vintGroupID }, null, null, null, true);
		}

		/// <summary>
		/// The list is forwarded as one argument, so the data layer's AddToGroup overload is chosen
		/// at run time from the argument types.
		/// </summary>
		public void AddToGroup(System.Collections.ArrayList vintDeviceID, System.Guid vintGroupID)
		{
			NewLateBinding.LateCall(_DataLayer, null, "AddToGroup", new object[] { vintDeviceID, vintGroupID }, null, null, null, true);
		}

		public void RemoveFromGroup(System.Collections.ArrayList vintDeviceID, System.Guid vintGroupID)
		{
			NewLateBinding.LateCall(_DataLayer, null, "RemoveFromGroup", new object[] { vintDeviceID, vintGroupID }, null, null, null, true);
		}

		public void RemoveFromGroup(System.Guid vintDeviceID, System.Guid vintGroupID)
		{
			NewLateBinding.LateCall(_DataLayer, null, "RemoveFromGroup", new object[] { vintDeviceID, vintGroupID }, null, null, null, true);
		}
	}
}
