/*
 * Declares an IDispatch COM interface: Reset, plus GetNext, which returns a bool and hands out a
 * pkey, account code and description.
 */
using System;

using System.Runtime.InteropServices;
using jaltaRen.Realtime;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient.Interop
{
	[Guid("43823d97-47d4-4356-9cf9-afd0ccb55024"),
	 InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IAccountCodeIterator
	{
		void Reset();
		
		bool GetNext(out System.String pkey, out System.String accountCode, out System.String description);
	}
}
