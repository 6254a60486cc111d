/*
 * Declares an IDispatch COM interface: Reset, plus GetNext, which returns a bool and hands out a
 * pkey, reporting string and name.
 */
using System;

using System.Runtime.InteropServices;
using jaltaRen.Realtime;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient.Interop
{
	[Guid("53e3ce12-bcbb-44f5-8173-378ded7aadb3"),
	 InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IEmployeeIterator
	{
		void Reset();
		
		bool GetNext(out System.String pkey, out System.String reporting, out System.String name);
	}
}
