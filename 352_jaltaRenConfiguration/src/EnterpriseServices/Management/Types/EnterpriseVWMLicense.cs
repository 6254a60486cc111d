using Microsoft.VisualBasic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
	//********************************************************************* 
	// EnterpriseVWMLicense
    //********************************************************************* 
    /// <summary>
    /// Enterprise VWM license type
    /// </summary>
    [TypeConverterAttribute(typeof(LocalizedEnumConverter<EnterpriseVWMLicense>))]
    [XmlTypeAttribute (Namespace="http://www.jaltaren.com/es/2005/07/management/types/")]
	public enum EnterpriseVWMLicense
	{
		/// <summary>
		/// no license exists
		/// </summary>
		None = -1,
		/// <summary>
		/// standard enterprise license
		/// </summary>
		Standard = 0,

		/// <summary>
		/// premium enterprise license
		/// </summary>
		Premium = 1,
		Disabled = 2,
		Any = 3,
		All = 4,
	}
}
