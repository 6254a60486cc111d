/*
 * Updates a contact group by read-modify-write. Exec fetches the current entry from the given edit
 * link and reads it into a ContactGroup. It applies the group name and extended properties from
 * the input. It then sends the result with REQUEST_UPDATE to the edit link read from the fetched
 * entry. The response replaces the parser content, so the outputs show the group as returned after
 * the update.
 */
using nsoftware.IPWorks;
using MelmeTro;
using App.Pairs;

namespace MelmeTro.GoogleOps {
	/// <summary>
	/// Updates a Google contact group.
	/// </summary>
	public class ContactGroupUpdate:ContactCore,RSBOperation{

        public void Exec(RSBContext rsbContext)
        {
			//check the license
			if(!ApiHelper.IsRegisteredVersion()) ApiHelper.ShowRegistryForm(rsbContext,null);
			Client=new GoogleClient(rsbContext);
			Context = rsbContext;
			//parse and validate the input
			string auth=Authorize(rsbContext,SERVICE);
			string editlink=rsbContext.GetInput("editlink");

			// This first request only reads the current entry; nothing changes until the update
			// request further down.
			string result=HttpRequest(Core.REQUEST_GET,null,auth,editlink,"3.0");
			
			if(ApiHelper.IsNullOrEmpty(result)){
				throw new OperationException("The contact contact group is not found.");
			}

			parser_=new EXMLp();
			parser_.Indent=true;
			parser_.Config("CacheContent=true");
			parser_.InputData=result;

			// Fields not named in the input keep the values read here, which is why the entry is
			// fetched before any change is applied.
			ContactGroup element=ReadContactGroup(rsbContext,"/entry");
		
		
			//parse and validate the input
			string etag=rsbContext.GetInput("etag");

			QueryParameters header=new QueryParameters();
			// With an etag the update holds only if the stored entry still matches it. Without
			// one, If-Match: * matches any current version, so the update goes ahead regardless of
			// other changes.
			if(!ApiHelper.IsNullOrEmpty(etag)){
				header.Set("If-Match",etag);
			}else{
				header.Set("If-Match","*");
			}

			string group=rsbContext.GetInput("group");
			// Only a null input leaves the name untouched; an empty string is passed to
			// SetGroupName as is, unlike creation, which rejects it.
			if(group != null){
				element.SetGroupName(group);	
			}
			
			int nameCount=rsbContext.GetInputCount("extendedpropertyname");
			int valueCount=rsbContext.GetInputCount("extendedpropertyvalue");
			int typyCount=rsbContext.GetInputCount("extendedpropertytype");
			
			// Same pairing rule as on creation: names and values match by index and need equal
			// counts, and missing types default to KeyValuePair.
			if(nameCount!=valueCount){
				throw new OperationException("The extendedpropertyname count must equal to extendedpropertyvalue count.");
			}

			for(int i=0;i<nameCount;i++){
				string key=rsbContext.GetInput("extendedpropertyname",i);
				string value=rsbContext.GetInput("extendedpropertyvalue",i);
				ExtendedPropertyType type;
				if(i<typyCount){
					type=ExtendedPropertyType.Parse(rsbContext.GetInput("extendedpropertytype",i));
				}else{
					type=ExtendedPropertyType.KeyValuePair;
				}
				// Removing members under the key before adding makes each named property end with
				// the input's value and type, instead of sitting beside an older entry of the same
				// name.
				element.RemoveMembers(key);
				element.AddMember(key,value,type);
			}
			//prepare and send the HTTP request
			result=HttpRequest(Core.REQUEST_UPDATE,element.ToXml(),auth,element.GetEditLink(),header,"3.0");

			// The same parser is reset and given the update response, so the outputs describe the
			// updated entry and not the one fetched at the start.
			parser_.Reset();
			parser_.Indent=true;
			parser_.Config("CacheContent=true");
			parser_.InputData=result;

			//add the output parameters
			rsbContext.SetOutput("success","true");

			OutputEntry(rsbContext,CONTACTGROUP,false);

			return;
		}
		/// <summary>
		/// Gets the operation definition.
		/// </summary>
		/// <returns>The operation definition in RSB-I format</returns>
		public string Info(){
			InfoBuilder rsbInfo = new InfoBuilder();
			rsbInfo.Write("<rsb:info desc='Updates a Google contact group.'>");
			rsbInfo.Write(Core.NS);
			rsbInfo.Write(Core.IN_AUTHTOKEN);
			rsbInfo.Write(Core.IN_EMAIL);
			rsbInfo.Write(Core.IN_PASS);

			rsbInfo.Write("<input name=editlink                     desc='The editlink of the contact you want to update.' req=true />");
			rsbInfo.Write("<input name=group                        desc='The name of the contact group.' />");
			rsbInfo.Write("<input name=etag                         desc='Sets this tag to avoid overwriting other ones&apos; modifications of the contact. Use the ContactGet operation to get the ETag of the contact.' />");
            rsbInfo.Write("<input name=extendedpropertytype#        desc='The type of the extended property to associate with the group.'  values='KEYVALUEPAIR, XMLBLOB'  def='KEYVALUEPAIR' />");
            rsbInfo.Write("<input name=extendedpropertyname#        desc='The name of the extended property to associate with the group. Each group may have at most ten (10) extended properties associated.' />");
            rsbInfo.Write("<input name=extendedpropertyvalue#       desc='The value of the extended property to associate with the group. Each group may have at most ten (10) extended properties associated.' />");

			rsbInfo.Write(Core.IN_CORE_COMMON);

			rsbInfo.Write("<output name=success                     desc='True if the contact is updated successfully.' />");
			rsbInfo.Write("<output name=etag                        desc='Note, the quotation marks are part of the etag.' />");
			rsbInfo.Write("<output name=id                          desc='The id of the contact group.' />");
			rsbInfo.Write("<output name=updated                     desc='The last update time.' />");
			rsbInfo.Write("<output name=group                       desc='The title of the contact group.' />");
			rsbInfo.Write("<output name=systemgroup                 desc='Determines if this group is a system group.' />");
			rsbInfo.Write("<output name=selflink                    desc='The self link of the contact group.' />");
			rsbInfo.Write("<output name=editlink                    desc='The edit link of the contact group.' />");
			rsbInfo.Write("</rsb:info>");
			string info = rsbInfo.ToString();
			return info;
		}
		
	}
}
