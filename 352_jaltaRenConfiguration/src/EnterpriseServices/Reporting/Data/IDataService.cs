using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using System.ServiceModel;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data
{
	#region IDataService

	//********************************************************************* 
	// IDataService
	//********************************************************************* 
	/// <summary>
	/// WCF Contract IDataService
	/// </summary>
	[ServiceContract]
	public interface IDataService 
	{
		#region StartSummarize operation

		//********************************************************************* 
		// StartSummarize
		//********************************************************************* 
		/// <summary>
		/// Starts summarizing UCC data.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSummarizeRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSummarizeResponse</returns>
		///<StartSummarize AuthorizationOperation="Update" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		StartSummarizeResponse StartSummarize(StartSummarizeRequest request);

		#endregion

		#region StartACDInspectorSearch operation

		//********************************************************************* 
		// StartACDInspectorSearch
		//********************************************************************* 
		/// <summary>
		/// Starts ACD Inspector search.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartACDInspectorSearchRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartACDInspectorSearchResponse</returns>
		///<StartACDInspectorSearch AuthorizationOperation="Update" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		StartACDInspectorSearchResponse StartACDInspectorSearch(StartACDInspectorSearchRequest request);

		#endregion
	
		#region StartSMDRInspectorSearch operation

		//********************************************************************* 
		// StartSMDRInspectorSearch
		//********************************************************************* 
		/// <summary>
		/// Starts SMDR Inspector search.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSMDRInspectorSearchRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSMDRInspectorSearchResponse</returns>
		///<StartSMDRInspectorSearch AuthorizationOperation="Update" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		StartSMDRInspectorSearchResponse StartSMDRInspectorSearch(StartSMDRInspectorSearchRequest request);

		#endregion

		#region GetRawDataFiles operation

		//********************************************************************* 
		// GetRawDataFiles
		//********************************************************************* 
		/// <summary>
		/// Get a list of raw streaming data files.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesResponse</returns>
		///<GetRawDataFiles AuthorizationOperation="Query" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		GetRawDataFilesResponse GetRawDataFiles(GetRawDataFilesRequest request);

		#endregion
	
		#region CheckSummarizeStatus operation

		//********************************************************************* 
		// CheckSummarizeStatus
		//********************************************************************* 
		/// <summary>
		/// Gets the summarization progress bar status.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSummarizeStatusRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSummarizeStatusResponse</returns>
		///<CheckSummarizeStatus AuthorizationOperation="Query" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		CheckSummarizeStatusResponse CheckSummarizeStatus(CheckSummarizeStatusRequest request);

		#endregion

		#region CheckACDInspectorSearchStatus operation

		//********************************************************************* 
		// CheckACDInspectorSearchStatus
		//********************************************************************* 
		/// <summary>
		/// Gets the ACD Inspector search results.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckACDInspectorSearchStatusRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckACDInspectorSearchStatusResponse</returns>
		///<CheckACDInspectorSearchStatus AuthorizationOperation="Query" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		CheckACDInspectorSearchStatusResponse CheckACDInspectorSearchStatus(CheckACDInspectorSearchStatusRequest request);

		#endregion
	
		#region CheckSMDRInspectorSearchStatus operation

		//********************************************************************* 
		// CheckSMDRInspectorSearchStatus
		//********************************************************************* 
		/// <summary>
		/// Gets the SMDR Inspector search results.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSMDRInspectorSearchStatusRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSMDRInspectorSearchStatusResponse</returns>
		///<CheckSMDRInspectorSearchStatus AuthorizationOperation="Query" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		CheckSMDRInspectorSearchStatusResponse CheckSMDRInspectorSearchStatus(CheckSMDRInspectorSearchStatusRequest request);

		#endregion
	
		#region CancelSummarize operation

		//********************************************************************* 
		// CancelSummarize
		//********************************************************************* 
		/// <summary>
		/// Cancel currently running summarization.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSummarizeRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSummarizeResponse</returns>
		///<CancelSummarize AuthorizationOperation="Update" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		CancelSummarizeResponse CancelSummarize(CancelSummarizeRequest request);

		#endregion

		#region CancelACDInspectorSearch operation

		//********************************************************************* 
		// CancelACDInspectorSearch
		//********************************************************************* 
		/// <summary>
		/// Cancel currently running ACD Inspector search.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelACDInspectorSearchRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelACDInspectorSearchResponse</returns>
		///<CancelACDInspectorSearch AuthorizationOperation="Update" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		CancelACDInspectorSearchResponse CancelACDInspectorSearch(CancelACDInspectorSearchRequest request);

		#endregion
	
		#region CancelSMDRInspectorSearch operation

		//********************************************************************* 
		// CancelSMDRInspectorSearch
		//********************************************************************* 
		/// <summary>
		/// Cancel currently running SMDR Inspector search.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSMDRInspectorSearchRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSMDRInspectorSearchResponse</returns>
		///<CancelSMDRInspectorSearch AuthorizationOperation="Update" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		CancelSMDRInspectorSearchResponse CancelSMDRInspectorSearch(CancelSMDRInspectorSearchRequest request);

		#endregion
	
		#region AcquireSummarizeWorkItem operation

		//********************************************************************* 
		// AcquireSummarizeWorkItem
		//********************************************************************* 
		/// <summary>
		/// Acquires the next work item not being processed by another summarization process.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemResponse</returns>
		///<AcquireSummarizeWorkItem AuthorizationOperation="Update" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		AcquireSummarizeWorkItemResponse AcquireSummarizeWorkItem(AcquireSummarizeWorkItemRequest request);

		#endregion
	
		#region UpdateSummarizeWorkItem operation

		//********************************************************************* 
		// UpdateSummarizeWorkItem
		//********************************************************************* 
		/// <summary>
		/// Updates a currently assigned summarization work item.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSummarizeWorkItemRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSummarizeWorkItemResponse</returns>
		///<UpdateSummarizeWorkItem AuthorizationOperation="Update" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		UpdateSummarizeWorkItemResponse UpdateSummarizeWorkItem(UpdateSummarizeWorkItemRequest request);

		#endregion

		#region AcquireACDInspectorSearchWorkItem operation

		//********************************************************************* 
		// AcquireACDInspectorSearchWorkItem
		//********************************************************************* 
		/// <summary>
		/// Acquires the next work item not being processed by another ACD Inspector search.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemResponse</returns>
		///<AcquireACDInspectorSearchWorkItem AuthorizationOperation="Update" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		AcquireACDInspectorSearchWorkItemResponse AcquireACDInspectorSearchWorkItem(AcquireACDInspectorSearchWorkItemRequest request);

		#endregion

		#region UpdateACDInspectorSearchWorkItem operation

		//********************************************************************* 
		// UpdateACDInspectorSearchWorkItem
		//********************************************************************* 
		/// <summary>
		/// Updates a currently assigned ACD Inspector search work item.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateACDInspectorSearchWorkItemRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateACDInspectorSearchWorkItemResponse</returns>
		///<UpdateACDInspectorSearchWorkItem AuthorizationOperation="Update" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		UpdateACDInspectorSearchWorkItemResponse UpdateACDInspectorSearchWorkItem(UpdateACDInspectorSearchWorkItemRequest request);

		#endregion

		#region AcquireSMDRInspectorSearchWorkItem operation

		//********************************************************************* 
		// AcquireSMDRInspectorSearchWorkItem
		//********************************************************************* 
		/// <summary>
		/// Acquires the next work item not being processed by another SMDR Inspector search.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemResponse</returns>
		///<AcquireSMDRInspectorSearchWorkItem AuthorizationOperation="Update" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		AcquireSMDRInspectorSearchWorkItemResponse AcquireSMDRInspectorSearchWorkItem(AcquireSMDRInspectorSearchWorkItemRequest request);

		#endregion

		#region UpdateSMDRInspectorSearchWorkItem operation

		//********************************************************************* 
		// UpdateSMDRInspectorSearchWorkItem
		//********************************************************************* 
		/// <summary>
		/// Updates a currently assigned SMDR Inspector search work item.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSMDRInspectorSearchWorkItemRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSMDRInspectorSearchWorkItemResponse</returns>
		///<UpdateSMDRInspectorSearchWorkItem AuthorizationOperation="Update" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		UpdateSMDRInspectorSearchWorkItemResponse UpdateSMDRInspectorSearchWorkItem(UpdateSMDRInspectorSearchWorkItemRequest request);

		#endregion

		#region GetAvailableSummarizeMedias operation

		//********************************************************************* 
		// GetAvailableSummarizeMedias
		//********************************************************************* 
		/// <summary>
		/// Gets the list of media that can be summarized.
		/// </summary>
		/// <returns>
		/// jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasResponse
		/// </returns>
		///<GetAvailableSummarizeMedias_1 AuthorizationOperation="Query" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		GetAvailableSummarizeMediasResponse GetAvailableSummarizeMedias(GetAvailableSummarizeMediasRequest request);

		#endregion
		
		#region GetMediasForInspectors operation

		//********************************************************************* 
		// GetMediasForInspectors
		//********************************************************************* 
		/// <summary>
		/// Gets the list of media available to the inspectors.
		/// </summary>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasResponse</returns>
		///<GetAvailableSummarizeMedias AuthorizationOperation="Query" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		GetAvailableSummarizeMediasResponse GetMediasForInspectors(GetAvailableSummarizeMediasRequest request);

		#endregion

		#region CompressDataFiles operation

		//***************************************************************************
		// CompressDataFiles
		//***************************************************************************
		/// <summary>
		/// Compress the spcified raw data files. This API can be used to work with the Data Uploader.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesRequest" true="true" desc="The request" />
		/// </prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesResponse</returns>
		///<CompressDataFiles AuthorizationOperation="Update" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		CompressDataFilesResponse CompressDataFiles(CompressDataFilesRequest request);

		#endregion
	
		#region ProcessFileConversion operation

		//***************************************************************************
		// ProcessFileConversion
		//***************************************************************************
		/// <summary>
		/// Compress or decompress the spcified raw data files. This API can be used to work with the Data Uploader.
		/// </summary>
		/// <prs>
		///		<pr name="request" type="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.ProcessFileConversionRequest" true="true" desc="The request" />
		///</prs>
		/// <returns>jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.ProcessFileConversionResponse</returns>
		///<ProcessFileConversion AuthorizationOperation="Update" AuthorizationType="Schedule" AuthorizationResource="Data Service"/>
		[OperationContract]
		ProcessFileConversionResponse ProcessFileConversion(ProcessFileConversionRequest request);

		#endregion
	}

	#endregion
}
