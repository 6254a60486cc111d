using System;
using Microsoft.VisualBasic;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Types
{
	/// <summary>
	/// Indicates the type of the Property within the Property Bag
	/// Can be used as a bit mask to retrieve all items of a certain type.
	/// </summary>
	[XmlTypeAttribute (Namespace="http://www.jaltaren.com/es/2005/07/reporting/types/"), Flags]
	public enum PropertyBagPropertyTypes
	{
		/// <summary>
		/// Property is specific to the Report Writer
		/// </summary>
		REPORTWRITER = 0,
		/// <summary>
		/// Property is specific to some part of the UI
		/// </summary>
		UI = 1,
		/// <summary>
		/// Property is not specified
		/// </summary>
		NONE = 2,
		/// <summary>
		/// When used in a bit mask, all properties will be retrieved.
		/// </summary>
		ALL = 4,
		propertyOnly = 8
	}
}
