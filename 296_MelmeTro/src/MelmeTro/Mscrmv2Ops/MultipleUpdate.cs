/*
 * Updates several records in one batched request and reports success per response. Exec rejects
 * CRM 4.0 connections before authenticating, then calls the inherited ExecuteMultipleUpdateEntity.
 * During parsing, GetElementEnd pushes one success item for each ResponseName element in the batch
 * response. The envelope's end pushes a single failure item only if no such element was seen.
 */
using System;
using MelmeTro.Mscrm20;

namespace MelmeTro.Mscrmv2Ops
{
    public class MultipleUpdate : Core, RSBOperation
    {
        #region "Local Variables"
        /// <summary>
        /// Set by the first ResponseName match and never cleared, so any recognized response
        /// suppresses the failure item.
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
            builder.Uf("<rsb:info                         desc='Update given entities.'>");
            builder.Uf(Core.NS);
            builder.Uf(Core.InCommon);
            builder.Uf("<input name='multiplerequestname#' desc='The name of each request in a multiple request.' required='true' />");
            builder.Uf("<input name='entityset:*'          desc='The entity set to update, the attribute value must match to requestname,' required='true' />");
            builder.Uf("<input name='entityid:*'           desc='The entity id to update, the attribute value must match to requestname,' required='true' />");
            builder.Uf("<input name='propertyname:*'       desc='The name of a property to update, the attribute value must match to requestname.' />");
            builder.Uf("<input name='propertyvalue:*'      desc='The value of the property to update. Use the index# to match the name and data, the attribute value must match to requestname.' />");
            builder.Uf("<input name='propertytype:*'       desc='The type of property you are updating. For example, Edm.String, the attribute value must match to requestname.' />");
            builder.Uf(CertificateValidation.CommonInfoFragments.T);
            builder.Uf(CertificateValidation.CommonInfoFragments.N);
            builder.Uf(CertificateValidation.CommonInfoFragments.e);
            builder.Uf("");
            builder.Uf("<output name='success'             desc='Whether or not the entity was updated.' />");
            builder.Uf("<output name='id'                  desc='Id of the entity.' />");

            builder.Uf("</rsb:info>");

            string ret = builder.HU();
            return ret;
        }

        public void Exec(RSBContext ctx)
        {
            this.outputContext = ctx;

            SetupCommon(ctx);
            // The version check follows SetupCommon and comes before authentication, so a 4.0
            // connection fails without sending any request.
            if (useCRMV4)
            {
                throw new CertificateValidation.ConnectorException("Multiple update doesn't support V4 version.");
            }
            SetupAuthentication(ctx);
            ExecuteMultipleUpdateEntity(ctx);
        }

        protected internal override void GetElementEnd(string xpath, string elementName, string elementValue)
        {

            // Each ResponseName element counts as one updated record; no id is read from the
            // reply, so these items carry only success.
            if (CertificateValidation.TextHelper.UT(xpath, "/envelope/body/ExecuteResponse/ExecuteResult/Results/KeyValuePairOfstringanyType/value/ExecuteMultipleResponseItem/Response/ResponseName"))
            {
                hasResponse = true;
                outputContext.SetOutput("success", "true");
                outputContext.PushItem();
            }
            else if (CertificateValidation.TextHelper.UT(xpath, Core.XPATH_ENVELOPE) && !hasResponse)
            {
                // Reached only when the envelope closes with no ResponseName seen, in which case
                // exactly one failure item is pushed.
                outputContext.SetOutput("success", "false");
                outputContext.PushItem();
            }

        }
        #endregion
    }
}
