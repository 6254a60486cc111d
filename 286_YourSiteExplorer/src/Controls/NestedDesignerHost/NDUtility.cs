using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Common;
using System.Globalization;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Properties;

namespace YourSiteExplorer.Controls.NestedDesignerHost
{
    /// <summary>
    /// contains a library of common utility functions used in the building of expression editors
    /// </summary>
    public static class NDUtility
    {
        /// <summary>
        /// Only RuleTypes, EmergencyModeEnabled and RuleOperators are looked up in this assembly's
        /// Resource.ResourceManager; every other enum uses the converter's default lookup. Both use
        /// the current UI culture, so the text follows the user's language.
        /// </summary>
        public static IDictionary<T, string> BuildEnumTranslationSet<T>()
        {
            IDictionary<T, String> enumTranslation;
            if (typeof(T) == typeof(RuleTypes) ||
                typeof(T) == typeof(EmergencyModeEnabled) ||
                    typeof(T) == typeof(RuleOperators))
                enumTranslation = LocalizableEnumConverter<T>.GetLocalizedLookupTable(CultureInfo.CurrentUICulture, Resource.ResourceManager);
            else
                enumTranslation = LocalizableEnumConverter<T>.GetLocalizedLookupTable(CultureInfo.CurrentUICulture);
            return enumTranslation;
        }

        /// <summary>
        /// Generates the textual representation of an expression where the expression is modeled by a list of strings and integers (expression members) and the
        /// integers dictate how to thread those members together by means of boolean operators.  The boolean operators are implied to be in between each member
        /// when the expression is flattened.
        /// </summary>
        /// <typeparam name="M">The expression you wish to flatten into text</typeparam>
        /// <typeparam name="N">The expression member you wish to flatten into text</typeparam>
        /// <param name="expression">And instance of the expression you wish to flatten.</param>
        /// <param name="members">A delegate that will return a list of members when given an expression</param>
        /// <param name="groupAccessor">A delegate that takes the expression and pulls out the GuidGroupingContainer</param>
        /// <param name="getID">A delegate that takes a generic N and returns the GUID of that member. (used for looking up the number of groups associated with this member)</param>
        /// <param name="displayFunction">A delegate that returns the actual string value of the current member in an expression</param>
        /// <param name="joinDisplayFunction">A delegate that returns the text for a boolean operator join which will appear in the middle of this and the next members</param>
        /// <returns>The flattened expression in textual form</returns>
        public static string GetDisplayExpression<M, N>(M expression, Func<M, List<N>> members, Func<M, GuidGroupingContainer> groupAccessor, Func<N, Guid> getID, Func<N, string> displayFunction, Func<N, string> joinDisplayFunction)
        {
            // Only displayFunction is null-checked; a null groupAccessor, members, getID or
            // joinDisplayFunction fails later with a NullReferenceException.
            if (displayFunction == null)
                throw new ArgumentNullException("displayFunction");
            string retval = string.Empty;
            GuidGroupingContainer container = groupAccessor(expression);
            // An empty member list returns an empty string. Each member is written as its opening
            // parentheses, its text, its closing parentheses, then the join. For example, a member
            // that starts one group and ends none gives "(A and ".
            foreach (N member in members(expression))
            {
                int startGroup = container.GetNumberOfStartingGroupingsByGuid(getID(member));
                int endGroup = container.GetNumberOfEndingGroupingsByGuid(getID(member));
                if (startGroup > 0)
                {
                    for (int i = 0; i < startGroup; i++)
                        retval += "(";
                }
                retval += displayFunction(member);
                if (endGroup > 0)
                {
                    for (int i = 0; i < endGroup; i++)
                        retval += ")";
                }
                // The join is left out only after a member whose GUID equals the last member's.
                // members(expression) is called again for every member, and two members sharing
                // the last GUID would both lose their join.
                if (getID(member) != getID(members(expression).Last()))
                {
                    // The join text comes from the member before the operator, so the last
                    // member's join is never used.
                    retval += " " + joinDisplayFunction(member) + " ";
                }
            }
            return retval;
        }

        /// <summary>
        /// Generates the persisted form of an expression where the expression is modeled by a list of strings and integers (expression members) and the
        /// integers dictate how to thread those members together by means of boolean operators.  The boolean operators are implied to be in between each member
        /// when the expression is flattened.
        /// </summary>
        /// <typeparam name="M">The expression you wish to flatten into text</typeparam>
        /// <typeparam name="N">The expression member you wish to flatten into text</typeparam>
        /// <param name="expression">And instance of the expression you wish to flatten.</param>
        /// <param name="members">A delegate that will return a list of members when given an expression</param>
        /// <param name="expressionString">A delegate that returns the actual string value of the current member in an expression</param>
        /// <param name="joinOperator">A delegate that returns the text for a boolean operator join which will appear in the middle of this and the next members</param>
        /// <param name="groups">The guidgrouping wrapper from the expression</param>
        /// <param name="groupID">A delegate that returns a GUID when passed an N which represents a member of an expression</param>
        /// <returns>A string which is in the proper representation for persistence in the XML structure</returns>
        public static string GetPersistedExpression<M, N>(
            M expression,
            Func<M, List<N>> members,
            Func<N, string> expressionString,
            Func<N, string> joinOperator,
            List<GuidGrouping> groups,
            Func<N, Guid> groupID)
        {
            // Unlike GetDisplayExpression, the groupings come in as a plain list and are counted
            // here rather than asked of a GuidGroupingContainer. A null list throws as soon as the
            // first member is counted.
            List<GuidGrouping> GroupingConditionList = groups;
            if (expressionString == null)
                throw new ArgumentNullException("expressionString");
            string retval = string.Empty;
            foreach (N member in members(expression))
            {
                // Every grouping whose start or end equals this member's GUID adds one
                // parenthesis. Two groupings starting on the same member give "((".
                int startGroup = GroupingConditionList.Count(gg => gg.StartingCondition.Equals(groupID(member)));
                int endGroup = GroupingConditionList.Count(gg => gg.EndingCondition.Equals(groupID(member)));
                if (startGroup > 0)
                {
                    for (int i = 0; i < startGroup; i++)
                        retval += "(";
                }
                retval += expressionString(member);
                if (endGroup > 0)
                {
                    for (int i = 0; i < endGroup; i++)
                        retval += ")";
                }
                // The same last-member test as GetDisplayExpression, so the stored text and the
                // displayed text put operators in the same places.
                if (groupID(member) != groupID(members(expression).Last()))
                {
                    retval += " " + joinOperator(member) + " ";
                }
            }
            return retval;
        }

        /// <summary>
        /// Parses a string into the matching member of the enum type E.
        /// </summary>
        /// <typeparam name="E">The enum type to parse into</typeparam>
        /// <param name="value">The text naming the enum member</param>
        /// <param name="ignoreCase">Whether the case of the text is ignored</param>
        /// <returns>The parsed enum value</returns>
        public static E ToEnum<E>(this string value, bool ignoreCase = true)
        {
            // Enum.Parse throws on null, on empty text and on a name that is not a member. Case is
            // ignored unless false is passed.
            return (E)Enum.Parse(typeof(E), value, ignoreCase);
        }
    }
}
