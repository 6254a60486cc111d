namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// The Elasticsearch credential page's (or the silent command line's) user name and password,
    /// for SetCredentials. Written from its callers: the class was in no file.
    /// </summary>
    public class ElasticsearchCredsData : BaseData
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string PasswordConfirm { get; set; }
    }
}
