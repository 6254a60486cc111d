namespace JalreNo.Admin.Generated.Model
{
    /// <summary>
    /// CloudLink admin model, written from its callers: only the members they use.
    /// </summary>
    public class ResourceLinks
    {
        public string Next { get; set; }
    }
}
