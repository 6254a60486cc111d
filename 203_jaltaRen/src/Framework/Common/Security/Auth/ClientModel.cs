namespace jaltaRen.Framework.Common.Security.Auth
{
    /// <summary>
    /// A client that the authorization server knows: its id and its plain secret, as kept in
    /// Clients.config. Written from its callers (043 RotateClientCredentialsTask): in no file.
    /// </summary>
    public class ClientModel
    {
        public ClientModel(string id, string secret)
        {
            Id = id;
            Secret = secret;
        }

        public string Id { get; set; }

        public string Secret { get; set; }
    }
}
