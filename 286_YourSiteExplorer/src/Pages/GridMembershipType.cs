/*
 * Member is 0 and NonMember is 1; Members is set to 2, distinct from both.
 */
namespace YourSiteExplorer.Pages
{
    public enum GridMembershipType
    {
        Member,
        NonMember,
        Members = 2,
    }
}
