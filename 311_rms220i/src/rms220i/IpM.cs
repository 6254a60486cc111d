/*
 * Renames option labels through the organization service. For an entity attribute it sends one
 * UpdateOptionValue request. For an option set it sends an UpdateOptionSet request, an
 * UpdateOptionValue request, or both, depending on which inputs are present. Unlike its siblings,
 * it reads its inputs from the MxH passed to Oz rather than from v, apart from the service URL,
 * and it escapes every value for XML before inserting it. IG turns the replies into entries and
 * relies on the order in which SOAPRequestMessage places the requests.
 */
using System;
using System.Security;

namespace rms220i
{
    internal class IpM : ItA, RY, ItN
    {
        /**************************************************************************
        *RecordPreview Begin
        **************************************************************************/
        public string Fl()
        {
            // Returns null, where the sibling classes return an empty string.
            string previewRecordSOAPRequest = null;
            return previewRecordSOAPRequest;
        }

        /**************************************************************************
        *UpdateRecord Begin
        **************************************************************************/
        public void Oz(MxH ss)
        {
            // No IHN.V or IHN.P preparation runs here, unlike the sibling Oz methods; the inputs
            // come straight from ss.
            T(ss);

            // Every exception inside this block, DY included, is rewrapped as CoreException with
            // MqD.w's text, so the original type is lost. Exceptions from T above are not caught.
            try
            {
                IDe client = GetClient();
                string action = SOAPRequestMessage(ss);
                string method = v.tq(IHN.Q) + @"/XRMServices/2011/Organization.svc";
                client.nJ(method, action);
            }
            catch (Exception ax)
            {
                throw IMv.H("CoreException", MqD.w(ax));
            }
        }

        public void IG(object bData)
        {
            // Expects an HNz<IIv>. Each reply's T is compared with request names to decide whether
            // it gets an entry.
            HNz<IIv> data = (HNz<IIv>)bData;
            for (int index = 0; index < data.br(); index++)
            {
                IIv result = data.hC(index);
                // Every failure and every UpdateOptionValue reply produce rows. An UpdateOptionSet
                // reply produces one only when no UpdateOptionValue reply follows it, so the caller
                // gets one row per option value, or one for an option-set-only rename.
                bool valueFollows = index + 1 < data.br() && AC.tx(data.hC(index + 1).T, "UpdateOptionValue");
                // Successful replies [UpdateOptionSet, UpdateOptionValue] give one entry, for the
                // value, and [UpdateOptionSet] alone gives one. A failed UpdateOptionSet followed
                // by a successful UpdateOptionValue gives two. A successful reply of any other
                // type gives none.
                if (result.a && !AC.tx(result.T, "UpdateOptionValue") && (!AC.tx(result.T, "UpdateOptionSet") || valueFollows)) { continue; }
                if (result.a)
                {
                    i.hr("success", "true");
                }
                else
                {
                    i.hr("success", "false");
                    i.hr("errorcode", result.p);
                    i.hr("errormessage", result.x);
                }
                i.te();
            }
        }
        /**************************************************************************
        *UpdateRecord End
        **************************************************************************/

        protected internal virtual IDe GetClient()
        {
            // Subclasses IpD and IpI replace only this factory, switching IDe.w for IDe.U.
            IDe client = IDe.w(v, GetUIData(), M);

            return client;
        }

        /**************************************************************************
        *Method:  GetUIData
        *Abstract: Get UIData
        **************************************************************************/
        protected internal virtual IIK GetUIData()
        {
            // UI data comes from IIK.a, as in IpF.
            IIK pd = IIK.a(this);

            return pd;
        }

