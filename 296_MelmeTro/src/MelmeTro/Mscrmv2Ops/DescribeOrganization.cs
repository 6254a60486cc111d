/*
 * Runs an organization-metadata request and turns the reply into one output item of name/value
 * pairs. Exec prepares the shared Core state, then GetOrganizationMetadata calls the CRM 4.0 or
 * 2011 variant according to useCRMV4. As the reply is parsed, the GetElementStart and
 * GetElementEnd overrides receive each element's path. The two overrides share propertyName: a
 * start event clears it (and for 4.0 fills it from the element's Name entry), and an end event
 * writes the next value under it into the stored context. Exec pushes the single item only after
 * parsing finishes.
 */
using MelmeTro.Mscrm20;
using System;
namespace MelmeTro.Mscrmv2Ops
{
    public class DescribeOrganization : Core, RSBOperation
    {
        #region "Fields"
        /// <summary>
        /// Carries the current property name from the start or key event to the matching value
        /// event, and is emptied between pairs.
        /// </summary>
        string propertyName = "";
        /// <summary>
        /// Kept so the parse overrides, which receive no context, can write outputs into the same
        /// context that Exec pushes.
        /// </summary>
        RSBContext context = null;
        #endregion

        #region "Constructors"

        public DescribeOrganization() : base() 
        {
        }

        #endregion

        #region "Constants"

        /// <summary>
        /// These paths are compared with the lower-cased element path, so they are written in lower
        /// case. The first two serve CRM 4.0 replies and the last three serve CRM 2011 replies.
        /// </summary>
        private static string propertyPath = "/envelope/body/executeresponse/response/businessentity/properties/property";
        private static string propertyValuePath = "/envelope/body/executeresponse/response/businessentity/properties/property/value";
        private static string attributePath = "/envelope/body/retrieveresponse/retrieveresult/attributes/keyvaluepairofstringanytype";
        private static string attributeKeyPath = "/envelope/body/retrieveresponse/retrieveresult/attributes/keyvaluepairofstringanytype" + "/key";
        private static string attributeValuePath = "/envelope/body/retrieveresponse/retrieveresult/attributes/keyvaluepairofstringanytype" + "/value";
        #endregion

        #region "Methods"

        /// <summary>
        /// Assembles the operation's rsb:info description from fixed fragments in this order and
        /// returns the builder's HU result.
        /// </summary>
        public string Info()
        {
            CertificateValidation.InfoBuilder builder = new CertificateValidation.InfoBuilder();
            builder.Uf("<rsb:info  desc='Returns information about a specific entity and its columns in MSCRM.'>");
            builder.Uf(Core.NS);
            builder.Uf(Core.InCommon);
            builder.Uf("<input name='organizationname'       />");
            builder.Uf(CertificateValidation.CommonInfoFragments.T);
            builder.Uf(CertificateValidation.CommonInfoFragments.N);
            builder.Uf(CertificateValidation.CommonInfoFragments.e);
            builder.Uf(CertificateValidation.CommonInfoFragments.M);
            builder.Uf("");
            builder.Uf(Core.OutOrganizationMetadata);
            builder.Uf("</rsb:info>");

            string ret = builder.HU();
            return ret;
        }

        public void Exec(RSBContext ctx)
        {
            // Stored before any parsing, so the overrides already have a context when
            // GetOrganizationMetadata leads to them.
            context = ctx;
            SetupCommon(ctx);
            SetupAuthentication(ctx);
            GetOrganizationMetadata(ctx);
            ctx.PushItem();
        }
        private void GetOrganizationMetadata(RSBContext ctx)
        {
            try
            {
                if (useCRMV4)
                {
                    //get attributes in CRM SDK 4.0
                    GetOrganizationMetadataCRM4(ctx);
                }
                else
                {
                    //get attributes in CRM SDK 2011
                    GetOrganizationMetadataCRM2011(ctx);
                }
            }
            catch (Exception e)
            {
                // Any exception from either variant is rewrapped as a ConnectorException that
                // carries a parse-error message plus the StringHelper.Hg result for the original
                // exception.
                throw new CertificateValidation.ConnectorException("Parse response XML error. Error: " + CertificateValidation.StringHelper.Hg(e));
            }
        }
        protected internal override void GetElementEnd(string xpath, string elementName, string elementValue)
        {
            string xpath1 = xpath.ToLower();

            if (useCRMV4)
            {
                //get attributes in CRM SDK 4.0
                if (xpath1.Equals(propertyValuePath))
                {
                    // A 4.0 value whose property element had no Name entry is written under the
                    // empty name, because the start event reset propertyName first.
                    context.SetOutput(propertyName, elementValue);
                }
            }
            else
            {
                //get attributes in CRM SDK 2011
                if (xpath1.Equals(attributeKeyPath))
                {
                    // In 2011 replies the key element closes before its sibling value, so the name
                    // is already in place when the value's end event arrives; for example, key
                    // 'name' followed by value 'Sales' outputs name=Sales.
                    propertyName = elementValue;
                }
                else if (xpath1.Equals(attributeValuePath))
                {
                    context.SetOutput(propertyName, elementValue);
                }
            }

        }

        protected internal override void GetElementStart(string xpath, string elementName)
        {
            string xpath1 = xpath.ToLower();

            if (useCRMV4)
            {
                //get attributes in CRM SDK 4.0
                if (xpath1.Equals(propertyPath))
                {
                    // Cleared first so a name from the previous property cannot carry over; the
                    // loop then keeps the value of the last entry whose path is exactly 'Name',
                    // with case included.
                    propertyName = "";
                    int cookieCount = contentXML.RecordCount;
                    if (cookieCount > 0)
                    {
                        for (int i = 0; i < cookieCount; i++)
                        {
                            if (contentXML.get_XPath(i).Equals("Name"))
                            {
                                propertyName = contentXML.get_Value(i);
                            }
                        }
                    }
                }
            }
            else
            {
                //get attributes in CRM SDK 2011
                if (xpath1.Equals(attributePath))
                {
                    propertyName = "";
                }
            }

        }
        #endregion
    }
}
