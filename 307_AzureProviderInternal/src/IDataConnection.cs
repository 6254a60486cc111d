/*
 * Declares a connection contract. Open and Reopen take the same path, flags, timeout, sOf, scO,
 * sOL, password, cache size and options list. Execute, Prepare, Query, GetString and OpenReader
 * run SQL text, Bind and Write attach values, and GetHandle and SetHandle expose an IntPtr handle.
 */
using System;

namespace AzureProvider.Internal {
internal interface IDataConnection {
	
	void Open(String path, int flags, int timeout, sOf columns, scO statement, sOL log, String password, int cacheSize, String options);
	
	void SetCallback(sWb callback);
	
	void Execute(String sql);
	
	scO Prepare(String sql, byte[] data);
	
	scO Prepare(String sql, String tail);
	
	void SetOption(String name, String value);
	
	sOf[] GetColumns(String table);
	
	IntPtr GetHandle();
	
	int GetChanges();
	
	String GetOption(String name, String defaultValue);

	bool TableExists(String table);
	
	String Quote(String value);
	
	sGE Query(String sql, String table);

	String GetString(String sql, byte[] data);
	
	sGi OpenReader(String sql, byte[] data);
	
	void Bind(String name, String value, String type, int index);
	
	/// <summary>
	/// The two Bind overloads differ in argument order: this byte[] form puts the value first and
	/// the name second.
	/// </summary>
	void Bind(byte[] value, String name, String type, int index);
	
	void Reopen(String path, int flags, int timeout, sOf columns, scO statement, sOL log, String password, int cacheSize, String options);
	
	void Write(int index, byte[] data, String type);
	
	void Close();
	
	void SetHandle(IntPtr handle);
	
	String Encode(byte[] data, long offset, int length);
}
}
