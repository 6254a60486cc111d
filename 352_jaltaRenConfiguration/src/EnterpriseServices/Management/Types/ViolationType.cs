using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
	//********************************************************************* 
	// ViolationType
    //********************************************************************* 
    /// <summary>
    /// Type of violation
    /// </summary>
    [DataContract]
    [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/types/", TypeName="violationType")]
	public enum ViolationType
	{
		///<summary>
		/// No violation
		///</summary>
		[EnumMember]
		NoViolation = 0,
		///<summary>
		/// Too many media servers
		///</summary>
		[EnumMember]
		ToManyMediaServers = 1,
		///<summary>
		/// Too many agents
		///</summary>
		[EnumMember]
		ToManyEmployees = 2,
		///<summary>
		/// Too many extensions
		///</summary>
		[EnumMember]
		ToManyExtensions = 3,
        ///<summary>
        /// Concurrent employee agent login
        ///</summary>
        [EnumMember]
        ConcurrentEmployeeAgentLogin = 4
    }
}
