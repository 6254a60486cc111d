/*
 * Removes one entity from a campaign. Exec scans the paired propertyname/propertyvalue inputs for
 * the campaign and entity ids, throws if either is missing, and passes both to
 * ExecuteItemCampaignRequest with the "remove" action. The response is then parsed through
 * GetElementEnd callbacks, which push a single success row. The getResult flag links the
 * executeresponse callback to the later envelope-close callback, so a "false" row is pushed only
 * when no executeresponse was seen.
 */
using System;
using System.Text;
using CertificateValidation;

namespace MelmeTro.Mscrmv2Ops {
  public class RemoveCampaignItem:Core, RSBOperation {
    /// <summary>
    /// Context saved in Exec so the parser callbacks, which get no context argument, can set
    /// outputs and push rows on it.
    /// </summary>
    private RSBContext t;

    /// <summary>
    /// Builds the operation description from literal fragments plus the shared NS, InCommon and
    /// CommonInfoFragments pieces. It reads no instance state, so it can be called without Exec.
    /// </summary>
    public String Info() {
      StringBuilder sb = new StringBuilder();
      sb.Append(@"<rsb:info                    desc='Remove campaignitem in list.'>");
      sb.Append(NS);
      sb.Append(InCommon);
      sb.Append(@"<input name='campaignid'         desc='campaignid' />");
      sb.Append(@"<input name='entityid'       desc='entityid' />");
      sb.Append(CommonInfoFragments.Attribute_Return_Url);
      sb.Append(CommonInfoFragments.Attribute_Format);
      sb.Append(CommonInfoFragments.Attribute_Verbose);
      sb.Append(CommonInfoFragments.Attribute_Trace_Enable);
      sb.Append(@"");
      sb.Append(@"</rsb:info>");
      return sb.ToString();
    }

    public void Exec(RSBContext ctx) {
      this.t = ctx;
      this.SetupCommon(ctx);
      this.SetupAuthentication(ctx);

      // get input
      Int32 getInputCounts = ctx.GetInputCount("propertyname");
      String campaignId = "";
      String entityId = "";
      // Names are compared lowercased, and the value is read at the same index of propertyvalue,
      // so both lists must line up. The recognised names are campaignid_id and entityid. If a name
      // repeats, the last one wins.
      for (int i = 0; i < getInputCounts; ++i) {
        if (ctx.GetInput("propertyname", i).ToLower().Equals("campaignid_id")) {
          campaignId = ctx.GetInput("propertyvalue", i);
        }
        else if (ctx.GetInput("propertyname", i).ToLower().Equals("entityid")) {
          entityId = ctx.GetInput("propertyvalue", i);
        }
      }
      // verify value
      if (StringHelper.StringIsNullOrEmpty(campaignId)) {
        // Both checks run before ExecuteItemCampaignRequest, so a missing id throws before any
        // request is built.
        throw new ConnectorException(@"The campaignid_id is null or empty.");
      }
      if (StringHelper.StringIsNullOrEmpty(entityId)) {
        throw new ConnectorException(@"The entityId_id is null or empty.");
      }

      // send message
      this.ExecuteItemCampaignRequest(ctx, "remove", campaignId, entityId, "");
    }
    /// <summary>
    /// Success is reported only when an executeresponse element closes. If the envelope closes
    /// without one, a "false" row is pushed.
    /// </summary>
    protected internal override void GetElementEnd(
      String xpath, String elementName, String elementValue) {
      // The xpath is lowercased before comparing. The envelope branch relies on getResult, because
      // the envelope element closes after any executeresponse inside it has closed.
      if (xpath.ToLower().Equals("/envelope/body/executeresponse")) {
        this.getResult = true;
        this.t.SetOutput("success", "true");
        this.t.PushItem();
      }
      else if (
        xpath.ToLower().Equals(XPATH_ENVELOPE) &&
        !this.getResult
      ) {
        this.t.SetOutput("success", "false");
        this.t.PushItem();
      }
    }
    /// <summary>
    /// Determines if the execute service method call was successful.
    /// </summary>
    private Boolean getResult= false;
  }
}
