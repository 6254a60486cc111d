/*
 * Runs child activities one after another in Windows Workflow, wrapped by optional pre- and
 * post-sequence actions, and lets a bookmark resume either the whole sequence or a single child.
 * Execute copies Activities into a linked list and schedules PreSequence. Each completion of the
 * instance tracked in Scheduled moves SequenceState to the next node and schedules it, and after
 * the last node PostSequence is scheduled. Resume restarts from the top for this activity's own
 * bookmark or jumps straight to the matching child. The class also carries auditing and designer
 * properties, builds validation messages tagged with its ID, and supplies globalized property
 * descriptors to the designer.
 */
using System;
using System.Activities;
using System.Activities.Presentation.View;
using System.Activities.Validation;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common.Media;
using Resx = Elderix.Routing.Workflow.Activities.Properties.Resources;
using Variable = System.Activities.Variable;

namespace Elderix.Routing.Workflow.Activities.Base
{
    /// <summary>
    /// Activity to implement a simple sequence which iterates through child 
    /// Activities and invokes them
    /// </summary>
    public class SequenceActivity : AsyncNativeActivity, IBookmarkIndex, IAuditable, ISupportValidation, IUniquelyIdentifiable, ICustomTypeDescriptor
    {
        #region Members

        // Backing fields
        private string                                      mCreatedBy          = ClientContext.AuditingName;
        /// <summary>
        /// Audit fields are stamped with the current time and the client auditing name when the
        /// object is constructed.
        /// </summary>
        private DateTime                                    mCreatedOn          = DateTime.Now;
        private DateTime                                    mLastModifiedOn     = DateTime.Now;
        private string                                      mLastModifiedBy     = ClientContext.AuditingName;
        /// <summary>
        /// Cache for GetProperties; it is filled on the first call and returned unchanged
        /// afterwards.
        /// </summary>
        private PropertyDescriptorCollection                mPropertyDescriptors;
        #endregion

        #region Protected Members

        /// <summary>
        /// Per-run copy of Activities taken by Execute or Resume, held in a workflow variable so
        /// each running instance keeps its own list.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Variable<LinkedList<Activity>> Sequence = new Variable<LinkedList<Activity>>();

        /// <summary>
        /// Node of the child now running; null means PreSequence is the current step, so the next
        /// completion starts at the first node.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Variable<LinkedListNode<Activity>> SequenceState = new Variable<LinkedListNode<Activity>>();

        /// <summary>
        /// Optional hooks that run before the first child and after the last; CacheMetadata
        /// registers them as implementation delegates.
        /// </summary>
        protected ActivityAction PreSequence;
        protected ActivityAction PostSequence;
        /// <summary>
        /// Instance most recently scheduled by this activity; the completion and fault callbacks
        /// act only when the reporting instance is this one.
        /// </summary>
        protected readonly Variable<ActivityInstance> Scheduled = new Variable<ActivityInstance>();

        protected const string ResourceName = "Elderix.Routing.Workflow.Activities.Properties.Resources";

        #endregion

        /// <summary>
        /// Builds a ValidationError that is not a warning, tied to the named property, whose
        /// message is the text, a tab, then this activity's ID.
        /// </summary>
        public ValidationError GenerateError(string message, string property)
        {
            StringBuilder sbMessage = new StringBuilder();
            sbMessage.Append(message);
            sbMessage.Append('\t');
            sbMessage.Append(ID.ToString());

            return new ValidationError(sbMessage.ToString(), false, property);
        }

        /// <summary>
        /// Same message shape as GenerateError, but flagged as a warning.
        /// </summary>
        public ValidationError GenerateWarning(string message, string property)
        {
            StringBuilder sbMessage = new StringBuilder();
            sbMessage.Append(message);
            sbMessage.Append('\t');
            sbMessage.Append(ID);

            return new ValidationError(sbMessage.ToString(), true, property);
        }
        
        #region Designer Properties
        [GlobalizedProperty("Type", Description = "TypeDescription", Table = ResourceName, CategoryOrder = 0), 
         Browsable(true), ReadOnly(true), Category("Workflow")]
        public WorkflowType Type { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("EnableValidationRule", Description = "EnableValidationRuleDescription", Table = ResourceName, CategoryOrder = 0), 
         Category("Workflow")]
        public bool EnableValidationRule { get; set; }

        [Browsable(true), GlobalizedProperty("ContinuouslyExecute", Description = "Desc_ContinuouslyExecute", Table = ResourceName, CategoryOrder = 0),
         Category("Workflow"), DefaultValue(false)]
        public bool ContinuouslyExecute { get; set; }

