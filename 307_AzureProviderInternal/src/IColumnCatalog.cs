/*
 * Declares name listing plus string get and set of values by name.
 */
using System;
using System.Data.Common;

namespace AzureProvider.Internal {
internal interface IColumnCatalog {
	
	String[] GetNames();
	
	String Get(String name);
	
	void Set(String name, String value);
}
}
