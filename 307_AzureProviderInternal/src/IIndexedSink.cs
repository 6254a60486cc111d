/*
 * Declares setting and removing string values by integer index.
 */
using System;

namespace AzureProvider.Internal {
internal interface IIndexedSink {
	
	void Set(int index, String value);
	
	void Remove(int index);
}
}
