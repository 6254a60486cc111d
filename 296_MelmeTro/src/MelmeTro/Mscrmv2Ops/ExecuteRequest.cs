/*
 * Sends a caller-built Execute request and splits the reply into output items at a caller-given
 * entity path. Exec checks that the crmsdk input matches the connection's CRM version,
 * authenticates, and calls the inherited ExecuteRequest. During parsing, GetElementStart raises
 * isEntity when the entity element opens. GetElementEnd writes every value inside that element
 * and, when it closes, pushes one item and clears the flag. Any errorMessage left afterwards
 * becomes a ConnectorException.
 */
using System;
using MelmeTro.Mscrm20;
using CertificateValidation;

namespace MelmeTro.Mscrmv2Ops
{
    public class ExecuteRequest : Core, RSBOperation
    {
        #region "Constructors"

        public ExecuteRequest()
            : base()
        {
        }

        #endregion

        #region "Local Variables"

        private RSBContext ctx;
        /// <summary>
        /// True only between the start and the end of an element at entityPath; values outside it
        /// are ignored.
        /// </summary>
        bool isEntity = false;
        private string entityPath = "";
        #endregion

        #region "Methods"

        public string Info()
        {
            CertificateValidation.InfoBuilder builder = new CertificateValidation.InfoBuilder();
            builder.Uf("<rsb:info                      desc='Calls the Execute method on CRM Dynamics, building the request soap based on user inputs.'>");
            builder.Uf(Core.NS);
            builder.Uf(Core.InCommon);
            builder.Uf("<input name='entitypath'       desc='A path to individual entities in the response. For example, using RetrieveMultiple in CRM 4.0 API, the xpath would be: /Envelope/Body/RetrieveMultipleResponse/" +
                "RetrieveMultipleResult/BusinessEntities/BusinessEntity.' />");
            builder.Uf("<input name='crmsdk'           desc='The version of crm sdk your SOAP request has been created for.' default='CRM 4.0' values='CRM 4.0, CRM 2011'/> ");
            builder.Uf("<input name='soapbody'         desc='The body of the soap message.' />");

            builder.Uf("<input name='requestname'      desc='The name of the request. For example, AssociateRequest.' />");
            builder.Uf("<input name='paramname#'       desc='The name of an input parameter.' />");
            builder.Uf("<input name='paramtype#'       desc='A type of the input parameter.' values='BigInt,Boolean,CalendarRules,DateTime,Decimal,Double,EntityName,Integer,Lookup,Owner,Customer," +
                "ManagedProperty,Memo,Money,PartyList,Picklist,State,Status,String,Uniqueidentifier,Virtual,Rawxml,Relationship' />");
            builder.Uf("<input name='paramvalue#'      desc='The value of the parameter.' />");
            builder.Uf("<input name='paramlogicalname#'  desc='The logical name for the entity. This is required for entity reference types such as Lookup. For instance: account, contact, lead.' />");

            builder.Uf(CertificateValidation.CommonInfoFragments.T);
            builder.Uf(CertificateValidation.CommonInfoFragments.N);
            builder.Uf(CertificateValidation.CommonInfoFragments.e);
            builder.Uf(CertificateValidation.CommonInfoFragments.M);
            builder.Uf("");
            builder.Uf("<output name='*'             desc='Output varies depending on the type of entity.' />");

            builder.Uf("</rsb:info>");
            string ret = builder.HU();
            return ret;
        }

        public void Exec(RSBContext ctx)
        {
            this.ctx = ctx;

            SetupCommon(ctx);
            string version = ctx.GetInput("crmsdk");
            // A crmsdk of 'CRM 4.0' on a non-4.0 connection, or 'CRM 2011' on a 4.0 connection,
            // stops the call before authentication; any other crmsdk value passes unchecked.
            // useCRMV4 is read after SetupCommon has run.
            if (version.Equals("CRM 4.0") && !useCRMV4)
            {
                throw new CertificateValidation.ConnectorException("Please use CRM 2011 requests for " + ctx.GetInput(Core.Attribute_CRMVersion) + ". CRM 4.0 requests are not " +
                "compatible with " + ctx.GetInput(Core.Attribute_CRMVersion) + " in this version.");
            }
            if (version.Equals("CRM 2011") && useCRMV4)
            {
                throw new CertificateValidation.ConnectorException("Please use CRM 4.0 requests for " + ctx.GetInput(Core.Attribute_CRMVersion) + ". CRM 2011 requests are not " +
                    "compatible with " + ctx.GetInput(Core.Attribute_CRMVersion) + " in this version.");
            }
            SetupAuthentication(ctx);

            // Compared with each element path case-insensitively, so its letter case does not have
            // to match the reply.
            entityPath = ctx.GetInput("entitypath");

            ExecuteRequest(ctx);
            if (!CertificateValidation.StringHelper.Hc(errorMessage))
            {
                throw new CertificateValidation.ConnectorException(errorMessage);
            }
        }

        protected internal override void GetElementEnd(string xpath, string elementName, string elementValue)
        {
            string xpath1 = xpath.ToLower();
            if (isEntity)
            {
                if (!CertificateValidation.StringHelper.Hc(elementValue))
                {
                    // Output names are relative to the entity: TextHelper.Us gets the offset
                    // entityPath.Length + 1, which is just past entityPath and the '/' after it.
                    // Slashes then become underscores and '#' is appended.
                    string relPath = CertificateValidation.TextHelper.Us(xpath, entityPath.Length + 1);
                    relPath = relPath.Replace("/", "_");
                    ctx.SetOutput(relPath + "#", elementValue);
                }

                // Values are written before this check, so text held directly by the entity
                // element still goes into the item pushed here.
                if (xpath1.Equals(entityPath.ToLower()))
                {
                    ctx.PushItem();
                    isEntity = false;
                }
            }
        }

        protected internal override void GetElementStart(string xpath, string elementName)
        {
            if (entityPath.ToLower().Equals(xpath.ToLower()))
            {
                isEntity = true;
            }
        }

        #endregion
    }
}
