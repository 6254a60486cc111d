using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
	//********************************************************************* 
	// RegistrationType
    //********************************************************************* 
    /// <summary>
    /// Type of license registration
    /// </summary>
    [DataContract]
    [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/types/", TypeName="registrationType")]
    public enum RegistrationType
	{
		/// <summary>
		/// A demo registration
		/// </summary>
		[EnumMember]
		Demo = 0, 
		/// <summary>
		/// A full registration
		/// </summary>
		[EnumMember]
		Full = 1
	}
}