        [Browsable(true), GlobalizedProperty("SimultaneousCalls", Description = "Desc_SimultaneousCall", Table = ResourceName, CategoryOrder = 0),
          Category("Workflow"), DefaultValue(0)]
        public int SimultaneousCalls { get; set; }

        #endregion

        #region Auditing Properties
        [GlobalizedProperty("CreatedOn", Description = "CreatedOnDescription", Table = ResourceName, CategoryOrder = Int32.MaxValue),
         Browsable(true), ReadOnly(true), Category("Auditing")]
        public DateTime CreatedOn { get { return mCreatedOn; } set { mCreatedOn = value; } }

        [GlobalizedProperty("LastModifiedOn", Description = "LastModifiedOnDescription", Table = ResourceName, CategoryOrder = Int32.MaxValue),
         Browsable(true), Category("Auditing")]
        public DateTime LastModifiedOn { get { return mLastModifiedOn; } set { Set(ref mLastModifiedOn, value, "LastModifiedOn"); } }

        [GlobalizedProperty("CreatedBy", Description = "CreatedByDescription", Table = ResourceName, CategoryOrder = Int32.MaxValue),
         Browsable(true), ReadOnly(true), Category("Auditing")]
        public String CreatedBy { get { return mCreatedBy; } set { mCreatedBy = value; } }

        [GlobalizedProperty("LastModifiedBy", Description = "LastModifiedByDescription", Table = ResourceName, CategoryOrder = Int32.MaxValue),
         Browsable(true), Category("Auditing")]
        public String LastModifiedBy { get { return mLastModifiedBy; } set { Set( ref mLastModifiedBy, value, "LastModifiedBy" ); } }
        #endregion
        
        #region Parent Properties
        [Browsable(false), Description("Media Record")]
        public InArgument<IMediaRecord> MediaRecord { get; set; }

        [Browsable(false)]
        public Collection<Activity> Activities { get; set; }

        [Browsable(false)]
        public Collection<Variable> Variables { get; set; }

        /// <summary>
        /// Hides the base DisplayName only to attach designer attributes; reads and writes pass
        /// straight through to the base property.
        /// </summary>
        [Browsable(true), GlobalizedProperty("FriendlyName", Description = "FriendlyNameDescription", Table = ResourceName, CategoryOrder = 0),
         Category("Workflow")]
        public new string DisplayName
        {
            get
            {
                return base.DisplayName;
            }
            set
            {
                base.DisplayName = value;
            }
        }
        #endregion

        #region Custom Properties
        [AttributeProvider("IUniquelyIdentifiable", "SystemName"),
         GlobalizedProperty( "SystemName", Description = "SystemNameDescription", Table = ResourceName, CategoryOrder = 0 ),
         Browsable( true ), Category( "Workflow" )]
        public string SystemName
        {
            get;
            set;
        }


