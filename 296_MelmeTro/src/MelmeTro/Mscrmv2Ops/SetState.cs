/*
 * Sets the status and state of one entity. Exec requires entityset, statuscode and statecode. When
 * useCRMV4 is set, it first maps the entity name to a known SetState request name and, for some
 * entity and state pairs, switches to a different entity name. ExecuteSetState then sends the
 * request. On executeresponse, GetElementEnd echoes the id input and pushes a success row. If the
 * envelope ends without one, success is set to "false" but no row is pushed.
 */
using System;
using System.Text;
using CertificateValidation;

namespace MelmeTro.Mscrmv2Ops {
  public class SetState : Core, RSBOperation {
    /// <summary>
    /// Context saved in Exec so GetElementEnd can read the id input and write outputs.
    /// </summary>
    private RSBContext t;

    /// <summary>
    /// Builds the fixed operation description from literal fragments and the shared NS, InCommon
    /// and CommonInfoFragments text.
    /// </summary>
    public String Info() {
      StringBuilder sb = new StringBuilder();
      sb.Append(@"<rsb:info                    desc='State entity statue and state.'>");
      sb.Append(NS);
      sb.Append(InCommon);
      sb.Append(@"<input name='id'             desc='The guid of the item that is being set statue and state' required='true' />");
      sb.Append(@"<input name='entityset'      desc='The entity set to add to.' required='true' />");
      sb.Append(@"<input name='statuscode'     desc='statuecode' required='true'/>");
      sb.Append(@"<input name='statecode'      desc='statecode'  required='true'/>");
      sb.Append(CommonInfoFragments.Attribute_Return_Url);
      sb.Append(CommonInfoFragments.Attribute_Format);
      sb.Append(CommonInfoFragments.Attribute_Verbose);
      sb.Append(CommonInfoFragments.Attribute_Trace_Enable);
      sb.Append(@"");
      sb.Append(@"<output name='id'            desc='Id of the entity.' />");
      sb.Append(@"</rsb:info>");
      return sb.ToString();
    }
    public void Exec(RSBContext ctx) {
      t = ctx;
      this.SetupCommon(ctx);
      this.SetupAuthentication(ctx);

      // get input
      entityName = ctx.GetInput(Core.Attribute_EntitySet);
      // All three required inputs are checked before anything is sent; the state subject is
      // optional and is passed on even when empty.
      if (StringHelper.StringIsNullOrEmpty(entityName)) {
        throw new ConnectorException("The entityset is null or empty.");
      }
      String getStatusCode = ctx.GetInput(Core.Attribute_StatusCode);
      if (StringHelper.StringIsNullOrEmpty(getStatusCode)) {
        throw new ConnectorException("The statuecode is null or empty.");
      }
      String getStateCode = ctx.GetInput(Core.Attribute_StateCode);
      if (StringHelper.StringIsNullOrEmpty(getStateCode)) {
        throw new ConnectorException("The statecode is null or empty.");
      }
      String getStateSubject = ctx.GetInput(Core.Attribute_StateSubject);

      // get request string depend of crm version
      if (useCRMV4) {
        // InitSetStateEntityCode checks the entityset as given and sets requestEntityName. It also
        // rewrites entityName to the table's casing, for example "opportunity" becomes
        // "Opportunity", which is what the case-sensitive comparisons below rely on.
        this.InitSetStateEntityCode();
        // Only entityName changes here. For example, Opportunity with state Lost becomes
        // LostOpportunity, while requestEntityName stays SetStateOpportunityRequest.
        if (entityName.Equals("Opportunity")) {
          if (getStateCode.Equals("Lost")) {
            entityName = "LostOpportunity";
          }
          else if (getStateCode.Equals("Won")) {
            entityName = "WinOpportunity";
          }
        }
        else if (entityName.Equals("Incident")) {
          if (getStateCode.Equals("Resolved")) {
            entityName = "CloseIncident";
          }
        }
        else if (entityName.Equals("Quote")) {
          if (getStateCode.Equals("Closed")) {
            entityName = "CloseQuote";
          }
        }
      }

      // make SetState messages
      this.ExecuteSetState(ctx, requestEntityName, entityName,
        getStatusCode, getStateCode, getStateSubject);
    }
    protected internal override void GetElementEnd(
      String xpath, String elementName, String elementValue) {
      if (xpath.ToLower().Equals("/envelope/body/executeresponse")) {
        this.getResult = true;
        // The id output is copied from the id input, not read from the response.
        this.t.SetOutput(Core.Attribute_AttributeId, this.t.GetInput(Core.Attribute_AttributeId));
        this.t.SetOutput("success", "true");
        this.t.PushItem();
      }
      else if (
        xpath.ToLower().Equals(XPATH_ENVELOPE) &&
        !this.getResult
      ) {
        // This branch only sets the output; it does not call PushItem, unlike the executeresponse
        // branch.
        this.t.SetOutput("success", "false");
      }
    }
    /// <summary>
    /// Compares "setstate" + name + "request" case-insensitively against each table entry. On a
    /// match, requestEntityName takes the table spelling and entityName is cut from it after the
    /// first 8 characters, for the input's length. For example, "account" gives
    /// SetStateAccountRequest and "Account". No match throws.
    /// </summary>
    private void InitSetStateEntityCode() {
      // 2008-05-22
      // 不完全在已知支持的request以及entityName列表中的会出现error
      String[] validOprations = new String[]{
        "SetStateAccountRequest","SetStateAppointmentRequest","SetStateBusinessUnitRequest",
        "SetStateCampaignActivityRequest","SetStateCampaignRequest","SetStateCampaignResponseRequest",
        "SetStateContactRequest","SetStateContractDetailRequest","SetStateContractRequest",
        "SetStateDiscountTypeRequest","SetStateDynamicEntityRequest","SetStateEmailRequest",
        "SetStateFaxRequest","SetStateIncidentRequest","SetStateIncidentResolutionRequest",
        "SetStateInvoiceRequest","SetStateKbArticleRequest","SetStateLeadRequest",
        "SetStateLetterRequest","SetStateListRequest","SetStateMailMergeTemplateRequest",
        "SetStateOpportunityCloseRequest","SetStateOpportunityRequest","SetStateOrderCloseRequest",
        "SetStatePhoneCallRequest","SetStatePriceLevelRequest","SetStateProductRequest",
        "SetStateQuoteCloseRequest","SetStateQuoteRequest","SetStateRelationshipRoleRequest",
        "SetStateSalesOrderRequest","SetStateSdkMessageProcessingStepRequest","SetStateServiceAppointmentRequest",
        "SetStateSystemUserRequest","SetStateTaskRequest","SetStateTransactionCurrencyRequest",
        "SetStateUserQueryRequest","SetStateWFProcessInstanceRequest","SetStateWorkflowRequest"
      };
      Boolean isValid = false;
      for (int i = 0; i < validOprations.Length; i++) {
        if (("setstate" + entityName.ToLower() + "request").Equals(validOprations[i].ToLower())) {
          requestEntityName = validOprations[i];
          entityName = validOprations[i].Substring(8, entityName.Length);
          isValid = true;
        }
      } 
      // The error text uses entityName as given, since a failed match leaves it unchanged.
      if (!isValid) {
        throw new ConnectorException("The entityname '" + entityName + "' cannot be used in a SetState operation.");
      }
    }
    /// <summary>
    /// Determines if the execute service method call was successful.
    /// </summary>
    private Boolean getResult= false;
    /// <summary>
    /// Set only by InitSetStateEntityCode, so when useCRMV4 is off it is still empty when passed to
    /// ExecuteSetState.
    /// </summary>
    private String requestEntityName = "";
    /// <summary>
    /// Starts as the entityset input and may be rewritten by InitSetStateEntityCode and the renames
    /// in Exec before it is sent.
    /// </summary>
    private String entityName = "";
  }
}
