/*
 * Declares an IDispatch COM event interface with two parameterless callbacks, OnDBConfigChanged
 * and OnDBLoaded.
 */
using System;

using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop
{
	[Guid("197517ca-8525-42e5-96a5-f3a7646f158a"),
	 InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDBConfigEvents
	{
		void OnDBConfigChanged();
		void OnDBLoaded();
	}
}
