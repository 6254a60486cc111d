/*
 * Removes one entity from a list. Exec picks the list and entity ids out of the paired
 * propertyname/propertyvalue inputs, throws if either is empty, and sends them through
 * ExecuteMemberListRequest with the "remove" action. Parsing the response drives GetElementEnd,
 * which pushes one success row. The getResult flag decides whether the envelope close still has to
 * push a "false" row.
 */
using System;
using System.Text;
using CertificateValidation;

namespace MelmeTro.Mscrmv2Ops {
  public class RemoveMemberList : Core, RSBOperation {
    /// <summary>
    /// Context kept from Exec for use by the parser callbacks, which receive no context of their
    /// own.
    /// </summary>
    private RSBContext t;

    /// <summary>
    /// Returns the operation description from fixed fragments and the shared NS, InCommon and
    /// CommonInfoFragments text. It uses no instance state.
    /// </summary>
    public String Info() {
      StringBuilder sb = new StringBuilder();
      sb.Append(@"<rsb:info                    desc='Remove memberlist in list.'>");
      sb.Append(NS);
      sb.Append(InCommon);
      sb.Append(@"<input name='listid'         desc='listid' />");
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
      String listId = "";
      String entityId = "";
      // Matching is case-insensitive on propertyname, with the value taken from propertyvalue at
      // the same index. The keys are listid_id and entityid_id, and a repeated key keeps its last
      // value.
      for (int i = 0; i < getInputCounts; ++i) {
        if (ctx.GetInput("propertyname", i).ToLower().Equals("listid_id")) {
          listId = ctx.GetInput("propertyvalue", i);
        } else if(ctx.GetInput("propertyname", i).ToLower().Equals("entityid_id")){
          entityId = ctx.GetInput("propertyvalue", i);
        }
      }
      // verify value
      if (StringHelper.StringIsNullOrEmpty(listId)) {
        // Validation happens before ExecuteMemberListRequest, so an empty id never reaches a
        // request.
        throw new ConnectorException(@"The listid_id is null or empty.");
      }
      if (StringHelper.StringIsNullOrEmpty(entityId)) {
        throw new ConnectorException(@"The entityId is null or empty.");
      }

      // send message
      this.ExecuteMemberListRequest(ctx, "remove", listId, entityId);
    }
    /// <summary>
    /// "true" is pushed as a row on executeresponse. When the envelope closes without one, "false"
    /// is pushed as a row.
    /// </summary>
    protected internal override void GetElementEnd(
      String xpath, String elementName, String elementValue) {
      // Compared in lowercase. The envelope closes after executeresponse, so getResult is already
      // set by the time the envelope branch is tested.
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
    private Boolean getResult = false;
  }
}
