/*
 * A node in a tree of account code categories, holding a name, its child categories and the
 * account codes filed directly under it; a code's place in the tree comes from its CategoryPath
 * split on "/".
 */
using System.Collections.Generic;

namespace jaltaRen.Configuration.BusinessObjects.AccountCodeCategories
{
    public class AccountCodeCategory
    {
        public const string cPathSeparator = "/";

        /// <summary>
        /// The parameterless constructor names the node with the separator itself, which is how the
        /// factory creates its root.
        /// </summary>
        internal AccountCodeCategory ()
            : this (cPathSeparator)
        {
        }

        public AccountCodeCategory (string aCategoryName)
        {
            Name = aCategoryName;
            Categories = new List<AccountCodeCategory> ();
            AccountCodes = new List<AccountCode> ();
        }

        public string Name { get; private set; }

        public string Path { get; set; }

        public List<AccountCodeCategory> Categories { get; private set; }

        public List<AccountCode> AccountCodes { get; private set; }

        /// <summary>
        /// Empty segments are dropped, so "/Sales//East/" yields "Sales" and "East", and "/" yields
        /// no segments at all.
        /// </summary>
        public static string[] GetPathComponents (AccountCode aAccountCode)
        {
            return aAccountCode.CategoryPath.Split (
                new[] { cPathSeparator },
                System.StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
