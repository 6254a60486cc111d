using Microsoft.VisualBasic;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
	//********************************************************************* 
	// WarrantyTypes
    //********************************************************************* 
    /// <summary>
    /// Types of warranties
    /// </summary>
    [XmlTypeAttribute (Namespace="http://www.jaltaren.com/es/2005/07/management/types/")]
    public enum WarrantyType
	{
        /// <summary>
        /// No warranty
        /// </summary>
        None,

        /// <summary>
		/// Standard warranty
		/// </summary>
		Standard,
		/// <summary>
		/// Premium warranty
		/// </summary>
		Premium,
		/// <summary>
		/// 24x7 warranty
		/// </summary>
		TwentyFourSeven,
		/// <summary>
		/// UpgradesOnly warranty
		/// </summary>
		UpgradesOnly
	}
}
