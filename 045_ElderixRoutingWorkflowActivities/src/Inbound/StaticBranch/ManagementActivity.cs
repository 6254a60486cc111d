/*
 * Exposes the inherited subroutine name under its own localized designer label and description in
 * the Activity category, and passes every read and write straight through to the base
 * SubroutineActivity property.
 */
using System.ComponentModel;
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class ManagementActivity : SubroutineActivity
    {
        #region Properties
        #region Designer Properties

        /// <summary>
        /// Because of the new modifier, this hides the base member rather than overriding it, so
        /// code holding a SubroutineActivity reference binds to the base property; both reach the
        /// same value.
        /// </summary>
        [GlobalizedProperty("ManagementSubroutineName", Description = "ManagementDescription",
            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Activity")]
        public new string SubroutineName
        {
            get => base.SubroutineName;
            set => base.SubroutineName = value;
        }

        #endregion Designer Properties
        #endregion Properties

        #region Constructors

        public ManagementActivity()
        { }

        #endregion Constructors

    }
}
