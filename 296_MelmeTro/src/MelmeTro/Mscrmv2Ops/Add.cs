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
    /// The Add operation creates a new entity.
    /// </summary>
    public class Add : Core, RSBOperation
    {  

        private bool inResult = false; 
        RSBContext rsbContext;

        public string Info()
        {
            StringBuilder StrBuilder = new StringBuilder(); 

StrBuilder.Append("<rsb:info                     desc='Adds a given entity.'>");
StrBuilder.Append(NS);
StrBuilder.Append(InCommon);
StrBuilder.Append("<input name='entityset'       desc='The entity set to add to.' required='true' />"); 
StrBuilder.Append("<input name='newid'           desc='The new key id of record.' />");
StrBuilder.Append("<input name='propertyname#'   desc='The name of a property to insert.' />");
StrBuilder.Append("<input name='propertyvalue#'  desc='The value of the property to insert. Use the index# to match the name and data.' />");
StrBuilder.Append("<input name='propertytype#'   desc='The type of property you are inserting. For example, Edm.String.' />"); 
StrBuilder.Append(CommonInfoFragments.WsLogin);
StrBuilder.Append(CommonInfoFragments.Ou);
StrBuilder.Append(CommonInfoFragments.WsMo);

StrBuilder.Append(""); 
StrBuilder.Append("<output name='success'  desc='Whether or not the entity was deleted.' />");
StrBuilder.Append("<output name='id'       desc='Id of the new entity.' />");
StrBuilder.Append("</rsb:info>");

 return StrBuilder.ToString();
        }

 /* ---------------------------------------------------------------------------- */
        /// <summary>
        /// Handles the incoming call and creates the entity.
        /// </summary>
 /* ---------------------------------------------------------------------------- */
 public void Exec(RSBContext ctx)
        {
        this.rsbContext = ctx;
        SetupCommon(ctx);
		SetupAuthentication(ctx);
            ExecuteCreateEntity(ctx); 
        }
        
/* ---------------------------------------------------------------------------- */
        protected internal override void GetElementEnd(string xpath, string elementName, string elementValue)
        { 
            if (xpath.ToLower().Equals("/envelope/body/createresponse/createresult")) { 
                inResult = true;  
                rsbContext.SetOutput("success", "true");
                rsbContext.SetOutput(Attribute_AttributeId, elementValue);
                 rsbContext.PushItem();
            }
            else if ((xpath.ToLower().Equals(XPATH_ENVELOPE) &&
                !inResult)) {
                rsbContext.SetOutput("success", "false");
                 rsbContext.PushItem();
            }
        }
    }
}
