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
    /// The Assign operation assigns an entity to a user or team.
    /// </summary>
    public class Assign : Core, RSBOperation
    {

        private bool inResult = false; 
        RSBContext rsbContext;

        public string Info()
        {
            StringBuilder StrBuilder = new StringBuilder(); 

StrBuilder.Append("<rsb:info                     desc='Adds a given entity.'>");
StrBuilder.Append(NS);
StrBuilder.Append(InCommon);
StrBuilder.Append("<input name='entityset'       desc='Which entity type be assigned' required='true' />"); 
StrBuilder.Append("<input name='Id'              desc='Guid of the item that is being assigned.' required='true' />");
StrBuilder.Append("<input name='assigneeId'      desc='Guid of the assignee.' required='true' />");
StrBuilder.Append("<input name='assigneetype'    desc='Type of assignee.  Accepted types are: [user, Team]'  value='User, Team' required='true'/>");
StrBuilder.Append(CommonInfoFragments.WsLogin); 
StrBuilder.Append(CommonInfoFragments.Ou); 
StrBuilder.Append(CommonInfoFragments.WsMo); 

StrBuilder.Append(""); 
StrBuilder.Append("<output name='success'  desc='Whether or not the entity was deleted.' />"); 
StrBuilder.Append("</rsb:info>");

 return StrBuilder.ToString();
        }

 /* ---------------------------------------------------------------------------- */
        /// <summary>
        /// Handles the incoming call and assigns the entity.
        /// </summary>
 /* ---------------------------------------------------------------------------- */
 public void Exec(RSBContext ctx)
        {
        this.rsbContext = ctx;
        SetupCommon(ctx);
		SetupAuthentication(ctx);
            ExecuteAssign(ctx); 
        }
        

/* ---------------------------------------------------------------------------- */
        protected internal override void GetElementEnd(string xpath, string elementName, string elementValue)
        {
			if (useCRMV4) { 
				getElementEndCRMV4(xpath, elementName, elementValue);
            }
            else { 
				getElementEndCRM(xpath, elementName, elementValue);
            }
           
        }
        private void getElementEndCRM(string xpath, string elementName, string elementValue)
        { 
            if (xpath.ToLower().Equals("/envelope/body/executeresponse/executeresult")) {
                inResult = true;
                 rsbContext.SetOutput("success", "true");
                 rsbContext.PushItem();
            }
            else if ((xpath.ToLower().Equals(XPATH_ENVELOPE) &&
                !inResult)) {
                    rsbContext.SetOutput("success", "false");
                     rsbContext.PushItem();
                
            }
        }
         private void getElementEndCRMV4(string xpath, string elementName, string elementValue)
        { 
            if (xpath.ToLower().Equals("/envelope/body/executeresponse/response")) { 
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
