/*
 * Builds trees of caller-defined nodes from flat lists of account codes. Each code's CategoryPath
 * is split into segments, and the code is filed under one category per segment below a root named
 * by the separator, with categories created as needed. The whole tree is then sorted, categories
 * by name and codes by Reporting. It is walked bottom-up: leafCreator turns each code into a node
 * and branchCreator wraps a category with its already-built children. A separate overload ignores
 * paths and builds one branch per AccountCodeGroup from its member IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Configuration.BusinessObjects.AccountCodeCategories
{
    public static class AccountCodeCategoryFactory
    {
        /// <summary>
        /// The outermost node returned stands for the separator-named root category itself.
        /// </summary>
        public static T BuildRootedTree<T> (
            IEnumerable<AccountCode> accountCodes,
            Func<AccountCodeCategory, IEnumerable<T>, T> branchCreator,
            Func<AccountCode, T> leafCreator)
            where T : class
        {
            return BuildTreeBranch (
                LoadCategories (accountCodes),
                branchCreator,
                leafCreator);
        }

        /// <summary>
        /// Returns the root's contents without the root: each top-level category branch first, then
        /// codes that sit on the root, such as one whose path is "/" (non-empty but with no
        /// segments).
        /// </summary>
        public static IEnumerable<T> BuildUnrootTree<T> (
            IEnumerable<AccountCode> accountCodes,
            Func<AccountCodeCategory, IEnumerable<T>, T> branchCreator,
            Func<AccountCode, T> leafCreator)
            where T : class
        {
            var rootCategory = LoadCategories (accountCodes);
            var result = rootCategory.Categories.Select (
                aCategory => BuildTreeBranch (aCategory, branchCreator, leafCreator)).ToList ();
            result.AddRange (rootCategory.AccountCodes.Select (leafCreator));
            return result;
        }

        /// <summary>
        /// Lazy iterator: yields one branch per group, even for a group with no matching codes,
        /// then a leaf for each code that no group claimed. A code listed in two groups appears
        /// under both. The ungrouped pass is correct because every group has been walked before it
        /// runs.
        /// </summary>
        public static IEnumerable<T> BuildUnrootTree<T> (
            IEnumerable<AccountCodeGroup> accountCodeGroups,
            IEnumerable<AccountCode> accountCodes,
            Func<AccountCodeGroup, IEnumerable<T>, T> branchCreator,
            Func<AccountCode, T> leafCreator)
            where T : class
        {
            var groupedAccountCodeIds = new List<Guid>();
            foreach (var accountCodeGroup in accountCodeGroups)
            {
                var groupedAccountCodes =
                    accountCodes.Where (code => accountCodeGroup.MemberIds.Contains (code.ID)).ToList ();
                if (groupedAccountCodes.Any ())
                {
                    groupedAccountCodes.ForEach (code => groupedAccountCodeIds.AddUnique (code.ID));
                }
                yield return branchCreator.Invoke (
                    accountCodeGroup,
                    groupedAccountCodes.Select (leafCreator));
            }
            foreach (var ungroupedCode in accountCodes.Where (code => !groupedAccountCodeIds.Contains (code.ID)))
            {
                yield return leafCreator.Invoke (ungroupedCode);
            }
        }

        #region Construction Helpers
        
        private static AccountCodeCategory LoadCategories (IEnumerable<AccountCode> accountCodes)
        {
            var rootCategory = new AccountCodeCategory ();
            // Codes with a null or empty path never enter the tree, so neither path-based builder
            // returns them.
            accountCodes.Where (aCode => !string.IsNullOrEmpty (aCode.CategoryPath))
                .ForEach (
                aAccountCode => AddToTree (rootCategory, aAccountCode));
            SortMembers (rootCategory);
            return rootCategory;
        }

        #endregion
        

        #region Sorting
        
        /// <summary>
        /// Depth-first: at every level, subcategories are ordered by Name and codes by Reporting.
        /// </summary>
        private static void SortMembers (AccountCodeCategory category)
        {
            category.Categories.ForEach (SortMembers);
            category.Categories.Sort (
                (category1, category2) =>
                category1.Name.CompareTo (category2.Name));
            category.AccountCodes.Sort (
                (aCode1, aCode2) =>
                aCode1.Reporting.CompareTo (aCode2.Reporting));
        }

        #endregion

        #region Construction

        private static T BuildTreeBranch<T> (
            AccountCodeCategory category,
            Func<AccountCodeCategory, IEnumerable<T>, T> branchCreator,
            Func<AccountCode, T> leafCreator)
            where T : class
        {
            var children =
                category.Categories.Select (
                    category1 =>
                    BuildTreeBranch (category1, branchCreator, leafCreator))
                    .ToList ();
            // Subcategory branches come before codes among a branch's children. Leaves for which
            // leafCreator returns null are left out, so a caller can filter codes by returning
            // null.
            children.AddRange (
                category.AccountCodes.Select (leafCreator).Where (
                    leaf => leaf != null));
            return branchCreator.Invoke (category, children);
        }

        private static void AddToTree (AccountCodeCategory rootCategory, AccountCode leafCode)
        {
            GetCategoryFor (rootCategory, AccountCodeCategory.GetPathComponents (leafCode)).AccountCodes.Add (leafCode);
        }

        private static AccountCodeCategory GetCategoryFor (AccountCodeCategory parentCategory, IEnumerable<string> pathComponents)
        {
            if (!pathComponents.Any ())
            {
                return parentCategory;
            }
            var categoryName = pathComponents.First ();
            // An exact, case-sensitive name match reuses an existing child; otherwise a new child
            // is added. For example, "Sales/East" and then "Sales/West" share one Sales node that
            // has two children.
            return GetCategoryFor (
                parentCategory.Categories.FirstOrDefault (aCategory => aCategory.Name == categoryName) ??
                CreateCategory (parentCategory, categoryName),
                pathComponents.Skip (1));
        }

        private static AccountCodeCategory CreateCategory (AccountCodeCategory parentCategory, string categoryName)
        {
            var category = new AccountCodeCategory (categoryName);
            parentCategory.Categories.Add (category);
            return category;
        }

        #endregion
    }
}
