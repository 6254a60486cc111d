/*
 * Provides the shared base for canvases whose children are branch actions. It declares the
 * required MediaRecord input and derives logging tokens from it. It schedules child actions
 * through ScheduleNextAction, which reports the chosen Branch before the action runs. The
 * completion and fault callbacks report that a Branch is exiting, and only a cancelled child makes
 * the canvas await its bookmark again. Subclasses supply the bookmarkable and reportable children
 * and the Resume logic, and from these the base builds the bookmark lookup, the index children and
 * the three-state child reporting flag.
 */
using System.Activities;
using System.Activities.Presentation;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Token = jaltaRen.Framework.Common.Logging.Token;
using ActivityContext = System.Activities.ActivityContext;

namespace Elderix.Routing.Workflow.Activities.Base
{
    public abstract class WorkflowCanvasBranched : AsyncNativeActivity, ICanvas, IUniquelyIdentifiable, IAuditable, IReport, IBookmarkIndex, IBookmarkable
    {
        #region Constructors
        /// <summary>
        /// Each instance gets a fresh Guid, and SystemName is the type name followed by that Guid
        /// in its default hyphenated form. For example, a subclass FooCanvas gets FooCanvas
        /// followed by the Guid, so the name differs per instance unless it is set later.
        /// </summary>
        public WorkflowCanvasBranched()
        {
            IgnoreIndex = false;
            // Adds the constraint that MetadataHelper returns for this activity, so validation
            // runs it against this canvas.
            Constraints.Add(MetadataHelper.GetConstraintSystemName(this));

            // The default binding resolves the name MediaRecord in the enclosing scope. A designer
            // or a subclass may assign another expression.
            MediaRecord = new global::Microsoft.VisualBasic.Activities.VisualBasicValue<IMediaRecord>("MediaRecord");
            ID = Guid.NewGuid();
            SystemName = string.Format("{0}{1}", GetType().Name, ID);
            // MultipleResume lets the bookmark be resumed repeatedly. NonBlocking means a pending
            // bookmark does not keep the canvas from completing.
            Bookmark = new ActivityBookmark<SequenceActivity>(BookmarkOptions.MultipleResume | BookmarkOptions.NonBlocking);
        }

        #endregion

        #region Functions


        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // Declared as a required In argument, so validation reports an error when nothing is
            // bound. Bind links the MediaRecord property to this runtime argument, which is what
            // makes MediaRecord.Get(context) work.
            var mediaRecord = new RuntimeArgument("MediaRecord", typeof(IMediaRecord), ArgumentDirection.In, true);
            metadata.Bind(MediaRecord, mediaRecord);
            metadata.AddArgument(mediaRecord);
        }

        /// <summary>
        /// The redirect token is computed from the current media record on every call.
        /// </summary>
        public override Token GetLoggingToken(ActivityContext context)
        {
            return LoggingTokens.GetRedirectToken(MediaRecord.Get(context));
        }

        public override IMediaRecord GetMediaRecord(ActivityContext context)
        {
            return MediaRecord.Get(context);
        }

