/*
 * Declares applying a qD item.
 */
using System.Data.CData.Azure;
using System.Security.Cryptography;

namespace AzureProvider.Internal {
internal interface IUpdateSink {
	
	void Apply(qD item);
}
}