        [AttributeProvider("IUniquelyIdentifiable", "ID")]
        public Guid ID
        {
            get;
            set;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Sets up empty child and variable collections, a fresh ID, a SystemName made of the type
        /// name followed by that ID, and a bookmark that can be resumed more than once without
        /// blocking.
        /// </summary>
        public SequenceActivity(WorkflowType lWorkflowType)
            : base()
        {
            IgnoreIndex = false;

            // The SystemName constraint from MetadataHelper is added at construction, so it
            // applies whenever the activity is validated.
            Constraints.Add(MetadataHelper.GetConstraintSystemName<SequenceActivity>(this));

            // Commit to new Child Activities Collection
            Activities = new Collection<Activity>();

            // Commit to new Variables Collection
            Variables = new Collection<Variable>();
            
            // Workflows cannot function without the MediaRecord ( if you have a workflow without one of these an error will be thrown )
            MediaRecord = new global::Microsoft.VisualBasic.Activities.VisualBasicValue<IMediaRecord>("MediaRecord");

            Type =                  lWorkflowType;
            ID =                    Guid.NewGuid();
            SystemName =            String.Format("{0}{1}", GetType().Name, ID);
            Bookmark =              new ActivityBookmark<SequenceActivity>( BookmarkOptions.MultipleResume | BookmarkOptions.NonBlocking );

            PreSequence =           new ActivityAction { DisplayName = "Pre Sequence" };
            PostSequence =          new ActivityAction { DisplayName = "Post Sequence" };
        }

        /// <summary>
        /// Parameterless constructor; the workflow type defaults to Voice.
        /// </summary>
        public SequenceActivity() : this( WorkflowType.Voice )
        {
        }

        #endregion

        /// <summary>
        /// Declares to the runtime everything the sequence uses: the bookmark extension, the
        /// required MediaRecord argument, the public children and variables, the two delegates and
        /// the three private variables.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            metadata.AddDefaultExtensionProvider(() => new BookmarkExtension());
            // The default provider registered first satisfies RequireExtension even when the host
            // adds no BookmarkExtension of its own.
            metadata.RequireExtension<BookmarkExtension>();

            // Enforce Required Arguments
            RuntimeArgument argMediaRecord =           new RuntimeArgument( "MediaRecord", typeof( IMediaRecord ), ArgumentDirection.In, true );

            // The argument is marked required, so validation reports an error when MediaRecord is
            // not bound.
            metadata.Bind( MediaRecord, argMediaRecord );

            // Bind the argument to our activity
            metadata.AddArgument(argMediaRecord);

            // Ensure the Activity children and variables collections are set
            metadata.SetChildrenCollection(Activities);
            metadata.SetVariablesCollection(Variables);

            // Ensure that the value of each variable is bound within the scope of the activity
            metadata.AddImplementationDelegate(PreSequence);
            metadata.AddImplementationDelegate(PostSequence);

            // Implementation variables must be declared here; otherwise reading or writing them
            // through the context fails at run time.
            metadata.AddImplementationVariable( Scheduled );
            metadata.AddImplementationVariable( Sequence );
            metadata.AddImplementationVariable( SequenceState );
        }
        
