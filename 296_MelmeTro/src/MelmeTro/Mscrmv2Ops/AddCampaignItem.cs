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
    /// Adds an item to a campaign.
    /// </summary>
    public class AddCampaignItem : Core, RSBOperation
    {
        private bool inResult = false;
        RSBContext rsbContext;

        public string Info()
        {
            StringBuilder StrBuilder = new StringBuilder();

StrBuilder.Append("<rsb:info                    desc='Add campaignitem in list.'>");
StrBuilder.Append(NS);
StrBuilder.Append(InCommon);

StrBuilder.Append("<input name='campaignid'         desc='campaignid' />");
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
        /// Handles the incoming call and adds the item to the campaign.
        /// </summary>
 /* ---------------------------------------------------------------------------- */
 public void Exec(RSBContext ctx)
        {
        this.rsbContext = ctx;
        SetupCommon(ctx);
	SetupAuthentication(ctx);

        int count=ctx.GetInputCount("propertyname") ;
        string CampaignId="";
		string EntityId="";
		string EntityTypeId="";
            for (int i = 0; i < count; i++)
            {
			 if (ctx.GetInput("propertyname", i).ToLower().Equals("campaignid_id"))
                {
                    CampaignId = ctx.GetInput("propertyvalue", i);
                }
                else if (ctx.GetInput("propertyname", i).ToLower().Equals("entityid"))
                {
                    EntityId = ctx.GetInput("propertyvalue", i);
                }
                else if (ctx.GetInput("propertyname", i).ToLower().Equals("entitytype"))
                {
                    EntityTypeId = ctx.GetInput("propertyvalue", i);
                }
                
            }

        if (String.IsNullOrEmpty(CampaignId))
            {
                throw new ConnectorException("The campaignid_id is null or empty."); 
            }
            if (String.IsNullOrEmpty(EntityId))
            {
                throw new ConnectorException("The entityid is null or empty.");
            }
            ExecuteItemCampaignRequest(ctx,"add", CampaignId, EntityId, EntityTypeId);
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
