/*
 * Adds member and non-member lookups for group devices, each forwarded by name to _DataLayer and
 * returned untyped. The parameterless overloads use the record's own _intID, which is the empty
 * Guid until a load or an insert sets it.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{

	public abstract class BaseGroupDeviceBusiness : BaseWithReportingDeviceBusiness
	{

		protected BaseGroupDeviceBusiness() : base()
		{
		}

		public object getMembers(System.Guid vintID)
		{
			return NewLateBinding.LateGet(_DataLayer, null, "getMembers", new object[] { vintID }, null, null, null);
		}

		public object getMembers()
		{
			return NewLateBinding.LateGet(_DataLayer, null, "getMembers", new object[] { _intID }, null, null, null);
		}

		public object getNonMembers(System.Guid vintID)
		{
			return NewLateBinding.LateGet(_DataLayer, null, "getNonMembers", new object[] { vintID }, null, null, null);
		}

		public object getNonMembers()
		{
			return NewLateBinding.LateGet(_DataLayer, null, "getNonMembers", new object[] { _intID }, null, null, null);
		}
	}
}
