/*
 * Defines an activity that switches a call's active language, plus its toolbox item. On execution
 * it records the chosen language in the call record's "<<Language>>" variable and makes it the
 * active language for the call. Failures are logged and do not change the returned status.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;

using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Ivr.Common.DataContracts;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using System.Xml.Serialization;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.Workflow.ComponentModel.Compiler;

namespace jaltaRen.Ivr.Workflow.Activities
{
	/// <summary>
	/// This activity changes the active language for the call record.
	/// </summary>
    [WorkflowSupported(WorkflowType.Main, WorkflowType.Queue, WorkflowType.Secondary, WorkflowType.Subroutine)]
	[ToolboxItem(typeof(ActivityLanguageToolboxItem))]
	[ToolboxBitmap(typeof(ActivityLanguage), "Resources.language32x32.png")]
	[ActivityToolboxName("ActivityLanguage")]
    [Designer(typeof(jaltaRen.Ivr.Workflow.Activities.ActivityLanguageDesigner))]
	public class ActivityLanguage : ActivityTelephony
	{
        #region Constructor
        public ActivityLanguage()
		{
		}

        #endregion

		#region Fields
		/// <summary>
		/// A new activity defaults to English_UnitedStates until the property is edited.
		/// </summary>
		private Languages m_language = Languages.English_UnitedStates;
		#endregion

		#region Properties

        #region Browsable Properties [GlobalizedProperty]

		#region Language
		[Category("Activity")]
        [GlobalizedProperty("Language", Description = "Desc_Language", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
		[Browsable(true)]
		public Languages Language
		{
			get { return m_language; }
			set { Set<Languages>(ref m_language, value, "Language"); }
		}
		#endregion
		#endregion Browsable Properties [GlobalizedProperty]
		#endregion

		#region Methods

        #region Execute
        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
		{
			// The base execution runs first, and its status is returned even if the language steps
			// below fail.
			ActivityExecutionStatus status = base.Execute(executionContext);

			Logger.Log(Level.DEBUG, Port.LoggingToken, String.Format("{0} - Executing...", this));

			try
			{
                // Set variable because it's used by the [notification] activity
				CallRecord callRecord = TelephonyActivityHelper.GetCallRecord(executionContext);
                // The variable is written before the active language changes, so it is set even if
                // that later step throws.
                callRecord.UpdateVariableData("<<Language>>", Language);

                // Setting the language will setup the language resource assembly so IVR can start using them
                TelephonyActivityHelper.SetActiveLanguage(executionContext, Language);

				Logger.Log(Level.DEBUG, Port.LoggingToken, String.Format("{0} - Changing language to [{1}].", this, Language.ToString()));
			}
			catch (Exception ex)
			{
				// Errors are passed to VwmLogWrapper together with the call record instead of
				// propagating.
				VwmLogWrapper.Log(ex, TelephonyActivityHelper.GetCallRecord(executionContext));
			}
			// The status comes from base.Execute; nothing in the try block alters it.
			return status;
		}
		#endregion 
		#endregion
	}

    /// <summary>
    /// Language ToolboxItem
    /// </summary>
    [Serializable]
    public class ActivityLanguageToolboxItem : ActivityToolboxItem
    {
        public ActivityLanguageToolboxItem(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Used when the serialized toolbox item is restored from its serialization info.
        /// </summary>
        private ActivityLanguageToolboxItem(System.Runtime.Serialization.SerializationInfo si,
            System.Runtime.Serialization.StreamingContext context)
        {
            Deserialize(si, context);
        }

        /// <summary>
        /// The new activity takes its friendly name and description from the resource strings.
        /// </summary>
        protected override IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            ActivityLanguage activityLanguage = new ActivityLanguage();
            activityLanguage.FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameLanguage;
            activityLanguage.Description = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.LanguageDescription;
            return new IComponent[] { activityLanguage };
        }
    }
}
