/*
 * Declares an IDispatch COM interface: Reset, plus GetNext, which returns a bool and hands out a
 * pkey, node ID, reporting string and name.
 */
using System;

using System.Runtime.InteropServices;
using jaltaRen.Realtime;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient.Interop
{
	[Guid("5dbfe2f7-b8b0-40b6-be45-79aaaa5457cf"),
	 InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IAgentIterator
	{
		void Reset();
		
		bool GetNext(out System.String pkey, out System.Int32 nodeID, out System.String reporting, out System.String name);
	}
}
