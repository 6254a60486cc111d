namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// The body of CloudLink's application update (CloudLinkAuthenticationPage): the redirect
    /// addresses of this site's sign-in listeners.
    /// </summary>
    public class ApplicationsRequestModel<T>
    {
        public ApplicationsRequestModel(T redirectUris)
        {
            RedirectUris = redirectUris;
        }

        public T RedirectUris { get; private set; }
    }
}
