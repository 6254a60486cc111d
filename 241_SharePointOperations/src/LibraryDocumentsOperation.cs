/*
 * Lists the documents and folders of a SharePoint library by running the ListItemsOperation flow
 * unchanged and overriding three of its virtual hooks. BuildDescription declares the document
 * outputs, GetExtraFields adds the file size, file type, checkout user and check-in comment
 * columns to the fields requested, and MapField turns those columns, plus FileLeafRef, into
 * document outputs after the base mapping has run.
 */
using System;

namespace SharePointOperations {

	using WN = System.String; 

	internal class LibraryDocumentsOperation : ListItemsOperation, IOperation {
		protected internal override WN BuildDescription() {
			return "<rsb:info desc='Lists all the documents and folders in a library on a SharePoint site.'>" +
				ResourceStrings.bG(SharePointConnectorConfig.ConnectorPrefix) + SharePointConnectorConfig.AllInputsDescription + SharePointConnectorConfig.LibraryInputDescription + ResourceStrings.W + ResourceStrings.m +
				"<input name=fields    \t\t  desc='Comma separated list of item fields that should be included in the results. Use \"*\" to list all available fields.'/>" +
				"<input name=subfolder       desc='The subfolder url of the document library. This must contain the path to the folder which will include the List value. For instance \"List1/SubFolder1\". Default \"*\" means get all.' default='*'/>" +
				"<input name=maxresults      desc='The maximum number of results for the service to return per request. Default -1 means get all.' default='-1' />" +
				"<output name=title          desc='The title of the item.'/>" +
				"<output name=id             desc='The ID of the item.' />" +
				"<output name=modifiedby     desc='The person who modified the document.'/>" +
				"<output name=createdby      desc='The person who created the document.'/>" +
				"<output name=created        desc='The date when the document was created.'/>" +
				"<output name=modified       desc='The date when the document was modified.'/>" +
				"<output name=version        desc='The version of the document.'/>" +
				"<output name=contenttype    desc='The content type of the document.'/>" +
				"<output name=filename       desc='The name of the document.' />" +
				"<output name=filesize       desc='The file size of the document.' />" +
				"<output name=filetype       desc='The file type (extension) of the document.' />" + 
				"<output name=checkincomment desc='The comments, if any, added to the dcoument when it was checked in.' />" +
				"<output name=checkedoutto   desc='The person, if any, the document has been checked out by.' />" +
				"</rsb:info>";
		}
		/// <summary>
		/// The leading comma lets Execute append this directly after DefaultFields, e.g.
		/// '...,Editor,Author' followed by ',File_x0020_Size,...' forms one comma-separated list.
		/// </summary>
		protected internal override WN GetExtraFields() {
			WN s = ",File_x0020_Size,File_x0020_Type,CheckoutUser,_CheckinComment";
			return s;
		}

		/// <summary>
		/// The base mapping runs first, so id, title, dates and the rest are still produced. n
		/// reaches this override in its original case because the base lowercases only its own
		/// copy, so these comparisons are case-sensitive; Execute has already removed the ows_
		/// marker.
		/// </summary>
		protected internal override void MapField(RequestContext inputs, WN n, WN v) {
			base.MapField(inputs, n, v);
			if (n.Equals("FileLeafRef")) {
				inputs.tm("filename", ExtractLookupValue(v));
			} else if (n.Equals("File_x0020_Size")) {
				inputs.tm("filesize", ExtractLookupValue(v));
			} else if (n.Equals("File_x0020_Type")) {
				// File type is written as received, while the other document columns go through
				// ExtractLookupValue, which drops everything up to the first ';#'.
				inputs.tm("filetype", v);
			} else if (n.Equals("_CheckinComment")) {
				inputs.tm("checkincomment", ExtractLookupValue(v));
			} else if (n.Equals("CheckoutUser")) {
				inputs.tm("checkedoutto", ExtractLookupValue(v));
			} 
		}
	}
}
