/*
 * Defines seven resource kinds as an enum nested in Resources.
 */
namespace JalreNo.Admin
{
    public class Resources
    {
        public enum ResourceTypes
        {
            partners, accounts, users, clients, services, sites, groups
        }
    }
}
