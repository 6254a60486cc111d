/*
 * Runs a read against the Transaction Details service and turns its XML reply into result rows.
 * Info returns an XML description of the inputs and outputs. Exec builds one request item holding
 * the connection attributes, the lowercased table name, the column definitions, an XML body for
 * the chosen operation and the XPaths that mark success or failure. It then hands that item to
 * ElementMappingBuilder with this object as the callback, and FireItem receives each parsed item,
 * stops on a reported error, stamps extra attributes on it and pushes it. Exec sets context, Items
 * and extraAttributes, and FireItem and the builders read them, so Exec must run first.
 */
using System;
using MelmeTro;

namespace RssFormatters {
	internal class AuthorizeDotNetOps : MelmeTro.RSBOperation, MelmeTro.RSBCallback	{
		/// <summary>
		/// Set in Exec so that FireItem, which is called back later, and the request builders can
		/// read inputs and push output.
		/// </summary>
		private MelmeTro.RSBContext context;
		/// <summary>
		/// Column definitions returned by AdoTableColumnsOperation. ValidateSearchableColumns reads
		/// them, and they are then passed on to ElementMappingBuilder.
		/// </summary>
		internal MelmeTro.RSBItem[] Items;
		/// <summary>
		/// Name/value pairs that FireItem copies onto every item under a "pxml:" prefix;
		/// BuildTransactionListRequest is the only method shown that adds to it.
		/// </summary>
		private ResultMap<string, string> extraAttributes;

		/****************************************************************/
		//
		//		Info() method implementation
		//
		/**************************************************************/
		public string Info()
		{
			// The result is plain XML text. RepeatElement is the only input marked required, and
			// the "*" output means any value produced by the response mapping may appear.
			TextBuilder builder=new TextBuilder();
			
			//get header
			builder.vf("<rsb:info                                desc='Performs a SELECT (get) on the desired Authorize.Net object.' >");

			//add namespaces
			builder.vf("<ns prefix=authorizedotnetops name=http://www.rssbus.com/ns?AuthorizeDotNetOps/v1/>");
			
			//add inputs
			builder.vf("<input name='LoginID'                    desc='The Authorize.Net Transaction Details API Login Id. The Login Id is provided by Authorize.Net and is used to authenticate to the Authorize.Net Transaction Details API.' />");
			builder.vf("<input name='TransactionKey'             desc='The Authorize.Net Transaction Details API Transaction Key. The TransactionKey is generated on the Account page of the Authorize.Net website and is used to authenticate to the Authorize.Net Transaction Details API.' />");
			builder.vf("<input name='URL'                        desc='The URL of the Authorize.Net Transaction Details web service.' />");
			builder.vf("<input name='Operation'                  desc='The Authorize.Net API operation to be called.' />");
			builder.vf("<input name='RepeatElement'              desc='The XML path of the repeated element. e.g /getBatchStatisticsResponse/batch' required='true' />");
			builder.vf("<input name='SubRepeatElement'           desc='The XML path of the sub repeated element (ie a line item). e.g /getBatchStatisticsResponse/batch/statistics/statistic' />");
			builder.vf("<input name='ResponseXML'                desc='The response XML from a previous request, skips the request, and parses this as the response.' />");

			//add outputs
			builder.vf("<output name='*'                         desc='Entities may be returned with many values.' />");
			
			//now add footer
			builder.vf("</rsb:info>");
			
			string info = builder.ToString();
			return info;
		}	
		
