/*
 * Carries a list of pattern strings together with flags for reporting, masking the branch result,
 * and adding each condition separately.
 */
using System.Collections.Generic;

namespace YourSiteExplorer.Dialogs.Ivr
{
    public class PatternContainer
    {
        public PatternContainer(List<string> items, bool isReportable, bool addEachConditionSeparately)
        {
            Items = items;
            IsReportable = isReportable;
            AddEachConditionSeparately = addEachConditionSeparately;
        }
        public List<string> Items { get; set; }
        public bool IsReportable { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays false until assigned.
        /// </summary>
        public bool MaskBranchResult { get; set; }

        public bool AddEachConditionSeparately { get; set; }
    }
}
