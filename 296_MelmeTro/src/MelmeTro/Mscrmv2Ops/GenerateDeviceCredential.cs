/*
 * Creates a device name and password, registers the device, and returns both with a success flag
 * as one item. Exec calls the inherited GenreateDeviceCredential and then RegisterDevice, and
 * parses RegisterDevice's reply for /DeviceAddResponse/success.
 */
using System;
using MelmeTro.Mscrm20;

namespace MelmeTro.Mscrmv2Ops
{
    public class GenerateDeviceCredential : Core, RSBOperation
    {
        #region "Constructors"
        public GenerateDeviceCredential()
            : base() { }
        #endregion

        #region "Methods"

        /// <summary>
        /// Lists base and device-credential inputs only; Exec likewise calls SetupCommon but never
        /// SetupAuthentication.
        /// </summary>
        public string Info()
        {
            CertificateValidation.InfoBuilder builder = new CertificateValidation.InfoBuilder();
            builder.Uf("<rsb:info                     desc='Generate the device name and password which are used for the Windows Live ID authentication on Dynamic CRM online.'>");
            builder.Uf(Core.NS);
            builder.Uf(Core.InBase);
            builder.Uf(Core.InDeviceCredentialLocation);
            builder.Uf(Core.InDeviceCredentialPassword);
            builder.Uf(CertificateValidation.CommonInfoFragments.T);
            builder.Uf(CertificateValidation.CommonInfoFragments.N);
            builder.Uf(CertificateValidation.CommonInfoFragments.e);
            builder.Uf("");
            builder.Uf("<output name='devicename'     desc='The user-defined Windows Live Services Device ID.' />");
            builder.Uf("<output name='devicepassword' desc='The user-defined Windows Live Services Device Password.' />");
            builder.Uf("<output name='success'        desc='Whether or not registering is successful.' />");
            builder.Uf("</rsb:info>");
            string ret = builder.HU();
            return ret;
        }

        public void Exec(RSBContext ctx)
        {
            SetupCommon(ctx);
            GenreateDeviceCredential(ctx);
            string soapResult = RegisterDevice(ctx);
            nsoftware.IPWorks.EXMLp xml = new nsoftware.IPWorks.EXMLp();
            xml.set_Source(soapResult);
            try
            {
                xml.Find("/DeviceAddResponse/success");
                string xmlSuccess = xml.fk();
                // Success is 'true' only when that element's text equals 'true', ignoring case;
                // any other text, or any exception during the lookup, gives 'false'.
                if (xmlSuccess.ToLower().Equals("true"))
                {
                    ctx.SetOutput("success", "true");
                }
                else
                {
                    ctx.SetOutput("success", "false");
                }
            }
            catch (Exception ex)
            {
                ctx.SetOutput("success", "false");
            }

            // The generated name and password come from inherited fields and are output whether or
            // not registration succeeded.
            ctx.SetOutput("devicename", deviceName);
            ctx.SetOutput("devicepassword", devicePassword);
            ctx.PushItem();
        }
        #endregion
    }
}
