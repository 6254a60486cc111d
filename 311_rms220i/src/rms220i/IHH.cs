/*
 * Builds the SOAP body of a CreateAttribute request that adds an option-set attribute (picklist,
 * state, status or multi-select picklist) to an entity, then sends it to the 2011 Organization.svc
 * endpoint. Oz is the entry point: it calls T, gets a client from CreateClient (which takes the
 * parser from CreateParser), composes the XML in BuildRequest by nesting the string templates
 * inside one another, and passes the URI and body to the client's nJ. IG takes a single IIv result
 * and records either success or the error code and message through i. IHI and IHM override only
 * CreateClient.
 */
namespace rms220i {
using System;

    internal class IHH : ItA, RY, ItN
    {
        /// <summary>
        /// The templates nest from the inside out. Option entries go into OptionsTemplate, that
        /// block goes into LocalOptionSetTemplate, the option set goes into AttributeTemplate at
        /// {6}, and the attribute goes into CreateAttributeTemplate at {2}. The multi-select path
        /// instead nests MultiSelectOptionTemplate into MultiSelectAttributeTemplate at {4}.
        /// Placeholder numbers must match the argument positions used in BuildRequest. The a:, c:
        /// and i: prefixes in the inner templates are declared only by CreateAttributeTemplate, so
        /// an inner template is not well-formed XML on its own.
        /// </summary>
        protected internal readonly string CreateAttributeTemplate = "  <soap:Body>\n    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <request i:type=\"a:CreateAttributeRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n        <a:Parameters xmlns:b=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n          <a:KeyValuePairOfstringanyType>\n            <b:key>Attribute</b:key>\n            <b:value i:type=\"c:{0}\" xmlns:c=\"http://schemas.microsoft.com/xrm/{3}/Metadata\">\n{2}\n            </b:value>\n          </a:KeyValuePairOfstringanyType>\n          <a:KeyValuePairOfstringanyType>\n            <b:key>EntityName</b:key>\n            <b:value i:type=\"c:string\" xmlns:c=\"http://www.w3.org/2001/XMLSchema\">{1}</b:value>\n          </a:KeyValuePairOfstringanyType>\n        </a:Parameters>\n        <a:RequestId i:nil=\"true\" />\n        <a:RequestName>CreateAttribute</a:RequestName>\n      </request>\n    </Execute>\n  </soap:Body>\n</soap:Envelope>"
                                          , AttributeTemplate = "              <c:MetadataId i:nil=\"true\" />\n              <c:HasChanged i:nil=\"true\" />\n              <c:AttributeOf i:nil=\"true\" />\n              <c:AttributeType>{0}</c:AttributeType>\n              <c:CanBeSecuredForCreate i:nil=\"true\" />\n              <c:CanBeSecuredForRead i:nil=\"true\" />\n              <c:CanBeSecuredForUpdate i:nil=\"true\" />\n              <c:CanModifyAdditionalSettings i:nil=\"true\" />\n              <c:ColumnNumber i:nil=\"true\" />\n              <c:DeprecatedVersion i:nil=\"true\" />\n              <c:Description i:nil=\"true\" />\n              <c:DisplayName>\n                <a:LocalizedLabels>\n                  <a:LocalizedLabel>\n                    <c:MetadataId i:nil=\"true\" />\n                    <c:HasChanged i:nil=\"true\" />\n                    <a:IsManaged i:nil=\"true\" />\n                    <a:Label>{2}</a:Label>\n                    <a:LanguageCode>{3}</a:LanguageCode>\n                  </a:LocalizedLabel>\n                </a:LocalizedLabels>\n                <a:UserLocalizedLabel i:nil=\"true\" />\n              </c:DisplayName>\n              <c:EntityLogicalName i:nil=\"true\" />\n              <c:IsAuditEnabled i:nil=\"true\" />\n              <c:IsCustomAttribute i:nil=\"true\" />\n              <c:IsCustomizable i:nil=\"true\" />\n              <c:IsManaged i:nil=\"true\" />\n              <c:IsPrimaryId i:nil=\"true\" />\n              <c:IsPrimaryName i:nil=\"true\" />\n              <c:IsRenameable i:nil=\"true\" />\n              <c:IsSecured i:nil=\"true\" />\n              <c:IsValidForAdvancedFind i:nil=\"true\" />\n              <c:IsValidForCreate i:nil=\"true\" />\n              <c:IsValidForRead i:nil=\"true\" />\n              <c:IsValidForUpdate i:nil=\"true\" />\n              <c:LinkedAttributeId i:nil=\"true\" />\n              <c:LogicalName>{4}</c:LogicalName>\n              <c:RequiredLevel i:nil=\"true\" />\n              <c:SchemaName>{5}</c:SchemaName>\n              <c:AttributeTypeName xmlns:d=\"http://schemas.microsoft.com/xrm/2013/Metadata\">\n                <d:Value>{1}</d:Value>\n              </c:AttributeTypeName>\n              <c:IntroducedVersion i:nil=\"true\" />\n              <c:SourceType i:nil=\"true\" />\n              <c:DefaultFormValue i:nil=\"true\" />\n{6}\n              <c:FormulaDefinition i:nil=\"true\" />\n              <c:SourceTypeMask i:nil=\"true\" />"
                                          , LocalOptionSetTemplate = "              <c:OptionSet>\n                <c:MetadataId i:nil=\"true\" />\n                <c:HasChanged i:nil=\"true\" />\n                <c:Description i:nil=\"true\" />\n                <c:DisplayName>\n                  <a:LocalizedLabels>\n                    <a:LocalizedLabel>\n                      <c:MetadataId i:nil=\"true\"/>\n                      <c:HasChanged i:nil=\"true\"/>\n                      <a:IsManaged i:nil=\"true\"/>\n                      <a:Label>{2}</a:Label>\n                      <a:LanguageCode>{3}</a:LanguageCode>\n                    </a:LocalizedLabel>\n                  </a:LocalizedLabels>\n                  <a:UserLocalizedLabel i:nil=\"true\"/>\n                </c:DisplayName>\n                <c:IsCustomOptionSet i:nil=\"true\" />\n                <c:IsCustomizable i:nil=\"true\" />\n                <c:IsGlobal>false</c:IsGlobal>\n                <c:IsManaged i:nil=\"true\" />\n                <c:Name>{4}</c:Name>\n                <c:OptionSetType>{0}</c:OptionSetType>\n                <c:IntroducedVersion i:nil=\"true\" />\n{1}\n              </c:OptionSet>"
                                          , GlobalOptionSetTemplate = "              <c:OptionSet>\n                <c:MetadataId i:nil=\"true\" />\n                <c:HasChanged i:nil=\"true\" />\n                <c:Description i:nil=\"true\" />\n                <c:DisplayName i:nil=\"true\" />\n                <c:IsCustomOptionSet i:nil=\"true\" />\n                <c:IsCustomizable i:nil=\"true\" />\n                <c:IsGlobal>true</c:IsGlobal>\n                <c:IsManaged i:nil=\"true\" />\n                <c:Name>{0}</c:Name>\n                <c:OptionSetType i:nil=\"true\" />\n                <c:IntroducedVersion i:nil=\"true\" />\n                <c:Options />\n              </c:OptionSet>"
                                          , OptionsTemplate = "                <c:Options>\n{0}\n                </c:Options>"
                                          , OptionTemplate = "                  <c:OptionMetadata>\n                    <c:MetadataId i:nil=\"true\" />\n                    <c:HasChanged i:nil=\"true\" />\n                    <c:Description>{3}</c:Description>\n                    <c:IsManaged i:nil=\"true\" />\n                    <c:Label>\n                      <a:LocalizedLabels>\n                        <a:LocalizedLabel>\n                          <c:MetadataId i:nil=\"true\" />\n                          <c:HasChanged i:nil=\"true\" />\n                          <a:IsManaged i:nil=\"true\" />\n                          <a:Label>{0}</a:Label>\n                          <a:LanguageCode>{1}</a:LanguageCode>\n                        </a:LocalizedLabel>\n                      </a:LocalizedLabels>\n                      <a:UserLocalizedLabel i:nil=\"true\" />\n                    </c:Label>\n                    <c:Value>{2}</c:Value>\n                  </c:OptionMetadata>"
                                          , MultiSelectAttributeTemplate = "           <MetadataId i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <HasChanged i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <AttributeOf i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <AttributeType xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\">Virtual</AttributeType>\n           <CanBeSecuredForCreate i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <CanBeSecuredForRead i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <CanBeSecuredForUpdate i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <CanModifyAdditionalSettings i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <ColumnNumber i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <DeprecatedVersion i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <Description xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\">\n             <a:LocalizedLabels>\n               <a:LocalizedLabel>\n                 <MetadataId i:nil=\"true\" />\n                 <HasChanged i:nil=\"true\" />\n                 <a:IsManaged i:nil=\"true\" />\n                 <a:Label>{0}</a:Label>\n                 <a:LanguageCode>{1}</a:LanguageCode>\n               </a:LocalizedLabel>\n             </a:LocalizedLabels>\n             <a:UserLocalizedLabel i:nil=\"true\" />\n           </Description>\n           <DisplayName xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\">\n             <a:LocalizedLabels>\n               <a:LocalizedLabel>\n                 <MetadataId i:nil=\"true\" />\n                 <HasChanged i:nil=\"true\" />\n                 <a:IsManaged i:nil=\"true\" />\n                 <a:Label>{2}</a:Label>\n                 <a:LanguageCode>{1}</a:LanguageCode>\n               </a:LocalizedLabel>\n             </a:LocalizedLabels>\n             <a:UserLocalizedLabel i:nil=\"true\" />\n           </DisplayName>\n           <EntityLogicalName i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <ExternalName i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <InheritsFrom i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsAuditEnabled i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsCustomAttribute i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsCustomizable i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsDataSourceSecret i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsFilterable i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsGlobalFilterEnabled i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsManaged i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsPrimaryId i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsPrimaryName i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsRenameable i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsRequiredForForm i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsRetrievable i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsSearchable i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsSecured i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsSortableEnabled i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsValidForAdvancedFind i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsValidForCreate i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsValidForForm i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsValidForGrid i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsValidForRead i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsValidForUpdate i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <LinkedAttributeId i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <LogicalName xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\">{3}</LogicalName>\n           <RequiredLevel xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\">\n             <a:CanBeChanged>true</a:CanBeChanged>\n             <a:ManagedPropertyLogicalName i:nil=\"true\" />\n             <a:Value>None</a:Value>\n           </RequiredLevel>\n           <SchemaName xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\">{3}</SchemaName>\n           <AttributeTypeName xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" xmlns:d=\"http://schemas.microsoft.com/xrm/2013/Metadata\">\n             <d:Value>MultiSelectPicklistType</d:Value>\n           </AttributeTypeName>\n           <IntroducedVersion i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <IsLogical i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <SourceType i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <AutoNumberFormat i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <DefaultFormValue i:nil=\"true\" xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\" />\n           <OptionSet xmlns=\"http://schemas.microsoft.com/xrm/2011/Metadata\">\n             <MetadataId i:nil=\"true\" />\n             <HasChanged i:nil=\"true\" />\n             <Description i:nil=\"true\" />\n             <DisplayName i:nil=\"true\" />\n             <ExternalTypeName i:nil=\"true\" />\n             <IsCustomOptionSet i:nil=\"true\" />\n             <IsCustomizable i:nil=\"true\" />\n             <IsGlobal>false</IsGlobal>\n             <IsManaged i:nil=\"true\" />\n             <Name i:nil=\"true\" />\n             <OptionSetType>Picklist</OptionSetType>\n             <IntroducedVersion i:nil=\"true\" />\n             <Options>\n                {4}     \n             </Options>\n             </OptionSet>\n             <c:FormulaDefinition i:nil=\"true\" />\n             <c:SourceTypeMask i:nil=\"true\" />"
                                          , MultiSelectOptionTemplate = "               <OptionMetadata>\n                 <MetadataId i:nil=\"true\" />\n                 <HasChanged i:nil=\"true\" />\n                 <Color i:nil=\"true\" />\n                 <Description i:nil=\"true\" />\n                 <ExternalValue i:nil=\"true\" />\n                 <IsManaged i:nil=\"true\" />\n                 <Label>\n                   <a:LocalizedLabels>\n                     <a:LocalizedLabel>\n                       <MetadataId i:nil=\"true\" />\n                       <HasChanged i:nil=\"true\" />\n                       <a:IsManaged i:nil=\"true\" />\n                       <a:Label>{0}</a:Label>\n                       <a:LanguageCode>{2}</a:LanguageCode>\n                     </a:LocalizedLabel>\n                   </a:LocalizedLabels>\n                   <a:UserLocalizedLabel i:nil=\"true\" />\n                 </Label>\n                 <Value>{1}</Value>\n               </OptionMetadata>\n";
        /// <summary>
        /// Fills {3} of CreateAttributeTemplate, the version segment of the c: metadata namespace,
        /// for picklist, state, status and global option set requests.
        /// </summary>
        private static readonly string DefaultMetadataVersion     = "2011";
        /// <summary>
        /// Used only for multi-select picklists. The i:type MultiSelectPicklistAttributeMetadata is
        /// then qualified by the 9.0 namespace, while that template's child elements carry their
        /// own 2011 default namespace.
        /// </summary>
        private static readonly string MultiSelectMetadataVersion = "9.0";

