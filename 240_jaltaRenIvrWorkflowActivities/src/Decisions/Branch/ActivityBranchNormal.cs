/*
 * Defines a plain decision branch that adds nothing to ActivityBranchBase and only forwards its
 * type, name and description.
 */
using System.Workflow.Activities;
using System.Xml.Serialization;
using jaltaRen.Ivr.Common.Configuration;
using AppLogging = jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities;
using jaltaRen.Ivr.Workflow.Activities.Branch;

namespace jaltaRen.Ivr.Workflow.Activities.Decisions.Branch
{
    public class ActivityBranchNormal : ActivityBranchBase
    {
        /// <summary>
        /// The parameterless form passes three empty strings, giving a branch with a blank type,
        /// name and description.
        /// </summary>
        public ActivityBranchNormal() : this(string.Empty, string.Empty, string.Empty)
        {
            
        }

        public ActivityBranchNormal(string type, string name, string description)
            : base(type, name, description)
        {
            
        }
    }
}
