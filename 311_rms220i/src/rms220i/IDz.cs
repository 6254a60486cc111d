/*
 * Builds one Execute SOAP request that changes a record's state, posts it to the organization
 * service, and reports the outcome as a success or error entry. Oz calls T with its input, takes a
 * client from the overridable GetClient, and sends the body that SOAPRequestMessage picks from v.
 * Opportunities, incidents and quotes in certain states get a close-style request, and every other
 * case gets a plain SetState request. The request templates are static strings that AC.kL fills in
 * two stages.
 */
using System;

namespace rms220i
{
    internal class IDz : ItA, RY, ItN
    {
        /// <summary>
        /// SOAPRequestMessage overwrites these fields on each call, so they hold the values of the
        /// last request built.
        /// </summary>
        protected internal string _id = "";
        protected internal string _entitySet = "";
        protected internal string _stateCode = "";
        protected internal string _statusCode = "";
        protected internal string _entityName = "";

        /// <summary>
        /// Always returns an empty string, so this class builds no preview request.
        /// </summary>
        public string Fl()
        {
          string previewRecordSOAPRequest = "";
          return previewRecordSOAPRequest;
        }

        public void Oz(MxH ss)
        {
            T(ss);

            IHN.V(IHN.Q, v);
            IHN.V("_persist_serverversion", v);

            try
            {
                IDe client = GetClient();
                string method = v.tq(IHN.Q) + @"/XRMServices/2011/Organization.svc";

                string action = SOAPRequestMessage();

                client.nJ(method, action);
            }
            catch (DY ax)
            {
                // DY exceptions pass through as they are. Any other exception from the client, the
                // request builder or the send is wrapped as CoreException with MqD.w's text.
                throw ax;
            }
            catch (Exception ax)
            {
                throw IMv.H("CoreException", MqD.w(ax));
            }
        }

        /// <summary>
        /// Casts bData to a single IIv, so a list of results would fail the cast. Writes success,
        /// adds errorcode and errormessage on failure, then calls i.te once.
        /// </summary>
        public void IG(object bData)
        {
            IIv data = (IIv)bData;
            if (data.a)
            {
                i.hr("success", "true");
            }
            else
            {
                i.hr("success", "false");
                i.hr("errorcode", data.p);
                i.hr("errormessage", data.x);
            }
            i.te();
        }

        protected internal virtual IIK GetUIData()
        {
            IIK pd = IIK.B(this);

            return pd;
        }

        /// <summary>
        /// Subclasses IpH and Ipt replace only this factory, switching IDe.w for IDe.U.
        /// </summary>
        protected internal virtual IDe GetClient()
        {
            IDe client = IDe.w(v, GetUIData(), M);

            return client;
        }

        /**************************************************************************
        *Method:  SetState
        *Abstract: Get SOAP Request
        **************************************************************************/
        protected internal string SOAPRequestMessage()
        {
            // The entity set, id, state code and status code are required and are checked in that
            // order. The first one AC.OJ flags stops the build with a CoreException. The entity
            // name read under IHN.Vg is optional.
            _entitySet = v.tq(IHN.e);
            if (AC.OJ(_entitySet))
            {
                throw IMv.H("CoreException", "The EntitySet attribute is null or empty");
            }

            _id = v.tq(IHN.AU);
            if (AC.OJ(_id))
            {
                throw IMv.H("CoreException", "The Id attribute is null or empty");
            }

            _stateCode = v.tq(IHN.VQ);
            if (AC.OJ(_stateCode))
            {
                throw IMv.H("CoreException", "The StateCode is null or empty.");
            }

            _statusCode = v.tq(IHN.VX);
            if (AC.OJ(_statusCode))
            {
                throw IMv.H("CoreException", "The StateCode is null or empty.");
            }

            _entityName = v.tq(IHN.Vg);
            string sr;
            // Only three entity sets get close-style requests, and only for certain state codes.
            // For example, an opportunity with state 0, an incident with state 2 or a quote with
            // state 1 falls through to SetState. Equals is exact and case-sensitive, so
            // "Opportunity" also falls through.
            if (_entitySet.Equals("opportunity"))
            {
                if (_stateCode.Equals("1"))
                {
                    // State 1 sends WinOpportunity and state 2 sends LoseOpportunity, both with an
                    // OpportunityClose entity. The id fills the entity reference, the entity name
                    // becomes the subject, and the status code fills Status.
                    return AC.kL(WinIncident, _id, _entityName, _statusCode, "WinOpportunity");
                }
                else if (_stateCode.Equals("2"))
                {
                    return AC.kL(WinIncident, _id, _entityName, _statusCode, "LoseOpportunity");
                }
            }
            else if (_entitySet.Equals("incident"))
            {
                if (_stateCode.Equals("1"))
                {
                    // Incident state 1 sends CloseIncident with an IncidentResolution entity; the
                    // request name was fixed in the first fill.
                    return AC.kL(CloseIncidentSOAPRequestSchema1, _id, _entityName, _statusCode);
                }
            }
            else if (_entitySet.Equals("quote"))
            {
                if (_stateCode.Equals("3"))
                {
                    return AC.kL(MarkAsLost1, _id, _entityName, _statusCode);
                }
            }

            // The SetState fallback fills LogicalName with the entity set and Id with the id, and
            // fills State and Status with the two codes.
            sr = AC.kL(SetStateSOAPRequestSchema, _entitySet, _id, _stateCode, _statusCode);

            return sr;
        }

