/*
 * Declares header and item writes with an isLast flag, and creation of nh from nO.
 */
using System;

namespace AzureProvider.Internal {
internal interface IRowWriter {
	
	void WriteHeader(String header);
	
	void Write(nO item, bool isLast);
	
	nh CreateRow(nO item);
}
}
