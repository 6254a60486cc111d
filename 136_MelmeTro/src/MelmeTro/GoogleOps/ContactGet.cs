using nsoftware.IPWorks;
using MelmeTro;
using App.Pairs;

namespace MelmeTro.GoogleOps {
	/// <summary>
	/// Gets a Google contact.
	/// </summary>
	public class ContactGet: ContactCore,RSBOperation{
		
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

            Context = rsbContext;

            Client = new GoogleClient(rsbContext);

            // Authorization comes after Context and Client are set, because the request below
            // needs the token it returns.
            auth = Authorize(rsbContext, SERVICE);

			//parse and validate the input
			string selfLink = rsbContext.GetInput("selflink");

			//prepare and send the HTTP request
			result = HttpRequest(REQUEST_GET,null,auth,selfLink,"3.0");
			
			// An empty reply body is turned into an error here so the parser is never fed empty
			// input.
			if(ApiHelper.IsNullOrEmpty(result)){
				throw new OperationException("No results are returned.");
			}

			// A fresh parser per call keeps content from any earlier request out of this result.
			parser_ = new EXMLp();
			parser_.Indent = true;
			parser_.Config("CacheContent=true");
			parser_.InputData = result;

			// False selects single-entry output rather than feed paging for a contact.
			OutputEntry(rsbContext,CONTACT,false);
			
			return;
		}
		/// <summary>
		/// Gets the operation definition.
		/// </summary>
		/// <returns>The operation definition in RSB-I format</returns>
		public string Info(){

			InfoBuilder rsbInfo = new InfoBuilder();
			rsbInfo.Write("<rsb:info desc='Gets a Google contact.'>");
			rsbInfo.Write(Core.NS);
			rsbInfo.Write(Core.IN_AUTHTOKEN);
			rsbInfo.Write(Core.IN_EMAIL);
			rsbInfo.Write(Core.IN_PASS);

			rsbInfo.Write("<input name=selflink                     desc='The self link of the contact to get.'  req=true/>");
            rsbInfo.Write("<input name=userdefinedfields            desc='Comma separated list of the user defined fields to return. Use &apos;ALL&apos; to fetch all user defined fields.'  def='ALL' />");
            rsbInfo.Write("<input name=extendedproperties           desc='Comma separated list of the extended properties to return. Use &apos;ALL&apos; to fetch all extended properties.'  def='ALL' />");
			
			rsbInfo.Write(Core.IN_CORE_COMMON);
			rsbInfo.Write(OutContact);
			rsbInfo.Write("</rsb:info>");
			string info = rsbInfo.ToString();
			return info;
		}
		
	}
}
