/*
 * Lists the items of a SharePoint list or document library through the nsoftware.InSP
 * ListItemsClient. Execute turns the inputs into client settings (list name, field selection,
 * view, query options, subfolder, paging token, filter, row limit, folder scope), calls
 * _listing.sI(), then loops over result sets and their rows, feeding each field through the
 * virtual MapField and, when requested, also writing it under its own column name.
 * BuildDescription, GetExtraFields and MapField are the virtual points that
 * LibraryDocumentsOperation overrides. The class is also the client's IItemsHandler; of its
 * callbacks only ProcessBytes does anything, passing file bytes to FileContentHandler with the
 * context Execute saved.
 */
using nsoftware.InSP;
using System;

namespace SharePointOperations {

	using WN = System.String; 

	using sii = nsoftware.InSP;

	/// <summary>
	/// Per-call state lives in fields (context, requestedColumns, allColumns, maxResults) that
	/// Execute sets and that the row loop and ProcessBytes read.
	/// </summary>
	internal class ListItemsOperation : IOperation, IItemsHandler {
		public void Execute(RequestContext inputs) {
			// context is saved before the client is created because ProcessBytes needs it for
			// FileContentHandler.r.
			this.context = inputs;
			
			ListItemsClient _listing = new ListItemsClient(this);
			SharePointConnectorConfig.PopulateOptionsX(inputs, _listing);
			
			if (CommonHelper.bC())
			{
				// Invoke platform http client.
				CommonHelper.Is(inputs, null);
				_listing.Fp("UsePlatformHTTPClient=true");
			}

			// Set input.
			if (CommonHelper.IQ(inputs.te("list"))) {
				// list wins when both are given; library is read only when CommonHelper.IQ is true
				// for list.
				_listing.FL(inputs.te("library"));
			} else {
				_listing.FL(inputs.te("list"));
			}

			// fields selects one of four modes: when CommonHelper.IQ holds, DefaultFields plus
			// GetExtraFields; 'all' in any case, AllFields, which also become requested columns;
			// '*', an empty field list with allColumns set; anything else, the user list with
			// spaces turned into underscores, ahead of the defaults. Example: 'Status,Priority'
			// gives
			// 'Status,Priority,Title,EncodedAbsUrl,_UIVersionString,Modified,ContentType,Editor,Author'.
			WN fields;
			if (CommonHelper.IQ(inputs.te("fields"))) {
				fields = DefaultFields + GetExtraFields();
			} else if (inputs.te("fields").ToLower().Equals("all")) {
				fields = AllFields;
				requestedColumns = SplitColumns(AllFields);
			} else if (inputs.te("fields").Equals("*")) {
				fields = "";
				allColumns = true;
			} else {
				fields = inputs.te("fields").Replace(" ", "_") + "," + DefaultFields + GetExtraFields();
				// requestedColumns is split from the input as typed, before the space replacement,
				// and IsRequestedColumn trims each entry when comparing.
				requestedColumns = SplitColumns(inputs.te("fields"));
			}
			
			if (!CommonHelper.IQ(inputs.te("viewid"))) {
				_listing.Fp("ViewId=" + inputs.te("viewid"));
			}
			
			if (!CommonHelper.IQ(inputs.te("queryoptions"))) {
				_listing.Fp("QueryOptions=" + inputs.te("queryoptions"));
			}
			if (!CommonHelper.IQ(inputs.te("subfolder"))) {
				_listing.Fp("Subfolder=" + inputs.te("subfolder"));
			}
			if (!CommonHelper.IQ(inputs.te("expandrecurrence"))) {
				_listing.Fp("ExpandRecurrence=" + inputs.te("expandrecurrence"));
			}
			// A paging token carries a page counter after a newline: the part before it goes to
			// _listing.Fd, and if a second part exists pageNumber becomes CommonHelper.bZ of it
			// plus one; otherwise counting starts at 1. The NextPage value written below uses the
			// same token, newline, number layout, so it can be passed straight back as nextpage.
			int pageNumber = 1;
			if (!CommonHelper.IQ(inputs.te("nextpage"))) {
				WN[] np = CommonHelper.ba(inputs.te("nextpage"), "\n");
				_listing.Fd(np[0]);
				if (np.Length == 2) {
					pageNumber = CommonHelper.bZ(np[1]) + 1;
				}
			}
			if (!CommonHelper.IQ(inputs.te("filter"))) { 
				_listing.FX(inputs.te("filter"));
			}
			// Reset on every call so an earlier call's limit does not carry over; -1 means no
			// RowLimit option is set.
			maxResults = -1;
			if (!CommonHelper.IQ(inputs.te("maxresults"))) {
				 maxResults = CommonHelper.bZ(inputs.te("maxresults"));
			}
			if (maxResults != -1) {	
				_listing.Fp("RowLimit=" + maxResults);
			}
			// The HttpCookies value is captured before IncludedFields is set and set again
			// afterwards when CommonHelper.IQ is false for it.
			WN cookies = _listing.Fp("HttpCookies");

			// Set output.
			_listing.Fp("IncludedFields=" + fields);
			if (!CommonHelper.IQ(cookies)) {
				_listing.Fp("HttpCookies=" + cookies);
			}
			if (!CommonHelper.IQ(inputs.te("folderoption"))) {
				// Lower-casing makes the match ignore case; filesandfolders and any unrecognised
				// value leave Scope unset.
				WN fo = inputs.te("folderoption").ToLower();
				if (fo.Equals("filesonly")) {
					_listing.Fp("Scope=FilesOnly");
				} else if (fo.Equals("filesandfolders")) {
					// Do nothing.
				} else if (fo.Equals("recursive")) {
					_listing.Fp("Scope=Recursive");
				} else if (fo.Equals("recursiveall")) {
					_listing.Fp("Scope=RecursiveAll");
				}
			}
			// Only InSPException is logged together with the exchange and wrapped in
			// ActionException; other exception types leave Execute as they are, and a call that
			// succeeds is logged through LogExchange.
			try {
				_listing.sI();
			}
			catch (sii.InSPException e) {
				SharePointConnectorConfig.LogExchangeAndErrorX(inputs, _listing, e);
				throw new ActionException(e);
			}

			SharePointConnectorConfig.LogExchange(inputs, _listing);

			// Iterate resultsets.
			for (int curRs = 0; curRs < _listing.LZ(); curRs++) {
				// Iterate rows
				for (int curRow = 0; curRow < _listing.FQ(curRs); curRow++) {
					// Each row is read by calling _listing.Qm(curRs, curRow) first and then Fy and
					// Fo with curRs only, so this call order has to be kept.
					_listing.Qm(curRs, curRow);
					WN pn = _listing.Fy(curRs);
					// The ows_ marker is removed wherever it occurs in the name, e.g. 'ows_Title'
					// becomes 'Title', before MapField and IsRequestedColumn see it.
					pn = pn.Replace("ows_", "");
					WN pv = _listing.Fo(curRs);
					// MapField runs for every field whatever the selection; the raw column is
					// written as well, under CommonHelper.IL(pn), only when it was requested or
					// allColumns is set.
					this.MapField(inputs, pn, pv);
					//Select all the fields to output.
					if (this.IsRequestedColumn(pn) || allColumns) {
						inputs.tm(CommonHelper.IL(pn), pv);
					}
				}
				// NextPage is written per result set and pageNumber advances each time, so a later
				// result set in the same call carries the next number.
				if (!CommonHelper.IQ(_listing.Lv())) {
					inputs.tm("NextPage", _listing.Lv() + "\n" + pageNumber++);
				}
				inputs.bQ();
			}
		}

