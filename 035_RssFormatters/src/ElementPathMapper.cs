/*
 * Turns column definitions into XPath mappings and starts the parse. It requires RepeatElement and
 * makes it end in "/", and makes SubRepeatElement end without one. It then gives each column a
 * path, files it on the request as a delimited, aggregate or plain element mapping, and calls
 * JsonGetOperation with the given callback.
 */
using System;
using MelmeTro;

	namespace RssFormatters {
		/*************************************************
		 *	Maps the column definitions to element paths
		 *
		 *
		 */
		internal class ElementPathMapper {
		public static void ProcessElementMappings (MelmeTro.RSBContext ctx, MelmeTro.RSBItem[] columns, MelmeTro.RSBItem request, MelmeTro.RSBCallback callback) {
	      String repeatelement = FormatterHelpers.l(ctx.GetInput("RepeatElement", 0), "");
	      
	      if (FormatterHelpers.Ve(repeatelement)) {
	   	      throw new MelmeTro.RSBException("JSONProviderOpsCore", "The repeat element must be set in order to parse data properly.  See the help on creating rsd files for more information.");

	   	  } 
	
	      // The trailing slash lets column names be appended directly, so
	      // "/getBatchStatisticsResponse/batch" becomes "/getBatchStatisticsResponse/batch/".
	      if (!repeatelement.EndsWith ("/")) {
	   	   	 repeatelement+="/";
	   	   }
	   	   
	   	  String subrepeatelement=FormatterHelpers.l(ctx.GetInput("SubRepeatElement"), "");
				  
		  if (!FormatterHelpers.Ve(subrepeatelement)) {
		     if (subrepeatelement.LastIndexOf("/") == subrepeatelement.Length - 1) {
			    subrepeatelement = StringHelper.Y(subrepeatelement, 0, subrepeatelement.Length - 1);	   	     
		   	 }
			} 
	
	   	  //iterate over columns to get the xPath attr and set the real xpath to the column
		  foreach (MelmeTro.RSBItem column in columns) {
	   	  	 String xpath=FormatterHelpers.l(column.GetAttr("other:xPath"), "");
	   	  	 String name=column.GetAttr("columnname");
	   	  	
	   	   	 // A relative other:xPath is joined to the repeat element, an absolute one (starting
	   	   	 // with "/") is kept, and an empty one falls back to the column name. For example,
	   	   	 // column batchId with no xPath maps to "/getBatchStatisticsResponse/batch/batchId".
	   	   	 if (xpath.Length > 0) {
		   	 	if (!xpath.StartsWith("/")) {
		   	 	    xpath = repeatelement + xpath;
		   	 	}
	   	   	 } else {
				xpath = repeatelement + name;
	   	   	 }
	   	   	 
	 	   	 // other:valueformat, compared lowercased, decides which path/name pair receives the
	 	   	 // column.
	 	   	 if (FormatterHelpers.l(column.GetAttr("other:valueformat"), "").ToLower().Equals("delimited")) {
		   	 	 request.SetAttr("delimitedpath#", xpath);
	   	   	 	 request.SetAttr("delimitedname#", name);
	   	   	 } else if (FormatterHelpers.l(column.GetAttr("other:valueformat"), "").ToLower().Equals("aggregate")) {
		   	 	 request.SetAttr("aggregatepath#", xpath);
	   	   	 	 request.SetAttr("aggregatename#", name);
	   	   	 } else {
	      	 	 request.SetAttr("elementmappath#", xpath);
	   	   	 	 request.SetAttr("elementmapname#", name);
	   	   	 }
	      }

	   	  request.SetAttr("repeatelement#", repeatelement);    
	   	  for (int i=1, n=request.GetAttrCount("repeatelement") - 1; i<n; i++) {
		      request.SetAttr("repeatelement#", request.GetAttr("repeatelement", i));    
	   	  }
		  request.SetAttr("subrepeatelement", subrepeatelement);	      
	      ctx.Call(new JsonGetOperation(), request, callback);
	
	   }
	}
}