		/****************************************************************/
		//
		//		Exec() method implementation
		//
		/**************************************************************/
		public void Exec(MelmeTro.RSBContext ctx)	{
			// Stored first because ValidateSearchableColumns, the Build*Request helpers and
			// FireItem all read this field rather than a parameter.
			context = ctx;
				
			//get default item to add results to...
			MelmeTro.RSBItem request=context.CreateItem();
			//copy connection attributes to the new item
			ConnectionAttributeCopier.CopyConnectionAttributes(context, request);
			
			// The "_query" item comes from the language service, and its table attribute is passed
			// on lowercased, so "Batches" arrives as "batches".
			MelmeTro.RSBLanguageService languageService = (MelmeTro.RSBLanguageService)context.GetService("language.service");
			MelmeTro.RSBItem query=(MelmeTro.RSBItem)languageService.GetItem("_query");

			request.SetAttr("query:table", query.GetAttr("table").ToLower());
			
			// These flags are set before GetFeed, so both the column lookup and the later mapping
			// step receive them on the same request item.
			request.SetAttr("useIRSBXmlBase", "TRUE");
			request.SetAttr("getallelements", "TRUE");
			request.SetAttr("useArrays", "TRUE");
			
			// A fresh map on every Exec, so pairs from an earlier run on the same instance are not
			// stamped onto this run's items.
			extraAttributes=new ResultMap<string, string>();

			//Retrieve column definitions
			Items=context.GetFeed(new RssFormatters.AdoTableColumnsOperation(), request);
			
			// Must come after GetFeed because it walks Items, and it throws before any request
			// body is built.
			ValidateSearchableColumns(request);

			// The branches below compare the lowercased input, so "GetTransactionList" and
			// "gettransactionlist" pick the same one. Each branch stores the XML body under
			// "data", the XPath of the result code, the success code "Ok" and the XPath of the
			// error text, all rooted at that operation's response element.
			string operation = FormatterHelpers.l(context.GetInput("operation"), "");
			
			if (operation.Length == 0) {
				throw new MelmeTro.RSBException("AuthorizeDotNetOps", "An Operation must be specified within the rsd file.");
			} else if (operation.ToLower().Equals("getbatchstatistics")) {
				request.SetAttr("data", BuildBatchStatisticsRequest(request));
				request.SetAttr("resultcodexpath", "/getBatchStatisticsResponse/messages/resultCode");
				request.SetAttr("resultsuccesscode", "Ok");
				request.SetAttr("errormsgxpath", "/getBatchStatisticsResponse/messages/message/text");
			} else if (operation.ToLower().Equals("getsettledbatchlist")) {
				request.SetAttr("data", BuildSettledBatchListRequest(request));
				request.SetAttr("resultcodexpath", "/getSettledBatchListResponse/messages/resultCode");
				request.SetAttr("resultsuccesscode", "Ok");
				request.SetAttr("errormsgxpath", "/getSettledBatchListResponse/messages/message/text");
			} else if (operation.ToLower().Equals("gettransactiondetails")) {
				request.SetAttr("data", BuildTransactionDetailsRequest(request));
				request.SetAttr("resultcodexpath", "/getTransactionDetailsResponse/messages/resultCode");
				request.SetAttr("resultsuccesscode", "Ok");
				request.SetAttr("errormsgxpath", "/getTransactionDetailsResponse/messages/message/text");
			} else if (operation.ToLower().Equals("gettransactionlist")) {
				request.SetAttr("data", BuildTransactionListRequest(request));
				request.SetAttr("resultcodexpath", "/getTransactionListResponse/messages/resultCode");
				request.SetAttr("resultsuccesscode", "Ok");
				request.SetAttr("errormsgxpath", "/getTransactionListResponse/messages/message/text");
			} else if (operation.ToLower().Equals("getunsettledtransactionlist")) {
				request.SetAttr("data", BuildUnsettledTransactionListRequest(request));
				request.SetAttr("resultcodexpath", "/getUnsettledTransactionListResponse/messages/resultCode");
				request.SetAttr("resultsuccesscode", "Ok");
				request.SetAttr("errormsgxpath", "/getUnsettledTransactionListResponse/messages/message/text");
			}
			
			// Maps the message text of an ErrorResponse document to the item attribute
			// CommonErrorMsg, which FireItem checks before pushing.
			request.SetAttr("attr#1", "/ErrorResponse/messages/message/text");
			request.SetAttr("attrname#1", "CommonErrorMsg");

			// The body in "data" is XML, hence POST with a text/xml content type.
			request.SetAttr("method", "POST");
			request.SetAttr("contenttype", "text/xml");
			
			// Passing this object as the callback routes every parsed item to FireItem.
			ElementMappingBuilder.BuildElementMappings(context, Items, request, this);
		}
		
		/************************************************************/
		//
		//		FireItem() implementation
		//
		/**********************************************************/
		public void FireItem(MelmeTro.RSBItem item)
		{
			// A non-empty CommonErrorMsg means the reply was an ErrorResponse. Its text becomes
			// the exception message, and the item is not pushed.
			if (FormatterHelpers.l(item.GetAttr("CommonErrorMsg"), "").Length > 0) {
				throw new MelmeTro.RSBException("AuthorizeDotNetOps", FormatterHelpers.l(item.GetAttr("CommonErrorMsg"), ""));
			}
			
			// For example, after a gettransactionlist call with BatchId 123, each item gets
			// pxml:BatchId set to 123.
			KeyEnumerator hashEnumerator=extraAttributes.u();
			while (hashEnumerator.KU()) {
				String key=FormatterHelpers.Vf(hashEnumerator.KK());
				item.SetAttr("pxml:"+key, extraAttributes.d((string)key));
			}
			context.PushItem();
		}	
				
				
		/*******************************************************/
		//
		//		UTILITY FUNCTIONS
		//	
		/*****************************************************/		
			