		public WN GetDescription() {
			return BuildDescription();
		}

		protected internal virtual WN BuildDescription() {
			return "<rsb:info desc='Lists all the items in a list on a SharePoint site.'>" +
				ResourceStrings.bG(SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.AllInputsDescription + SharePointConnectorConfig.ListInputDescription + ResourceStrings.W + ResourceStrings.m +
				"<input name=fields    \t\tdesc='Comma separated list of item fields that should be included in the results. Use \"*\" to list all available fields.'/>" +
				"<input name=filter        desc='The filter used to search the items. Use CAML query string.'/>" +
				"<input name=queryoptions  desc='The full QueryOptions element to submit to SharePoint.'/>" + 
				"<input name=subfolder     desc='The subfolder url of the specified list. This must contain the path to the folder which will include the List value. For instance \"List1/SubFolder1\". Set to \"*\" to get all.'/>" +
				"<input name=maxresults    desc='The maximum number of results for the service to return per request. Default -1 means get all.' default='-1' />" +
				"<input name=expandrecurrence    desc='Wheter or not to expand recurrence on calendar events. Enter either true or false.' default='False' />" + 
				"<input name=nextpage      desc='The next page token of this page.' />" +
				"<input name=folderoption  desc='How to handle folders. Use either FilesOnly, FilesAndFolders, Recursive, or RecursiveAll.' default='RecursiveAll' />" +
				"<input name=viewid        desc='An optional view id to specify when retrieving data.' />" +
				"<output name=title        desc='The title of the item.'/>" +
				"<output name=id           desc='The ID of the item.' />" +
				"<output name=modifiedby   desc='The person who modified the item.'/>" +
				"<output name=createdby    desc='The person who created the item.'/>" +
				"<output name=created      desc='The date when the item was created.'/>" +
				"<output name=modified     desc='The date when the item was modified.'/>" +
				"<output name=version      desc='The version of the item.'/>" +
				"<output name=contenttype  desc='The content type of the item.'/>" +
				"<output name=moderationstatus  desc='The moderation status of the item.'/>" +
				"<output name=nextpage      desc='The next page token of current result page.' />" +
				"</rsb:info>";
		}


		protected internal virtual WN GetExtraFields() {
			WN s = "";
			return s;
		}


		/// <summary>
		/// Convert name of field and its value.
		/// </summary>
		protected internal virtual void MapField(RequestContext inputs, WN n, WN v) {
			// Lowercasing makes these comparisons case-insensitive, but it changes only this
			// method's copy: an override that calls base still holds the original n.
			n = n.ToLower();
			if (n.Equals("id")) {
				inputs.tm("id", v);
			} else if (n.Equals("title")) {
				inputs.tm("title", v);
			} else if (n.Equals("editor")) {
				// Editor and Author go through ExtractLookupValue, so '7;#Reviewers' is written as
				// 'Reviewers'.
				inputs.tm("modifiedby", ExtractLookupValue(v));
			} else if (n.Equals("author")) {
				inputs.tm("createdby", ExtractLookupValue(v));
			} else if (n.Equals("created")) {
				inputs.tm("created", v);
			} else if (n.Equals("modified")) {
				inputs.tm("modified", v);
			} else if (n.Equals("_uiversionstring")) {
				inputs.tm("version", v);
			} else if (n.Equals("contenttype")) {
				inputs.tm("contenttype", v);
			}else if (n.Equals("encodedabsurl")) {
				// Written as absurl, a name not declared among the outputs in BuildDescription.
				inputs.tm("absurl", v);
			} else if (n.Equals("_moderationstatus")) {
				// Codes 0, 1 and 2 become Approved, Rejected and Pending; any other code writes no
				// moderationstatus.
				if(v.Equals("0")){
					inputs.tm("moderationstatus","Approved");
				}else if(v.Equals("1")){
					inputs.tm("moderationstatus","Rejected");
				}else if(v.Equals("2")){
					inputs.tm("moderationstatus","Pending");
				}
			}
		}

		/// <summary>
		/// The warning, row, field and message callbacks are empty; all field output comes from the
		/// loops in Execute.
		/// </summary>
		public void OnWarning(WN lk) {
		}

		public void OnRowBegin(int ri, WN ln) {
		}

		public void OnFieldValue(int ri, WN fn, WN fk, WN fv) {
		}

		/// <summary>
		/// doDefault is a one-element array used as an in/out flag: FileContentHandler.r receives
		/// its current value and its result replaces it. Any exception is swallowed, leaving
		/// doDefault[0] as it was.
		/// </summary>
		public void ProcessBytes(System.Byte[] fv, WN fn, WN fk, WN fi, bool[] doDefault) {
			try {
				doDefault[0] = FileContentHandler.r(context, fv, doDefault[0]);
			} catch (System.Exception) {
			}
		}

		public void OnMessage(WN columnName) {
		}		
	
		
		/// <summary>
		/// Compares exactly and case-sensitively against each trimmed entry; a null
		/// requestedColumns gives false.
		/// </summary>
		private bool IsRequestedColumn(WN columnName) {
			if (requestedColumns != null) {
				for (int z = 0; z < requestedColumns.Length; z++)
				{
					if (columnName.Equals(requestedColumns[z].Trim()))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Splits on commas only; spaces around entries remain and are trimmed at comparison time.
		/// </summary>
		private WN[] SplitColumns(WN columnList) {
			return columnList.Split(',');
		}
		
		/// <summary>
		/// Returns the text after the first ';#', e.g. '12;#Report.docx' gives 'Report.docx';
		/// values without ';#' come back unchanged, as do values for which CommonHelper.IQ is true.
		/// </summary>
		internal static WN ExtractLookupValue(WN v) {
			if (CommonHelper.IQ(v)) return v;
			int e = v.IndexOf(";#");
			if (e >= 0) v = v.Substring(e + 2);
			return v;
		}

		/// <summary>
		/// Sent as IncludedFields and also used as the requested column list when fields is 'all'.
		/// </summary>
		private static WN AllFields = "ID,_CheckinComment,_CopySource,_EditMenuTableEnd,_EditMenuTableStart,_HasCopyDestinations,_IsCurrentVersion,_Level,_ModerationComments,_ModerationStatus,_SharedFileIndex,_SourceUrl,_UIVersion,_UIVersionString,AssignedTo,Attachments,Author,BaseName,Body,BodyAndMore,BodyWasExpanded,CheckedOutTitle,CheckedOutUserId,CheckoutUser,Combine,Comments,ContentType,ContentTypeId,CorrectBodyToShow,Created,Created_x0020_By,Created_x0020_Date,Description,DiscussionLastUpdated,DiscussionTitle,DiscussionTitleLookup,DocIcon,DueDate,Duration,Edit,Editor,EmailReferences,EmailSender,EncodedAbsUrl,EndDate,EventCanceled,EventDate,EventType,Expires,fAllDayEvent,File_x0020_Size,File_x0020_Type,FileDirRef,FileLeafRef,FilenameMenuNoLink,FilenameNoLink,FileRef,FileSizeDisplay,fRecurrence,FSObjType,FullBody,GUID,HTML_x0020_File_x0020_Type,ID,Indentation,IndentLevel,InstanceID,IsCheckedoutToLocal,IsRootPost,ItemChildCount,Last_x0020_Modified,LessLink,LimitedBody,LinkCheckedOutTitle,LinkDiscussionTitle,LinkDiscussionTitleNoMenu,LinkFilename,LinkFilenameNoMenu,LinkTitle,LinkTitleNoMenu,Location,MasterPageDescription,MasterPageIcon,MasterSeriesItemID,MessageBody,MessageId,MetaInfo,Modified,Modified_x0020_By,MoreLink,Order,owshiddenversion,ParentFolderId,ParentLeafName,ParentVersionString,PercentComplete,PermMask,PersonImage,PersonViewMinimal,Priority,ProgId,QuotedTextWasExpanded,RecurrenceData,RecurrenceID,RelevantMessages,RepairDocument,ReplyNoGif,ScopeId,SelectFilename,SelectTitle,ServerUrl,ShortestThreadIndex,ShortestThreadIndexId,ShortestThreadIndexIdLookup,StartDate,Status,StatusBar,TaskGroup,TemplateUrl,ThreadIndex,Threading,ThreadingControls,ThreadTopic,TimeZone,Title,ToggleQuotedText,TrimmedBody,UID,UniqueId,URL,URLNoMenu,URLwMenu,VirusStatus,WorkflowInstanceID,WorkflowVersion,Workspace,WorkspaceLink,xd_ProgID,xd_Signature,XMLTZone,Notes";

		// Columns always included (in addition to the columns the user specified).
		// -- "Editor" = Modified By
		// -- "Author" = Created By
		private static WN DefaultFields = "Title,EncodedAbsUrl,_UIVersionString,Modified,ContentType,Editor,Author";

		/// <summary>
		/// Set by Execute and read only by ProcessBytes.
		/// </summary>
		private RequestContext context;
		/// <summary>
		/// Columns specified by the user, these will be included in the final result.
		/// </summary>
		private WN[] requestedColumns = null;
		/// <summary>
		/// Meaning to get all columns, all columns will be included in final results.
		/// </summary>
		private bool allColumns = false;
		/// <summary>
		/// -1 means no RowLimit is sent; Execute sets this again on every call.
		/// </summary>
		private int maxResults = -1;
	}
}
