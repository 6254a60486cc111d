/*
 * Internal subclass of EG that adds only a parameterless constructor calling the base one.
 */
using System.Data.Common;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.ComponentModel.Design;

namespace AzureProvider.Internal {
internal class NativeCommandOptions : EG {
	
	public NativeCommandOptions() : base() { }
	
}

}
