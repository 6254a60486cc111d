/*
 * Defines the key pairing a variable name with a device ID, the contract for reading a device's
 * variable value (optionally for one interval), and the contract for configuring a viewer and
 * rendering a value.
 */
using System;

namespace jaltaRen.BAL.MessageDefinition
{
	[Serializable]
	public struct VariableKey
	{
		public eVARIABLE_NAME	varName;
		public Guid				deviceID;
	}

	/// <summary>
	/// Summary description for IVariableValueMappings.
	/// </summary>
	public interface IVariableValueMappings
	{
		object	GetValueForVariable( Guid deviceID, eVARIABLE_NAME variableName );
		object	GetValueForVariable( Guid deviceID, int interval, eVARIABLE_NAME variableName );
	}

	/// <summary>
	/// Summary description for IVarViewerPlugin.
	/// </summary>
	public interface IVariableViewer
	{
		void	Configure( System.Xml.XmlElement viewerNode );
		string	GetDisplayValue( object varValue );
	}
}