        /// <summary>
        /// Moves the sequence forward when PreSequence or a scheduled child finishes. With
        /// Activities [A, B, C], after PreSequence SequenceState is null, so A is scheduled; after
        /// A comes B. After C, Next is null, so Scheduled is cleared and PostSequence runs if it
        /// has a handler.
        /// </summary>
        protected virtual void OnChildCompleted(NativeActivityContext context, ActivityInstance completed)
        {
            // While a bookmark resume is in progress, the sequence waits on its bookmark instead
            // of moving forward.
            if ( BookmarkExtension.IsResuming( context ) )
            {
                BookmarkExtension.Await( context, this );

                return;
            }
            
            // Completions from any instance other than the tracked one are ignored.
            if ( Scheduled.Get( context ) == completed )
            {
                BookmarkExtension.RegisterIndex( context, this );

                var state = SequenceState.Get( context );
                LinkedListNode<Activity> next = null;

                if ( state == null )
                {
                    next = Sequence.Get( context ).First;
                }
                else
                {
                    next = state.Next;
                }

                if ( next != null )
                {
                    SequenceState.Set( context, next );

                    LogState( context );

                    var iteration = SequenceState.Get( context ).Value;
                    var instance = context.ScheduleActivity(iteration, OnChildCompleted, OnChildFaulted);

                    Scheduled.Set( context, instance );
                }
                else
                {
                    Scheduled.Set( context, null );

                    if (PostSequence.Handler != null)
                    {
                        // Scheduled without callbacks, so PostSequence finishing does not re-enter
                        // this method.
                        context.ScheduleAction(PostSequence);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on a fault from the tracked instance. It logs the failing child's ID and
        /// display name, plus the SystemName when the child is a RoutingActivity, then logs the
        /// exception and rethrows it so the fault reaches the parent. Faults from other instances
        /// are left unhandled here.
        /// </summary>
        protected virtual void OnChildFaulted(NativeActivityFaultContext context, Exception exception, ActivityInstance faulted)
        {
            if (Scheduled.Get( context ) == faulted)
            {
                BookmarkExtension.RegisterIndex( context, this );

                if (faulted == null || faulted.Activity == null)
                {
                    Logger.Log(context, Level.Critical, "Faulted ActivityInstance ", (faulted == null) ? "was NULL" : "had no Activity object");
                }
                else
                {
                    string listnerDisplayName = null;

                    RoutingActivity ra = faulted.Activity as RoutingActivity;

                    if ( ra != null )
                    {
                        listnerDisplayName = ra.SystemName;
                    }

                    Logger.Log(context, Level.Critical, "Caught an exception while trying to run child Activity [{0}: {1} | {2}]", faulted.Activity.Id, faulted.Activity.DisplayName, listnerDisplayName );
                }

                Logger.Log(context, Level.Critical, "Inner exception was: {0}", exception);

                throw exception;
            }
        }

        /// <summary>
        /// Assigns the field only when the new value differs by object Equals.
        /// </summary>
        protected void Set<T>( ref T field, T value, string propertyName )
        {
            if ( !Equals( field, value ) )
            {
                field = value;
            }
        }

        /// <summary>
        /// Starts a run. It refreshes the linked-list copy from Activities, clears the position so
        /// the first completion picks the first node, and schedules PreSequence with the same
        /// callbacks the children use.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            BookmarkExtension.RegisterIndex( context, this );

            Sequence.Set( context, new LinkedList<Activity>(Activities) );
            SequenceState.Set( context, null );

            LogState( context );

            var state = SequenceState.Get( context );

            var instance = context.ScheduleAction(PreSequence, OnChildCompleted, OnChildFaulted);

            Scheduled.Set( context, instance );
        }

        /// <summary>
        /// Execution goes through the synchronous Execute override; the asynchronous entry points
        /// throw if called.
        /// </summary>
        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            throw new NotSupportedException();
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Logs the sequence as, for example, "Sequence[ -&gt; A -&gt; [B] -&gt; C]", with the
        /// running child in brackets, or as "Sequence[NULL]" when the list is empty or unset.
        /// </summary>
        public virtual void LogState(NativeActivityContext context)
        {
            LinkedList<Activity> sequence = Sequence.Get(context);
            LinkedListNode<Activity> state = SequenceState.Get(context);
            StringBuilder message = new StringBuilder();

            message.Append("Sequence[");

            if (sequence != null && sequence.Count > 0)
            {
                foreach (Activity activity in sequence)
                {
                    message.Append(" -> ");

                    if (state != null && activity == state.Value)
                    {
                        message.Append(string.Format("[{0}]", activity.DisplayName));
                    }
                    else
                    {
                        message.Append(activity.DisplayName);
                    }
                }
            }
            else
            {
                message.Append("NULL");
            }

            message.Append("]");

            var record = MediaRecord.Get(context);
            WorkflowType? type = null;

            if (record != null)
            {   
                // The workflow type stored in the media record chooses where the line goes:
                // multimedia types go to the conversation log, all others to the activity log.
                type = record.GetVariableData<WorkflowType>( "<<WorkflowType>>" );
            }

            if (type != null && WorkflowTypeHelper.IsMultimediaType(type.Value))
            {
                TraceHelper.ConversationLog(this, Level.Verbose, record, message.ToString());
                return;
            }

            Log(context, Level.Verbose, message.ToString());
        }

        [Browsable(false)]
        public IBookmarkExtension Bookmark { get; set; }

        /// <summary>
        /// The logging token is the redirect token of the bound media record.
        /// </summary>
        public override Token GetLoggingToken(ActivityContext context)
        {
            return GetMediaRecord( context ).GetRedirectToken();
        }

        public override IMediaRecord GetMediaRecord(ActivityContext context)
        {
            return MediaRecord.Get(context);
        }
        
        #region ISupportValidation

        /// <summary>
        /// The CacheError and CacheWarning overloads build the message with GenerateMessage, add
        /// the error to the metadata being cached, and return it. The PropertyInfo overloads tie
        /// the error to that property's name.
        /// </summary>
        public ValidationError CacheError(NativeActivityMetadata metaData, string message)
        {
            ValidationError ve = new ValidationError(GenerateMessage(message), false);

            metaData.AddValidationError(ve);

            return ve;
        }

        public ValidationError CacheError(NativeActivityMetadata metaData, PropertyInfo sourceProperty, string message)
        {
            ValidationError ve = new ValidationError(GenerateMessage(message), false, sourceProperty.Name);

            metaData.AddValidationError(ve);

            return ve;
        }

        public ValidationError CacheWarning(NativeActivityMetadata metaData, string message)
        {
            ValidationError ve = new ValidationError(GenerateMessage(message), true);

            metaData.AddValidationError(ve);

            return ve;
        }

        public ValidationError CacheWarning(NativeActivityMetadata metaData, PropertyInfo sourceProperty, string message)
        {
            ValidationError ve = new ValidationError( GenerateMessage( message ), true, sourceProperty.Name );

            metaData.AddValidationError(ve);

            return ve;
        }

        /// <summary>
        /// Same format as GenerateError: message, tab, ID.
        /// </summary>
        private string GenerateMessage(string message)
        {
            StringBuilder sbMessage = new StringBuilder();
            sbMessage.Append(message);
            sbMessage.Append('\t');
            sbMessage.Append(ID);

            return sbMessage.ToString();
        }

        #endregion

        #region ICustomTypeDescriptor Implementation

        /// <summary>
        /// Only GetProperties and GetPropertyOwner are supported; every other ICustomTypeDescriptor
        /// member here throws NotSupportedException.
        /// </summary>
        public AttributeCollection GetAttributes()
        {
            throw new NotSupportedException();
        }

        public string GetClassName()
        {
            throw new NotSupportedException();
        }

        public string GetComponentName()
        {
            throw new NotSupportedException();
        }

        public TypeConverter GetConverter()
        {
            throw new NotSupportedException();
        }

        public EventDescriptor GetDefaultEvent ()
            {
                throw new NotSupportedException();
            }

        public PropertyDescriptor GetDefaultProperty()
        {
            throw new NotSupportedException();
        }

        public object GetEditor(Type editorBaseType)
        {
            throw new NotSupportedException();
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            throw new NotSupportedException();
        }

        public EventDescriptorCollection GetEvents()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Filters the cached descriptors, keeping only those whose attributes include every
        /// attribute passed in.
        /// </summary>
        public PropertyDescriptorCollection GetProperties ( Attribute[] attributes )
            {
                return new PropertyDescriptorCollection(GetProperties().OfType<PropertyDescriptor>().Where(pd => pd.Attributes.Contains(attributes)).ToArray());
            }

        public PropertyDescriptorCollection GetProperties ()
            {
                // Only run this once because it is fairly slow. Note that this means I can't change the set of properties that's returned after the first call.
                if ( mPropertyDescriptors == null )
                {
                    // Note the true to use the type-only version of GetProperties

                    var pdc = new PropertyDescriptorCollection( null );

                    // Passing true makes TypeDescriptor skip this class's own
                    // ICustomTypeDescriptor, which would otherwise call back into this method.
                    foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(this, true))
                    {
                        // Each descriptor is wrapped so the designer can show the
                        // GlobalizedProperty names and descriptions.
                        pdc.Add(new GlobalizedPropertyDescriptor(pd));
                    }

                    mPropertyDescriptors = pdc;
                }

                return mPropertyDescriptors;
            }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }
        #endregion

        #region IBookmarkable

        [DefaultValue(false)]
        public bool IgnoreIndex { get; set; }

        /// <summary>
        /// Returns a list of the children that implement IBookmarkable, in Activities order.
        /// </summary>
        public IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            return Activities.OfType<IBookmarkable>().ToList();
        }

