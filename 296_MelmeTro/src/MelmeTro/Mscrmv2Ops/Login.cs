/*
 * Authenticates against CRM and returns the resulting session data as one output item. Exec runs
 * SetupCommon and then the inherited Authentication. It then copies the ticket, assertion id,
 * expiry time, security data and proof token from inherited fields into the item.
 */
using MelmeTro.Mscrm20;
namespace MelmeTro.Mscrmv2Ops
{
    public class Login : Core, RSBOperation
    {
        #region "Constructors"
        public Login()
            : base() { }
        #endregion

        #region "Methods"

        /// <summary>
        /// Lists authentication inputs rather than the common connection inputs; Exec likewise
        /// never calls SetupAuthentication.
        /// </summary>
        public string Info()
        {
            CertificateValidation.InfoBuilder builder = new CertificateValidation.InfoBuilder();
            builder.Uf("<rsb:info                     desc='Adds a given entity.'>");
            builder.Uf(Core.NS);
            builder.Uf(Core.InAuthentication);
            builder.Uf(CertificateValidation.CommonInfoFragments.T);
            builder.Uf(CertificateValidation.CommonInfoFragments.N);
            builder.Uf(CertificateValidation.CommonInfoFragments.e);
            builder.Uf("");
            builder.Uf("<output name='success'                         desc='Whether or not the entity was deleted.' />");
            builder.Uf("<output name='securitydata'                    desc='securitydata' />");
            builder.Uf("<output name='crmticket'                       desc='crmticket' />");
            builder.Uf("<output name='crmurl'                          desc='crmurl' />");
            builder.Uf("<output name='organizationname'                desc='organizationname' />");
            builder.Uf("<output name='organizationid'                  desc='organizationid' />");
            builder.Uf("<output name='pricingdecimalprecision'         desc='pricingdecimalprecision' />");
            builder.Uf("</rsb:info>");
            string ret = builder.HU();
            return ret;
        }

        public void Exec(RSBContext ctx)
        {
            SetupCommon(ctx);
            // The five values are read from inherited fields only after this call; if the call
            // throws, no item is pushed.
            Authentication(ctx);

            ctx.SetOutput(MelmeTro.Mscrm20.Core.Attribute_Auth_CRMTicket, crmTicket);
            ctx.SetOutput(MelmeTro.Mscrm20.Core.Attribute_Auth_AssertionId, assertionId);
            ctx.SetOutput(MelmeTro.Mscrm20.Core.Attribute_Auth_ExpiredTime, expiredTime);
            ctx.SetOutput(MelmeTro.Mscrm20.Core.Attribute_Auth_SecurityData, securityData);
            ctx.SetOutput(MelmeTro.Mscrm20.Core.Attribute_Auth_ProofToken, proofToken);

            // Exactly one item is pushed per call.
            ctx.PushItem();
        }
        #endregion

    }
}
