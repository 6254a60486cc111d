namespace JalreNo.Presence.Generated.Model
{
    /// <summary>
    /// The paging links of a presence collection; Utils.GetOdataNext reads the next page from Next.
    /// </summary>
    public class PresenceCollectionLinks
    {
        public string Next { get; set; }
    }
}
