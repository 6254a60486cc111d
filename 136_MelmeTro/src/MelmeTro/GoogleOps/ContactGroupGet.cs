using nsoftware.IPWorks;
using MelmeTro;
using App.Pairs;

namespace MelmeTro.GoogleOps {
	/// <summary>
	/// Gets a Google contact group.
	/// </summary>
	public class ContactGroupGet: ContactCore,RSBOperation{
		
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
            // Context must be set before authorizing, and the token is kept in a field for the
            // request below.
            auth = Authorize(rsbContext, SERVICE);

			//parse and validate the input
			string selfLink=rsbContext.GetInput("selflink");

			//prepare and send the HTTP request
			result=HttpRequest(Core.REQUEST_GET,null,auth,selfLink,"3.0");

			// An empty body would leave the parser with nothing to read, so it ends the operation
			// here.
			if(ApiHelper.IsNullOrEmpty(result)){
				throw new OperationException("No results are returned.");
			}
			//ensure there is no previous parsed content
			parser_=new EXMLp();
			parser_.Indent=true;
			// Content caching stays on so the entry's element text can still be read after
			// parsing.
			parser_.Config("CacheContent=true");
			//set new content
			parser_.InputData=result;

			//add the output parameters
			OutputEntry(rsbContext,CONTACTGROUP,false);
			
			return;
		}

		/// <summary>
		/// Gets the operation definition.
		/// </summary>
		/// <returns>The operation definition in RSB-I format</returns>
		public string Info(){

			InfoBuilder rsbInfo = new InfoBuilder();
			rsbInfo.Write("<rsb:info desc='Gets a Google contact group.'>");
			rsbInfo.Write(Core.NS);
			rsbInfo.Write(Core.IN_AUTHTOKEN);
			rsbInfo.Write(Core.IN_EMAIL);
			rsbInfo.Write(Core.IN_PASS);

			rsbInfo.Write("<input name=selflink                     desc='The self link of the contact group to get.'  req=true/>");
			rsbInfo.Write("<input name=extendedproperties           desc='Comma separated list of the extended properties to return. Use &apos;ALL&apos; to fetch all extended properties.'  def='ALL'/>");

			rsbInfo.Write(Core.IN_CORE_COMMON);
			rsbInfo.Write("<output name=etag                        desc='Note, the quotation marks are part of the etag.' />");
			rsbInfo.Write("<output name=id                          desc='The id of the contact group.' />");
			rsbInfo.Write("<output name=updated                     desc='The last update time.' />");
			rsbInfo.Write("<output name=group                       desc='The title of the contact group.' />");
			rsbInfo.Write("<output name=systemgroup                 desc='Determines if this group is a system group.' />");
			rsbInfo.Write("<output name=selflink                    desc='The self link of the contact group.' />");
			rsbInfo.Write("<output name=editlink                    desc='The self link of the contact group.' />");

			rsbInfo.Write("</rsb:info>");
			string info = rsbInfo.ToString();
			return info;
		}
		
	}
}
