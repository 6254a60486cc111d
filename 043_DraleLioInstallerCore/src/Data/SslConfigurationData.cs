namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// The certificate and SSL choice from the SSL validation page (or the /ssl argument), read by the
    /// IIS SSL tasks. Written from its callers: the class was in no file.
    /// </summary>
    public class SslConfigurationData : BaseData
    {
        public string CertificateName { get; set; }
        public string CertificateThumbprint { get; set; }
        public bool RequireSsl { get; set; }
    }
}
