using System;
using System.Text;
using System.Security.Principal;

using CertificateValidation;


#if RSB4_9
using MelmeTro.Mscrmv2Ops;
using MelmeTro.Serialization;
#endif

namespace MelmeTro.Mscrmv2Ops
{
    /// <summary>
    /// Insert Memberlist operation.
    /// </summary>
    public class AddMemberList : Core, RSBOperation
    {  

        private bool inResult = false; 
        RSBContext rsbContext;

        public string Info()
        {
            StringBuilder StrBuilder = new StringBuilder(); 

StrBuilder.Append("<rsb:info                    desc='Add memberlist in list.'>");
StrBuilder.Append(NS);
StrBuilder.Append(InCommon);
StrBuilder.Append("<input name='listid'         desc='listid' />");
StrBuilder.Append("<input name='entityid'       desc='entityid' />");
StrBuilder.Append(CommonInfoFragments.WsLogin);
StrBuilder.Append(CommonInfoFragments.Ou);  
StrBuilder.Append(CommonInfoFragments.WsMo);
StrBuilder.Append(CommonInfoFragments.Crm2011Inputs);

StrBuilder.Append(""); 
StrBuilder.Append("</rsb:info>"); 

 return StrBuilder.ToString();
        }

  /* ---------------------------------------------------------------------------- */
        /// <summary>
        /// Handles the incoming call and adds the member to the list.
        /// </summary>
 /* ---------------------------------------------------------------------------- */
 public void Exec(RSBContext ctx)
        { 
        this.rsbContext = ctx;
        SetupCommon(ctx);
	SetupAuthentication(ctx);

        int count=ctx.GetInputCount("propertyname") ;
        string listId="";
        string entityId="";
            for (int i = 0; i < count; i++)
            {
			 if (ctx.GetInput("propertyname", i).ToLower().Equals("listid_id"))
                {
                    listId = ctx.GetInput("propertyvalue", i);
                }
                else if (ctx.GetInput("propertyname", i).ToLower().Equals("entityid_id"))
                {
                    entityId = ctx.GetInput("propertyvalue", i);
                }
                
            }

            if (String.IsNullOrEmpty(listId))
            {
                throw new ConnectorException("The listid_id is null or empty."); 
            }
            if (String.IsNullOrEmpty(entityId))
            {
                throw new ConnectorException("The entityId is null or empty.");
            }
            ExecuteMemberListRequest(ctx,"add", listId, entityId);

        
        }


/* ---------------------------------------------------------------------------- */
        protected internal override void GetElementEnd(string xpath, string elementName, string elementValue)
        {
            if (xpath.ToLower().Equals("/envelope/body/executeresponse")) { 
                inResult = true;
                rsbContext.SetOutput("success", "true"); 
                rsbContext.PushItem();
            }
            else if ((xpath.ToLower().Equals(XPATH_ENVELOPE) && !inResult)) {
                rsbContext.SetOutput("success", "false");
                rsbContext.PushItem();
            }
        }
        
    }
}