        /// <summary>
        /// Static initializers run in declaration order, so each parameters template must stay
        /// above the envelope template that concatenates it. Otherwise it would be concatenated as
        /// empty.
        /// </summary>
        private static string SetStateParametersSchema =
         @"
      <a:Parameters xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic"">
        <a:KeyValuePairOfstringanyType>
          <c:key>EntityMoniker</c:key>
          <c:value i:type=""a:EntityReference"">
            <a:Id>{1}</a:Id>
            <a:LogicalName>{0}</a:LogicalName>
            <a:Name i:nil=""true"" />
          </c:value>
        </a:KeyValuePairOfstringanyType>
        <a:KeyValuePairOfstringanyType>
          <c:key>State</c:key>
          <c:value i:type=""a:OptionSetValue"">
            <a:Value>{2}</a:Value>
          </c:value>
        </a:KeyValuePairOfstringanyType>
        <a:KeyValuePairOfstringanyType>
          <c:key>Status</c:key>
          <c:value i:type=""a:OptionSetValue"">
            <a:Value>{3}</a:Value>
          </c:value>
        </a:KeyValuePairOfstringanyType>
      </a:Parameters>
      <a:RequestId i:nil=""true"" />
      <a:RequestName>SetState</a:RequestName>";

        private static string SetStateSOAPRequestSchema =
         @"
<soap:Body>
  <Execute xmlns=""http://schemas.microsoft.com/xrm/2011/Contracts/Services"">
    <request xmlns:a=""http://schemas.microsoft.com/xrm/2011/Contracts"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">" + SetStateParametersSchema + @"
    </request>
  </Execute>
</soap:Body>
</soap:Envelope>";

        /// <summary>
        /// The slots are: {0} parameter key, {1} reference attribute, {2} referenced id, {3}
        /// referenced entity, {4} subject, {5} close entity logical name, {6} status value, {7}
        /// request name.
        /// </summary>
        private static string CloseParametersSchema =
         @"
      <a:Parameters xmlns:c=""http://schemas.datacontract.org/2004/07/System.Collections.Generic"">
        <a:KeyValuePairOfstringanyType>
          <c:key>{0}</c:key>
          <c:value i:type=""a:Entity"">
            <a:Attributes>
              <a:KeyValuePairOfstringanyType>
                <c:key>{1}</c:key>
                <c:value i:type=""a:EntityReference"">
                  <a:Id>{2}</a:Id>
                  <a:LogicalName>{3}</a:LogicalName>
                  <a:Name i:nil=""true"" />
                </c:value>
              </a:KeyValuePairOfstringanyType>
              <a:KeyValuePairOfstringanyType>
                <c:key>subject</c:key>
                <c:value i:type=""d:string"" xmlns:d=""http://www.w3.org/2001/XMLSchema"">{4}</c:value>
              </a:KeyValuePairOfstringanyType>
            </a:Attributes>
            <a:EntityState i:nil=""true"" />
            <a:FormattedValues />
            <a:Id>00000000-0000-0000-0000-000000000000</a:Id>
            <a:LogicalName>{5}</a:LogicalName>
            <a:RelatedEntities />
          </c:value>
        </a:KeyValuePairOfstringanyType>
        <a:KeyValuePairOfstringanyType>
          <c:key>Status</c:key>
          <c:value i:type=""a:OptionSetValue"">
            <a:Value>{6}</a:Value>
          </c:value>
        </a:KeyValuePairOfstringanyType>
      </a:Parameters>
      <a:RequestId i:nil=""true"" />
      <a:RequestName>{7}</a:RequestName>";

        private static string CloseSOAPRequestSchema =
         @"
<soap:Body>
  <Execute xmlns=""http://schemas.microsoft.com/xrm/2011/Contracts/Services"">
    <request xmlns:a=""http://schemas.microsoft.com/xrm/2011/Contracts"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">" + CloseParametersSchema + @"
    </request>
  </Execute>
</soap:Body>
</soap:Envelope>";

        /// <summary>
        /// First fill: literal names go in now, and the marker strings "{0}" to "{3}" go into the
        /// id, subject, status and request-name slots so a second AC.kL call can fill them. For
        /// example, WinIncident later takes the id, entity name, status code and WinOpportunity.
        /// </summary>
        private static string WinIncident = AC.kL(CloseSOAPRequestSchema, "OpportunityClose", "opportunityid", "{0}", "opportunity", "{1}", "opportunityclose", "{2}", "{3}");
        private static string WinIncidentSOAPRequestSchema = AC.kL(CloseParametersSchema, "OpportunityClose", "opportunityid", "{0}", "opportunity", "{1}", "opportunityclose", "{2}", "{3}");
        /// <summary>
        /// For incidents and quotes the request name is fixed here, so only {0} to {2} remain for
        /// the second fill.
        /// </summary>
        private static string CloseIncidentSOAPRequestSchema1 = AC.kL(CloseSOAPRequestSchema, "IncidentResolution", "incidentid", "{0}", "incident", "{1}", "incidentresolution", "{2}", "CloseIncident");
        private static string CloseIncidentSOAPRequestSchema = AC.kL(CloseParametersSchema, "IncidentResolution", "incidentid", "{0}", "incident", "{1}", "incidentresolution", "{2}", "CloseIncident");
        private static string MarkAsLost1 = AC.kL(CloseSOAPRequestSchema, "QuoteClose", "quoteid", "{0}", "quote", "{1}", "quoteclose", "{2}", "CloseQuote");
        private static string MarkAsLost = AC.kL(CloseParametersSchema, "QuoteClose", "quoteid", "{0}", "quote", "{1}", "quoteclose", "{2}", "CloseQuote");
    }
}
