namespace JalreNo.Authentication.Generated.Model
{
    /// <summary>
    /// CloudLink authentication model, written from its callers: only the members they use.
    /// </summary>
    public class SsoProviderResults
    {
    }
}
