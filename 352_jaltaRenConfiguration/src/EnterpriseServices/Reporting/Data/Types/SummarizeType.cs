using Microsoft.VisualBasic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types
{
	//********************************************************************* 
    // SummarizeType
    //********************************************************************* 
    /// <summary>
    /// Summarize types
    /// </summary>
    /// <remarks>
    /// <para>
    /// The following table shows sample values contained in these elements.
    /// <list type="table">
    /// <listheader><term>Element</term><description>Value</description></listheader>
    /// <item><term>SummarizeType</term><description>Voice</description></item>
    /// <item><term>SummarizeType</term><description>Traffic</description></item>
    /// <item><term>SummarizeType</term><description>Adherence</description></item>
    /// </list>
    /// </para>
    /// </remarks>
    [TypeConverterAttribute(typeof(LocalizedEnumConverter<SummarizeType>))]
    [XmlTypeAttribute (Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/types/")]
	public enum SummarizeType
	{
		/// <summary>
		/// Voice summarization
		/// </summary>
		Voice,
		/// <summary>
		/// Traffic summarization
		/// </summary>
		Traffic,
		/// <summary>
		/// Adherence reporting
		/// </summary>
		Adherence,
		/// <summary>
		/// Summarization asked for by a user (the data service's tickets)
		/// </summary>
		Manual
	}
}
