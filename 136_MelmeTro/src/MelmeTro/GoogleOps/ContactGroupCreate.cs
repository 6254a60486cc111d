/*
 * Creates a contact group from the request inputs. Exec requires a group name and builds a
 * ContactGroup holding that name plus any extended properties. It then authorizes and passes the
 * group's XML with REQUEST_INSERT to the contact group service URL. The response goes into a fresh
 * parser so the new entry's self and edit links can be read back as outputs.
 */
using System;

using nsoftware.IPWorks;
using MelmeTro;
using App.Pairs;

namespace MelmeTro.GoogleOps {

	/// <summary>
	/// Creates a Google contact group.
	/// </summary>
	public class ContactGroupCreate:ContactCore,RSBOperation{

        public void Exec(RSBContext rsbContext)
        {
			//check the license
			if(!ApiHelper.IsRegisteredVersion()) ApiHelper.ShowRegistryForm(rsbContext,null);
			Context=rsbContext;
			Client=new GoogleClient(rsbContext);
			
			//parse and validate the input
			string groupTitle= rsbContext.GetInput("group");
			
			// Null and empty names are both rejected before Authorize or any request is reached.
			if(groupTitle==null||groupTitle.Equals("")){
				throw new OperationException("The name of the group must be specified.");
			}

            ContactGroup contactGroup = new ContactGroup();
			contactGroup.SetGroupName(groupTitle);	
			
			int nameCount=rsbContext.GetInputCount("extendedpropertyname");
			int valueCount=rsbContext.GetInputCount("extendedpropertyvalue");
			int typyCount=rsbContext.GetInputCount("extendedpropertytype");
			
			// Names and values pair up by index, so their counts must match; two names with one
			// value throws. Types may be fewer. With three names and one type, index 0 uses the
			// parsed type and indexes 1 and 2 fall back to KeyValuePair. Types beyond the name
			// count are never read.
			if(nameCount!=valueCount){
				throw new OperationException("The extendedpropertyname count must equal to extendedpropertyvalue count.");
			}

			for(int i=0;i<nameCount;i++){
				ExtendedPropertyType type;
				if(i<typyCount){
					type=ExtendedPropertyType.Parse(rsbContext.GetInput("extendedpropertytype",i));
				}else{
					type=ExtendedPropertyType.KeyValuePair;
				}
				contactGroup.AddMember(rsbContext.GetInput("extendedpropertyname",i),rsbContext.GetInput("extendedpropertyvalue",i),type);
			}
			
			// Authorization runs only after every input check has passed, so a bad request fails
			// before it.
			string auth=Authorize(rsbContext,SERVICE);

			string result=HttpRequest(REQUEST_INSERT,contactGroup.ToXml(),auth,CONTACTGROUPSERVICEURL,"3.0");

            parser_ = new EXMLp();
            parser_.Indent = true;
            parser_.Config("CacheContent=true");
            parser_.InputData = result;

            // success is set as soon as the insert returns, before either link is read from the
            // response.
            rsbContext.SetOutput("success", "true");

			//add the output parameters
			string selflinkXpath="/entry/link[@rel=\"self\"]";
			string editlinkXpath="/entry/link[@rel=\"edit\"]";
			// One-slot holder that TryGetFieldValue fills with the href attribute; it is reused
			// for the edit link after the self link is written out.
			string[] s=new string[1];	
			TryGetFieldValue(selflinkXpath,"href",s);
			rsbContext.SetOutput("selflink",s[0]);

			TryGetFieldValue(editlinkXpath,"href",s);
			rsbContext.SetOutput("editlink",s[0]);

            PublishOutput();
		}

		public string Info(){
			InfoBuilder rsbInfo = new InfoBuilder();
			rsbInfo.Write("<rsb:info desc='Creates a Google contact group.'>");
			rsbInfo.Write(Core.NS);
			rsbInfo.Write(Core.IN_AUTHTOKEN);
			rsbInfo.Write(Core.IN_EMAIL);
			rsbInfo.Write(Core.IN_PASS);
			
			rsbInfo.Write("<input name=group                  desc='The name of the group.'  req=true/>");
            rsbInfo.Write("<input name=extendedpropertytype#  desc='The type of the extended property to associate with the group.'  values='KEYVALUEPAIR, XMLBLOB'  def='KEYVALUEPAIR' />");
            rsbInfo.Write("<input name=extendedpropertyname#  desc='The name of the extended property to associate with the group. Each group may have at most ten (10) extended properties associated.' />");
            rsbInfo.Write("<input name=extendedpropertyvalue# desc='The value of the extended property to associate with the group. Each group may have at most ten (10) extended properties associated.' />");
			
			rsbInfo.Write(Core.IN_CORE_COMMON);
			rsbInfo.Write("<output name=success               desc='True if the contact is created successfully.' />");
			rsbInfo.Write("<output name=selflink              desc='The selflink of the contact.'/>");
			rsbInfo.Write("<output name=editlink              desc='The editlink of the contact.'/>");
			rsbInfo.Write("</rsb:info>");
			string info = rsbInfo.ToString();
			return info;
		}
		
	}
}