        /// <summary>
        /// Returns an empty string on every call.
        /// </summary>
        public string Fl()
        {
            string output = "";
            return output;
        }

        public void Oz(MxH modifier)
        {
            // Called before the try block, so an exception from T reaches the caller without the
            // CoreException wrapping applied below.
            T(modifier);
            try
            {
                // CreateClient is virtual. IHI and IHM replace IDe.w with IDe.U here, and both
                // factories receive v, the parser from CreateParser, and M.
                IDe xc       = CreateClient();
                // BuildRequest reads every value from modifier and none from v, so the body
                // depends only on this argument.
                string contents = BuildRequest(modifier);
                // The fixed path starts with its own slash and is concatenated directly to the
                // value v.tq returns for IHN.Q, with no separator handling.
                string uri = v.tq(IHN.Q) + "/XRMServices/2011/Organization.svc";
                xc.nJ(uri, contents);

            }
            catch (Exception ex)
            {
                // Every exception type is caught, including the DY thrown by BuildRequest for an
                // incomplete multi-select option. It is replaced by the exception IMv.H returns
                // for "CoreException" and MqD.w(ex).
                throw IMv.H("CoreException", MqD.w(ex));
            }

        }

        /// <summary>
        /// Base factory using IDe.w. Oz calls it once per invocation, and each call also calls
        /// CreateParser.
        /// </summary>
        protected internal virtual IDe CreateClient()
        {
            IDe l = IDe.w(v, this.CreateParser(), M);
            return l;
        }

