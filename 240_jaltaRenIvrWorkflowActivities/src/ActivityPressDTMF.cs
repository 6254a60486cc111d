/*
 * Defines a telephony activity that sends a configured DTMF string on the current call's device,
 * together with the toolbox item, designer and validator that support it in the workflow designer.
 * At run time Execute logs the digits and runs the base activity logic. It then builds a DTMF
 * output request for the device taken from the execution context and passes it to the shared
 * telephony service manager. At design time the toolbox item creates a labelled instance, the
 * designer sets its image and localizes property categories, and the validator rejects blank or
 * malformed digit strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Workflow.Telephony;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Compiler;
using System.Runtime.Serialization;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [ActivityValidator(typeof(ActivityPressDTMFValidator))]
    [ActivityToolboxName("ActivityPressDTMF")]
    [ToolboxBitmap(typeof(ActivityPressDTMF), "Resources.dtmf32x32.png")]
    [WorkflowSupported(WorkflowType.Ivr)]
    [ToolboxItem(typeof(ActivityPressDTMFToolboxItem))]
    [Designer(typeof(ActivityPressDTMFDesigner))]
    public class ActivityPressDTMF : ActivityTelephony
    {
        #region Properties

        #region DTMF

        /// <summary>
        /// Starts empty, so a newly dropped activity fails validation until digits are entered.
        /// </summary>
        string mDtmfToPress = string.Empty;
        [Category("DTMF")]
        [Browsable(true)]
        [GlobalizedProperty("DTMF", Description = "Desc_DTMF", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string DTMFToPress
        {
            get { return mDtmfToPress; }
            // The name passed here, "DTMF", is the same property name the validator attaches to
            // its errors and the same category key the designer translates.
            set { base.Set(ref mDtmfToPress, value, "DTMF"); }
        }

        #endregion

        #endregion

        #region Overrides

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Logger.Log(Level.Verbose, DeviceID.Token, "{0} - Pressing DTMF: [{1}].", this, mDtmfToPress);
            // The base status is captured before the request is sent and is returned unchanged, so
            // the activity's outcome does not depend on whether the DTMF send succeeded.
            ActivityExecutionStatus retVal = base.Execute(executionContext);

            try
            {
                // The device id comes from the execution context rather than from the activity, so
                // the same activity definition acts on whichever call is running it.
                TelephonyRequest request = new TelephonyRequestDTMFOutput(executionContext.GetDeviceId(), mDtmfToPress);
                TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request);
            }
            catch (System.Exception ex)
            {
                // A failed send is logged together with the call record and then swallowed, and
                // the workflow carries on past this activity.
                VwmLogWrapper.Log(Level.Exception, DeviceID.Token, string.Format("{0} - Error during Pressing DTMF. The error was : {1}", this, ex), executionContext.GetCallRecord());
            }

            return retVal;
        }

        #endregion

    }

    #region ActivityPressDTMFToolboxItem Class
    [Serializable]
    public class ActivityPressDTMFToolboxItem : ActivityToolboxItem
    {
        public ActivityPressDTMFToolboxItem(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// This deserialization constructor lets a serialized toolbox item be restored. It rebuilds
        /// state through Deserialize instead of the type-based base constructor.
        /// </summary>
        private ActivityPressDTMFToolboxItem(SerializationInfo si, StreamingContext context)
        {
            Deserialize(si, context);
        }

        protected override IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            // Each drag from the toolbox yields a single new activity, pre-filled with a localized
            // friendly name and description.
            ActivityPressDTMF ivrActivity = new ActivityPressDTMF();
            ivrActivity.FriendlyName = Resource.PressDTMFFriendlyName;
            ivrActivity.Description = Resource.PressDTMFDescription;
            return new IComponent[] { ivrActivity };
        }
    } 
    #endregion

    #region ActivityPressDTMFDesigner Class
    [ActivityDesignerTheme(typeof(ActivityCallControlTheme))]
    public class ActivityPressDTMFDesigner : ActivityBaseDesigner, ISupportedPropertyPage
    {
        #region Overrides

        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);

            SetImage(Resource.dtmf32x32);
        }

        #endregion

        #region ISupportedPropertyPage

        /// <summary>
        /// The property-page hook is left empty and CanShowEditSubMenu returns false, so this
        /// designer offers no custom page or edit submenu.
        /// </summary>
        public void ShowPropertyPage(string value, string type, Point pageLocation)
        {
        }

        public bool CanShowEditSubMenu
        {
            get { return false; }
        }

        #endregion

        #region Property Filtering

        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);

            // This maps the raw category names used on properties to localized display names.
            // "DTMF" matches the Category attribute on DTMFToPress, and the helper uses the list
            // both to rename and to order the categories.
            var replacementCategoryList = new List<KeyValuePair<string, string>>
                                              {
                                                  new KeyValuePair<string, string>("Activity",Resource.CategoryPressDTMF),
                                                  new KeyValuePair<string, string>("DTMF", Resource.CategoryDTMF),
                                                  new KeyValuePair<string, string>("Misc",Resource.CategoryMisc),
                                                  new KeyValuePair<string, string>("Auditing",Resource.CategoryAuditing),
                                              };
            ActivityDesignerHelper.TranslateAndSortCategories(properties, replacementCategoryList);
        }

        #endregion
    }

    #endregion

    #region ActivityPressDTMFValidator Class

    public class ActivityPressDTMFValidator : ActivityValidator
    {
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            ValidationErrorCollection ve = base.Validate(manager, obj);

            ActivityPressDTMF pressDTMF = obj as ActivityPressDTMF;
            if (pressDTMF != null)
            {
                // As with the other validators, only activities placed inside a workflow are
                // checked.
                if (pressDTMF.Parent != null)
                {
                    // The two checks are independent, so one property can collect both errors.
                    // Each error is tied to the "DTMF" property so the designer can point at it.
                    // The extension method alone decides which characters count as valid.
                    if (string.IsNullOrEmpty(pressDTMF.DTMFToPress))
                    {
                        ValidationError validationError = new ValidationError(Resource.DTMFBlank, 100, false, "DTMF");
                        ve.Add(validationError);
                    }
                    if (!pressDTMF.DTMFToPress.IsValidPhoneNumberWithStarAndPound())
                    {
                        ValidationError validationError = new ValidationError(Resource.InvalidDTMF, 100, false, "DTMF");
                        ve.Add(validationError);                        
                    }

                }
            }

            return ve;
        }

    }
    #endregion
}
