/*
 * Creates several records in one batched request and reports each created id. Exec rejects CRM 4.0
 * connections before authenticating, then calls the inherited ExecuteMultipleCreateEntity. During
 * parsing, GetElementEnd pushes one success item with the new id for every response value element.
 * hasResponse ensures the envelope's end pushes a single failure item only when no such element
 * was found.
 */
using System;
using MelmeTro.Mscrm20;

namespace MelmeTro.Mscrmv2Ops
{
    public class MultipleAdd : Core, RSBOperation
    {
        #region "Local Variables"
        /// <summary>
        /// Raised by the first success item and never lowered, so a reply with any created record
        /// produces no failure item.
        /// </summary>
        bool hasResponse = false;
        #endregion

        #region "Attributes"
        internal RSBContext outputContext;
        #endregion

        #region "Methods"

        public string Info()
        {
            CertificateValidation.InfoBuilder builder = new CertificateValidation.InfoBuilder();
            builder.Uf("<rsb:info                          desc='Adds given entities.'>");
            builder.Uf(Core.NS);
            builder.Uf(Core.InCommon);
            builder.Uf("<input name='multiplerequestname#' desc='The name of each request in a multiple request.' required='true' />");
            builder.Uf("<input name='entityset:*'          desc='The entity set to add to, the attribute value must match to requestname,' required='true' />");
            builder.Uf("<input name='newid:*'              desc='The new key id of record.' />");
            builder.Uf("<input name='propertyname:*'       desc='The name of a property to insert, the attribute value must match to requestname.' />");
            builder.Uf("<input name='propertyvalue:*'      desc='The value of the property to insert. Use the index# to match the name and data, the attribute value must match to requestname.' />");
            builder.Uf("<input name='propertytype:*'       desc='The type of property you are inserting. For example, Edm.String, the attribute value must match to requestname.' />");
            builder.Uf(CertificateValidation.CommonInfoFragments.T);
            builder.Uf(CertificateValidation.CommonInfoFragments.N);
            builder.Uf(CertificateValidation.CommonInfoFragments.e);
            builder.Uf("");
            builder.Uf("<output name='success'             desc='Whether or not the entity was added.' />");
            builder.Uf("<output name='id'                  desc='Id of the new entity.' />");

            builder.Uf("</rsb:info>");

            string ret = builder.HU();
            return ret;
        }

        public void Exec(RSBContext ctx)
        {
            this.outputContext = ctx;
            SetupCommon(ctx);
            // useCRMV4 is read after SetupCommon, and the rejection happens before any
            // authentication or request.
            if (useCRMV4)
            {
                throw new CertificateValidation.ConnectorException("Multiple Add doesn't support V4 version.");
            }
            SetupAuthentication(ctx);
            ExecuteMultipleCreateEntity(ctx);
        }

        protected internal override void GetElementEnd(string xpath, string elementName, string elementValue)
        {
            // The path is compared through TextHelper.UT with a mixed-case literal; each matching
            // value element is one created record, and its text becomes the id output.
            if (CertificateValidation.TextHelper.UT(xpath, "/envelope/body/ExecuteResponse/ExecuteResult/Results/KeyValuePairOfstringanyType/value/ExecuteMultipleResponseItem/Response/Results/KeyValuePairOfstringanyType/value"))
            {
                hasResponse = true;
                outputContext.SetOutput("success", "true");
                outputContext.SetOutput(Core.Attribute_AttributeId, elementValue);
                outputContext.PushItem();
            }
            else if (CertificateValidation.TextHelper.UT(xpath, Core.XPATH_ENVELOPE) && !hasResponse)
            {
                // When no matching value has been seen by the time the envelope closes, the single
                // item reports success false and carries no id.
                outputContext.SetOutput("success", "false");
                outputContext.PushItem();
            }
        }

        #endregion
    }
}
