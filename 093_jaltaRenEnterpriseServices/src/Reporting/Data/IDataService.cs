/*
 * Declares the WCF contract for reporting data work. Three kinds of job, summarize, ACD inspector
 * search and SMDR inspector search, each get the same five operations: start, check status,
 * cancel, acquire a work item and update a work item. The remaining operations fetch raw data
 * files, list available summarize media, compress data files and run a file conversion. Every
 * operation takes one request message and returns one response message.
 */
using System.CodeDom.Compiler;
using System.ServiceModel;
using jaltaRen.EnterpriseServices.Reporting.Data.Messages;

namespace jaltaRen.EnterpriseServices.Reporting.Data
{
	[ServiceContractAttribute]
	public interface IDataService
	{
		/// <summary>
		/// Operations are exposed under their method names, so renaming a method here changes the
		/// operation name and action that clients call.
		/// </summary>
		[OperationContractAttribute]
		StartSummarizeResponse StartSummarize(StartSummarizeRequest request);
		
		[OperationContractAttribute]
		StartACDInspectorSearchResponse StartACDInspectorSearch(StartACDInspectorSearchRequest request);
		
		[OperationContractAttribute]
		StartSMDRInspectorSearchResponse StartSMDRInspectorSearch(StartSMDRInspectorSearchRequest request);
		
		[OperationContractAttribute]
		GetRawDataFilesResponse GetRawDataFiles(GetRawDataFilesRequest request);
		
		[OperationContractAttribute]
		CheckSummarizeStatusResponse CheckSummarizeStatus(CheckSummarizeStatusRequest request);
		
		[OperationContractAttribute]
		CheckACDInspectorSearchStatusResponse CheckACDInspectorSearchStatus(CheckACDInspectorSearchStatusRequest request);
		
		[OperationContractAttribute]
		CheckSMDRInspectorSearchStatusResponse CheckSMDRInspectorSearchStatus(CheckSMDRInspectorSearchStatusRequest request);
		
		[OperationContractAttribute]
		CancelSummarizeResponse CancelSummarize(CancelSummarizeRequest request);
		
		[OperationContractAttribute]
		CancelACDInspectorSearchResponse CancelACDInspectorSearch(CancelACDInspectorSearchRequest request);
		
		[OperationContractAttribute]
		CancelSMDRInspectorSearchResponse CancelSMDRInspectorSearch(CancelSMDRInspectorSearchRequest request);
		
		/// <summary>
		/// Acquire and Update pairs exist for each of the three job kinds; adding a fourth kind
		/// means adding both, plus its Start, Check and Cancel operations.
		/// </summary>
		[OperationContractAttribute]
		AcquireSummarizeWorkItemResponse AcquireSummarizeWorkItem(AcquireSummarizeWorkItemRequest request);
		
		[OperationContractAttribute]
		UpdateSummarizeWorkItemResponse UpdateSummarizeWorkItem(UpdateSummarizeWorkItemRequest request);
		
		[OperationContractAttribute]
		AcquireACDInspectorSearchWorkItemResponse AcquireACDInspectorSearchWorkItem(AcquireACDInspectorSearchWorkItemRequest request);
		
		[OperationContractAttribute]
		UpdateACDInspectorSearchWorkItemResponse UpdateACDInspectorSearchWorkItem(UpdateACDInspectorSearchWorkItemRequest request);
		
		[OperationContractAttribute]
		AcquireSMDRInspectorSearchWorkItemResponse AcquireSMDRInspectorSearchWorkItem(AcquireSMDRInspectorSearchWorkItemRequest request);
		
		[OperationContractAttribute]
		UpdateSMDRInspectorSearchWorkItemResponse UpdateSMDRInspectorSearchWorkItem(UpdateSMDRInspectorSearchWorkItemRequest request);
		
		[OperationContractAttribute]
		GetAvailableSummarizeMediasResponse GetAvailableSummarizeMedias(GetAvailableSummarizeMediasRequest request);
		
		[OperationContractAttribute]
		CompressDataFilesResponse CompressDataFiles(CompressDataFilesRequest request);
		
		[OperationContractAttribute]
		ProcessFileConversionResponse ProcessFileConversion(ProcessFileConversionRequest request);
	}
}