        /**************************************************************************
        *Method:  SOAPRequestMessage
        *Abstract: Get UpdateRequest SOAP Request
        **************************************************************************/
        private string SOAPRequestMessage(MxH ss)
        {
            // All five inputs come from ss by key; languageCode is the only one read under a
            // literal key.
            string languageCode = ss.th("languageCode");
            string entityName = ss.th(IHN.e);
            string id = ss.th(IHN.Vc);
            string displayName = ss.th(IHN.lJ);
            string oldDisplayName = ss.th(IHN.ls);

            string schema, innerSchema, completeSchema;
            // An entity name that AC.OJ flags selects the option-set path. Any other value selects
            // the entity attribute path below.
            if (AC.OJ(entityName))
            {
                schema = "";
                string optionSetName = ss.th(IHN.VJ);
                // With no option set name, only an UpdateOptionValue request is sent. After the
                // shared fill below, id becomes OptionSetName, displayName the Value,
                // oldDisplayName the Label and languageCode the LanguageCode; {0} is unused. Value
                // is an xsd int slot, so displayName must be an integer string such as 100000001.
                if (AC.OJ(optionSetName))
                {
                    schema =
@"<c:OrganizationRequest i:type=""a:UpdateOptionValueRequest"">
                <a:Parameters>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>Value</b:key>
                    <b:value i:type=""d:int"" xmlns:d=""http://www.w3.org/2001/XMLSchema"">{2}</b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>MergeLabels</b:key>
                    <b:value i:type=""d:boolean"" xmlns:d=""http://www.w3.org/2001/XMLSchema"">false</b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>OptionSetName</b:key>
                    <b:value i:type=""d:string"" xmlns:d=""http://www.w3.org/2001/XMLSchema"">{1}</b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>Label</b:key>
                    <b:value i:type=""a:Label"">
                      <a:LocalizedLabels>
                        <a:LocalizedLabel>
                          <MetadataId i:nil=""true"" xmlns=""http://schemas.microsoft.com/xrm/2011/Metadata"" />
                          <HasChanged i:nil=""true"" xmlns=""http://schemas.microsoft.com/xrm/2011/Metadata"" />
                          <a:IsManaged i:nil=""true"" />
                          <a:Label>{4}</a:Label>
                          <a:LanguageCode>{3}</a:LanguageCode>
                        </a:LocalizedLabel>
                      </a:LocalizedLabels>
                      <a:UserLocalizedLabel i:nil=""true"" />
                    </b:value>
                  </a:KeyValuePairOfstringanyType>
                </a:Parameters>
                <a:RequestId i:nil=""true"" />
                <a:RequestName>UpdateOptionValue</a:RequestName>
              </c:OrganizationRequest>";
                }
                else if (AC.OJ(oldDisplayName))
                {
                    // With an option set name but no old display name, only UpdateOptionSet is
                    // sent. The option set name becomes the DisplayName label, id becomes Name,
                    // and languageCode becomes the label's LanguageCode; {2} and {4} are unused.
                    schema =
@"<c:OrganizationRequest i:type=""a:UpdateOptionSetRequest"">
                <a:Parameters>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>OptionSet</b:key>
                    <b:value i:type=""d:OptionSetMetadata"" xmlns:d=""http://schemas.microsoft.com/xrm/2011/Metadata"">
                     <d:MetadataId i:nil=""true"" />
                     <d:HasChanged i:nil=""true"" />
                     <d:Description i:nil=""true"" />
                     <d:DisplayName>
                       <a:LocalizedLabels>
                         <a:LocalizedLabel>
                           <d:MetadataId i:nil=""true"" />
                           <d:HasChanged i:nil=""true"" />
                           <a:IsManaged i:nil=""true"" />
                           <a:Label>{0}</a:Label>
                           <a:LanguageCode>{3}</a:LanguageCode>
                         </a:LocalizedLabel>
                       </a:LocalizedLabels>
                       <a:UserLocalizedLabel i:nil=""true"" />
                      </d:DisplayName>
                    <d:IsCustomOptionSet i:nil=""true"" />
                    <d:IsCustomizable i:nil=""true"" />
                    <d:IsGlobal i:nil=""true"" />
                    <d:IsManaged i:nil=""true"" />
                    <d:Name>{1}</d:Name>
                    <d:OptionSetType i:nil=""true"" />
                    <d:IntroducedVersion i:nil=""true"" />
                    <d:Options />
                  </b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>MergeLabels</b:key>
                    <b:value i:type=""e:boolean"" xmlns:e=""http://www.w3.org/2001/XMLSchema"">false</b:value>
                  </a:KeyValuePairOfstringanyType>
                </a:Parameters>
                <a:RequestId i:nil=""true"" />
                <a:RequestName>UpdateOptionSet</a:RequestName>
              </c:OrganizationRequest>";
                }
                else
                {
                    // With both present, UpdateOptionSet is followed by UpdateOptionValue in one
                    // string. IG depends on this order to drop the set's reply when the value's
                    // reply follows it. The value part fills the same way as in the first branch.
                    schema =
@"<c:OrganizationRequest i:type=""a:UpdateOptionSetRequest"">
                <a:Parameters>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>OptionSet</b:key>
                    <b:value i:type=""d:OptionSetMetadata"" xmlns:d=""http://schemas.microsoft.com/xrm/2011/Metadata"">
                     <d:MetadataId i:nil=""true"" />
                     <d:HasChanged i:nil=""true"" />
                     <d:Description i:nil=""true"" />
                     <d:DisplayName>
                       <a:LocalizedLabels>
                         <a:LocalizedLabel>
                           <d:MetadataId i:nil=""true"" />
                           <d:HasChanged i:nil=""true"" />
                           <a:IsManaged i:nil=""true"" />
                           <a:Label>{0}</a:Label>
                           <a:LanguageCode>{3}</a:LanguageCode>
                         </a:LocalizedLabel>
                       </a:LocalizedLabels>
                       <a:UserLocalizedLabel i:nil=""true"" />
                      </d:DisplayName>
                    <d:IsCustomOptionSet i:nil=""true"" />
                    <d:IsCustomizable i:nil=""true"" />
                    <d:IsGlobal i:nil=""true"" />
                    <d:IsManaged i:nil=""true"" />
                    <d:Name>{1}</d:Name>
                    <d:OptionSetType i:nil=""true"" />
                    <d:IntroducedVersion i:nil=""true"" />
                    <d:Options />
                  </b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>MergeLabels</b:key>
                    <b:value i:type=""e:boolean"" xmlns:e=""http://www.w3.org/2001/XMLSchema"">false</b:value>
                  </a:KeyValuePairOfstringanyType>
                </a:Parameters>
                <a:RequestId i:nil=""true"" />
                <a:RequestName>UpdateOptionSet</a:RequestName>
              </c:OrganizationRequest><c:OrganizationRequest i:type=""a:UpdateOptionValueRequest"">
                <a:Parameters>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>Value</b:key>
                    <b:value i:type=""d:int"" xmlns:d=""http://www.w3.org/2001/XMLSchema"">{2}</b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>MergeLabels</b:key>
                    <b:value i:type=""d:boolean"" xmlns:d=""http://www.w3.org/2001/XMLSchema"">false</b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>OptionSetName</b:key>
                    <b:value i:type=""d:string"" xmlns:d=""http://www.w3.org/2001/XMLSchema"">{1}</b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>Label</b:key>
                    <b:value i:type=""a:Label"">
                      <a:LocalizedLabels>
                        <a:LocalizedLabel>
                          <MetadataId i:nil=""true"" xmlns=""http://schemas.microsoft.com/xrm/2011/Metadata"" />
                          <HasChanged i:nil=""true"" xmlns=""http://schemas.microsoft.com/xrm/2011/Metadata"" />
                          <a:IsManaged i:nil=""true"" />
                          <a:Label>{4}</a:Label>
                          <a:LanguageCode>{3}</a:LanguageCode>
                        </a:LocalizedLabel>
                      </a:LocalizedLabels>
                      <a:UserLocalizedLabel i:nil=""true"" />
                    </b:value>
                  </a:KeyValuePairOfstringanyType>
                </a:Parameters>
                <a:RequestId i:nil=""true"" />
                <a:RequestName>UpdateOptionValue</a:RequestName>
              </c:OrganizationRequest>";
                }
                // All three templates take the same five values in fixed positions {0} to {4}.
                // Each value is escaped with SecurityElement.Escape, so characters such as & or <
                // become XML entities instead of breaking the markup.
                innerSchema = AC.kL(schema, SecurityElement.Escape(optionSetName), SecurityElement.Escape(id), SecurityElement.Escape(displayName), SecurityElement.Escape(languageCode), SecurityElement.Escape(oldDisplayName));
                // ItA.U receives id, the inner requests and the literal optionset; the entity
                // branch passes entityName and entity instead.
                completeSchema = AC.kL(ItA.U, id, innerSchema, @"optionset");
            }
            else
            {
                // The entity path always sends one UpdateOptionValue request and does not read the
                // option set name. Its template puts Label at {3} and LanguageCode at {4}, the
                // reverse of the option-set templates, so the argument list below swaps
                // oldDisplayName and languageCode to match.
                string schema1 =
@"<c:OrganizationRequest i:type=""a:UpdateOptionValueRequest"">
                <a:Parameters>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>Value</b:key>
                    <b:value i:type=""d:int"" xmlns:d=""http://www.w3.org/2001/XMLSchema"">{2}</b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>MergeLabels</b:key>
                    <b:value i:type=""d:boolean"" xmlns:d=""http://www.w3.org/2001/XMLSchema"">false</b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>EntityLogicalName</b:key>
                    <b:value i:type=""d:string"" xmlns:d=""http://www.w3.org/2001/XMLSchema"">{0}</b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>AttributeLogicalName</b:key>
                    <b:value i:type=""d:string"" xmlns:d=""http://www.w3.org/2001/XMLSchema"">{1}</b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>Label</b:key>
                    <b:value i:type=""a:Label"">
                      <a:LocalizedLabels>
                        <a:LocalizedLabel>
                          <MetadataId i:nil=""true"" xmlns=""http://schemas.microsoft.com/xrm/2011/Metadata"" />
                          <HasChanged i:nil=""true"" xmlns=""http://schemas.microsoft.com/xrm/2011/Metadata"" />
                          <a:IsManaged i:nil=""true"" />
                          <a:Label>{3}</a:Label>
                          <a:LanguageCode>{4}</a:LanguageCode>
                        </a:LocalizedLabel>
                      </a:LocalizedLabels>
                      <a:UserLocalizedLabel i:nil=""true"" />
                    </b:value>
                  </a:KeyValuePairOfstringanyType>
                </a:Parameters>
                <a:RequestId i:nil=""true"" />
                <a:RequestName>UpdateOptionValue</a:RequestName>
              </c:OrganizationRequest>";
                // entityName fills EntityLogicalName, id fills AttributeLogicalName, and
                // displayName fills the integer Value. For example, entityName contact, id
                // gendercode and displayName 2 give an UpdateOptionValue request for value 2 of
                // that attribute.
                innerSchema = AC.kL(schema1, SecurityElement.Escape(entityName), SecurityElement.Escape(id), SecurityElement.Escape(displayName), SecurityElement.Escape(oldDisplayName), SecurityElement.Escape(languageCode));
                completeSchema = AC.kL(ItA.U, entityName, innerSchema, "entity");
            }
            return completeSchema;
        }
    }
}
