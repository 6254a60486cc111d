/*
 * Implements an outbound-workflow activity that exchanges the member lists of two prompts, along
 * with its toolbox item, property-page designer and validator. Each prompt is identified by a
 * reference ID, and a lookup by name in the configuration data is used only when that ID is empty.
 * Execute loads both prompts, copies their members, empties both, adds each prompt's copies to the
 * other and hands both prompts to the MSMQ singleton for insert or update. The designer picks
 * prompts through an event-broker request, and the validator requires each side to have either a
 * known ID or a non-blank name.
 */
namespace jaltaRen.Ivr.Workflow.Activities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using Csla;
    using System.Workflow.ComponentModel;
    using System.Workflow.ComponentModel.Compiler;
    using System.Workflow.ComponentModel.Design;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
    using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.EventBroker;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Ivr.Common;
    using jaltaRen.Ivr.Workflow.Activities.Designers;
    using jaltaRen.Ivr.Workflow.Activities.Interfaces;
    using jaltaRen.Ivr.Workflow.Activities.Properties;
    using jaltaRen.Ivr.Workflow.Configuration;
    using jaltaRen.Workflow.Telephony;

    [ActivityValidator(typeof(ActivitySwapPromptValidator))]
    [ToolboxItem(typeof(ActivitySwapPromptToolboxItem))]
    [ToolboxBitmap(typeof(ActivitySwapPrompt), "Resources.swapPrompt32x32.png")]
    [ActivityToolboxName("ActivitySwapPrompt")]
    [Designer(typeof(ActivitySwapPromptDesigner))]
    [WorkflowSupported(WorkflowType.Outbound)]
    public class ActivitySwapPrompt : jaltaRen.Ivr.Workflow.Activities.Telephony.ActivityTelephony
    {
        #region Fields

        /// <summary>
        /// Reference IDs and display names for the two prompts; the property setters keep each ID
        /// and its name paired through the Synchronize methods.
        /// </summary>
        private Guid mSourcePromptRefId;
        private Guid mTargetPromptRefId;
        private string mSourcePromptName;
        private string mTargetPromptName;

        #endregion

        #region Constructors and Destructors

        public ActivitySwapPrompt()
        { }

        #endregion

        #region Properties

        [Browsable(false)]
        public Guid SourcePromptRefId
        {
            get
            {
                return this.mSourcePromptRefId;
            }
            // Stores the new ID, then reformats the stored name against it; while no name has been
            // set yet, the name stays null.
            set
            {
                this.Set(ref this.mSourcePromptRefId, value, "SourcePromptRefId");
                if (this.mSourcePromptName != null)
                {
                    this.SynchronizeSourcePromptName(value, this.mSourcePromptName);
                }
            }
        }

        [Browsable(true)]
        [Category("Options")]
        [GlobalizedProperty("SourcePromptName", Description = "Desc_SourcePromptName", Table = "jaltaRen.Ivr.Workflow.Activities.Properties.Resource")]
        public string SourcePromptName
        {
            get
            {
                return this.mSourcePromptName;
            }
            // Setting a name over an existing one clears the reference ID by writing the field
            // directly, bypassing Set, so GetSourcePromptId falls back to a name lookup; the first
            // assignment, while the name is still null, keeps the ID.
            set
            {
                if (this.mSourcePromptName != null)
                {
                    this.mSourcePromptRefId = Guid.Empty;
                }

                this.SynchronizeSourcePromptName(this.SourcePromptRefId, value);
            }
        }

        [Browsable(false)]
        public Guid TargetPromptRefId
        {
            get
            {
                return this.mTargetPromptRefId;
            }
            // Same pairing as SourcePromptRefId: the ID is stored first, then an existing target
            // name is reformatted against it.
            set
            {
                this.Set(ref this.mTargetPromptRefId, value, "TargetPromptRefId");
                if (this.mTargetPromptName != null)
                {
                    this.SynchronizeTargetPromptName(value, this.mTargetPromptName);
                }
            }
        }

        [Browsable(true)]
        [Category("Options")]
        [GlobalizedProperty("TargetPromptName", Description = "Desc_TargetPromptName", Table = "jaltaRen.Ivr.Workflow.Activities.Properties.Resource")]
        public string TargetPromptName
        {
            get
            {
                return this.mTargetPromptName;
            }
            // Mirrors the SourcePromptName setter: replacing an existing name clears the target
            // reference ID before the name is formatted.
            set
            {
                if (this.mTargetPromptName != null)
                {
                    this.mTargetPromptRefId = Guid.Empty;
                }

                this.SynchronizeTargetPromptName(this.TargetPromptRefId, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Base execution runs first and its status is returned unchanged, whatever happens during
        /// the swap; swap failures are logged and never propagated.
        /// </summary>
        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            var eResult = base.Execute(executionContext);

            Logger.Log(Level.Info, this.Port.LoggingToken, "{0} - Executing...", this);

            try
            {
                // Both prompts are loaded by resolved ID; an ID that could not be resolved is
                // Guid.Empty, and the null check below covers a prompt that does not load.
                var targetPrompt = WFPromptHelper.Load(this.GetTargetPromptId(), executionContext);
                var sourcePrompt = WFPromptHelper.Load(this.GetSourcePromptId(), executionContext);

                if (targetPrompt != null && sourcePrompt != null)
                {
                    // Members are copied before either prompt is emptied, because removal would
                    // otherwise leave nothing to move; each copy has the original's Name assigned
                    // to it explicitly.
                    var lClonedSourceMembers = new List<PromptMember>();
                    var lClonedTargetMembers = new List<PromptMember>();

                    sourcePrompt.Members.OfType<PromptMember>().ToList().ForEach(
                        lMember =>
                        {
                            var lClone = lMember.Copy() as PromptMember;
                            lClone.Name = lMember.Name;
                            lClonedSourceMembers.Add(lClone);
                        });

                    targetPrompt.Members.OfType<PromptMember>().ToList().ForEach(
                        lMember =>
                        {
                            var lClone = lMember.Copy() as PromptMember;
                            lClone.Name = lMember.Name;
                            lClonedTargetMembers.Add(lClone);
                        });

                    //Empty prompt for target with any existing prompt members
                    targetPrompt.RemoveFromGroup(targetPrompt.Members.ToArray());
                    // After its current members are removed from the group, each prompt is also
                    // flagged with RemoveAllMembers before the swapped copies are added.
                    targetPrompt.RemoveAllMembers = true;

                    //Empty prompt for source with any existing prompt members
                    sourcePrompt.RemoveFromGroup(sourcePrompt.Members.ToArray());
                    sourcePrompt.RemoveAllMembers = true;

                    //Add Source Prompt Members to Target Prompt
                    targetPrompt.AddToGroup(lClonedSourceMembers.ToArray());

                    //Add Target Prompt Members to Source Prompt
                    sourcePrompt.AddToGroup(lClonedTargetMembers.ToArray());

                    // After the swap the source prompt holds the target's copies and vice versa,
                    // which is why the source log lists lClonedTargetMembers and the target log
                    // lists lClonedSourceMembers.
                    Logger.Log(
                        Level.Info,
                        ActivityHelper.GetLoggingToken(executionContext),
                        "{0} Source Prompt {1}",
                        this,
                        sourcePrompt.Name);

                    foreach (var member in lClonedTargetMembers)
                    {
                        Logger.Log(
                            Level.Info,
                            ActivityHelper.GetLoggingToken(executionContext),
                            "{0} Source Prompt Members {1}",
                            this,
                            member.Name);
                    }

                    Logger.Log(
                        Level.Info,
                        ActivityHelper.GetLoggingToken(executionContext),
                        "{0} Target Prompt {1}",
                        this,
                        targetPrompt.Name);

                    foreach (var member in lClonedSourceMembers)
                    {
                        Logger.Log(
                            Level.Info,
                            ActivityHelper.GetLoggingToken(executionContext),
                            "{0} Target Prompt Members {1}",
                            this,
                            member.Name);
                    }

                    // Both updated prompts are handed to the MSMQ singleton, target first; this
                    // happens only when both prompts loaded.
                    MsmqSingleton.Instance.InsertUpdateEntity(targetPrompt);
                    MsmqSingleton.Instance.InsertUpdateEntity(sourcePrompt);
                }
                else
                {
                    // When both prompts are missing, the message names only the target, because
                    // each choice tests targetPrompt first.
                    Logger.Log(
                        Level.Error,
                        TelephonyActivityHelper.GetLoggingToken(executionContext),
                        "Unable to perform swap because {0} prompt is missing! Details of the prompt we were looking for: Name: {1}  Id: {2}",
                        targetPrompt == null ? "Target" : "Source",
                        (targetPrompt == null ? this.TargetPromptName : this.SourcePromptName) ?? string.Empty,
                        targetPrompt == null ? this.TargetPromptRefId : this.SourcePromptRefId);
                }
            }
            catch(Exception ex)
            {
                // Any exception from loading, swapping or queuing is logged with the call record
                // and swallowed, so Execute still returns the base status.
                VwmLogWrapper.Log(ex, TelephonyActivityHelper.GetCallRecord(executionContext));
            }

            return eResult;
        }

        /// <summary>
        /// Formats the name together with the given ID through WFPromptHelper.FormatPromptName and
        /// stores the result via Set under SourcePromptName; the designer calls it after a prompt
        /// is picked.
        /// </summary>
        public void SynchronizeSourcePromptName(Guid aIdentifier, string aName)
        {
            this.Set(ref this.mSourcePromptName, WFPromptHelper.FormatPromptName(aIdentifier, aName), "SourcePromptName");
        }

        public void SynchronizeTargetPromptName(Guid aIdentifier, string aName)
        {
            this.Set(ref this.mTargetPromptName, WFPromptHelper.FormatPromptName(aIdentifier, aName), "TargetPromptName");
        }

        /// <summary>
        /// The stored reference ID wins; only an empty ID triggers the name lookup, which itself
        /// returns Guid.Empty when nothing matches.
        /// </summary>
        private Guid GetSourcePromptId()
        {
            if (this.SourcePromptRefId != Guid.Empty)
            {
                return this.SourcePromptRefId;
            }

            return this.findPromptIdByName(this.SourcePromptName);
        }

        private Guid GetTargetPromptId()
        {
            if (this.TargetPromptRefId != Guid.Empty)
            {
                return this.TargetPromptRefId;
            }

            return this.findPromptIdByName(this.TargetPromptName);
        }

        /// <summary>
        /// Looks up a prompt by exact name in the VWM prompts table and returns the key of the
        /// first matching row, or Guid.Empty if no row matches or the query throws.
        /// </summary>
        private Guid findPromptIdByName(string aName)
        {
            var lResult = Guid.Empty;

            try
            {
                // Single quotes are doubled so the name fits inside the quoted literal of the
                // DataTable.Select filter, e.g. Rep's menu becomes Rep''s menu; a null name
                // formats as an empty literal.
                var lEscapedName = aName == null ? null : aName.Replace("'", "''");
                var filteredRows = ConfigProviderSingleton.Instance.GetVWMData().tblConfig_VWM_Prompts.Select(string.Format("{0} = '{1}'", Prompt.Properties.Name.FieldName, lEscapedName)).OfType<tblConfig_VWM_PromptsRow>();
                if (filteredRows != null && filteredRows.Any())
                {
                    // When several rows share the name, whichever row Select returns first
                    // supplies the ID.
                    lResult = filteredRows.First().Pkey;
                }
            }
            catch(Exception ex)
            {
                Logger.Log(ex);
            }

            return lResult;
        }

        #endregion
    }

    [Serializable]
    public class ActivitySwapPromptToolboxItem : ActivityToolboxItem
    {
        #region Constructors and Destructors

        public ActivitySwapPromptToolboxItem(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Serialization constructor, used when the toolbox item is deserialized.
        /// </summary>
        private ActivitySwapPromptToolboxItem(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
        {
            this.Deserialize(si, context);
        }

        #endregion

        #region Methods

        protected override System.ComponentModel.IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost designerHost)
        {
            // Only the localized name and description are set; prompt IDs and names start empty.
            var lActivity = new ActivitySwapPrompt { FriendlyName = Resource.ActivitySwapPrompt, Description = Resource.Desc_SwapPrompt };

            return new System.ComponentModel.IComponent[] { lActivity };
        }

        #endregion
    }

    [ActivityDesignerTheme(typeof(ActivityUserTheme))]
    public class ActivitySwapPromptDesigner : ActivityBaseDesigner, ISupportedPropertyPage
    {
        #region Methods

        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            this.SetImage(Resource.swapPrompt32x32);
        }

        /// <summary>
        /// Replaces the Activity, Options and Auditing property category names with localized
        /// titles and sorts them through the helper.
        /// </summary>
        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);
            ActivityDesignerHelper.TranslateAndSortCategories(
                properties,
                new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("Activity", Resource.CategorySwapPrompt),
                        new KeyValuePair<string, string>("Options", Resource.CategoryOptions),
                        new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing)
                    });
        }

        /// <summary>
        /// Handles a property-grid request to pick a prompt, where type names the clicked property
        /// and other values are ignored. The current ID goes out with the SelectNonSystemPrompt
        /// event, and a handler that puts an IEntity in Data supplies the chosen prompt; otherwise
        /// nothing changes.
        /// </summary>
        public void ShowPropertyPage(string value, string type, System.Drawing.Point pageLocation)
        {
            switch (type)
            {
                case "TargetPromptName":
                    GlobalEventEventArgs e = new GlobalEventEventArgs(((ActivitySwapPrompt)base.Activity).TargetPromptRefId);
                    EventBroker.Execute("event://EventBrokerTests/SelectNonSystemPrompt", null, e);
                    if (e.Data != null)
                    {
                        IEntity data = e.Data as IEntity;
                        // The ID goes through the property descriptor, so its setter reformats the
                        // old name against the new ID, and the explicit call afterwards replaces
                        // that name with the picked entity's name.
                        if (data != null)
                        {
                            ((ActivitySwapPrompt)base.Activity).PropertyDescriptorCollection["TargetPromptRefId"].SetValue(base.Activity, (e.Data as IEntity).ID);

                            ((ActivitySwapPrompt)base.Activity).SynchronizeTargetPromptName(
                                data.ID,
                                data.Name);
                        }
                    }
                    break;
                case "SourcePromptName":
                    GlobalEventEventArgs args2 = new GlobalEventEventArgs(((ActivitySwapPrompt)base.Activity).SourcePromptRefId);
                    EventBroker.Execute("event://EventBrokerTests/SelectNonSystemPrompt", null, args2);
                    if (args2.Data != null)
                    {
                        IEntity entity2 = args2.Data as IEntity;
                        // Same sequence for the source side: set the ID through its descriptor,
                        // then format the picked entity's name against it.
                        if (entity2 != null)
                        {
                            ((ActivitySwapPrompt)base.Activity).PropertyDescriptorCollection["SourcePromptRefId"].SetValue(base.Activity, (args2.Data as IEntity).ID);

                            ((ActivitySwapPrompt)base.Activity).SynchronizeSourcePromptName(
                                entity2.ID,
                                entity2.Name);
                        }
                    }
                    break;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Always false for this designer.
        /// </summary>
        public bool CanShowEditSubMenu
        {
            get
            {
                return false;
            }
        }

        #endregion
    }

    public class ActivitySwapPromptValidator : ActivityValidator
    {
        #region Public Methods

        /// <summary>
        /// Checks only activities placed in a workflow, meaning Parent is non-null. Each side
        /// passes if it has an ID found in the prompt lookup or, when the ID is empty, a name that
        /// is not blank; the name itself is not checked against configuration here. Errors use
        /// number 100 and are not warnings.
        /// </summary>
        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            var errors = base.Validate(manager, obj);
            var lActivity = obj as ActivitySwapPrompt;

            if (lActivity != null && lActivity.Parent != null)
            {
                //Source Prompt ID or Name is valid
                if (lActivity.SourcePromptRefId == Guid.Empty)
                {
                    // IsNullOrWhiteSpace also covers null and empty, so a name of three spaces is
                    // rejected just like a missing one.
                    if (string.IsNullOrEmpty(lActivity.SourcePromptName) || string.IsNullOrWhiteSpace(lActivity.SourcePromptName))
                    {
                        errors.Add(
                        new ValidationError(Resource.ErrorSourcePromptNotConfigured, 100, false, "SourcePromptName"));
                    }
                }
                else if (LookupManagerEx.GetLookupValueList<PromptCollection>().FindByID(lActivity.SourcePromptRefId) == null)
                {
                    errors.Add(new ValidationError(Resource.ErrorSourcePromptNotConfigured, 100, false, "SourcePromptName"));
                }

                //Target Prompt Id or Name is valid
                if (lActivity.TargetPromptRefId == Guid.Empty)
                {
                    // Same rule for the target side: an empty ID needs a non-blank name, otherwise
                    // the ID must exist in the prompt lookup.
                    if (string.IsNullOrEmpty(lActivity.TargetPromptName) || string.IsNullOrWhiteSpace(lActivity.TargetPromptName))
                    {
                        errors.Add(
                        new ValidationError(Resource.ErrorTargetPromptNotConfigured, 100, false, "TargetPromptName"));
                    }
                }
                else if (lActivity.TargetPromptRefId != Guid.Empty)
                {
                    if (LookupManagerEx.GetLookupValueList<PromptCollection>().FindByID(lActivity.TargetPromptRefId) == null)
                    {
                        errors.Add(new ValidationError(Resource.ErrorTargetPromptNotConfigured, 100, false, "TargetPromptName"));
                    }
                }
            }

            return errors;
        }

        #endregion
    }
}
