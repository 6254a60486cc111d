/*
 * Lists contacts from the default contact service URL, or from a domain's contact URL when a
 * domain is given. Exec authorizes and converts each optional filter input into a query parameter.
 * It combines them with the chosen base URL and issues a GET. A non-empty response goes into a
 * fresh parser and is passed to OutputEntry with the list flag set. Info describes the inputs and
 * outputs in RSB-I form, reusing the shared contact output block and adding feed paging outputs.
 */
using System;

using nsoftware.IPWorks;
using MelmeTro;
using App.Pairs;

namespace MelmeTro.GoogleOps {

	/// <summary>
	/// Lists Google contacts.
	/// </summary>
	public class ContactList: ContactCore,RSBOperation{
		
		/// <summary>
		/// Hold the authorization value and the raw response of the latest Exec call on this
		/// instance.
		/// </summary>
		string auth = "";
        string result = "";

		/// <summary>
		/// Method executed by the agent.
		/// </summary>
		/// <param name="rsbContext">The operation context.</param>
        public void Exec(RSBContext rsbContext)
        {
            //check the license
            if (!ApiHelper.IsRegisteredVersion()) ApiHelper.ShowRegistryForm(rsbContext, null);
			Client=new GoogleClient(rsbContext);
			Context = rsbContext;
			auth=Authorize(rsbContext,SERVICE);

			string serviceUrl;
			// An empty or missing domain picks the default service URL. A value such as
			// example.com is passed to GetDomainContactServiceURL to build the base URL instead.
			if(ApiHelper.IsNullOrEmpty(rsbContext.GetInput("domain"))){
				serviceUrl=CONTACTSERVICEURL;
			}else{
				serviceUrl=GetDomainContactServiceURL(rsbContext.GetInput("domain"));
			}

			QueryParameters queryString= new QueryParameters();
			
			//parse and validate the input
			string maxresults=rsbContext.GetInput("maxresults");
			if(!ApiHelper.IsNullOrEmpty(maxresults)){
				// GetAsInt turns the text into an integer that is written back as text for
				// max-results; start-index below is handled the same way.
				queryString.Set("max-results",RSBUtils.GetAsInt(maxresults).ToString());
			}

			string startindex=rsbContext.GetInput("startindex");
			if(!ApiHelper.IsNullOrEmpty(startindex)){
				queryString.Set("start-index",RSBUtils.GetAsInt(startindex).ToString());
			}

			string startModifiedDateVal=rsbContext.GetInput("startmodifieddate");
			if(!ApiHelper.IsNullOrEmpty(startModifiedDateVal)){
				// A date NormalizeDateTime cannot handle becomes an OperationException quoting the
				// raw input, so the caller sees which of the two bounds was rejected.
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

			// group and q are passed through exactly as given, with no conversion or checks.
			string group=rsbContext.GetInput("group");
			if(!ApiHelper.IsNullOrEmpty(group)){
				queryString.Set("group",group);
			}

			string showdeleted=rsbContext.GetInput("showdeleted");
			if(!ApiHelper.IsNullOrEmpty(showdeleted)){
				// bool.ToString produces True or False with a capital first letter, and that text
				// is what the query carries.
				queryString.Set("showdeleted",RSBUtils.GetAsBool(showdeleted).ToString());
			}
            string query = rsbContext.GetInput("query");
            if (!ApiHelper.IsNullOrEmpty(query)){
                queryString.Set("q", query);
            }
			serviceUrl=GetCombineUrl(serviceUrl,queryString);

			//prepare and send the HTTP request
			result=HttpRequest(Core.REQUEST_GET,null,auth,serviceUrl,"3.0");
			
			// An empty body ends the operation with an error instead of producing zero entries.
			if(ApiHelper.IsNullOrEmpty(result)){
				throw new OperationException("No results are returned.");
			}
			//ensure there is no previous parsed content
			parser_=new EXMLp();
			parser_.Indent=true;
			parser_.Config("CacheContent=true");
			//set new content
			parser_.InputData=result;

			// CONTACT with true makes OutputEntry handle a feed of contacts; ContactGet makes the
			// same call with false for a single entry.
			OutputEntry(rsbContext,CONTACT,true);
			
			return;
		}

		/// <summary>
		/// Gets the operation definition.
		/// </summary>
		/// <returns>The operation definition in RSB-I format</returns>
		public string Info(){

			InfoBuilder rsbInfo = new InfoBuilder();
			rsbInfo.Write("<rsb:info desc='Lists Google contacts.'>");
			rsbInfo.Write(Core.NS);
			rsbInfo.Write(Core.IN_AUTHTOKEN);
			rsbInfo.Write(Core.IN_EMAIL);
			rsbInfo.Write(Core.IN_PASS);
			rsbInfo.Write(Core.IN_MAXRESULTS);
			rsbInfo.Write("<input  name=startindex                  desc='The 1-based index of the first result to be retrieved.' />");
			rsbInfo.Write("<input  name=startmodifieddate           desc='The lower bound on entry update dates.(yyyy-MM-dd)' />");
			rsbInfo.Write("<input  name=endmodifieddate             desc='The upper bound on entry update dates.(yyyy-MM-dd)' />");
			rsbInfo.Write("<input  name=showdeleted                 desc='Include deleted contacts in the returned contacts feed'  values='TRUE,FALSE' def='FALSE'/>");
			rsbInfo.Write("<input  name=group                       desc='The group id constrains the results to only the contacts belonging to the group specified.' />");
            rsbInfo.Write("<input  name=query                       desc='Fulltext query on all contacts data fields.' />");
			rsbInfo.Write("<input  name=domain                      desc='If specified, determines whether or not to list domain contacts. Ex: example.com' />");
            rsbInfo.Write("<input name=userdefinedfields            desc='Comma separated list of the user defined fields to return. Use &apos;ALL&apos; to fetch all user defined fields.'  def='ALL' />");
            rsbInfo.Write("<input name=extendedproperties           desc='Comma separated list of the extended properties to return. Use &apos;ALL&apos; to fetch all extended properties.'  def='ALL' />");

			rsbInfo.Write(Core.IN_CORE_COMMON);

			rsbInfo.Write(OutContact);

			// These four outputs describe the returned feed page, matching those declared by
			// ContactGroupList.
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