        /// <summary>
        /// Passes this instance to IIK.B, whereas ItL's parser comes from IIK.a.
        /// </summary>
        protected internal virtual IIK CreateParser()
        {
            IIK xx = IIK.B(this);
            return xx;
        }

        public void IG(object m)
        {
            // Any argument that is not an IIv fails at this cast with InvalidCastException.
            IIv mL = (IIv)m;
            // When mL.a is true, only the success key is written; otherwise success is false, and
            // errorcode and errormessage come from mL.p and mL.x.
            if (mL.a)
            {
                i.hr("success", "true");
            }
            else
            {
                i.hr("success", "false");
                i.hr("errorcode", mL.p);
                i.hr("errormessage", mL.x);
            }
            // i.te runs on both branches, once per IG call.
            i.te();
        }

        /// <summary>
        /// Returns the full CreateAttribute body for one attribute. When AC.OJ holds for
        /// entitycount, flat values read with modifier.th describe one attribute with zero or one
        /// option. Otherwise entitycount and entitystartindex select a run of indexed rows read
        /// with modifier.hI, and each row contributes one option to a single local option set.
        /// </summary>
        private string BuildRequest(MxH modifier)
        {
            string entitycount          = modifier.th("entitycount");
            // Read once and reused for every label in the request, including each option in the
            // indexed branch.
            string languageCode         = modifier.th("languageCode");
            if (AC.OJ(entitycount))
            {
                string entityName        = modifier.th(IHN.e);
                string attributeType     = modifier.th(IHN.VN);
                string displayLabel      = modifier.th(IHN.Vc);
                string schemaName        = modifier.th(IHN.Vb);
                string optionValue       = modifier.th(IHN.lJ);
                string optionLabel       = modifier.th(IHN.ls);
                string optionDescription = modifier.th(IHN.Vt);

                // A multipicklist type bypasses the Get* mappers entirely: it uses its own
                // templates, a hard-coded metadata class name and MultiSelectMetadataVersion.
                if (AC.tx("multipicklist", attributeType) )
                {
                    // If either the label or the value passes AC.OJ, the request is rejected
                    // before any XML is built; Oz catches and rewraps this DY.
                    if (AC.OJ(optionLabel) || AC.OJ(optionValue) )
                    {
                        throw new DY("CoreExecption", AC.kE("The value of '{0} is invalid.'", "OptionSetInfo"));
                    }

                    // MultiSelectOptionTemplate takes label {0}, value {1} and language {2}. This
                    // differs from OptionTemplate, where language is {1} and value is {2}, so the
                    // argument order here must follow the template, not the other calls.
                    string optionStr = AC.kL(MultiSelectOptionTemplate, new string[] { optionLabel, optionValue, languageCode });
                    // optionDescription fills the Description label {0}, and the language code {1}
                    // serves both Description and DisplayName. schemaName goes into {3}, which is
                    // written to both LogicalName and SchemaName, and the single option lands in
                    // {4}.
                    string attribstr = AC.kL(MultiSelectAttributeTemplate, new string[] { optionDescription, languageCode, displayLabel, schemaName, optionStr });
                    string attr_str = AC.kL(CreateAttributeTemplate, new string[] { "MultiSelectPicklistAttributeMetadata", entityName, attribstr, MultiSelectMetadataVersion });
                    return attr_str;
                }
                else if( AC.tt( modifier.th(IHN.le),false)  )
                {
                    // Reached when AC.tt, with false as its second argument, holds for the value
                    // under IHN.le. schemaName becomes both the new attribute's schema name and
                    // the Name of the referenced global option set, which is sent with empty
                    // Options, no display label and no type. The option values read above are not
                    // used on this path.
                    string optionSet = AC.kL(GlobalOptionSetTemplate, new string[] { schemaName });
                    // AttributeTemplate order is: {0} AttributeType from GetOptionSetType, {1}
                    // AttributeTypeName from GetAttributeTypeName, {2} display label, {3}
                    // language, {4} LogicalName, {5} SchemaName, {6} option set XML. Both {4} and
                    // {5} receive schemaName. For type status this gives AttributeType Status and
                    // AttributeTypeName StatusType.
                    string attribstr = AC.kL(AttributeTemplate, new string[] { this.GetOptionSetType(attributeType), this.GetAttributeTypeName(attributeType), displayLabel, languageCode, schemaName, schemaName, optionSet });
                    // If none of the Get* mappers recognise attributeType, all three return empty
                    // strings, so the i:type becomes a bare c: and AttributeType is empty.
                    string attr_str = AC.kL(CreateAttributeTemplate, new string[] { this.GetMetadataTypeName(attributeType), entityName, attribstr, DefaultMetadataVersion });
                    return attr_str;

                }
                else
                {
                    // OptionTemplate takes label {0}, language {1}, value {2} and description {3}.
                    // On this flat path the description slot gets an empty string; only the
                    // indexed branch fills it.
                    string option = AC.kL(OptionTemplate, new string[] { optionLabel, languageCode, optionValue, "" });
                    string options = AC.kL(OptionsTemplate, new string[] { option });

                    // LocalOptionSetTemplate takes {0} OptionSetType, {1} the Options block, {2}
                    // display label, {3} language and {4} Name. The option set reuses the
                    // attribute's display label and schema name and is marked IsGlobal false.
                    string optionSet = AC.kL(LocalOptionSetTemplate, new string[] { this.GetOptionSetType(attributeType), options, displayLabel, languageCode, schemaName });
                    string attribstr = AC.kL(AttributeTemplate, new string[] { this.GetOptionSetType(attributeType), this.GetAttributeTypeName(attributeType), displayLabel, languageCode, schemaName, schemaName, optionSet });
                    string attr_str = AC.kL(CreateAttributeTemplate, new string[] { this.GetMetadataTypeName(attributeType), entityName, attribstr, DefaultMetadataVersion });
                    return attr_str;
                }

            }
            else
            {
                // The rows read run from eStartIndex up to, but not including, eStartIndex +
                // eCount. For example, start 2 and count 3 read options from rows 2, 3 and 4. A
                // count of zero or less skips the loop, leaving an Options element with no
                // entries.
                int eCount = AC.R(modifier.th("entitycount"), 0);
                int eStartIndex = AC.R(modifier.th("entitystartindex"), 0);
                // Entity, type, label and schema name come only from the first row of the range;
                // the same fields on later rows are never read.
                string entityName = modifier.hI(IHN.e, eStartIndex);
                string attributeType = modifier.hI(IHN.VN, eStartIndex);
                string displayLabel = modifier.hI(IHN.Vc, eStartIndex);
                string schemaName = modifier.hI(IHN.Vb, eStartIndex);

                // Each option string is handed to sb.kC in row order, and sb.ToString() then fills
                // OptionsTemplate once.
                MCx sb = new MCx();
                for (int index = eStartIndex; index < (eStartIndex + eCount); index++)
                {
                    // Unlike the flat path, each row supplies its own description, which goes into
                    // OptionTemplate's {3}.
                    string optionDescription = modifier.hI(IHN.Vt, index);
                    string optionValue = modifier.hI(IHN.lJ, index);
                    string optionLabel = modifier.hI(IHN.ls, index);

                    string option = AC.kL(OptionTemplate, new string[] { optionLabel, languageCode, optionValue, optionDescription });
                    sb.kC(option);
                }
                string options = AC.kL(OptionsTemplate, new string[] { sb.ToString() });

                // This branch always builds a local option set; the multipicklist and global
                // checks apply only when entitycount passes AC.OJ.
                string optionSet = AC.kL(LocalOptionSetTemplate, new string[] { this.GetOptionSetType(attributeType), options, displayLabel, languageCode, schemaName });
                string attribstr = AC.kL(AttributeTemplate, new string[] { this.GetOptionSetType(attributeType), this.GetAttributeTypeName(attributeType), displayLabel, languageCode, schemaName, schemaName, optionSet });
                string attr_str = AC.kL(CreateAttributeTemplate, new string[] { this.GetMetadataTypeName(attributeType), entityName, attribstr, DefaultMetadataVersion });
                return attr_str;
            }

        }