        /// <summary>
        /// Narrows the bookmarkable children to those that also implement IBookmarkIndex.
        /// </summary>
        public IEnumerable<IBookmarkIndex> GetIndexChildren()
        {
            return GetBookmarkableChildren().OfType<IBookmarkIndex>();
        }

        public IBookmarkable this[IBookmarkExtension bookmark]
        {
            // Finds the child whose bookmark equals the given one, or null if none does;
            // SingleOrDefault throws if more than one matches.
            get { return GetBookmarkableChildren().SingleOrDefault(child => child != null && child.Bookmark.Equals(bookmark)); }
        }

        /// <summary>
        /// Resumes at a bookmark. This activity's own bookmark restarts the whole run through
        /// Execute, including PreSequence.
        /// </summary>
        public virtual void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            if (bookmark.Equals(Bookmark))
            {
                // If the bookmark matches our Sequence's bookmark then we handle the Matching event
                Execute( context );

                return;
            }
            else
            {
                // If not, we find our Available child workflows handler
                // and execute it...
                var child = this[bookmark];

                // A child's bookmark rebuilds the list and places SequenceState on that child's
                // node, so the child runs without PreSequence and later completions continue after
                // it. For [A, B, C] resumed at B, B runs, then C, then PostSequence.
                if (child != null)
                {
                    BookmarkExtension.RegisterIndex(context, this);

                    Sequence.Set( context, new LinkedList<Activity>( Activities ) );

                    SequenceState.Set(context, Sequence.Get(context).Find(child as Activity));

                    LogState(context);

                    var iteration = SequenceState.Get( context ).Value;
                    var instance = context.ScheduleActivity(iteration, OnChildCompleted, OnChildFaulted);

                    Scheduled.Set( context, instance );

                    return;
                }
                else
                {
                    // A bookmark that matches neither this activity nor any child is an error.
                    throw new InvalidOperationException("Unable to Resume Bookmark");
                }
            }
        }
        #endregion
    }
}
