/*
 * Lists contact groups. Exec authorizes and turns each optional filter input into a query
 * parameter. It appends them to the contact group service URL and issues a GET. A non-empty
 * response goes into a fresh parser and is passed to OutputEntry with the list flag set, so feed
 * paging outputs come along with the entries. Info publishes the matching inputs and outputs in
 * RSB-I form.
 */
using System;
using nsoftware.IPWorks;
using MelmeTro;
using App.Pairs;

namespace MelmeTro.GoogleOps {
	/// <summary>
	/// Lists Google contact groups.
	/// </summary>
	public class ContactGroupList: ContactCore,RSBOperation{
		
		/// <summary>
		/// Per-instance holders for the authorization value and the raw response of the latest Exec
		/// call.
		/// </summary>
		string auth="";
		string result="";

		/// <summary>
		/// Method executed by the agent.
		/// </summary>
		/// <param name="rsbContext">The operation context.</param>
        public void Exec(RSBContext rsbContext)
        {
            //check the license
            if (!ApiHelper.IsRegisteredVersion()) ApiHelper.ShowRegistryForm(rsbContext, null);
            Client = new GoogleClient(rsbContext);
            Context = rsbContext;
            auth = Authorize(rsbContext, SERVICE);

			// Starts as the bare service URL; GetCombineUrl later returns it joined with whatever
			// parameters were set.
			string serviceUrl=CONTACTGROUPSERVICEURL;

			// Each filter below is added only when its input is non-empty, so an unset input
			// leaves its parameter out of the request instead of sending a blank value.
			QueryParameters queryString= new QueryParameters();
			
			//parse and validate the input
			string maxresults=rsbContext.GetInput("maxresults");
			if(!ApiHelper.IsNullOrEmpty(maxresults)){
				// The value goes through GetAsInt and back to text, so the query carries the
				// integer form rather than the raw input string.
				queryString.Set("max-results",RSBUtils.GetAsInt(maxresults).ToString());
			}

			string startindex=rsbContext.GetInput("startindex");
			if(!ApiHelper.IsNullOrEmpty(startindex)){
				queryString.Set("start-index",RSBUtils.GetAsInt(startindex).ToString());
			}

			string startModifiedDateVal=rsbContext.GetInput("startmodifieddate");
			if(!ApiHelper.IsNullOrEmpty(startModifiedDateVal)){
				// Any exception from NormalizeDateTime is replaced by an OperationException
				// quoting the raw input, for example Unable to parse the date [2010-13-45].
				try{
					queryString.Set("updated-min",NormalizeDateTime(startModifiedDateVal));
				}catch(Exception ex){
					throw new OperationException("Unable to parse the date [" + startModifiedDateVal + "].");
				}
			}

			string endmodifieddate=rsbContext.GetInput("endmodifieddate");
			if(!ApiHelper.IsNullOrEmpty(endmodifieddate)){
				try{
					queryString.Set("updated-max",NormalizeDateTime(endmodifieddate));
				}catch(Exception ex){
					throw new OperationException("Unable to parse the date [" + endmodifieddate + "].");
				}
			}

			string showdeleted=rsbContext.GetInput("showdeleted");
			if(!ApiHelper.IsNullOrEmpty(showdeleted)){
				// bool.ToString yields True or False with a leading capital, and that is the text
				// sent for showdeleted.
				queryString.Set("showdeleted",RSBUtils.GetAsBool(showdeleted).ToString());
			}

			serviceUrl=GetCombineUrl(serviceUrl,queryString);

			//prepare and send the HTTP request
			result=HttpRequest(REQUEST_GET,null,auth,serviceUrl,"3.0");
			
			// An empty body is treated as an error rather than as an empty list.
			if(ApiHelper.IsNullOrEmpty(result)){
				throw new OperationException("No results are returned.");
			}
			//ensure there is no previous parsed content
			parser_=new EXMLp();
			parser_.Indent=true;
			parser_.Config("CacheContent=true");
			//set new content
			parser_.InputData=result;

			// true selects feed output; the single-entry operations pass false with the same
			// CONTACTGROUP kind.
			OutputEntry(rsbContext,CONTACTGROUP,true);
			
			return;
		}

		/// <summary>
		/// Gets the operation definition.
		/// </summary>
		/// <returns>The operation definition in RSB-I format</returns>
		public string Info(){

			InfoBuilder rsbInfo = new InfoBuilder();
			rsbInfo.Write("<rsb:info desc='Lists Google contact groups.'>");
			rsbInfo.Write(Core.NS);
			rsbInfo.Write(Core.IN_AUTHTOKEN);
			rsbInfo.Write(Core.IN_EMAIL);
			rsbInfo.Write(Core.IN_PASS);
			rsbInfo.Write(Core.IN_MAXRESULTS);
			rsbInfo.Write("<input  name=startindex                  desc='The 1-based index of the first result to be retrieved.' />");
			rsbInfo.Write("<input  name=extendedproperties          desc='Comma separated list of the extended properties to return. Use &apos;ALL&apos; to fetch all extended properties.'  def='ALL'/>");
			rsbInfo.Write("<input  name=startmodifieddate           desc='The lower bound on entry update dates.(yyyy-MM-dd)' />");
			rsbInfo.Write("<input  name=endmodifieddate             desc='The upper bound on entry update dates.(yyyy-MM-dd)' />");
			rsbInfo.Write("<input  name=showdeleted                 desc='Include deleted contact groups in the returned contacts feed'  values='TRUE,FALSE' def='FALSE'/>");

			rsbInfo.Write(Core.IN_CORE_COMMON);
			rsbInfo.Write("<output name=etag                        desc='Note, the quotation marks are part of the etag.' />");
			rsbInfo.Write("<output name=id                          desc='The id of the contact group.' />");
			rsbInfo.Write("<output name=updated                     desc='The last update time.' />");
			rsbInfo.Write("<output name=group                       desc='The title of the contact group.' />");
			rsbInfo.Write("<output name=systemgroup                 desc='Determines if this group is a system group.' />");
			rsbInfo.Write("<output name=selflink                    desc='The self link of the contact.' />");

			// These four outputs describe the returned feed page, as in ContactList.
			rsbInfo.Write("<output name=totalresults                desc='The total results returned by the query.' />");
			rsbInfo.Write("<output name=startindex                  desc='The index of the first result.' />");
			rsbInfo.Write("<output name=itemsperpage                desc='The items in one page.' />");
			rsbInfo.Write("<output name=nextindex                   desc='The next index to retrieve next page.' />");

			rsbInfo.Write("</rsb:info>");
			string info = rsbInfo.ToString();
			return info;
		}
		
	}
}
