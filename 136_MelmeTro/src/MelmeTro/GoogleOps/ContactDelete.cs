using App.Pairs;

namespace MelmeTro.GoogleOps {
	/// <summary>
	/// Deletes a Google contact.
	/// </summary>
	public class ContactDelete: ContactCore,RSBOperation{


        /// <summary>
        /// Method executed by the agent.
        /// </summary>
        /// <param name="rsbContext">The operation context.</param>
        public void Exec(RSBContext rsbContext){

			//check the license
			if(!ApiHelper.IsRegisteredVersion()) ApiHelper.ShowRegistryForm(rsbContext,null);
			// The client is built before the shared delete helper runs, so the helper finds it
			// already set; it receives the context directly rather than through the Context
			// property.
			Client=new GoogleClient(rsbContext);
			
			// The same helper serves group deletion, so contacts and groups are both addressed
			// only by their editlink input.
			DeleteContact(rsbContext);
		}

		/// <summary>
		/// Gets the operation definition.
		/// </summary>
		/// <returns>The operation definition in RSB-I format</returns>
		public string Info(){
			InfoBuilder rsbInfo = new InfoBuilder();
			rsbInfo.Write("<rsb:info desc='Deletes a Google contact.'>");
			rsbInfo.Write(Core.NS);
			rsbInfo.Write(Core.IN_AUTHTOKEN);
			rsbInfo.Write(Core.IN_EMAIL);
			rsbInfo.Write(Core.IN_PASS);
            rsbInfo.Write("<input  name=editlink              desc='The editlink of the contact/contact group.'   req='true'/>");
            rsbInfo.Write("<input  name=etag                  desc='Before deleting the item checks if the item has been changed.' />");
			rsbInfo.Write(Core.IN_CORE_COMMON);
            rsbInfo.Write("<output name=success               desc='True if the contact is deleted.' />");
			rsbInfo.Write("</rsb:info>");
			string info = rsbInfo.ToString();
			return info;
		}
		
	
	}
}
