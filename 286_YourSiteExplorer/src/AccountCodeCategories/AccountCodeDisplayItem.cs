/*
 * Wraps an account code so a list control shows its Reporting value and Name joined by a dash.
 */
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.AccountCodeCategories
{
    internal class AccountCodeDisplayItem
    {
        public AccountCodeDisplayItem(AccountCode aAccountCode)
        {
            AccountCode = aAccountCode;
        }

        public AccountCode AccountCode { get; private set; }

        public override string ToString()
        {
            // ToString reads both properties, so a null AccountCode throws here.
            return string.Format("{0} - {1}", AccountCode.Reporting, AccountCode.Name);
        }
    }

 
}
