/*
 * Identifies three server versions, numbered 0 to 2 in declaration order.
 */
namespace Microsoft.Crm.Services.Utility
{
    public enum MSCRMVersion
    {
        Crm2007 = 0,
        Crm2011 = 1,
        CrmOnline = 2,
    }
}
