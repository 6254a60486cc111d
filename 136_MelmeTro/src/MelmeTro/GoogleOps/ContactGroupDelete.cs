using App.Pairs;

namespace MelmeTro.GoogleOps {
	/// <summary>
	/// Deletes a Google contact group.
	/// </summary>
	public class ContactGroupDelete: ContactCore,RSBOperation{


        /// <summary>
        /// Method executed by the agent.
        /// </summary>
        /// <param name="rsbContext">The operation context.</param>
        public void Exec(RSBContext rsbContext){

			//check the license
			if(!ApiHelper.IsRegisteredVersion()) ApiHelper.ShowRegistryForm(rsbContext,null);
			// As with contact deletion, the shared helper gets the context as an argument and no
			// Context property is set first.
			Client=new GoogleClient(rsbContext);

			// Groups are deleted through the same helper as contacts, keyed by the editlink input.
			DeleteContact(rsbContext);
		}

		/// <summary>
		/// Gets the operation definition.
		/// </summary>
		/// <returns>The operation definition in RSB-I format</returns>
		public string Info(){
			InfoBuilder rsbInfo = new InfoBuilder();
			rsbInfo.Write("<rsb:info desc='Deletes a Google contact group.'>");
			rsbInfo.Write(Core.NS);
			rsbInfo.Write(Core.IN_AUTHTOKEN);
			rsbInfo.Write(Core.IN_EMAIL);
			rsbInfo.Write(Core.IN_PASS);
            rsbInfo.Write("<input  name=editlink              desc='The editlink of the contact/contact group.'   req='true'/>");
            rsbInfo.Write("<input  name=etag                  desc='Before deleting the item checks if the item has been changed.' />");
			rsbInfo.Write(Core.IN_CORE_COMMON);
            rsbInfo.Write("<output name=success               desc='True if the contact group is deleted.' />");
			rsbInfo.Write("</rsb:info>");
			string info = rsbInfo.ToString();
			return info;
		}
	}
}
