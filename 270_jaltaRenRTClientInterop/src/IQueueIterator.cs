/*
 * Declares an IDispatch COM interface: Reset, plus GetNext, which returns a bool and hands out a
 * pkey, node number, reporting string, name and alias.
 */
using System;

using System.Runtime.InteropServices;
using jaltaRen.Realtime;
using jaltaRen.RTStream;
using Timer=System.Threading.Timer;

namespace jaltaRen.RTClient.Interop
{
	[Guid("3ea5520f-7af9-46de-abd5-f2e6a72e9cfc"),
	 InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IQueueIterator
	{
		void Reset();
		
		bool GetNext(out System.String pkey, out System.Int32 nodenum, out System.String reporting, out System.String name, out System.String alias);
	}
}