        /// <summary>
        /// For a Branch handler, the reported name is the condition's ConditionName when a
        /// condition with a non-empty name exists, and the Branch's DisplayName otherwise. For
        /// example, a Branch shown as Sales with no condition reports Sales. Handlers that are not
        /// a Branch are scheduled without reporting.
        /// </summary>
        protected virtual ActivityInstance ScheduleNextAction(ActivityAction action, NativeActivityContext context)
        {
            string conditionName = string.Empty;

            if (action.Handler as Branch != null)
            {
                if (((Branch)action.Handler).Condition != null &&
                    !string.IsNullOrEmpty(((Branch)action.Handler).Condition.ConditionName))
                {
                    conditionName = ((Branch)action.Handler).Condition.ConditionName;
                }
                else
                {
                    conditionName = ((Branch)action.Handler).DisplayName;
                }
                // With no reporting provider extension, the log line and both reporting calls are
                // skipped, but the action is still scheduled.
                var provider = context.GetExtension<IReportingProvider>();
                if (provider != null)
                {

                    TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context), "[{0}] - Condition branch result - Branch Name: {1} Condition Name: {2}", this, conditionName, DisplayName);

                    // Passes the resolved condition name, the Branch's SystemName, and this
                    // canvas's DisplayName and SystemName.
                    provider.ConditionBranchResult(context.WorkflowInstanceId,
                        MediaRecord.Get(context),
                        conditionName,
                        ((Branch)action.Handler).SystemName,
                        conditionName,
                        false,
                        this.DisplayName, this.SystemName);

                    // SetConditionRepeat is keyed by the Branch's own DisplayName and SystemName,
                    // not by the resolved condition name.
                    provider.SetConditionRepeat(MediaRecord.Get(context), ((Branch)action.Handler).DisplayName,
                        ((Branch)action.Handler).SystemName);
                }
            }
            // Every scheduled action reports back to this canvas's completion and fault callbacks,
            // and the returned instance belongs to that action.
            return context.ScheduleAction(action, this.OnChildActionCompleted, this.OnChildActionFaulted);
        }


        /// <summary>
        /// For a Branch child, reports an exit entry formatted as DisplayName-SystemName - Exiting,
        /// which needs a reporting provider.
        /// </summary>
        protected virtual void OnChildActionCompleted(NativeActivityContext context, ActivityInstance completed)
        {
            var reporting = context.GetExtension<IReportingProvider>();
            if (reporting != null)
            {
                if (completed.Activity as Branch != null)
                {
                    reporting.SubmitConditionReportData(context.WorkflowInstanceId, MediaRecord.Get(context), string.Format("{0}-{1} - Exiting",
                        ((Branch)completed.Activity).DisplayName,
                        ((Branch)completed.Activity).SystemName),
                        ((Branch)completed.Activity).DisplayName,
                        ((Branch)completed.Activity).SystemName);
                }
            }
            // Only a cancelled child makes the canvas await its own bookmark again through
            // BookmarkExtension. A child that closes normally leads to no Await call.
            if (completed.State == ActivityInstanceState.Canceled)
            {
                BookmarkExtension.Await(context, this);
            }
        }

        /// <summary>
        /// Reports the same exit entry as completion but does not await the bookmark again. It does
        /// not call HandleFault, so the exception keeps propagating to the parent.
        /// </summary>
        protected virtual void OnChildActionFaulted(NativeActivityContext context, Exception exception, ActivityInstance faulted)
        {
            var reporting = context.GetExtension<IReportingProvider>();
            if (reporting != null)
            {
                if (faulted.Activity as Branch != null)
                {
                    reporting.SubmitConditionReportData(context.WorkflowInstanceId, MediaRecord.Get(context), string.Format("{0}-{1} - Exiting",
                        ((Branch)faulted.Activity).DisplayName,
                        ((Branch)faulted.Activity).SystemName),
                        ((Branch)faulted.Activity).DisplayName,
                        ((Branch)faulted.Activity).SystemName);
                }
            }

        }

        #endregion

        #region Properties


        /// <summary>
        /// Holds the same resource table name that the attributes below spell out literally.
        /// </summary>
        protected const string ResourceName = "Elderix.Routing.Workflow.Activities.Properties.Resources";

        [AttributeProvider("IUniquelyIdentifiable", "ID")]
        public Guid ID { get; set; }

        /// <summary>
        /// Hides the base DisplayName only to attach designer attributes. Reads and writes pass
        /// straight through to the base property.
        /// </summary>
        [Browsable(true)]
        [GlobalizedProperty("FriendlyName", Description = "FriendlyNameDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 0)]
        [Category("Activity")]
        public new string DisplayName
        {
            get { return base.DisplayName; }
            set { base.DisplayName = value; }
        }

        [Browsable(true)]
        [GlobalizedProperty("SystemName", Description = "SystemNameDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 0)]
        [Category("Activity")]
        public string SystemName { get; set; }

        /// <summary>
        /// Hidden from the property grid and bound to the runtime argument in CacheMetadata.
        /// </summary>
        [Description("Media Record")]
        [Browsable(false)]
        public InArgument<IMediaRecord> MediaRecord { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("CreatedOn", Description = "CreatedOnDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = Int32.MaxValue)]
        [ReadOnly(true)]
        [Category("Auditing")]
        public DateTime CreatedOn { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("LastModifiedOn", Description = "LastModifiedOnDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = Int32.MaxValue)]
        [Category("Auditing")]
        public DateTime LastModifiedOn { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("CreatedBy", Description = "CreatedByDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = Int32.MaxValue)]
        [ReadOnly(true)]
        [Category("Auditing")]
        public string CreatedBy { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("LastModifiedBy", Description = "LastModifiedByDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = Int32.MaxValue)]
        [Category("Auditing")]
        public string LastModifiedBy { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("Type", Description = "TypeDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 0)]
        [ReadOnly(true)]
        [Category("Workflow")]
        public WorkflowType Type { get; set; }

        [GlobalizedProperty("EnableValidationRule", Description = "EnableValidationRuleDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 0)]
        [Category("Workflow")]
        public bool EnableValidationRule { get; set; }

        /// <summary>
        /// Gives true when every reportable child has IsReportable set and false when none has it.
        /// It gives null for a mix or for no children, so flags true and false give null.
        /// RefreshProperties.Repaint redraws the grid after a change.
        /// </summary>
        [GlobalizedProperty("ChildReportingEnabled", Description = "Desc_AreBranchesReportable",
            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Reporting")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool? ChildReportingEnabled
        {
            get
            {
                var children = GetReportableChildren();

                if (children.Count() > 0)
                {
                    if (children.All(c => c.IsReportable))
                    {
                        return true;
                    }
                    else if (children.All(c => !c.IsReportable))
                    {
                        return false;
                    }
                    //mixed
                    {
                        return null;
                    }
                }


                return null;
            }
            // The setter is empty, so assignments from the grid or from serialization have no
            // effect.
            set
            {
            }
        }

        public abstract IEnumerable<IBookmarkable> GetBookmarkableChildren();

        public abstract void Resume(NativeActivityContext context, IBookmarkExtension bookmark);

        /// <summary>
        /// Supplies the IsReportable flags that ChildReportingEnabled combines, and each read of
        /// that property enumerates it more than once.
        /// </summary>
        public abstract IEnumerable<IReportable> GetReportableChildren();

        /// <summary>
        /// DefaultValue matches the false that the constructor sets.
        /// </summary>
        [DefaultValue(false)]
        public bool IgnoreIndex { get; set; }

        /// <summary>
        /// Returns only the bookmarkable children that also implement IBookmarkIndex.
        /// </summary>
        public IEnumerable<IBookmarkIndex> GetIndexChildren()
        {
            return GetBookmarkableChildren().OfType<IBookmarkIndex>();
        }

        /// <summary>
        /// Returns the child whose Bookmark equals the given one, skipping null entries. It returns
        /// null when none matches, and SingleOrDefault throws InvalidOperationException when more
        /// than one matches.
        /// </summary>
        public IBookmarkable this[IBookmarkExtension bookmark]
        {
            get { return GetBookmarkableChildren().SingleOrDefault(child => child != null && child.Bookmark.Equals(bookmark)); }
        }

        public IBookmarkExtension Bookmark { get; set; }

        #endregion
    }
}
