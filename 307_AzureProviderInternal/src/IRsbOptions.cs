/*
 * Declares name, timeout, row limit, page size and read-only settings with getters, read-only
 * cached and verbose flags, and an sOf column.
 */
using System;

namespace AzureProvider.Internal {
internal interface IRsbOptions {
	
	void SetName(String name);
	
	String GetName();
	
	void SetTimeout(int timeout);
	
	int GetTimeout();
	
	void SetMaxRows(int maxRows);
	
	int GetMaxRows();
	
	void SetPageSize(int pageSize);
	
	int GetPageSize();
	
	void SetReadOnly(bool readOnly);
	
	bool IsReadOnly();
	
	bool IsCached();
	
	bool IsVerbose();
	
	void SetColumn(sOf column);
	
	sOf GetColumn();
}
}
