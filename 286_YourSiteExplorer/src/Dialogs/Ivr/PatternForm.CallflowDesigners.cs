using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;

namespace YourSiteExplorer.Dialogs.Ivr {
    /// <summary>
    /// The forms the IVR call flow designers (WF3) open: the designer adds the branch itself from
    /// the PatternContainer the form leaves in Tag on OK, so the form offers no Add Branch and
    /// adds none (an import fills the list from the file's first line).
    /// </summary>
    public partial class PatternForm {

        public PatternForm(string patternName, string patternType, ActivityDesigner designer, bool allowPoundStar, bool allowWildCards, bool allowSingleDigits, bool allowAnyLength)
            : this(patternName, patternType, allowPoundStar, allowWildCards, allowSingleDigits, allowAnyLength) {
            m_addAvailable = false;
        }

        public PatternForm(string patternName, string patternType, ActivityDesigner designer, ReportingLevel level, bool allowPoundStar, bool allowWildCards, bool allowSingleDigits, bool allowAnyLength)
            : this(patternName, patternType, designer, allowPoundStar, allowWildCards, allowSingleDigits, allowAnyLength) {
            ToggleReportingOptions(level);
        }

        public PatternForm(string patternName, string patternType, ActivityDesigner designer, Activity activity, bool allowPoundStar, bool allowWildCards, bool allowSingleDigits, bool allowAnyLength)
            : this(patternName, patternType, designer, allowPoundStar, allowWildCards, allowSingleDigits, allowAnyLength) {
        }
    }
}
