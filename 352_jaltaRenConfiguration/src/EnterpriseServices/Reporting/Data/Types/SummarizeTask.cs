using Microsoft.VisualBasic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types
{
	//********************************************************************* 
	// SummarizeTask
	//********************************************************************* 
	/// <summary>
	/// Summarize tasks
	/// </summary>
	[XmlTypeAttribute (Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/types/")]
	[TypeConverterAttribute(typeof(LocalizedEnumConverter<SummarizeTask>))]
	public enum SummarizeTask : byte
	{
		/// <summary>
		/// Load SQL Database
		/// </summary>
		LoadDatabase = 0,
		/// <summary>
		/// Summarize the data
		/// </summary>
		Summarize = 1,
		/// <summary>
		/// Delete current statistics for summarization
		/// </summary>
		DeleteStats = 2,
		/// <summary>
		/// Send summarize statistics to SQL
		/// </summary>
		SendToSQL = 3,
		/// <summary>
		/// Finished summarizing UCC data
		/// </summary>
		Finished = 4,
		/// <summary>
		/// Currently collecting data to process
		/// </summary>
		Collecting = 5,
		/// <summary>
		/// Currently sequencing data to process
		/// </summary>
		Sequencing = 6,
		/// <summary>
		/// Waiting to begin processing
		/// </summary>
		Queued = 7,
		/// <summary>
		/// Processing traffic files
		/// </summary>
		Traffic = 8,
		/// <summary>
		/// No data to process message.
		/// </summary>
		FinishedNoData = 9,
		/// <summary>
		/// Processing OAI stream files
		/// </summary>
		ProcessOAIData = 10,
		SummarizeStart = 11,
		FlushReport = 12,
		AddToHHourList = 13,
		PopulateHHour = 14,
		HHourListPopulateComplete = 15,
	}
}
