/*
 * Builds a CreateOptionSet request for a global picklist option set holding one option, and
 * submits it to the 2011 Organization.svc endpoint using the same client, parser and
 * exception-wrapping pattern as IHH. Oz runs T and IHN.V over six keys; BuildRequest then reads
 * those same keys through v.tq, fills the option and option-set templates, and places the result
 * into the outer template ItA.U. IG walks an HNz of IIv results and reports only those whose T is
 * CreateOptionSet.
 */
namespace rms220i {
using System;

    internal class ItL : ItA, RY, ItN
    {
        /// <summary>
        /// Unlike IHH's option entry, the description here is a localized label. {0} is the option
        /// label, {1} the language code used for both labels, {2} the value, and {3} the
        /// description text.
        /// </summary>
        private const string OptionTemplate = "                <c:OptionMetadata>\n                  <c:MetadataId i:nil=\"true\" />\n                  <c:HasChanged i:nil=\"true\" />\n                  <c:Description>\n                    <a:LocalizedLabels>\n                      <a:LocalizedLabel>\n                        <c:MetadataId i:nil=\"true\" />\n                        <c:HasChanged i:nil=\"true\" />\n                        <a:IsManaged i:nil=\"true\" />\n                        <a:Label>{3}</a:Label>\n                        <a:LanguageCode>{1}</a:LanguageCode>\n                      </a:LocalizedLabel>\n                    </a:LocalizedLabels>\n                    <a:UserLocalizedLabel i:nil=\"true\" />\n                  </c:Description>\n                  <c:IsManaged i:nil=\"true\" />\n                  <c:Label>\n                    <a:LocalizedLabels>\n                      <a:LocalizedLabel>\n                        <c:MetadataId i:nil=\"true\" />\n                        <c:HasChanged i:nil=\"true\" />\n                        <a:IsManaged i:nil=\"true\" />\n                        <a:Label>{0}</a:Label>\n                        <a:LanguageCode>{1}</a:LanguageCode>\n                      </a:LocalizedLabel>\n                    </a:LocalizedLabels>\n                    <a:UserLocalizedLabel i:nil=\"true\" />\n                  </c:Label>\n                  <c:Value>{2}</c:Value>\n                </c:OptionMetadata>";

        /// <summary>
        /// {0} is the option set Name, {1} the display label, {2} the language and {3} the option
        /// entry. IsGlobal is fixed to true and OptionSetType to Picklist.
        /// </summary>
        private const string CreateOptionSetTemplate = "<c:OrganizationRequest i:type=\"a:UpdateOptionValueRequest\">\n        <a:Parameters xmlns:b=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\n          <a:KeyValuePairOfstringanyType>\n            <b:key>OptionSet</b:key>\n            <b:value i:type=\"c:OptionSetMetadata\" xmlns:c=\"http://schemas.microsoft.com/xrm/2011/Metadata\">\n              <c:MetadataId i:nil=\"true\" />\n              <c:HasChanged i:nil=\"true\" />\n              <c:Description i:nil=\"true\" />\n              <c:DisplayName>\n                <a:LocalizedLabels>\n                  <a:LocalizedLabel>\n                    <c:MetadataId i:nil=\"true\" />\n                    <c:HasChanged i:nil=\"true\" />\n                    <a:IsManaged i:nil=\"true\" />\n                    <a:Label>{1}</a:Label>\n                    <a:LanguageCode>{2}</a:LanguageCode>\n                  </a:LocalizedLabel>\n                </a:LocalizedLabels>\n                <a:UserLocalizedLabel i:nil=\"true\" />\n              </c:DisplayName>\n              <c:IsCustomOptionSet i:nil=\"true\" />\n              <c:IsCustomizable i:nil=\"true\" />\n              <c:IsGlobal>true</c:IsGlobal>\n              <c:IsManaged i:nil=\"true\" />\n              <c:Name>{0}</c:Name>\n              <c:OptionSetType>Picklist</c:OptionSetType>\n              <c:IntroducedVersion i:nil=\"true\" />\n              <c:Options>\n{3}\n              </c:Options>\n            </b:value>\n          </a:KeyValuePairOfstringanyType>\n        </a:Parameters>\n        <a:RequestId i:nil=\"true\" />\n        <a:RequestName>CreateOptionSet</a:RequestName>\n      </c:OrganizationRequest>";

        /// <summary>
        /// Returns an empty string on every call.
        /// </summary>
        public string Fl()
        {
            string uri = "";
            return uri;
        }

        public void Oz(MxH modifier)
        {
            T(modifier);
            // These six calls run before the try block, so anything they throw is not wrapped;
            // BuildRequest later reads the same six keys through v.tq.
            IHN.V("languageCode", v);
            IHN.V(IHN.Vb, v);
            IHN.V(IHN.Vc, v);
            IHN.V(IHN.lJ, v);
            IHN.V(IHN.ls, v);
            IHN.V(IHN.Vt, v);

            try
            {
                IDe l = CreateClient();
                string contents = BuildRequest(modifier);
                string uri = v.tq(IHN.Q) + "/XRMServices/2011/Organization.svc";
                l.nJ(uri, contents);

            }
            catch (Exception ex)
            {
                // Any exception from client creation, BuildRequest or nJ is replaced by the
                // exception IMv.H returns.
                throw IMv.H("CoreException", MqD.w(ex));
            }

        }

        public void IG(object m)
        {
            // The cast requires an HNz<IIv>; entries are visited from index 0 through br() - 1.
            HNz<IIv> mLArray = (HNz<IIv>)m;
            for (int index = 0; index < mLArray.br(); index++)
            {
                IIv mL = mLArray.hC(index);
                // Entries whose T does not match CreateOptionSet under AC.tx trigger no i.hr or
                // i.te calls, so a collection with no match reports nothing.
                if (!AC.tx(mL.T, "CreateOptionSet"))
                {
                    continue;
                }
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
                // Runs once per matching entry; two matching results give two rounds of i.hr
                // calls, each followed by i.te.
                i.te();
            }
        }

        /// <summary>
        /// IHt and Itz override this to use IDe.U.
        /// </summary>
        protected internal virtual IDe CreateClient()
        {
            IDe l = IDe.w(v, CreateParser(), M);
            return l;
        }

        protected internal virtual IIK CreateParser()
        {
            IIK xw = IIK.a(this);
            return xw;
        }

        private string BuildRequest(MxH modifier)
        {

            string languageCode   = v.tq("languageCode");
            string optionSetName  = v.tq(IHN.Vb);
            string displayLabel   = v.tq(IHN.Vc);
            string optionValue    = v.tq(IHN.lJ);
            string optionLabel    = v.tq(IHN.ls);
            string description    = v.tq(IHN.Vt);

            // Every input is a single value, so exactly one option is ever produced.
            string optionItemStr  = AC.kL(OptionTemplate, new string[] { optionLabel, languageCode, optionValue, description });
            string optionSetStr   = AC.kL(CreateOptionSetTemplate, new string[] { optionSetName, displayLabel, languageCode, optionItemStr });
            // ItA.U is the outer template. Its first three arguments are the option set name, the
            // request element and the literal optionset.
            string contents       = ItA.U;
            contents              = AC.kL(contents, new string[] { optionSetName, optionSetStr, "optionset" });
            return contents;
        }
    }
}
