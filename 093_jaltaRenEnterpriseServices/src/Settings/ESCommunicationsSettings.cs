using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Settings
{
	/// <summary>
	/// The Enterprise Communications Settings
	/// </summary>
	[XmlTypeAttribute("esCommunications")]
	public sealed class ESCommunicationsSettings
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ESCommunicationsSettings"/> class.
		/// </summary>
		public ESCommunicationsSettings()
		{
		}
	}
}