		private void ValidateSearchableColumns(MelmeTro.RSBItem request) {
			// Both maps are keyed by lowercased column name. One holds the column's searchable
			// flag; the other maps back to the declared spelling so the error message shows the
			// name as defined.
			ResultMap<string,bool> searchable = new ResultMap<string,bool>();
			ResultMap<string, string> columnNames = new ResultMap<string, string>();
			
			for (int n=0; n<Items.Length; n++) {
				searchable.R(Items[n].GetAttr("columnname").ToLower(), FormatterHelpers.B(Items[n].GetAttr("other:searchable"), false));
				columnNames.R(Items[n].GetAttr("columnname").ToLower(), Items[n].GetAttr("columnname"));
			}
			
			//make sure no "where" criteria are specified for any non-searchable column.
			string[] whereAttrs = context.GetInputItem().ListAttrs();
			
			// Every attribute of the input item is checked. Names that match no column are
			// ignored, and only a column flagged non-searchable throws. For example, an input
			// "settlementstate" for a column declared "SettlementState" with other:searchable
			// false throws "SettlementState is not a searchable column ...".
			for (int i=0; i<whereAttrs.Length; i++) {
				// The presence test and the lookups all lowercase the input name, matching the
				// map keys.
				if (searchable.ContainsKey(whereAttrs[i].ToLower()) && !(bool)searchable.d(whereAttrs[i].ToLower())) {
					throw new MelmeTro.RSBException("AuthorizeDotNetADO", columnNames.d(whereAttrs[i].ToLower()) + " is not a searchable column and thus cannot be specified in a Where clause.");
				}
			}
		}
		
		/// <summary>
		/// Shared by all five request builders. loginid and transactionkey go through
		/// SecurityElement.Escape, so characters such as &amp; and &lt; become XML entities instead
		/// of breaking the body.
		/// </summary>
		string BuildMerchantAuthentication(MelmeTro.RSBItem request) {
			TextBuilder xmlString=new TextBuilder();
			xmlString.vf("<merchantAuthentication>" );
			xmlString.vf("<name>" + System.Security.SecurityElement.Escape(request.GetAttr("loginid")) + "</name>");
			xmlString.vf("<transactionKey>" + System.Security.SecurityElement.Escape(request.GetAttr("transactionkey")) + "</transactionKey>" );
			xmlString.vf("</merchantAuthentication>");
			return xmlString.ToString ();
		}
		
		/// <summary>
		/// BatchId is required. The body is getBatchStatisticsRequest with the authentication block
		/// followed by the escaped batchId element.
		/// </summary>
		private string BuildBatchStatisticsRequest(MelmeTro.RSBItem request) {
			if (FormatterHelpers.l(context.GetInputItem().GetAttr("BatchId"), "").Length == 0) {
				throw new MelmeTro.RSBException("AuthorizeDotNetOps", "BatchId must be specified to retrieve the statistics for a batch.");
			} 

			TextBuilder xmlString=new TextBuilder();
			xmlString.vf("<getBatchStatisticsRequest xmlns=\"AnetApi/xml/v1/schema/AnetApiSchema.xsd\">");
			xmlString.vf(BuildMerchantAuthentication(request));
			xmlString.vf("<batchId>" + System.Security.SecurityElement.Escape(context.GetInputItem().GetAttr("BatchId")) + "</batchId>");
			xmlString.vf("</getBatchStatisticsRequest>");
			return xmlString.ToString ();
		}
		
