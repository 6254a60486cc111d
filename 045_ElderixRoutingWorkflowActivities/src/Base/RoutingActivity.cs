/*
 * Declares the shared state and designer-facing surface of the base class for routing activities:
 * four ActivityAction branches, the MediaRecord input, a system name, and audit fields.
 * CacheMetadata registers all four branches as delegates, and ScheduleNextAction schedules
 * SuccessBranch when its handler is set. Properties carry GlobalizedProperty attributes whose
 * Table names the resource set, and GetProperties wraps each descriptor in a
 * GlobalizedPropertyDescriptor, which is how designers see them.
 */
using System;
using System.Activities;
using System.ComponentModel;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Workflow.Activities.Base
{
    /// <summary>
    /// All the activities in the Routing component inherit from this.
    /// Derived classes override the public abstract method, Execute, to implement specific functionality.
    /// </summary>
    [Category("Activity")]
    public abstract partial class RoutingActivity : AsyncNativeActivity, IDesignerActivity, IAuditable, ISupportValidation, IUniquelyIdentifiable, IBookmarkable, ICustomTypeDescriptor
    {
        /// <summary>
        /// Filled on the first GetProperties call and then returned unchanged by every later call
        /// on this instance.
        /// </summary>
        private PropertyDescriptorCollection mPropertyDescriptors;
        /// <summary>
        /// When MaxGoToHits is exceeded, this holds the target's stored hit count only long enough
        /// to log it, then is set back to 0. The constructor also starts it at 0.
        /// </summary>
        protected int mHitCount;
        /// <summary>
        /// Set to true on the target activity, not on this one, when the failed-to-execute alarm is
        /// raised for exceeding MaxGoToHits.
        /// </summary>
        protected bool mAlarmRaised;
        protected bool mThrowUnhandledException;
        /// <summary>
        /// Same resource table name that each GlobalizedProperty attribute here passes as Table.
        /// </summary>
        protected const string ResourceName = "Elderix.Routing.Workflow.Activities.Properties.Resources";
        /// <summary>
        /// Backing field for Bookmark; the constructor fills it with an ActivityBookmark using the
        /// MultipleResume and NonBlocking options.
        /// </summary>
        private IBookmarkExtension mBookmark;

        #region Branches

        /// <summary>
        /// Represents the action to take when this activity executes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual ActivityAction SuccessBranch { get; set; }

        /// <summary>
        /// Gets or sets the timeout branch.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual ActivityAction TimeoutBranch { get; set; }

        /// <summary>
        /// Like the other branches, this starts as an empty ActivityAction and is registered as a
        /// delegate in CacheMetadata.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual ActivityAction FailureBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual ActivityAction InvalidBranch { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// The system name.
        /// </summary>
        private string m_systemName;

        /// <summary>
        /// Redeclares the inherited DisplayName to attach browsable and globalized designer
        /// attributes. Both accessors forward to the base, so there is one stored value.
        /// </summary>
        [Browsable(true)]
        [GlobalizedProperty("FriendlyName", Description = "FriendlyNameDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 0)]
        [Category("Activity")]
        public string DisplayName
        {
            get { return base.DisplayName; }
            set { base.DisplayName = value; }
        }

        [Browsable(true)]
        [GlobalizedProperty("SystemName", Description = "SystemNameDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = 0)]
        [Category("Activity")]
        public string SystemName
        {
            get { return this.m_systemName; }
            // Set assigns only when Equals reports a change. The constructor's default is the type
            // name followed by the ID, so a type named FooActivity gets FooActivity plus its
            // hyphenated Guid text.
            set { this.Set(ref this.m_systemName, value, nameof(SystemName)); }
        }

        /// <summary>
        /// Hidden from the grid. CacheMetadata binds it to a required In runtime argument named
        /// MediaRecord, and execution, reporting and logging all read it through the context.
        /// </summary>
        [Description("Media Record")]
        [Browsable(false)]
        public InArgument<IMediaRecord> MediaRecord { get; set; }
       

        #endregion

        #region IAuditable

        /// <summary>
        /// Gets or sets the created on.
        /// </summary>
        /// <value>
        /// The created on.
        /// </value>
        [GlobalizedProperty("CreatedOn", Description = "CreatedOnDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = int.MaxValue)]
        [Browsable(true)]
        [ReadOnly(true)]
        [Category("Auditing")]
        public DateTime CreatedOn
        {
            // Marked ReadOnly for the grid, but the setter still assigns directly without the Set
            // comparison.
            get { return this.m_createdOn; }
            set { this.m_createdOn = value; }
        }

        /// <summary>
        /// Gets or sets the last modified.
        /// </summary>
        /// <value>
        /// The last modified.
        /// </value>
        [GlobalizedProperty("LastModifiedOn", Description = "LastModifiedOnDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = int.MaxValue)]
        [Browsable(true)]
        [Category("Auditing")]
        public DateTime LastModifiedOn
        {
            get { return this.m_lastModifiedOn; }
            set { this.Set(ref this.m_lastModifiedOn, value, nameof(LastModifiedOn)); }
        }

        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        /// <value>
        /// The created by.
        /// </value>
        [GlobalizedProperty("CreatedBy", Description = "CreatedByDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = int.MaxValue)]
        [Browsable(true)]
        [ReadOnly(true)]
        [Category("Auditing")]
        public string CreatedBy
        {
            get { return this.m_createdBy; }
            set { this.m_createdBy = value; }
        }

        /// <summary>
        /// Gets or sets the last modified by.
        /// </summary>
        /// <value>
        /// The last modified by.
        /// </value>
        [GlobalizedProperty("LastModifiedBy", Description = "LastModifiedByDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", CategoryOrder = int.MaxValue)]
        [Browsable(true)]
        [Category("Auditing")]
        public string LastModifiedBy
        {
            get { return this.m_lastModifiedBy; }
            set { this.Set(ref this.m_lastModifiedBy, value, nameof(LastModifiedBy)); }
        }


        /// <summary>
        /// Field initializers run each time an activity object is built, so the creator name is
        /// read from ClientContext.AuditingName at that moment.
        /// </summary>
        private string m_createdBy = jaltaRen.Configuration.BusinessObjects.ClientContext.AuditingName;
        private DateTime m_createdOn = DateTime.Now;
        /// <summary>
        /// Both timestamps use local time from DateTime.Now and are taken moments apart, so a new
        /// activity starts with LastModifiedOn about equal to CreatedOn.
        /// </summary>
        private DateTime m_lastModifiedOn = DateTime.Now;
        private string m_lastModifiedBy = jaltaRen.Configuration.BusinessObjects.ClientContext.AuditingName;
        #endregion
    }
}