        /// <summary>
        /// The three mappers test the same three inputs in the same order and must stay aligned.
        /// picklist gives Picklist, PicklistType and PicklistAttributeMetadata, and state and
        /// status follow the same pattern. Any other input yields an empty string from each.
        /// </summary>
        private string GetOptionSetType(string mat)
        {
            if (AC.tx(mat, "picklist"))
            {
                return "Picklist";
            }
            else if (AC.tx(mat, "state"))
            {
                return "State";
            }
            else if (AC.tx(mat, "status"))
            {
                return "Status";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Supplies the d:Value of AttributeTypeName ({1} of AttributeTemplate); for example, state
        /// gives StateType.
        /// </summary>
        private string GetAttributeTypeName(string mat)
        {
            if (AC.tx(mat, "picklist"))
            {
                return "PicklistType";
            }
            else if (AC.tx(mat, "state"))
            {
                return "StateType";
            }
            else if (AC.tx(mat, "status"))
            {
                return "StatusType";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Supplies {0} of CreateAttributeTemplate, the metadata class named in i:type. It is not
        /// consulted for multipicklist, whose class name is written inline.
        /// </summary>
        private string GetMetadataTypeName(string mat)
        {
            if (AC.tx(mat, "picklist"))
            {
                return "PicklistAttributeMetadata";
            }
            else if (AC.tx(mat, "state"))
            {
                return "StateAttributeMetadata";
            }
            else if (AC.tx(mat, "status"))
            {
                return "StatusAttributeMetadata";
            }
            else
            {
                return "";
            }
        }
    }
}
