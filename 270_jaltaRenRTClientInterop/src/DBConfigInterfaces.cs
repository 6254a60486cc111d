using System;

using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop
{
	/// <summary>
	/// Dispatch event interface identified by its GUID. Changing the GUID breaks clients that are
	/// already registered.
	/// </summary>
	[Guid("197517ca-8525-42e5-96a5-f3a7646f158a"),
	 InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDBConfigEvents
	{
		void OnDBConfigChanged();
		void OnDBLoaded();
	}



	[Guid("812fbb43-5014-4490-8bba-40ffd3844c72"),
	 InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDBConfig
	{
		void Login(System.String entepriseUrl, System.String username, System.String password);

		/// <summary>
		/// The load is asynchronous. Completion is signalled by OnDBLoaded.
		/// </summary>
		void BeginLoadDBConfig();
		IMediaServerIterator	GetMediaServerIterator();
		IQueueIterator		GetQueueIterator();
		IAgentIterator		GetAgentIterator();
		IEmployeeIterator		GetEmployeeIterator();
		IMkbCodeIterator		GetMkbCodeIterator();
		IAccountCodeIterator	GetAccountCodeIterator();
		
		IAgentIterator		GetAssociatedAgentIterator(System.String employee);
		void GetAssociatedEmployee(System.String username, out System.String employeeID, out System.String reporting, out System.String name, out System.String publicFolder);

		void PingWrapper();
	}
}
