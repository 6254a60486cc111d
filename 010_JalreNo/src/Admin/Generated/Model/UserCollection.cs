namespace JalreNo.Admin.Generated.Model
{
    /// <summary>
    /// CloudLink admin model, written from its callers: only the members they use.
    /// </summary>
    public class UserCollection
    {
        public UserCollectionEmbedded Embedded { get; set; }

        public ResourceLinks Links { get; set; }

        public int? Count { get; set; }
    }
}
