/*
 * Declares the login settings contract: server address, credentials, SSL and remember flags, plus
 * Save.
 */
namespace jalreVia
{
  public interface ILoginSettings
  {
    string EnterpriseAddress { get; set; }
    string Password { get; set; }
    bool RememberCredentials { get; set; }
    string UserName { get; set; }
    bool UseSsl { get; set; }
    void Save(bool saveEnterpriseSettings);
  }
}
