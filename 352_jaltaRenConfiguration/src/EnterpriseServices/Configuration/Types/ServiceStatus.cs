using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
	//********************************************************************* 
    // ServiceStatus
	//********************************************************************* 
    /// <summary>
	/// Status of this service.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The following table shows sample values contained in these elements.
	/// <list type="table">
	/// <listheader><term>Element</term><description>Value</description></listheader>
	/// <item><term>Status</term><description>Normal</description></item>
	/// <item><term>Status</term><description>InBackup</description></item>
	/// <item><term>Status</term><description>InRestore</description></item>
	/// <item><term>Status</term><description>Unknown</description></item>
	/// </list>
	/// </para>
	/// </remarks>
	[XmlTypeAttribute (Namespace="http://www.jaltaren.com/es/2005/07/configuration/types/")]
	public enum ServiceStatus 
	{
		/// <summary>
		/// Service is operating normally.
		/// </summary>
		Normal,
		/// <summary>
		/// Service is performing a backup operation.
		/// </summary>
		InBackup,
		/// <summary>
		/// Service is performing a restore operation.
		/// </summary>
		InRestore,
		/// <summary>
		/// Service status is unknown.
		/// </summary>
		Unknown
	}
}
