/*
 * Declares how variable values become display text after XML configuration, and how values are
 * fetched per device, optionally for an interval.
 */
using System;
using System.Xml;

namespace jaltaRen.BAL.MessageDefinition
{
	public interface IVariableViewer
	{
		void Configure(XmlElement viewerNode);
		string GetDisplayValue(object varValue);
	}

  public interface IVariableValueMappings
  {
    object GetValueForVariable(Guid deviceID, eVARIABLE_NAME variableName);
    object GetValueForVariable(Guid deviceID, int interval, eVARIABLE_NAME variableName);
  }
}