		/// <summary>
		/// Every element after authentication is optional. includeStatistics is written only when
		/// IncludeStatistics reads as true, and each settlement date only when supplied, converted
		/// by FormatDate. The order is includeStatistics, firstSettlementDate, lastSettlementDate.
		/// </summary>
		private string BuildSettledBatchListRequest(MelmeTro.RSBItem request) {
			TextBuilder xmlString=new TextBuilder();
			xmlString.vf("<getSettledBatchListRequest xmlns=\"AnetApi/xml/v1/schema/AnetApiSchema.xsd\">");
			xmlString.vf(BuildMerchantAuthentication(request));
			
			if (FormatterHelpers.B(context.GetInputItem().GetAttr("IncludeStatistics"), false)) {
				xmlString.vf("<includeStatistics>true</includeStatistics>");
			} 
			
			if (!FormatterHelpers.Ve(context.GetInputItem().GetAttr("FirstSettlementDate"))) {
				xmlString.vf("<firstSettlementDate>" + FormatDate(context.GetInputItem().GetAttr("FirstSettlementDate")) + "</firstSettlementDate>");
			}
			
			if (!FormatterHelpers.Ve(context.GetInputItem().GetAttr("LastSettlementDate"))) {
				xmlString.vf("<lastSettlementDate>" + FormatDate(context.GetInputItem().GetAttr("LastSettlementDate")) + "</lastSettlementDate>");
			}
			
			xmlString.vf("</getSettledBatchListRequest>");
			return xmlString.ToString ();
		}
		
		/// <summary>
		/// TransId is required and is XML-escaped into the transId element.
		/// </summary>
		private string BuildTransactionDetailsRequest(MelmeTro.RSBItem request) {
			if (FormatterHelpers.l(context.GetInputItem().GetAttr("TransId"), "").Length == 0) {
				throw new MelmeTro.RSBException("AuthorizeDotNetOps", "TransId must be specified to retrieve the details for a transaction.");
			} 

			TextBuilder xmlString=new TextBuilder();
			xmlString.vf("<getTransactionDetailsRequest xmlns=\"AnetApi/xml/v1/schema/AnetApiSchema.xsd\">");
			xmlString.vf(BuildMerchantAuthentication(request));
			xmlString.vf("<transId>" + System.Security.SecurityElement.Escape(context.GetInputItem().GetAttr("TransId")) + "</transId>");
			xmlString.vf("</getTransactionDetailsRequest>");
			return xmlString.ToString ();
		}
		
		private string BuildTransactionListRequest(MelmeTro.RSBItem request) {
			if (FormatterHelpers.l(context.GetInputItem().GetAttr("BatchId"), "").Length == 0) {
				throw new MelmeTro.RSBException("AuthorizeDotNetOps", "BatchId must be specified to retrieve a transaction list for a batch.");
			} 
			
			// Recorded so that every transaction row pushed by FireItem carries the batch it was
			// requested for.
			extraAttributes.R("BatchId", context.GetInputItem().GetAttr("BatchId"));

			TextBuilder xmlString=new TextBuilder();
			xmlString.vf("<getTransactionListRequest xmlns=\"AnetApi/xml/v1/schema/AnetApiSchema.xsd\">");
			xmlString.vf(BuildMerchantAuthentication(request));
			xmlString.vf("<batchId>" + System.Security.SecurityElement.Escape(context.GetInputItem().GetAttr("BatchId")) + "</batchId>");
			xmlString.vf("</getTransactionListRequest>");
			return xmlString.ToString ();
		}

		/// <summary>
		/// Needs nothing beyond the credentials.
		/// </summary>
		private string BuildUnsettledTransactionListRequest(MelmeTro.RSBItem request) {
			TextBuilder xmlString=new TextBuilder();
			xmlString.vf("<getUnsettledTransactionListRequest xmlns=\"AnetApi/xml/v1/schema/AnetApiSchema.xsd\">");
			xmlString.vf(BuildMerchantAuthentication(request));
			xmlString.vf("</getUnsettledTransactionListRequest>");
			return xmlString.ToString ();
		}
		
		/// <summary>
		/// Any RSBException from parsing is replaced by one that quotes the offending value. The
		/// output follows yyyy-MM-dd'T'HH:mm:ss: a four-digit year, month and day, a literal T,
		/// then 24-hour time with seconds, with no fraction and no zone.
		/// </summary>
		private static string FormatDate(string dateString) {
			DateFormatter dt = null;
			try {
				dt = DateFormatter.y(dateString);
			} catch (MelmeTro.RSBException) {
				throw new MelmeTro.RSBException("AuthorizeDotNetOps", "Invalid Datetime format specified in WHERE clause (" + dateString + ")");
			}
 			return dt.m("yyyy-MM-dd\'T\'HH:mm:ss");
 		}
 	}
}
