/*
 * Configuration section handler whose Create always throws, so any section bound to this type
 * cannot be built.
 */
using System;
using System.Configuration;
using System.Xml;

namespace jaltaRen.Installations
{
	internal class Handler : IConfigurationSectionHandler {
		#region IConfigurationSectionHandler Members
		object IConfigurationSectionHandler.Create(object parent, object configContext, XmlNode section){
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
