/*
 * Feedback categories whose Description attributes give display text, plus a refresh scope for all
 * items or a single one.
 */
using System;
using System.ComponentModel;

namespace jaltaRen.CustomControls.Types
{
    [Serializable]
    public enum FeedbackType
    {
        [Description("None")]
        None,
        [Description("Like")]
        Like,
        [Description("Dislike")]
        Dislike,
        /// <summary>
        /// The display text differs from the member name here, so labels must come from the
        /// attribute.
        /// </summary>
        [Description("Error or behaviour problem")]
        Problem,
        [Description("Performance or User Interface problem")]
        PerformanceOrAppearance,
        [Description("Suggestion")]
        Suggestion
    }
    public enum RefreshType
    {
        All, 
        Single
    }
}
