/*
 * Finds the security token service address for the configured CRM deployment type and returns it
 * with a success flag as one item. The deployment type is read from the input item before
 * SetupCommon runs. It then selects a fixed online address, an optional online lookup, or a lookup
 * through the service WSDL, and unsupported types throw.
 */
using System;
using MelmeTro.Mscrm20;

namespace MelmeTro.Mscrmv2Ops
{
    public class GetRALRANORUrl : Core, RSBOperation
    {
        #region "Constructors"

        public GetRALRANORUrl()
            : base() { }
        #endregion

        #region "Methods"

        public string Info()
        {
            CertificateValidation.InfoBuilder builder = new CertificateValidation.InfoBuilder();
            builder.Uf("<rsb:info             desc='Get the address for security token services. This operation is used in Dynamics CRM 2011 with claim-based authentication and Dynamics CRM online version.'>");
            builder.Uf(Core.NS);
            builder.Uf(Core.InBase);
            builder.Uf("<input name='user'    desc='Username to log in with.' source='mscrm2_user' />");
            builder.Uf("<input name='getOnlineRALRANOR' desc='Get the ralranor url from online service.'/>");
            builder.Uf(Core.InURL);
            builder.Uf(CertificateValidation.CommonInfoFragments.T);
            builder.Uf(CertificateValidation.CommonInfoFragments.N);
            builder.Uf(CertificateValidation.CommonInfoFragments.e);
            builder.Uf("");
            builder.Uf("<output name='stsurl'  desc='The address for security token service.' />");
            builder.Uf("<output name='stsurl'  desc='The address for security token service.' />");
            builder.Uf("</rsb:info>");
            string ret = builder.HU();
            return ret;
        }

        public void Exec(RSBContext ctx)
        {
            // Read from the raw input item before SetupCommon, so the choice of branch does not
            // depend on that call.
            string crmVersion = Core.GetCRMVersion(ctx.GetInputItem());
            string response = "";
            //get input
            SetupCommon(ctx);

            if (crmVersion.Equals(Core.Attribute_CRMVersion_CRM2011Online) ||
            crmVersion.Equals(Core.Attribute_CRMVersion_CRM2011OnlineOffice365))
            {
                // getOnlineRALRANOR defaults to false. When the online lookup is off or returns empty,
                // the fixed online address is used instead.
                bool getOnlineRALRANORUrl = CertificateValidation.StringHelper.Hc(ctx.GetInput("getOnlineRALRANOR"), false);
                if (getOnlineRALRANORUrl)
                {
                    response = GetRALRANORUrlOnline(ctx);
                }
                if (CertificateValidation.StringHelper.Hc(response))
                {
                    response = Core.CRMOnlineOCPSTSAddress;
                }
            }
            else if (crmVersion.Equals(Core.Attribute_CRMVersion_CRM2011OnlineWLID))
            {
                // The WLID online type always uses its fixed address, and no request is made here.
                response = Core.CRMOnlineWLIDSTSAddress;
            }
            else if (crmVersion.Equals(Core.Attribute_CRMVersion_CRM2011IFD) || crmVersion.Equals(Core.Attribute_CRMVersion_CRM2013IFD))
            {
                // Both IFD types, 2011 and 2013, ask the server through GetRALRANORUrlByWSDL.
                response = GetRALRANORUrlByWSDL(ctx);
            }
            else
            {
                // Every other type is rejected before any output is written.
                throw new CertificateValidation.ConnectorException("The GetRALRANORUrl operation only works in Dynamics CRM 2011 claim-based authentication or Dynamics CRM Online.");
            }
            // The same Hc test on the final response decides success: when it holds, success is
            // 'false' and no address is output; otherwise success and the address both go into the
            // item.
            if (CertificateValidation.StringHelper.Hc(response))
            {
                ctx.SetOutput("success", "false");
            }
            else
            {
                ctx.SetOutput("success", "true");
                ctx.SetOutput(Core.Attribute_RALRANORUrl, response);
            }

            // One item is pushed either way; only unsupported types raise an exception.
            ctx.PushItem();
        }
        #endregion
    }
}
