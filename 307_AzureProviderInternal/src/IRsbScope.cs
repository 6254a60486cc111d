/*
 * Declares a scope of named string entries with an optional value index per name, positional
 * access by entry index, bulk copy and a read-only flag. It also exposes its Hashtable and
 * ArrayList storage directly.
 */
using System;
using System.Collections;

namespace AzureProvider.Internal {
internal interface IRsbScope {
	
	String Get(String name);
	
	void Set(String name, String value);
	
	String GetValue(String name);
	
	String GetValue(String name, int index);
	
	int GetCount(String name);
	
	String[] GetNames();
	
	String[] GetValues(String name);
	
	void Add(String name, String value);
	
	void Set(String name, String value, int index);
	
	void Remove(String name);
	
	void CopyFrom(IRsbScope source);
	
	void SetReadOnly(bool readOnly);
	
	bool IsReadOnly();
	
	Hashtable GetTable();
	
	void SetTable(Hashtable table);
	
	int IndexOf(String name);
	
	ArrayList GetList();
	
	void SetList(ArrayList list);
	
	void Append(String name, String value);
	
	void SetList(String name, ArrayList list);
	
	String GetName(int index);
	
	/// <summary>
	/// GetValue(int, int) and GetCount(int) address entries by position, unlike the name-based
	/// overloads above.
	/// </summary>
	String GetValue(int index, int valueIndex);
	
	int GetCount(int index);
}
}
