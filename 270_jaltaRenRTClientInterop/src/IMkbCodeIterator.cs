/*
 * Declares an IDispatch COM interface: Reset, plus GetNext, which returns a bool and hands out a
 * pkey, make-busy code and description.
 */
using System;

using System.Runtime.InteropServices;
using jaltaRen.Realtime;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient.Interop
{
	[Guid("c084f063-7770-4fc1-8ce1-42955deabffb"),
	 InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IMkbCodeIterator
	{
		void Reset();
		
		bool GetNext(out System.String pkey, out System.String mkbCode, out System.String description);
	}
}
