/*
 * Loads, edits and saves a callflow workflow together with its links to hunt groups, extension
 * ports, media servers and queues. Each kind of link is held by a lazily created AssignmentHelper
 * whose Assigned and Unassigned collections get query criteria built here and are loaded page by
 * page. OnBeforeSave moves every assigned item into a temporary collection and records the dirty
 * ones. InsertUpdateQueryPostOp rewrites the link columns on the linked rows and resets paging
 * state. OnAfterSave moves the items back and marks them old, so it depends on the collections
 * OnBeforeSave filled. Filters and target columns are picked from the workflow Type, the node
 * family derived from it and, for voice, the installed license.
 */
namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
	using System;
	using System.Data;
	using System.Xml.Linq;
	using System.ComponentModel;
	using System.Reflection;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Configuration;
	using Csla;
	using Csla.Validation;
	using jaltaRen.Common;
	using jaltaRen.Configuration.BusinessObjects.Properties;
	using jaltaRen.Configuration.BusinessObjects.MediaEntities;
	using jaltaRen.Configuration.BusinessObjects.Reusable;
	using jaltaRen.Configuration.BusinessObjects.DataProviders;
	using jaltaRen.Configuration.BusinessObjects;
	
	using jaltaRen.Configuration.BusinessObjects.MediaServers;
	using jaltaRen.Framework.ContactCenterManagement;
	using jaltaRen.Xml.Utilities.Workflow;
	using System.Web.Services;
	using jaltaRen.Configuration.BusinessObjects.Licensing;
	
	/// <summary>
	/// Serializable so the entity can cross the CSLA data portal; fields marked NonSerialized are
	/// left out of that copy and fields marked NotUndoable are left out of CSLA n-level undo
	/// snapshots.
	/// </summary>
	[Serializable]
	public class Callflow : WorkflowEntity<Callflow>
	{

		#region Fields

		/// <summary>
		/// Backing field for Publish; it is written to the database through AdditionalParams.
		/// </summary>
		private bool m_publish;
		
		/// <summary>
		/// Created on first use by HuntGroupAssignmentHelper and excluded from undo, so cancelling
		/// an edit does not roll back hunt group assignment state.
		/// </summary>
		[NotUndoable]  
		private AssignmentHelper<HuntGroupCollection, HuntGroup> m_huntGroupAssignmentHelper;

		/// <summary>
		/// Holds the assigned hunt groups only between OnBeforeSave and OnAfterSave; it is not
		/// serialized and is set back to null once the items have been restored.
		/// </summary>
		[NonSerialized()]
		[NotUndoable]
		private HuntGroupCollection m_tempAssignedHuntGroups;
		
		/// <summary>
		/// Holds the assigned ports only between OnBeforeSave and OnAfterSave, in the same way as
		/// the hunt group copy above.
		/// </summary>
		[NonSerialized()]
		[NotUndoable]
		private ExtensionCollection m_tempAssignedPorts;
		
		/// <summary>
		/// Holds the assigned media servers only between OnBeforeSave and OnAfterSave, and is
		/// cleared to null afterwards.
		/// </summary>
		[NonSerialized()]
		[NotUndoable]
		private MediaServerCollection m_tempAssignedMediaServers;
		
		/// <summary>
		/// Holds the assigned queues during a save, but only when AllowUpdateQueueAssignments is
		/// true in both OnBeforeSave and OnAfterSave.
		/// </summary>
		[NonSerialized()]
		[NotUndoable]
		private QueueCollection mTempAssignedQueues;
		
		/// <summary>
		/// Lazily created by PortAssignmentHelper; the Extension type here stands for the ports
		/// that can be linked to this callflow.
		/// </summary>
		[NotUndoable]  
		private AssignmentHelper<ExtensionCollection, Extension> m_portAssignmentHelper;

		/// <summary>
		/// Lazily created by QueueAssignmentHelper, which also subscribes the change handler
		/// exactly once at creation.
		/// </summary>
		[NotUndoable]  
		private AssignmentHelper<QueueCollection, QueueBase> mQueueAssignmentHelper;

		/// <summary>
		/// Cache for GetAssignedSubroutines; once loaded it is reused for the life of this instance
		/// and is not reloaded after later saves.
		/// </summary>
		[NotUndoable]
		private SubroutineCollection m_subroutineCollection;
		
		/// <summary>
		/// Lazily created by MediaServerAssignmentHelper, which subscribes its change handler at
		/// creation.
		/// </summary>
		[NotUndoable]
		private AssignmentHelper<MediaServerCollection, MediaServerBase> m_mediaServerAssignmentHelper;

		/// <summary>
		/// Public static and writable, so any caller can change the table name it holds for every
		/// Callflow.
		/// </summary>
		public static string CallflowSubroutineTable = "tblConfig_VWM_CallflowSubroutineMembers";

		/// <summary>
		/// Returned by GetTableName and placed first in ConstraintValues.
		/// </summary>
		public static readonly string CallflowTableName = "tblConfig_VWM_Callflow";

		/// <summary>
		/// Starts at 3 for a new in-memory instance; LoadFields overwrites it with the stored
		/// value, while the registered property metadata declares 0 as its default.
		/// </summary>
		private int mThrottleOutBoundPortDelay = 3;

		/// <summary>
		/// Gates every queue section of OnBeforeSave, OnAfterSave and InsertUpdateQueryPostOp; when
		/// false, queue assignments are neither stashed, restored nor written.
		/// </summary>
		private bool m_AllowUpdateQueueAssignments = true;


		#endregion
		#region Constructors

		/// <summary>
		/// Runs Callflow's own Properties.Initialize first so the Name and ID column names are
		/// copied into the base entity metadata before the workflow-level properties initialize.
		/// </summary>
		static Callflow()
		{
			Properties.Initialize();
			WorkflowEntity<Callflow>.Properties.Initialize();
		}

		/// <summary>
		/// Parameterless constructor used by EmptyCallflow, the Properties.Local instance and the
		/// data portal.
		/// </summary>
		public Callflow() : base() {}
		internal Callflow(Guid id) : base(id) {}
		/// <summary>
		/// Builds the entity from a query result row; isChild is passed through to the base to mark
		/// it as part of a parent collection.
		/// </summary>
		public Callflow(IQueryResult aResult, bool isChild) : base(aResult, isChild) {}
		#endregion

		/// <summary>
		/// Returns a brand-new unsaved instance on every access, so two reads never yield the same
		/// object.
		/// </summary>
		public static Callflow EmptyCallflow
		{
			get { return new Callflow(); }
		}
		
		/// <summary>
		/// Fetches through the CSLA data portal with an EntityCriteria holding the given ID.
		/// </summary>
		public static Callflow GetByID(Guid id)
		{
			return DataPortal.Fetch<Callflow>(new EntityCriteria(id));
		}
		
		/// <summary>
		/// Creates a callflow with a freshly generated Guid as its ID.
		/// </summary>
		public static Callflow New()
		{
			return New(Guid.NewGuid());
		}
		
		public static Callflow New(Guid id)
		{
			// Creation goes through the data portal so the base Create logic runs before the site
			// is set.
			var lCallflow = DataPortal.Create<Callflow>(id);
			// Applies the tenant site to the new callflow when tenanting is active, before it is
			// handed back to the caller.
			AssignSiteIfTenanting(lCallflow);
			return lCallflow;
		}
		
		#region Properties

        /// <summary>
        /// Metadata names the Publish column and bool type for the data layer.
        /// </summary>
        [PropertyMetadata("Publish", FieldType = typeof(bool))]
		public bool Publish
		{
			get { return m_publish; }
			set
			{
				// Raises PropertyHasChanged only on a real change, so setting the same value
				// leaves the entity clean.
				if (m_publish != value)
				{
					m_publish = value;
					PropertyHasChanged("Publish");
				}
			}
		}

		/// <summary>
		/// Unlike Publish, the setter below always raises PropertyHasChanged, so assigning the
		/// current value again still marks the entity changed.
		/// </summary>
		[PropertyMetadata("ThrottleOutBoundPortDelay")]
		public int ThrottleOutBoundPortDelay
		{
			get { return this.mThrottleOutBoundPortDelay; }
			set { this.mThrottleOutBoundPortDelay = value; PropertyHasChanged("ThrottleOutBoundPortDelay"); }
		}
	
		#endregion
		
		#region Assignment10

        public SubroutineCollection GetAssignedSubroutines()
		{
			// Null-coalescing assignment loads the subroutines linked to this ID on the first call
			// and returns that same collection on every later call.
			return this.m_subroutineCollection ?? (this.m_subroutineCollection = new SubroutineCollection().WhereInCallflow(this.ID).Load());
		}

		/// <summary>
		/// Callers set this to false to leave queue links untouched by a save; it is not a
		/// registered property and does not mark the entity dirty.
		/// </summary>
		public bool AllowUpdateQueueAssignments
		{
			get { return m_AllowUpdateQueueAssignments; }
			set { m_AllowUpdateQueueAssignments = value; }
		}

        #region HuntGroup Methods

        [Browsable(false)]
        protected AssignmentHelper<HuntGroupCollection, HuntGroup> HuntGroupAssignmentHelper
        {
            // Each read removes and then re-adds the handler, so there is exactly one subscription
            // however many times the getter runs, and the handler comes back after MarkClean
            // unhooks it.
            get
            {
                if (m_huntGroupAssignmentHelper == null)
                {
                    m_huntGroupAssignmentHelper = new AssignmentHelper<HuntGroupCollection, HuntGroup>();
                }


                this.m_huntGroupAssignmentHelper.PropertyChanged -= new PropertyChangedEventHandler(m_huntGroupAssignmentHelper_PropertyChanged);
                this.m_huntGroupAssignmentHelper.PropertyChanged += new PropertyChangedEventHandler(m_huntGroupAssignmentHelper_PropertyChanged);

                return m_huntGroupAssignmentHelper;
            }
        }

        [Browsable(false)]
        public HuntGroupCollection AssignedHuntGroups
        {
            get { return HuntGroupAssignmentHelper.Assigned; }
        }

        [Browsable(false)]
        public HuntGroupCollection UnassignedHuntGroups
        {
            get { return HuntGroupAssignmentHelper.Unassigned; }
        }

        /// <summary>
        /// Hands the whole array to the helper; the single-item overload below wraps its argument
        /// in a one-element array.
        /// </summary>
        public void AssignHuntGroups(HuntGroup[] HuntGroups)
        {
            HuntGroupAssignmentHelper.Assign(HuntGroups);
        }

        public void AssignHuntGroups(HuntGroup HuntGroup)
        {
            AssignHuntGroups(new HuntGroup[] { HuntGroup });
        }

        public void UnassignHuntGroups(HuntGroup[] HuntGroups)
        {
            HuntGroupAssignmentHelper.Unassign(HuntGroups);
        }

        public void UnassignHuntGroups(HuntGroup HuntGroup)
        {
            UnassignHuntGroups(new HuntGroup[] { HuntGroup });
        }

        /// <summary>
        /// Forwards -1 for both page index and page size to the paged overload.
        /// </summary>
        public HuntGroupCollection LoadAssignedHuntGroups()
        {
            return LoadAssignedHuntGroups(-1, -1);
        }

        public HuntGroupCollection LoadAssignedHuntGroups(int aPageIndex, int aPageSize)
        {
            // Adds a CallflowRefId equal to this ID criterion on the Assigned collection before
            // loading, so only hunt groups pointing at this callflow come back.
            HuntGroupAssignmentHelper.Assigned.Where(HuntGroup.Properties.CallflowRefId, ID);
            return HuntGroupAssignmentHelper.LoadAssigned(aPageIndex, aPageSize);
        }

		public HuntGroupCollection LoadUnassignedHuntGroups()
        {
            return LoadUnassignedHuntGroups(-1, -1);
        }
		
		/// <summary>
		/// Forwards -1 for both values in the parameterless form; the criterion here is built from
		/// the workflow Type rather than this callflow's ID.
		/// </summary>
		public HuntGroupCollection LoadUnassignedHuntGroups(int aPageIndex, int aPageSize)
        {
            HuntGroupAssignmentHelper.Unassigned.WhereIsNotAssignedToCallflow(Type);
            return HuntGroupAssignmentHelper.LoadUnassigned(aPageIndex, aPageSize);
        }

        /// <summary>
        /// Counts through the paging state helper using the Assigned collection, so it reflects
        /// pending assigns and unassigns rather than only the loaded page.
        /// </summary>
        public int TotalNumberOfAssignedHuntGroups()
        {
            return HuntGroupAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords(HuntGroupAssignmentHelper.Assigned);
        }

        public int TotalNumberOfUnassignedHuntGroups()
        {
            return HuntGroupAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(HuntGroupAssignmentHelper.Unassigned);
        }
		
		/// <summary>
		/// Each Synchronize method below forwards the target collection and flag to the paging
		/// state helper of its assignment kind and returns that helper's count unchanged.
		/// </summary>
		public int SynchronizeUnassignedHuntGroup(HuntGroupCollection target, bool insertNewAssignments)
		{
			return this.HuntGroupAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection(target, insertNewAssignments);
		}

		public int SynchronizeAssignedHuntGroup(HuntGroupCollection target, bool insertNewAssignments)
		{
			return this.HuntGroupAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection(target, insertNewAssignments);
		}
		
		public int SynchronizeUnassignedPort(ExtensionCollection target, bool insertNewAssignments)
		{
			return this.PortAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection(target, insertNewAssignments);
		}

		public int SynchronizeAssignedPort(ExtensionCollection target, bool insertNewAssignments)
		{
			return this.PortAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection(target, insertNewAssignments);
		}
		
		public int SynchronizeUnassignedQueue(QueueCollection target, bool insertNewAssignments)
		{
			return this.QueueAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection(target, insertNewAssignments);
		}

		public int SynchronizeAssignedQueue(QueueCollection target, bool insertNewAssignments)
		{
			return this.QueueAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection(target, insertNewAssignments);
		}
		#endregion

		#region Extension Assignments

		/// <summary>
		/// Gets an instance of the helper responsible for determining Ports assigned to this instance of Workflow
		/// </summary>
		[Browsable(false)]
		protected AssignmentHelper<ExtensionCollection, Extension> PortAssignmentHelper
		{
			// Uses the same remove-then-add subscription as the hunt group helper, so the port
			// handler is attached once and is restored after MarkClean.
			get
			{
				if (m_portAssignmentHelper == null)
				{
					m_portAssignmentHelper = new AssignmentHelper<ExtensionCollection,Extension>();
				}

				this.m_portAssignmentHelper.PropertyChanged -= new PropertyChangedEventHandler(m_portAssignmentHelper_PropertyChanged);
				this.m_portAssignmentHelper.PropertyChanged += new PropertyChangedEventHandler(m_portAssignmentHelper_PropertyChanged);

				return m_portAssignmentHelper;
			}
		}
		
		[Browsable(false)]
		public ExtensionCollection AssignedPorts
		{
			get { return this.PortAssignmentHelper.Assigned; }
		}

		[Browsable(false)]
		public ExtensionCollection UnassignedPorts
		{
			get { return this.PortAssignmentHelper.Unassigned; }
		}		

		/// <summary>
		/// Assign and Unassign only change helper state in memory; the database columns are written
		/// later by InsertUpdateQueryPostOp.
		/// </summary>
		public void AssignPorts(Extension[] Extensions)
		{
			this.PortAssignmentHelper.Assign(Extensions);
		}

		public void AssignPorts(Extension Extension)
		{
			AssignPorts(new Extension[] { Extension });
		}
		
		public void UnassignPorts(Extension[] Extensions)
		{
			this.PortAssignmentHelper.Unassign(Extensions);
		}
		
		public void UnassignPorts(Extension Extension)
		{
			UnassignPorts(new Extension[] { Extension });
		}
		
		public ExtensionCollection LoadAssignedPorts()
		{
			return LoadAssignedPorts(-1, -1);
		}

		/// <summary>
		/// Adds the port criterion through AddWherePortsAssignedToCallflow, the same call
		/// OnAfterSave makes, and then loads the requested page.
		/// </summary>
		public ExtensionCollection LoadAssignedPorts(int aPageIndex, int aPageSize)
		{
			this.AddWherePortsAssignedToCallflow();
			return this.PortAssignmentHelper.LoadAssigned(aPageIndex, aPageSize);	
		}

		public ExtensionCollection LoadUnassignedPorts()
		{
			return LoadUnassignedPorts(-1, -1);
		}
		
		public ExtensionCollection LoadUnassignedPorts(int aPageIndex, int aPageSize)
		{
			// Unassigned ports are filtered by the workflow Type through
			// WhereIsNotAssignedToCallflow, just as hunt groups are.
			PortAssignmentHelper.Unassigned.WhereIsNotAssignedToCallflow(Type);
			return this.PortAssignmentHelper.LoadUnassigned(aPageIndex, aPageSize);
		}
		
		/// <summary>
		/// Both port totals read through the paging state helper so unsaved assignment changes are
		/// reflected.
		/// </summary>
		public int TotalNumberOfAssignedPorts()
		{
			return this.PortAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords(this.PortAssignmentHelper.Assigned);
		}

		public int TotalNumberOfUnassignedPorts()
		{
			return this.PortAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(this.PortAssignmentHelper.Unassigned);
		}
	
		#endregion
		
		#region MediaServer Assignments

		/// <summary>
		/// Same forwarding pattern as the hunt group, port and queue synchronizers, applied to the
		/// media server helper.
		/// </summary>
		public int SynchronizeUnassignedMediaServer(MediaServerCollection target, bool insertNewAssignments)
		{
			return this.MediaServerAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection(target, insertNewAssignments);
		}

		public int SynchronizeAssignedMediaServer(MediaServerCollection target, bool insertNewAssignments)
		{
			return this.MediaServerAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection(target, insertNewAssignments);
		}
		#endregion

		#region Queue Assignments

		/// <summary>
		/// Gets an instance of the helper responsible for determining Queues assigned to this instance of Workflow
		/// </summary>
		[Browsable(false)]
		protected AssignmentHelper<QueueCollection, QueueBase> QueueAssignmentHelper
		{
			// Unlike the port and hunt group helpers, the handler is attached only when the helper
			// is first created, and MarkClean does not detach it.
			get
			{
				if (this.mQueueAssignmentHelper == null)
				{
					this.mQueueAssignmentHelper = new AssignmentHelper<QueueCollection, QueueBase>();
					this.mQueueAssignmentHelper.PropertyChanged += new PropertyChangedEventHandler(mQueueAssignmentHelper_PropertyChanged);
				}

				return this.mQueueAssignmentHelper;
			}
		}

		/// <summary>
		/// Gets an instance of the Queues assigned to this instance of Workflow
		/// </summary>
		[Browsable(false)]
		public QueueCollection AssignedQueues
		{
			get { return this.QueueAssignmentHelper.Assigned; }
		}

		/// <summary>
		/// Gets an instance of the Queues not assigned to this instance of Workflow
		/// </summary>
		[Browsable(false)]
		public QueueCollection UnassignedQueues
		{
			get { return this.QueueAssignmentHelper.Unassigned; }
		}

		/// <summary>
		/// Assigns the specified Queue(s) to this instance of Workflow
		/// </summary>
		/// <param name="Extensions">An array of Queues to assign to this instance of Workflow</param>
		public void AssignQueues(QueueBase[] Extensions)
		{
			// The parameter names say Extensions but the values are queues; the helper receives
			// them as given.
			this.QueueAssignmentHelper.Assign(Extensions);
		}

		/// <summary>
		/// Assigns the specified Queue to this instance of Workflow
		/// </summary>
		/// <param name="Extension">The Queue to assign to this instance of Workflow</param>
		public void AssignQueues(QueueBase Extension)
		{
			AssignQueues(new QueueBase[] { Extension });
		}

		/// <summary>
		/// Unassigns the specified Queue(s) from this instance of Workflow
		/// </summary>
		/// <param name="Extensions">An array of Queues to unassign from this instance of Workflow</param>
		public void UnassignQueues(QueueBase[] Extensions)
		{
			this.QueueAssignmentHelper.Unassign(Extensions);
		}

		/// <summary>
		/// Unassigns the specified Queue from this instance of Workflow
		/// </summary>
		/// <param name="Extension">The Queue to unassign from this instance of Workflow</param>
		public void UnassignQueues(QueueBase Extension)
		{
			UnassignQueues(new QueueBase[] { Extension });
		}
		
		public QueueCollection LoadAssignedQueues()
		{
			return LoadAssignedQueues(-1, -1);
		}

		public QueueCollection LoadAssignedQueues(int aPageIndex, int aPageSize)
		{
			// The foreign-key column matched against this ID depends on Type; see
			// AddWhereQueueAssignedToCallflow.
			AddWhereQueueAssignedToCallflow(ID);
			return this.QueueAssignmentHelper.LoadAssigned(aPageIndex, aPageSize);	
		}

		public QueueCollection LoadUnassignedQueues()
		{
			return LoadUnassignedQueues(-1, -1);
		}
		
		public QueueCollection LoadUnassignedQueues(int aPageIndex, int aPageSize)
		{		
			// Clears earlier criteria first so repeated loads do not stack the license and
			// node-type conditions on top of each other.
			QueueAssignmentHelper.Unassigned.ClearWhere();
			// The full criteria list is rebuilt on each call because it depends on the current
			// license and node family.
			QueueAssignmentHelper.Unassigned.Where(GetWhereQueueNotAssignedToCallflow());
			return this.QueueAssignmentHelper.LoadUnassigned(aPageIndex, aPageSize);
		}
		
		/// <summary>
		/// Queue totals read through the paging state helper, so they include pending changes.
		/// </summary>
		public int TotalNumberOfAssignedQueues()
		{
			return this.QueueAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords(this.QueueAssignmentHelper.Assigned);
		}

		public int TotalNumberOfUnassignedQueues()
		{
			return this.QueueAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(this.QueueAssignmentHelper.Unassigned);
		}
		#endregion

		/// <summary>
		/// Gets an instance of the helper responsible for determining MediaServers assigned to this instance of Workflow
		/// </summary>
		[Browsable(false)]
		protected AssignmentHelper<MediaServerCollection, MediaServerBase> MediaServerAssignmentHelper
		{
			// Created on first use, and the change handler is attached only at that point.
			get
			{
				if (m_mediaServerAssignmentHelper == null)
				{
					m_mediaServerAssignmentHelper = new AssignmentHelper<MediaServerCollection, MediaServerBase>();
					// Subscribed once here; it maps helper change names onto AssignedMediaServers
					// and UnassignedMediaServers.
					this.m_mediaServerAssignmentHelper.PropertyChanged += new PropertyChangedEventHandler(m_mediaServerAssignmentHelper_PropertyChanged);
				}

				return this.m_mediaServerAssignmentHelper;
			}
		}
		
		/// <summary>
		/// Gets an instance of the MediaServers assigned to this instance of Workflow
		/// </summary>
		[Browsable(false)]
		public MediaServerCollection AssignedMediaServers
		{
			get { return this.MediaServerAssignmentHelper.Assigned; }
		}

		/// <summary>
		/// Gets an instance of the MediaServers not assigned to this instance of Workflow
		/// </summary>
		[Browsable(false)]
		public MediaServerCollection UnassignedMediaServers
		{
			get { return this.MediaServerAssignmentHelper.Unassigned; }
		}		
		
		/// <summary>
		/// Assigns the specified MediaServers(s) to this instance of Workflow
		/// </summary>
		/// <param name="Extensions">An array of MediaServers to assign to this instance of Workflow</param>
		public void AssignMediaServers(MediaServerBase[] Extensions)
		{
			this.MediaServerAssignmentHelper.Assign(Extensions);
		}
		
		/// <summary>
		/// Assigns the specified MediaServers(s) to this instance of Workflow
		/// </summary>
		/// <param name="Extension">The MediaServers(s) to assign to this instance of Workflow</param>
		public void AssignMediaServers(MediaServerBase Extension)
		{
			AssignMediaServers(new MediaServerBase[] { Extension });
		}
			
		
		/// <summary>
		/// Unassigns the specified MediaServers(s) to this instance of Workflow
		/// </summary>
		/// <param name="Extensions">An array of MediaServers to unassign to this instance of Workflow</param>
		public void UnassignMediaServers(MediaServerBase[] Extensions)
		{
			this.MediaServerAssignmentHelper.Unassign(Extensions);
		}
		
		/// <summary>
		/// Unassigns the specified MediaServers(s) to this instance of Workflow
		/// </summary>
		/// <param name="Extension">The MediaServers(s) to unassign to this instance of Workflow</param>
		public void UnassignMediaServers(MediaServerBase Extension)
		{
			UnassignMediaServers(new MediaServerBase[] { Extension });
		}
		
		/// <summary>
		/// Retrieve the assigned MediaServers to this instance of Workflow
		/// </summary>
		/// <returns>A collection of MediaServer objects</returns>
		public MediaServerCollection LoadAssignedMediaServers()
		{
			return LoadAssignedMediaServers(-1, -1);
		}

        /// <summary>
        /// Retrieve the assigned MediaServers to this instance of Workflow in paged format
        /// </summary>
        /// <param name="aPageIndex">The 0 index based starting page</param>
        /// <param name="aPageSize">A positive integer value equal to or greater than 1 indicating the number of records to include in a resultset</param>
        /// <returns>A collection of MediaServer objects</returns>
		public MediaServerCollection LoadAssignedMediaServers(int aPageIndex, int aPageSize)
		{
			// Node-type criteria come first and workflow-link criteria second; for CallRouting and
			// OutboundCallRouting the second call adds a routing reference equal to this ID.
			AddWhereMediaServersAssignedNodeType();
			AddWhereMediaServersAssignedWorkflow();
			// The first load uses only the criteria above; its result is what the filter step
			// inspects.
			MediaServerAssignmentHelper.LoadAssigned(aPageIndex, aPageSize);
			// For email, open media, chat and messaging families this narrows the list and
			// reloads; for voice and other families the first load stands as it is.
			FilterAssignedMediaServers(MediaServerAssignmentHelper.Assigned, aPageIndex, aPageSize);
			// Returns the helper's Assigned collection, which may have been reloaded by the filter
			// step above.
			return this.MediaServerAssignmentHelper.Assigned;
		}

        /// <summary>
        /// Retrieve the unassigned MediaServers to this instance of Workflow
        /// </summary>
        /// <returns>A collection of MediaServer objects</returns>
		public MediaServerCollection LoadUnassignedMediaServers()
        {
            return LoadUnassignedMediaServers(-1, -1);
        }

        /// <summary>
        /// Retrieve the unassigned MediaServers to this instance of Workflow in paged format
        /// </summary>
        /// <param name="aPageIndex">The 0 index based starting page</param>
        /// <param name="aPageSize">A positive integer value equal to or greater than 1 indicating the number of records to include in a resultset</param>
        /// <returns>A collection of MediaServer objects</returns>
		public MediaServerCollection LoadUnassignedMediaServers(int aPageIndex, int aPageSize)
        {
			// Mirrors LoadAssignedMediaServers: node-type criteria, then a criterion for an empty
			// or null routing reference, then a load and an optional second filtered load.
			AddWhereMediaServersNotAssignedNodeType();
			AddWhereMediaServersNotAssignedWorkflow();
 			MediaServerAssignmentHelper.LoadUnassigned(aPageIndex, aPageSize);
			// For non-voice families this keeps only servers whose inbound, response and outbound
			// references all differ from this ID, then reloads.
			FilterUnassignedMediaServers(MediaServerAssignmentHelper.Unassigned, aPageIndex, aPageSize);
            return this.MediaServerAssignmentHelper.Unassigned;
        }

		/// <summary>
		/// Determines the total number of records for all assigned MediaServers for this instance of Workflow
		/// </summary>
		/// <returns>The total number of records for all assigned MediaServers to this Workflow</returns>
		public int TotalNumberOfAssignedMediaServers()
		{
			return this.MediaServerAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords(this.MediaServerAssignmentHelper.Assigned);
		}

		/// <summary>
		/// Determines the total number of records for all unassigned MediaServers for this instance of Workflow
		/// </summary>
		/// <returns>The total number of records for all unassigned MediaServers to this Workflow</returns>
		public int TotalNumberOfUnassignedMediaServers()
		{
			return this.MediaServerAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(this.MediaServerAssignmentHelper.Unassigned);
		}

		#endregion
		
		/// <summary>
		/// Reading each helper property creates the helper when absent, so the null checks always
		/// pass and all four helpers exist after this call.
		/// </summary>
		public void MarkOld()
		{
			if (this.PortAssignmentHelper != null)
			{
				this.PortAssignmentHelper.MarkOld();
			}

			if (this.HuntGroupAssignmentHelper != null)
			{
				this.HuntGroupAssignmentHelper.MarkOld();
			}
			
			if (this.MediaServerAssignmentHelper != null)
			{
				this.MediaServerAssignmentHelper.MarkOld();
			}
			
			if (this.QueueAssignmentHelper != null)
			{
				this.QueueAssignmentHelper.MarkOld();
			}
			// The base entity is marked old only after every assignment helper has been marked
			// old.
			base.MarkOld();
		}

		/// <summary>
		/// Detaches the port and hunt group handlers before the base marks the entity clean; the
		/// next read of either helper property attaches them again.
		/// </summary>
		internal override void MarkClean()
		{
			this.unHookPropertyEvents();
			base.MarkClean();
		}

		/// <summary>
		/// Uses the fields directly so that unhooking never creates a helper that does not yet
		/// exist.
		/// </summary>
		private void unHookPropertyEvents()
		{
			if (this.m_portAssignmentHelper != null)
			{
				this.m_portAssignmentHelper.PropertyChanged -= new PropertyChangedEventHandler(m_portAssignmentHelper_PropertyChanged);
			}

			if (this.m_huntGroupAssignmentHelper != null)
			{
				this.m_huntGroupAssignmentHelper.PropertyChanged -= new PropertyChangedEventHandler(m_huntGroupAssignmentHelper_PropertyChanged);
			}
		}

		#region Validation
		
		/// <summary>
		/// Gets a value indicating whether this instance of Callflow is dirty
		/// </summary>
		[Browsable(false)]
		public override bool IsDirty
		{
			get
			{				
				// A helper that was never created counts as clean, and the fields are read
				// directly so checking dirtiness does not create helpers; for example, with only
				// the port helper created and one dirty port, the result is true.
				if (
				(base.IsDirty == false) && ((this.m_portAssignmentHelper == null || (m_portAssignmentHelper.Assigned.IsDirty == false))) &&
                    ((this.m_huntGroupAssignmentHelper == null || (m_huntGroupAssignmentHelper.Assigned.IsDirty == false))) &&
					((this.m_mediaServerAssignmentHelper == null || (m_mediaServerAssignmentHelper.Assigned.IsDirty == false))) &&
					((this.mQueueAssignmentHelper == null || (this.mQueueAssignmentHelper.Assigned.IsDirty == false))))
				{
					return false;
				}

				return true;
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether this instance of Callflow is valid
		/// </summary>
		/// <returns>True if if this instance of Callflow is valid; else false</returns>
		public override bool IsValid
		{
			// The helper properties are used here, so checking validity creates any missing
			// helper; all four Assigned collections and the base must be valid for true.
			get { return base.IsValid && (this.PortAssignmentHelper != null) && this.PortAssignmentHelper.Assigned.IsValid && (this.HuntGroupAssignmentHelper != null) && this.HuntGroupAssignmentHelper.Assigned.IsValid && (this.MediaServerAssignmentHelper != null) && this.MediaServerAssignmentHelper.Assigned.IsValid && ((this.QueueAssignmentHelper != null) && this.QueueAssignmentHelper.Assigned.IsValid); }
		}
		#endregion

		#region Queries
		
		public override Callflow Reload()
		{
            // Returns a new instance fetched by ID; this instance is not refreshed, so callers
            // must use the returned object.
            return DataPortal.Fetch<Callflow>(new EntityCriteria(ID));
		}
		
		#region Save and Delete routines
		
		/// <summary>
		/// Each assignment block stashes the assigned items, records the dirty ones and then
		/// empties Assigned; OnAfterSave puts them back after the save.
		/// </summary>
		public override void OnBeforeSave()
		{
			base.OnBeforeSave();
			
			#region PortAssignmentHelper
			// Stores the non-member total on Unassigned before the save, so the count computed
			// from current paging state is not lost when state is reset later.
			this.PortAssignmentHelper.Unassigned.TotalNumberOfRecords = this.PortAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(m_portAssignmentHelper.Unassigned);
			
			// A fresh temporary collection for this save; OnAfterSave reads it and then sets it
			// back to null.
			m_tempAssignedPorts = new ExtensionCollection();
			
			// Turns off list-change events so that copying and erasing do not raise change
			// notifications; OnAfterSave turns them back on.
			this.PortAssignmentHelper.Assigned.RaiseListChangedEvents = false;	

			// Every assigned item is copied, and only the dirty ones go into MembersDirtied, which
			// InsertUpdateQueryPostOp turns into foreign-key updates; AddUnique keeps an item
			// listed only once.
			foreach (Extension assigned in this.PortAssignmentHelper.Assigned)
			{
				m_tempAssignedPorts.Add(assigned);
				if (assigned.IsDirty)
				{
					this.PortAssignmentHelper.PagingStateHelper.MembersDirtied.AddUnique(assigned);
				}
			}
			// Empties Assigned so the assigned items are not saved as part of this entity; the
			// copies in the temporary collection bring them back afterwards.
			PortAssignmentHelper.Assigned.EraseAll();
			#endregion
			
			#region HuntGroupAssignmentHelper
			// Hunt groups follow the same stash pattern as ports: keep the non-member total, copy
			// the items, note the dirty ones, then erase.
			HuntGroupAssignmentHelper.Unassigned.TotalNumberOfRecords = HuntGroupAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(this.m_huntGroupAssignmentHelper.Unassigned);
			
			m_tempAssignedHuntGroups = new HuntGroupCollection();
			
			HuntGroupAssignmentHelper.Assigned.RaiseListChangedEvents = false;
			
			foreach (HuntGroup assigned in HuntGroupAssignmentHelper.Assigned)
			{
				m_tempAssignedHuntGroups.Add(assigned);
				if (assigned.IsDirty)
				{
					HuntGroupAssignmentHelper.PagingStateHelper.MembersDirtied.AddUnique(assigned);
				}
			}

			HuntGroupAssignmentHelper.Assigned.EraseAll();
			#endregion
			
			#region MediaServerAssignmentHelper
			// Media servers follow the same stash pattern; their dirty members later drive updates
			// to whichever routing column GetMediaServerDBColumn picks.
			MediaServerAssignmentHelper.Unassigned.TotalNumberOfRecords = MediaServerAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(this.m_mediaServerAssignmentHelper.Unassigned);
			
			m_tempAssignedMediaServers = new MediaServerCollection();
			
			MediaServerAssignmentHelper.Assigned.RaiseListChangedEvents = false;
			
			foreach (MediaServerBase assigned in MediaServerAssignmentHelper.Assigned)
			{
				m_tempAssignedMediaServers.Add(assigned);
				if (assigned.IsDirty)
				{
					MediaServerAssignmentHelper.PagingStateHelper.MembersDirtied.AddUnique(assigned);
				}
			}

			MediaServerAssignmentHelper.Assigned.EraseAll();
			#endregion
			
			#region QueueAssignmentHelper
			// When this flag is false the queue helper is not touched during the save; OnAfterSave
			// checks the same flag, so it must not change between the two calls.
			if (AllowUpdateQueueAssignments)
			{
				QueueAssignmentHelper.Unassigned.TotalNumberOfRecords = QueueAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(this.mQueueAssignmentHelper.Unassigned);
				
				mTempAssignedQueues = new QueueCollection();
				
				QueueAssignmentHelper.Assigned.RaiseListChangedEvents = false;
				
				foreach (QueueBase assigned in QueueAssignmentHelper.Assigned)
				{
					mTempAssignedQueues.Add(assigned);
					if (assigned.IsDirty)
					{
						QueueAssignmentHelper.PagingStateHelper.MembersDirtied.AddUnique(assigned);
					}
				}

				QueueAssignmentHelper.Assigned.EraseAll();
			}
			#endregion
		}
		
		/// <summary>
		/// Must run after OnBeforeSave in the same save: it reads the temporary collections that
		/// call filled and would find them null otherwise.
		/// </summary>
		public override void OnAfterSave(Callflow updatedItem)
		{
			base.OnAfterSave(updatedItem);
			
			#region PortAssignmentHelper
			// Clears the paging state so no pending assign or unassign carries over into the next
			// edit.
			PortAssignmentHelper.PagingStateHelper.ResetState();
			
			// Marks the stashed items old before re-adding them, so the restored Assigned list
			// does not show them as new or dirty.
			m_tempAssignedPorts.MarkOld();

			foreach (Extension lItem in m_tempAssignedPorts)
			{
				this.PortAssignmentHelper.Assigned.Add(lItem);
			}
			// Copies the assigned total from the item returned by the save, keeping the count the
			// persisted copy reports.
			PortAssignmentHelper.Assigned.TotalNumberOfRecords = updatedItem.PortAssignmentHelper.Assigned.TotalNumberOfRecords;
			// Empties and drops the temporary collection so the next save starts from a fresh one.
			m_tempAssignedPorts.EraseAll();
			
			m_tempAssignedPorts = null;
			
			// Unassigned is marked old too, so both sides of the assignment look clean after the
			// save.
			PortAssignmentHelper.Unassigned.MarkOld();

			// Turns list-change events back on, which OnBeforeSave switched off for the stash and
			// erase.
			PortAssignmentHelper.Assigned.RaiseListChangedEvents = true;
			#endregion
			
			#region HuntGroupAssignmentHelper
			// Hunt groups are restored the same way as ports, and their total is also taken from
			// the saved item.
			HuntGroupAssignmentHelper.PagingStateHelper.ResetState();
			
			m_tempAssignedHuntGroups.MarkOld();
			
			foreach (HuntGroup lItem in m_tempAssignedHuntGroups)
			{
				HuntGroupAssignmentHelper.Assigned.Add(lItem);
			}

			HuntGroupAssignmentHelper.Assigned.TotalNumberOfRecords = updatedItem.HuntGroupAssignmentHelper.Assigned.TotalNumberOfRecords;

			m_tempAssignedHuntGroups.EraseAll();
			m_tempAssignedHuntGroups = null;
			HuntGroupAssignmentHelper.Unassigned.MarkOld();
			HuntGroupAssignmentHelper.Assigned.RaiseListChangedEvents = true;
			#endregion
			
			#region MediaServerAssignmentHelper
			// Media servers are restored the same way as ports and hunt groups.
			MediaServerAssignmentHelper.PagingStateHelper.ResetState();
			
			m_tempAssignedMediaServers.MarkOld();
			
			foreach (MediaServerBase lItem in m_tempAssignedMediaServers)
			{
				MediaServerAssignmentHelper.Assigned.Add(lItem);
			}

			MediaServerAssignmentHelper.Assigned.TotalNumberOfRecords = updatedItem.MediaServerAssignmentHelper.Assigned.TotalNumberOfRecords;

			m_tempAssignedMediaServers.EraseAll();
			m_tempAssignedMediaServers = null;
			MediaServerAssignmentHelper.Unassigned.MarkOld();
			MediaServerAssignmentHelper.Assigned.RaiseListChangedEvents = true;

			// Re-adds the CallflowRefId criteria for ports and hunt groups so later loads on the
			// restored collections filter by this ID.
			AddWherePortsAssignedToCallflow();
			AddWhereHuntGroupsAssignedToCallflow();
			#endregion
			
			#region QueueAssignmentHelper
			// Queues are restored only when AllowUpdateQueueAssignments is still true, matching
			// the stash in OnBeforeSave.
			if (AllowUpdateQueueAssignments)
			{
				QueueAssignmentHelper.PagingStateHelper.ResetState();
				
				mTempAssignedQueues.MarkOld();
				
				foreach (QueueBase lItem in mTempAssignedQueues)
				{
					QueueAssignmentHelper.Assigned.Add(lItem);
				}

				QueueAssignmentHelper.Assigned.TotalNumberOfRecords = updatedItem.QueueAssignmentHelper.Assigned.TotalNumberOfRecords;

				mTempAssignedQueues.EraseAll();
				mTempAssignedQueues = null;
				QueueAssignmentHelper.Unassigned.MarkOld();
				QueueAssignmentHelper.Assigned.RaiseListChangedEvents = true;
			}
			#endregion
		}
		#endregion

		#endregion
		
		#region Methods	
		
		/// <summary>
		/// Instance form that applies the static mapping to this callflow's Type.
		/// </summary>
		public jaltaRen.Lookup.NodeFamilies GetNodeFamily()
		{
			return Callflow.GetNodeFamily(Type);
		}

		/// <summary>
		/// Maps each PayloadInspection4 type to its media family and returns Voice for any other
		/// Type; for example PayloadInspection4SmsFilter gives Messaging, and CallRouting gives
		/// Voice.
		/// </summary>
		public static jaltaRen.Lookup.NodeFamilies GetNodeFamily(WorkflowType Type)
		{
			switch (Type)
			{
				// The four chat inspection types map to RealTimeCommunication.
				case WorkflowType.PayloadInspection4ChatInbound:
				case WorkflowType.PayloadInspection4ChatOutbound:
				case WorkflowType.PayloadInspection4ChatResponse:
				case WorkflowType.PayloadInspection4ChatFilter:
					return jaltaRen.Lookup.NodeFamilies.RealTimeCommunication;

				// The four SMS inspection types map to Messaging.
				case WorkflowType.PayloadInspection4SmsInbound:
				case WorkflowType.PayloadInspection4SmsOutbound:
				case WorkflowType.PayloadInspection4SmsResponse:
				case WorkflowType.PayloadInspection4SmsFilter:
					return jaltaRen.Lookup.NodeFamilies.Messaging;

				// The four media-server inspection types map to OpenMedia.
				case WorkflowType.PayloadInspection4MediaServerInbound:
				case WorkflowType.PayloadInspection4MediaServerOutbound:
				case WorkflowType.PayloadInspection4MediaServerResponse:
				case WorkflowType.PayloadInspection4MediaServerFilter:
					return jaltaRen.Lookup.NodeFamilies.OpenMedia;

				// The four email inspection types map to Email.
				case WorkflowType.PayloadInspection4EmailInbound:
				case WorkflowType.PayloadInspection4EmailOutbound:
				case WorkflowType.PayloadInspection4EmailResponse:
				case WorkflowType.PayloadInspection4EmailFilter:
					return jaltaRen.Lookup.NodeFamilies.Email;

				// Every Type not listed above, including CallRouting, OutboundCallRouting and the
				// queue types, falls through to Voice.
				default:
					return jaltaRen.Lookup.NodeFamilies.Voice;
			}
		}

		#region Callflow/Workflow Serialization

        #region DataProviders
        /// <summary>
        /// Gets all Callflow property lookup information
        /// </summary>
        /// <returns>A mapping of a fields metadata</returns>
		protected override IDictionary<string, Csla.Core.IPropertyInfo> GetAllProperties()
		{
			// Delegates to the nested Properties class, which builds its lookup once and reuses
			// it.
			return Properties.GetAll();
		}

        /// <summary>
        /// Gets constraint values
        /// </summary>
        /// <returns>An array of values</returns>
		protected override string[] ConstraintValues()
		{
			// Returns the table name followed by the callflow Name, in that order.
			return new string[]
			       {
                       GetTableName(),
			       		Name
			       };
		}

        /// <summary>
        /// Gets the database table name
        /// </summary>
        /// <returns>The Callflow database table name - tblConfig_VWM_Callflow</returns>
		protected override string GetTableName()
		{
			return CallflowTableName;
		}

        /// <summary>
        /// Adds the Callflow specific parameters used by insert and update statements
        /// </summary>
        /// <param name="aParams">The parameter dictionary to fill</param>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			// Adds Publish and ThrottleOutBoundPortDelay to the insert and update parameters
			// before the base adds its own.
			AddParamTo(aParams, Properties.Publish, this.Publish);
			AddParamTo(aParams, Properties.ThrottleOutBoundPortDelay, this.ThrottleOutBoundPortDelay);
			base.AdditionalParams(aParams);
		}

        /// <summary>
        /// Loads field values from an IQueryResult instance to the entity
        /// </summary>
        /// <param name="aQueryResult">The IQueryResult instance containing values</param>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			// Reads ContinuouslyExecute, ThrottleOutBoundPortDelay and SimultaneousCalls straight
			// into their fields, so no change notifications fire during load.
			m_continuouslyExecute = aQueryResult.GetField<bool>(Properties.ContinuouslyExecute);
			this.mThrottleOutBoundPortDelay = aQueryResult.GetField<int>(Properties.ThrottleOutBoundPortDelay);
			m_simultaneousCalls = aQueryResult.GetField<int>(Properties.SimultaneousCalls);
			// The base loads its fields after the Callflow-specific ones.
			base.LoadFields(aQueryResult);
		}

        /// <summary>
        /// Writes the assignment changes after the insert or update statements
        /// </summary>
        /// <param name="aConnection">The IDbConnection to work with</param>
		protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
		{
			// The base post-operation runs first; the link rewrites below use the same connection
			// that the insert or update used.
			base.InsertUpdateQueryPostOp(aConnection);

			#region hunt group
            // For each removed hunt group, sets its CallflowRefId column to null by hunt group ID
            // and then notifies the enterprise of the edit.
            foreach (HuntGroup lHuntGroup in HuntGroupAssignmentHelper.PagingStateHelper.MembersRemoved)
			{
				ExecuteNonQuery(aConnection, String.Format("update {0} set {1} = null where {2} = @HuntGroupID", HuntGroup.TableName, HuntGroup.Properties.CallflowRefId.FieldName, HuntGroup.Properties.ID.FieldName), new KeyValuePair<string, object>("@HuntGroupID", lHuntGroup.ID));
				Enterprise.NotifyEntityChanged(lHuntGroup, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Edit);
			}

			// Dirty hunt groups, collected in OnBeforeSave or by the helper, get their
			// CallflowRefId column set to this callflow's ID.
			foreach (HuntGroup lHuntGroup in HuntGroupAssignmentHelper.PagingStateHelper.MembersDirtied)
			{
				ExecuteNonQuery(aConnection, String.Format("update {0} set {1} = @FKCallflow where {2} = @HuntGroup", HuntGroup.TableName, HuntGroup.Properties.CallflowRefId.FieldName, HuntGroup.Properties.ID.FieldName),
                    new KeyValuePair<string, object>("@FKCallflow", this.ID), new KeyValuePair<string, object>("@HuntGroup", lHuntGroup.ID));
				Enterprise.NotifyEntityChanged(lHuntGroup, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Edit);
			}
			// Resets the hunt group paging state so OnAfterSave and later edits start with no
			// pending removals or dirtied members.
			HuntGroupAssignmentHelper.PagingStateHelper.ResetState();
			#endregion

			#region ports
			// Ports are unlinked and linked in the same way as hunt groups, through the extension
			// table's CallflowRefId column.
			foreach (Extension lPort in PortAssignmentHelper.PagingStateHelper.MembersRemoved)
			{
                ExecuteNonQuery(
                    aConnection, String.Format("update {0} set {1} = null where {2} = @ExtensionID", Extension.TableName,
                                                         Extension.Properties.CallflowRefId.FieldName, Extension.Properties.ID.FieldName),
                                                         new KeyValuePair<string, object>("@ExtensionID", lPort.ID));
				Enterprise.NotifyEntityChanged(lPort, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Edit);
			}

			foreach (Extension lPort in PortAssignmentHelper.PagingStateHelper.MembersDirtied)
			{
				ExecuteNonQuery(
                    aConnection, String.Format("update {0} set {1} = @FKCallflow where {2} = @Extension", 
                    Extension.TableName,
                    Extension.Properties.CallflowRefId.FieldName, 
                    Extension.Properties.ID.FieldName), 
                    new KeyValuePair<string, object>("@FKCallflow", this.ID), 
                    new KeyValuePair<string, object>("@Extension", lPort.ID));
				Enterprise.NotifyEntityChanged(lPort, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Edit);
			}
			// Resets the port paging state once both the removals and the dirtied members have
			// been written.
			PortAssignmentHelper.PagingStateHelper.ResetState();
			#endregion

			#region mediaservers
		    // Defaults to the media server table keyed by its ID column; response-routing types
		    // switch this to another table below.
		    var tableName = MediaServerBase.TableName;
            var idColumn = MediaServerBase.Properties.ID.FieldName;
            // The routing column depends on Type; see GetMediaServerDBColumn.
            var aFKRoutingWorkflow = GetMediaServerDBColumn();
            // For example PayloadInspection4EmailResponse yields the ResponseRoutingWorkflowRefID
            // column, so the update targets tblEnterpriseConfig_Node_Attributes_Exchange keyed by
            // FKNode instead of the media server table.
            if (aFKRoutingWorkflow == MCCMediaServer.Properties.ResponseRoutingWorkflowRefID.FieldName)
            {
                tableName = "tblEnterpriseConfig_Node_Attributes_Exchange";
                idColumn = "FKNode";
            }

            // Removed media servers have the chosen routing column nulled on their row in the
            // chosen table.
            foreach (MediaServerBase lMediaServer in MediaServerAssignmentHelper.PagingStateHelper.MembersRemoved)
			{
				ExecuteNonQuery(aConnection, String.Format("update {0} set {1} = null where {2} = @MCCMediaServerID", tableName, aFKRoutingWorkflow, idColumn), new KeyValuePair<string, object>("@MCCMediaServerID", lMediaServer.ID));
				Enterprise.NotifyEntityChanged(lMediaServer, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Edit);
			}

			// Dirtied media servers have the chosen routing column set to this callflow's ID.
			foreach (MediaServerBase lMediaServer in MediaServerAssignmentHelper.PagingStateHelper.MembersDirtied)
			{
				ExecuteNonQuery(aConnection, String.Format("update {0} set {1} = @FKRoutingWorkflow where {2} = @MCCMediaServer", tableName, aFKRoutingWorkflow, idColumn), new KeyValuePair<string, object>("@FKRoutingWorkflow", ID), new KeyValuePair<string, object>("@MCCMediaServer", lMediaServer.ID));
				Enterprise.NotifyEntityChanged(lMediaServer, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Edit);
			}
			MediaServerAssignmentHelper.PagingStateHelper.ResetState();
		    #endregion
			
			#region queues
			// Queue links are written only when queue assignment updates are allowed, but the
			// queue paging state is reset either way after this block.
			if (AllowUpdateQueueAssignments)
			{
				// Gathers the IDs of removed and dirtied queues so that a single query can load
				// them all.
				var lIDList = new List<Guid>();
				foreach (var lId in QueueAssignmentHelper.PagingStateHelper.MembersRemoved)
				{
					lIDList.Add(lId.ID);
				}
				
				foreach (var lId in QueueAssignmentHelper.PagingStateHelper.MembersDirtied)
				{
					lIDList.Add(lId.ID);
				}
				
				// One load brings in every affected queue; the loops below look each one up by ID
				// in this collection.
				var queues = new QueueCollection().WhereIn(QueueBase.Properties.ID, lIDList).Load();
				
				// For each removed queue, the link column chosen by Type is cleared to Guid.Empty
				// and its error and warning flags are reset before it is saved.
				foreach (var lMember in QueueAssignmentHelper.PagingStateHelper.MembersRemoved)
				{
					var lQueue = queues[lMember.ID];

					// Non-voice queues lose all their group members when they are unlinked; voice
					// queues keep theirs.
					if(!(lQueue is VoiceQueue))
						lQueue.RemoveAllFromGroup();

					if (Type == WorkflowType.QueueWithAgentsMediaServer)
					{
						lQueue.FKAgentWorkflow = Guid.Empty;
						lQueue.AgentWorkflowHasErrors = false;
						lQueue.AgentWorkflowHasWarnings = false;
					}
					else if (Type == WorkflowType.CallbackQueue)
					{
						lQueue.FKMediaWorkflow = Guid.Empty;
						lQueue.MediaWorkflowHasErrors = false;
						lQueue.MediaWorkflowHasWarnings = false;
					}
					else if (Type == WorkflowType.UpiqQueueWithAgentsMediaServer)
					{
						lQueue.FKHPiQWorkflow = Guid.Empty;
						lQueue.HPiQWorkflowHasErrors = false;
						lQueue.HPiQWorkflowHasWarnings = false;
					}
					else
					{
						lQueue.FKInQueueRoutingWorkflow = Guid.Empty;
						lQueue.InqueueWorkflowHasErrors = false;
						lQueue.InqueueWorkflowHasWarnings = false;
					}

					// Each queue is saved on its own after its fields change, then an edit
					// notification is sent for it.
					lQueue.Save();
					
					Enterprise.NotifyEntityChanged(lQueue, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Edit);
				}
				
				// Agent group member order is read once and reused for every dirtied queue and for
				// the refresh below.
				var lMembers = GetAgentGroupMembersOrder();
				
				// Dirtied queues get this ID in the column chosen by Type, with the same choice as
				// for removal and as in AddWhereQueueAssignedToCallflow.
				foreach (var lMember in QueueAssignmentHelper.PagingStateHelper.MembersDirtied)
				{
					var lQueue = queues[lMember.ID];
						
					if(Type == WorkflowType.QueueWithAgentsMediaServer)
					{
						lQueue.FKAgentWorkflow = ID;
						lQueue.AgentWorkflowHasErrors = false;
						lQueue.AgentWorkflowHasWarnings = false;
					}
					else if(Type == WorkflowType.CallbackQueue)
					{
						lQueue.FKMediaWorkflow = ID;
						lQueue.MediaWorkflowHasErrors = false;
						lQueue.MediaWorkflowHasWarnings = false;
					}
					else if(Type == WorkflowType.UpiqQueueWithAgentsMediaServer)
					{
						lQueue.FKHPiQWorkflow = ID;
						lQueue.HPiQWorkflowHasErrors = false;
						lQueue.HPiQWorkflowHasWarnings = false;
					}
					else
					{
						// Any Type other than QueueWithAgentsMediaServer, CallbackQueue and
						// UpiqQueueWithAgentsMediaServer links through the in-queue routing
						// column.
						lQueue.FKInQueueRoutingWorkflow = ID;
						lQueue.InqueueWorkflowHasErrors = false;
						lQueue.InqueueWorkflowHasWarnings = false;

						// Only in this default branch do non-voice queues have their group members
						// cleared and rebuilt from the member order read above.
						if(!(lQueue is VoiceQueue))
						{
							lQueue.RemoveAllFromGroup();
							lQueue.UpdateQueueAgentGroupMemberAndPositions(lMembers);
						}
					}
					
					lQueue.Save();
					
					Enterprise.NotifyEntityChanged(lQueue, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Edit);
				}
				
				// even though we only want to add or remove these mediaservers, the logic that deletes and
				// re-inserts the agentGroupMembers records needs to run on any queues that have a callflow hung off of them.
				if(this.ChangedProperties.Contains(Properties.WorkflowData.Name.ToUpper()))
				{
					// Reloads the queues currently assigned to this callflow so that every one of
					// them, not only the changed ones, gets its members refreshed.
					LoadAssignedQueues();
					
					foreach(QueueBase lQueue in this.QueueAssignmentHelper.Assigned)
					{
						// Voice queues are saved and notified without loading or updating members.
						if(!(lQueue is VoiceQueue))
						{
							lQueue.LoadMembers();
							lQueue.UpdateQueueAgentGroupMemberAndPositions(lMembers);
						}
						
						lQueue.Save();
						
						Enterprise.NotifyEntityChanged(lQueue, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Edit);
					}
				}
			}
			// Runs even when queue updates are not allowed, so the queue helper's pending state is
			// always cleared after a save.
			QueueAssignmentHelper.PagingStateHelper.ResetState();
			#endregion
		}
        
        /// <summary>
		/// Save the subroutine hierarchy list
		/// </summary>
        /// <param name="aConnection">The IDbConnection to work with</param>
        ///  <param name="doc">The callflow data</param>
		protected override void SaveSubroutineHierarchy(IDbConnection aConnection, XElement doc)
		{
			// Any exception here is logged and then rethrown, so the callflow save fails if its
			// subroutine links could not be fully rewritten.
			try
			{
				// Resets the recursion counter before walking subroutine links from the root call
				// below.
				this.mRecursiveCount = 0;
				// Builds the subroutine ID list from the links found in the workflow document,
				// starting with an empty visited list and Guid.Empty.
				var subroutines = this.GetSubroutineList(GetSubroutineLinks(doc, false, new List<Guid>(), Guid.Empty));
				// Loads every subroutine once so each ID can be checked without a query per ID.
				var subRoutineCollection = SubroutineCollection.GetAll();
				
				// Deletes every existing subroutine membership row for this callflow before new
				// rows are inserted, so the stored set matches the document.
				using (IDbCommand lCommand = aConnection.CreateCommand())
				{
					lCommand.CommandText = "proc_Delete_CallflowSubroutineMembers";
					lCommand.CommandType = CommandType.StoredProcedure;
					this.mDbWrapper.AddParamWithValue(lCommand, CallflowSubroutineMember.Properties.CallflowRefId, this.ID);
					lCommand.ExecuteNonQuery();
				}
				
				// A membership row is inserted only for IDs that match a loaded subroutine, so
				// links to unknown subroutines are dropped.
				foreach (var lSubroutineID in subroutines)
				{
					// Each ID is parsed with new Guid, so a malformed string throws a
					// FormatException, which the catch below logs and rethrows.
					var lTmpSubroutine = subRoutineCollection.Find(n => n.ID.Equals(new Guid(lSubroutineID)));
					
					if(lTmpSubroutine != null)
					{
						using (IDbCommand lCommand = aConnection.CreateCommand())
						{
							lCommand.CommandText = "proc_Insert_CallflowSubroutineMembers";
							lCommand.CommandType = CommandType.StoredProcedure;
							this.mDbWrapper.AddParamWithValue(lCommand, CallflowSubroutineMember.Properties.CallflowRefId, this.ID);
							this.mDbWrapper.AddParamWithValue(lCommand, "@FKSubroutineList", lSubroutineID);
							lCommand.ExecuteNonQuery();
						}
					}
				}
			}
			catch (Exception error)
			{
				Framework.Common.Logging.Logger.Log(error);
				throw;
			}
		}


		#endregion
		
		#region Events
		
		/// <summary>
		/// Maps the helper's Assigned and Unassigned change names onto this entity's property
		/// names; any other name leaves the string empty and that empty name is what gets passed
		/// on.
		/// </summary>
		protected virtual void mQueueAssignmentHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var lPropertyName = string.Empty;

			if (e.PropertyName == "Assigned")
				lPropertyName = "AssignedQueues";
			else if (e.PropertyName == "Unassigned")
				lPropertyName = "UnassignedQueues";

			PropertyHasChanged(lPropertyName);
		}
		
		/// <summary>
		/// Same mapping for ports; it is attached and detached through PortAssignmentHelper and
		/// unHookPropertyEvents.
		/// </summary>
		protected virtual void m_portAssignmentHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var lPropertyName = string.Empty;

			if (e.PropertyName == "Assigned")
				lPropertyName = "AssignedPorts";
			else if (e.PropertyName == "Unassigned")
				lPropertyName = "UnassignedPorts";

			PropertyHasChanged(lPropertyName);
		}

		/// <summary>
		/// Same mapping for hunt groups, using AssignedHuntGroups and UnassignedHuntGroups.
		/// </summary>
		protected virtual void m_huntGroupAssignmentHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var lPropertyName = string.Empty;

			if (e.PropertyName == "Assigned")
				lPropertyName = "AssignedHuntGroups";
			else if (e.PropertyName == "Unassigned")
				lPropertyName = "UnassignedHuntGroups";

			this.PropertyHasChanged(lPropertyName);
		}

		/// <summary>
		/// Same mapping for media servers; this handler is attached once, when the helper is
		/// created.
		/// </summary>
		protected virtual void m_mediaServerAssignmentHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var lPropertyName = string.Empty;

			if (e.PropertyName == "Assigned")
				lPropertyName = "AssignedMediaServers";
			else if (e.PropertyName == "Unassigned")
				lPropertyName = "UnassignedMediaServers";

			PropertyHasChanged(lPropertyName);
		}
		
		#region validation rule
		
		protected override void AddBusinessRules()
        {
            // Base rules are added first; the rules below add to them.
            base.AddBusinessRules();

            // Error rule on AssignedHuntGroups with priority 2, using the
            // ErrorCallFlowHuntGroupSelection resource text.
            ValidationRules.AddRule<Callflow, RuleArgs>(IsHuntGroupAssignmentValid, 
				new RuleArgs("AssignedHuntGroups", RuleSeverity.Error)
				{
						Description = Resources.ErrorCallFlowHuntGroupSelection
				}, 2);

            // Changing EnableValidationRule re-runs the rules on AssignedHuntGroups, since
            // IsHuntGroupAssignmentValid reads that flag.
            ValidationRules.AddDependentProperty("AssignedHuntGroups", "EnableValidationRule", true);
            
            // Error rule on AssignedPorts with priority 2; the dependency below re-runs it when
            // EnableValidationRule changes.
            ValidationRules.AddRule<Callflow, RuleArgs>(IsPortAssignmentValid,
                new RuleArgs("AssignedPorts", RuleSeverity.Error)
				{
						Description = Resources.ErrorCallFlowPortSelection
				}, 2);
            
            ValidationRules.AddDependentProperty("AssignedPorts", "EnableValidationRule", true);
            
            // A warning rather than an error, on WorkflowSetToRun with priority 3;
            // ContinuouslyExecute is registered as its dependency below.
            ValidationRules.AddRule<Callflow, RuleArgs>(IsWorkflowNotSetToRun,
                new RuleArgs("WorkflowSetToRun", RuleSeverity.Warning)
		{
				Description = Resources.WorkflowIsNotSetToRun
		}, 3);
            
            ValidationRules.AddDependentProperty("WorkflowSetToRun", "ContinuouslyExecute", true);
			
			// AssignedQueues is re-checked when EnableValidationRule changes, although no queue
			// rule is added in this method.
			ValidationRules.AddDependentProperty("AssignedQueues", "EnableValidationRule", true);
        }

        /// <summary>
        /// Runs one text command on the given connection, binding each key and value pair as a
        /// parameter through the database wrapper, and disposes the command afterwards.
        /// </summary>
        private void ExecuteNonQuery(IDbConnection aConnection, string aCommandText, params KeyValuePair<string, object>[] aParams)
        {
            using (var lCommand = aConnection.CreateCommand())
            {
                lCommand.CommandText = aCommandText;
                foreach (var lPair in aParams)
                {
                    mDbWrapper.AddParamWithValue(lCommand, lPair.Key, lPair.Value);
                }
                lCommand.ExecuteNonQuery();
            }
        }

        private static bool IsHuntGroupAssignmentValid(Callflow aEntity, RuleArgs aArgs)
        {
            // Passes when EnableValidationRule is true or no hunt groups are assigned; for
            // example, with EnableValidationRule false and 2 assigned hunt groups it returns false
            // and the error is raised.
            return aEntity.EnableValidationRule || aEntity.AssignedHuntGroups.Count <= 0;
        }
        
        private static bool IsPortAssignmentValid(Callflow aEntity, RuleArgs aArgs)
        {
			// Same test for ports: with EnableValidationRule false, one assigned port is enough to
			// fail.
			return aEntity.EnableValidationRule || aEntity.AssignedPorts.Count <= 0;
        }
        
        private static bool IsWorkflowNotSetToRun(Callflow aEntity, RuleArgs aArgs)
        {
        	// Passes for any Type other than OutboundCallRouting, or when ContinuouslyExecute is
        	// set; for example, an OutboundCallRouting callflow that is not continuously executing
        	// and has one assigned media server returns false and triggers the warning.
        	return aEntity.ContinuouslyExecute || aEntity.Type != WorkflowType.OutboundCallRouting || (aEntity.AssignedHuntGroups.Count <= 0 && aEntity.AssignedMediaServers.Count <= 0 && aEntity.AssignedPorts.Count <= 0 && aEntity.AssignedQueues.Count <= 0);
        }
		#endregion

		/// <summary>
		/// Adds node type criteria for retrieving MediaServers that are not assigned to this instance of Workflow
		/// </summary>
		private void AddWhereMediaServersNotAssignedNodeType()
		{
			// Reads the node family on every call, so a change to Type changes the media server
			// filter on the next load.
			switch (GetNodeFamily())
			{
				// For voice, the server filter depends on the license. If neither the Elderix nor
				// the SIP license is present, no node-type condition is added at all.
				case jaltaRen.Lookup.NodeFamilies.Voice:
					// The license is read on each unassigned load; Elderix is checked before SIP,
					// so with both licenses only the Elderix filter applies.
					var lic = LicenseTracker.Get().GetLicenseInformation();
					if (lic.IsLicensedForElderixCC)
					{
						MediaServerAssignmentHelper.Unassigned.WhereIsElderix();
					}
					else if (lic.IsLicensedForSIPCC)
					{
						MediaServerAssignmentHelper.Unassigned.WhereIsSIPOnly();
					}
					break;

				// Each non-voice family restricts unassigned servers to its own media kind, and
				// any other family gets the multimedia filter.
				case jaltaRen.Lookup.NodeFamilies.Email:
					MediaServerAssignmentHelper.Unassigned.WhereIsEmailOnly();
					break;

				case jaltaRen.Lookup.NodeFamilies.RealTimeCommunication:
					MediaServerAssignmentHelper.Unassigned.WhereIsChatOnly();
					break;

				case jaltaRen.Lookup.NodeFamilies.OpenMedia:
					MediaServerAssignmentHelper.Unassigned.WhereIsOpenMediaOnly();
					break;

				case jaltaRen.Lookup.NodeFamilies.Messaging:
					MediaServerAssignmentHelper.Unassigned.WhereIsSmsOnly();
					break;

				default:
					MediaServerAssignmentHelper.Unassigned.WhereIsMultiMediaOnly();
					break;
			}
		}

		 /// <summary>
		 /// Builds the complete criteria list for unassigned queues: a media-server-type filter for
		 /// the node family, an optional link condition that depends on the license, and always the
		 /// exclusion of voice queue types.
		 /// </summary>
		 private IEnumerable<WhereInfo> GetWhereQueueNotAssignedToCallflow()
         {
         	var lWhereInfos = new List<WhereInfo>();
            // For example an email callflow filters on MediaServerType In EmailNodeTypes; a Voice
            // family uses VoiceNodeTypes and any other family uses MCCNodeTypes.
            switch (this.GetNodeFamily())
            {
            	case jaltaRen.Lookup.NodeFamilies.RealTimeCommunication:
            		lWhereInfos.Add(new WhereInfo(QueueBase.Properties.MediaServerType, MediaServerCollection.ChatNodeTypes.Cast<object>().ToList(), CriteriaOperator.In));
            		break;
            		
            	case jaltaRen.Lookup.NodeFamilies.Email:
            		lWhereInfos.Add(new WhereInfo(QueueBase.Properties.MediaServerType, MediaServerCollection.EmailNodeTypes.Cast<object>().ToList(), CriteriaOperator.In));
            		break;
            		
            	case jaltaRen.Lookup.NodeFamilies.OpenMedia:
            		lWhereInfos.Add(new WhereInfo(QueueBase.Properties.MediaServerType, MediaServerCollection.OpenMediaNodeTypes.Cast<object>().ToList(), CriteriaOperator.In));
            		break;
            		
            	case jaltaRen.Lookup.NodeFamilies.Messaging:
            		lWhereInfos.Add(new WhereInfo(QueueBase.Properties.MediaServerType, MediaServerCollection.SMSNodeTypes.Cast<object>().ToList(), CriteriaOperator.In));
            		break;
            		
            	case jaltaRen.Lookup.NodeFamilies.Voice:
            		lWhereInfos.Add(new WhereInfo(QueueBase.Properties.MediaServerType, MediaServerCollection.VoiceNodeTypes.Cast<object>().ToList(), CriteriaOperator.In));
            		break;
            		
            	default:
            		lWhereInfos.Add(new WhereInfo(QueueBase.Properties.MediaServerType, MediaServerCollection.MCCNodeTypes.Cast<object>().ToList(), CriteriaOperator.In));
            		break;
            }
			
            // With an Elderix license the link column of the type is required to be null; with a
            // SIP license it must differ from this ID, so queues linked to other callflows are
            // also listed.
            var lLicenseInformation = LicenseTracker.Get().GetLicenseInformation();
			// Under the Elderix license, unassigned means the type's link column is null. Under
			// the SIP license, it means the column does not equal this ID, so queues linked to
			// other callflows are also offered. With neither license, no link condition is added.
			if (lLicenseInformation.IsLicensedForElderixCC)
			{
				// The link column chosen here follows Type the same way as in
				// AddWhereQueueAssignedToCallflow, with one grouped condition for each type.
				switch (Type)
				{
					case WorkflowType.QueueWithAgentsMediaServer:
						lWhereInfos.Add(WhereInfo.BeginGroup());
						lWhereInfos.Add(new WhereInfo(QueueBase.Properties.FKAgentWorkflow, new List<object>{Guid.Empty}, CriteriaOperator.IsNull, CombinationOperator.Or));
						lWhereInfos.Add(WhereInfo.EndGroup());
						break;
					case WorkflowType.CallbackQueue:
						lWhereInfos.Add(WhereInfo.BeginGroup());
						lWhereInfos.Add(new WhereInfo(QueueBase.Properties.FKMediaWorkflow, new List<object>{Guid.Empty}, CriteriaOperator.IsNull, CombinationOperator.Or));
						lWhereInfos.Add(WhereInfo.EndGroup());
						break;
                    case WorkflowType.UpiqQueueWithAgentsMediaServer:
                        lWhereInfos.Add(WhereInfo.BeginGroup());
                        lWhereInfos.Add(new WhereInfo(QueueBase.Properties.FKHPiQWorkflow, new List<object> { Guid.Empty }, CriteriaOperator.IsNull, CombinationOperator.Or));
                        lWhereInfos.Add(WhereInfo.EndGroup());
                        break;
					default:
						lWhereInfos.Add(WhereInfo.BeginGroup());
                        lWhereInfos.Add(new WhereInfo(QueueBase.Properties.FKInQueueRoutingWorkflow,new List<object>{Guid.Empty}, CriteriaOperator.IsNull, CombinationOperator.Or));
						lWhereInfos.Add(WhereInfo.EndGroup());
						break;
				}
			}
			else if(lLicenseInformation.IsLicensedForSIPCC)
			{
				// Under SIP, UpiqQueueWithAgentsMediaServer has no case of its own and falls to
				// the in-queue routing column in the default branch.
				switch (Type)
				{
                    case WorkflowType.QueueWithAgentsMediaServer:
				        lWhereInfos.Add(WhereInfo.BeginGroup());
				        lWhereInfos.Add(new WhereInfo(QueueBase.Properties.FKAgentWorkflow, new List<object>{this.ID}, CriteriaOperator.NotEquals));
				        lWhereInfos.Add(WhereInfo.EndGroup());
				        break;

					case WorkflowType.CallbackQueue:
						lWhereInfos.Add(WhereInfo.BeginGroup());
						lWhereInfos.Add(new WhereInfo(QueueBase.Properties.FKMediaWorkflow, new List<object>{this.ID}, CriteriaOperator.NotEquals));
						lWhereInfos.Add(WhereInfo.EndGroup());
						break;

					default:
						lWhereInfos.Add(WhereInfo.BeginGroup());
						lWhereInfos.Add(new WhereInfo(QueueBase.Properties.FKInQueueRoutingWorkflow, new List<object>{this.ID}, CriteriaOperator.NotEquals));
						lWhereInfos.Add(WhereInfo.EndGroup());
						break;
				}
			}
            // Always appended last: queues whose QueueType is Voice are excluded whatever the
            // family and license; for example, a SIP CallbackQueue callflow ends with this after
            // FKMediaWorkflow NotEquals ID.
            lWhereInfos.Add(new WhereInfo(QueueBase.Properties.QueueType, new List<object>{jaltaRen.Framework.ContactCenterManagement.Interfaces.QueueType.Voice}, CriteriaOperator.NotIn));
            return lWhereInfos;
        }
		
		/// <summary>
		/// Adds a where clause to our current select query to only pull Queues assigned to this callflow
		/// </summary>
		/// <param name="id">The callflow identifier</param>
		private void AddWhereQueueAssignedToCallflow(Guid id)
		{
			// Picks the queue column that points at this workflow: agent workflow, media workflow,
			// HPiQ workflow, or in-queue routing for every other Type.
			switch (this.Type)
			{
				case WorkflowType.QueueWithAgentsMediaServer:
					this.QueueAssignmentHelper.Assigned.Where(QueueBase.Properties.FKAgentWorkflow, id);
					break;
				case WorkflowType.CallbackQueue:
					this.QueueAssignmentHelper.Assigned.Where(QueueBase.Properties.FKMediaWorkflow, id);
					break;
                case WorkflowType.UpiqQueueWithAgentsMediaServer:
                    this.QueueAssignmentHelper.Assigned.Where(QueueBase.Properties.FKHPiQWorkflow, id);
                    break;
				default:
					this.QueueAssignmentHelper.Assigned.Where(QueueBase.Properties.FKInQueueRoutingWorkflow, id);
					break;
			}
		}

		/// <summary>
		/// Adds a where clause to our current select query to only pull Ports assigned to this callflow
		/// </summary>
		private void AddWherePortsAssignedToCallflow()
		{
			// Also called from OnAfterSave, so the port criterion is in place again after the save
			// restores the collection.
			PortAssignmentHelper.Assigned.Where(Extension.Properties.CallflowRefId, ID);
		}

		/// <summary>
		/// Adds a where clause to our current select query to only pull Hunt Groups assigned to this callflow
		/// </summary>
		private void AddWhereHuntGroupsAssignedToCallflow()
		{
			// Only OnAfterSave calls this; LoadAssignedHuntGroups adds the same criterion inline.
			HuntGroupAssignmentHelper.Assigned.Where(HuntGroup.Properties.CallflowRefId, ID);
		}

		/// <summary>
		/// Adds a where clause to our current select query to only pull assigned MediaServers
		/// of the node type matching this callflow
		/// </summary>
		private void AddWhereMediaServersAssignedNodeType()
		{
			// Mirrors the unassigned node-type filter but applies to Assigned; for voice with
			// neither license, no node-type criterion is added.
			switch (GetNodeFamily())
			{
				case jaltaRen.Lookup.NodeFamilies.Voice:
					var lic = LicenseTracker.Get().GetLicenseInformation();
					if (lic.IsLicensedForElderixCC)
					{
						MediaServerAssignmentHelper.Assigned.WhereIsElderix();
					}
					else if (lic.IsLicensedForSIPCC)
					{
						MediaServerAssignmentHelper.Assigned.WhereIsSIPOnly();
					}
					break;
					
				case jaltaRen.Lookup.NodeFamilies.Email:
					MediaServerAssignmentHelper.Assigned.WhereIsEmailOnly();
					break;

				case jaltaRen.Lookup.NodeFamilies.RealTimeCommunication:
					MediaServerAssignmentHelper.Assigned.WhereIsChatOnly();
					break;

				case jaltaRen.Lookup.NodeFamilies.OpenMedia:
    					MediaServerAssignmentHelper.Assigned.WhereIsOpenMediaOnly();
					break;

				case jaltaRen.Lookup.NodeFamilies.Messaging:
					MediaServerAssignmentHelper.Assigned.WhereIsSmsOnly();
					break;

				default:
					MediaServerAssignmentHelper.Assigned.WhereIsMultiMediaOnly();
					break;
			}
		}
		
		/// <summary>
		/// Only CallRouting and OutboundCallRouting add a routing criterion here; other types rely
		/// on FilterAssignedMediaServers or on no link criterion at all.
		/// </summary>
		private void AddWhereMediaServersAssignedWorkflow()
		{
			// CallRouting matches on the inbound routing reference and OutboundCallRouting on the
			// outbound one.
			switch (Type)
			{
				case WorkflowType.CallRouting:
					MediaServerAssignmentHelper.Assigned.Where(MediaServerBase.Properties.InboundRoutingWorkflowRefID, ID);
					break;

				case WorkflowType.OutboundCallRouting:
					MediaServerAssignmentHelper.Assigned.Where(MediaServerBase.Properties.OutboundRoutingWorkflowRefID, ID);
					break;

			}
		}
		
		/// <summary>
		/// For the two routing types, groups an equals-Guid.Empty test and an is-null test with Or,
		/// and joins the group to earlier criteria with And.
		/// </summary>
		private void AddWhereMediaServersNotAssignedWorkflow()
		{
			switch (Type)
			{
				case WorkflowType.CallRouting:
					MediaServerAssignmentHelper.Unassigned.BeginWhereGroup(CombinationOperator.And);
					MediaServerAssignmentHelper.Unassigned.Where(MediaServerBase.Properties.InboundRoutingWorkflowRefID, Guid.Empty, CombinationOperator.Or);
					MediaServerAssignmentHelper.Unassigned.WhereIsNull(MediaServerBase.Properties.InboundRoutingWorkflowRefID, CombinationOperator.Or);
					MediaServerAssignmentHelper.Unassigned.EndWhereGroup();
					break;

				case WorkflowType.OutboundCallRouting:
					MediaServerAssignmentHelper.Unassigned.BeginWhereGroup(CombinationOperator.And);
					MediaServerAssignmentHelper.Unassigned.Where(MediaServerBase.Properties.OutboundRoutingWorkflowRefID, Guid.Empty, CombinationOperator.Or);
					MediaServerAssignmentHelper.Unassigned.WhereIsNull(MediaServerBase.Properties.OutboundRoutingWorkflowRefID, CombinationOperator.Or);
					MediaServerAssignmentHelper.Unassigned.EndWhereGroup();
					break;
			}
		}

		/// <summary>
		/// Runs on the collection already loaded by LoadAssignedMediaServers, then narrows it by ID
		/// and reloads with the same page index and size.
		/// </summary>
		private void FilterAssignedMediaServers(MediaServerCollection msc, int pageIndex, int pageSize)
		{
			// Switches off change notifications while the collection is refiltered and reloaded,
			// and turns them back on at the end.
			MediaServerAssignmentHelper.Assigned.RaiseListChangedEvents = false;

			// Only email, open media, chat and messaging families refilter; voice and any other
			// family leave the first load as it is.
			switch (GetNodeFamily())
			{
				case jaltaRen.Lookup.NodeFamilies.Email:
				case jaltaRen.Lookup.NodeFamilies.OpenMedia:
				case jaltaRen.Lookup.NodeFamilies.RealTimeCommunication:
				case jaltaRen.Lookup.NodeFamilies.Messaging:
					// Keeps servers that implement IWorkFlowMediaServer and name this ID in any of
					// their inbound, response or outbound references; for example, a chat server
					// whose response reference equals this ID is kept.
					List<Guid> lFilteredMediaServer = msc.OfType<IWorkFlowMediaServer>().Where(mediaServer => mediaServer.InboundRoutingWorkflowRefID == ID || mediaServer.ResponseRoutingWorkflowRefID == ID || mediaServer.OutboundRoutingWorkflowRefID == ID).OfType<MediaServerBase>().Select(ms => ms.ID).ToList();


					// Guid.Empty is added when nothing matched so that WhereByIDs never receives
					// an empty list.
					if (!lFilteredMediaServer.Any())
						lFilteredMediaServer.Add(Guid.Empty);

					MediaServerAssignmentHelper.Assigned.WhereByIDs(lFilteredMediaServer);
					// Reloads with the ID criterion added, so the collection returned holds only
					// the matched servers.
					MediaServerAssignmentHelper.LoadAssigned(pageIndex, pageSize);
					break;

				default:
					break;
			}

			// Notifications come back on whether or not the filter branch ran.
			MediaServerAssignmentHelper.Assigned.RaiseListChangedEvents = true;
		}

		/// <summary>
		/// Counterpart of FilterAssignedMediaServers for the unassigned side, with the same node
		/// families and page arguments.
		/// </summary>
		private void FilterUnassignedMediaServers(MediaServerCollection msc, int pageIndex, int pageSize)
		{
			MediaServerAssignmentHelper.Unassigned.RaiseListChangedEvents = false;

			switch (GetNodeFamily())
			{
				case jaltaRen.Lookup.NodeFamilies.Email:
				case jaltaRen.Lookup.NodeFamilies.OpenMedia:
				case jaltaRen.Lookup.NodeFamilies.RealTimeCommunication:
				case jaltaRen.Lookup.NodeFamilies.Messaging:
					// Keeps servers whose inbound, response and outbound references all differ
					// from this ID; a server linked by any one of the three is left out.
					List<Guid> lFilteredMediaServer = msc.OfType<IWorkFlowMediaServer>().Where(mediaServer => mediaServer.InboundRoutingWorkflowRefID != ID && mediaServer.ResponseRoutingWorkflowRefID != ID && mediaServer.OutboundRoutingWorkflowRefID != ID).
						OfType<MediaServerBase>().Select(ms => ms.ID).ToList();


					// As on the assigned side, Guid.Empty is added to keep the ID list from being
					// empty before the reload.
					if (!lFilteredMediaServer.Any())
						lFilteredMediaServer.Add(Guid.Empty);

					MediaServerAssignmentHelper.Unassigned.WhereByIDs(lFilteredMediaServer);
					MediaServerAssignmentHelper.LoadUnassigned(pageIndex, pageSize);

					break;

				default:
					break;
			}

			MediaServerAssignmentHelper.Unassigned.RaiseListChangedEvents = true;
		}

		/// <summary>
		/// Picks the media server column that InsertUpdateQueryPostOp writes this ID into, based on
		/// Type.
		/// </summary>
		private string GetMediaServerDBColumn()
		{
			string colName;
			switch (Type)
			{
				case WorkflowType.PayloadInspection4ChatInbound:
				case WorkflowType.PayloadInspection4EmailInbound:
				case WorkflowType.PayloadInspection4SmsInbound:
				case WorkflowType.PayloadInspection4MediaServerInbound:
					// Inbound inspection types for every media kind use the MCC inbound routing
					// column.
					colName = MCCMediaServer.Properties.InboundRoutingWorkflowRefID.FieldName;
					break;

				case WorkflowType.PayloadInspection4ChatResponse:
				case WorkflowType.PayloadInspection4EmailResponse:
				case WorkflowType.PayloadInspection4SmsResponse:
				case WorkflowType.PayloadInspection4MediaServerResponse:
					// Response inspection types use the response routing column, which also makes
					// InsertUpdateQueryPostOp switch to the exchange node attributes table.
					colName = MCCMediaServer.Properties.ResponseRoutingWorkflowRefID.FieldName;
					break;

				case WorkflowType.PayloadInspection4ChatOutbound:
				case WorkflowType.PayloadInspection4EmailOutbound:
				case WorkflowType.PayloadInspection4SmsOutbound:
				case WorkflowType.PayloadInspection4MediaServerOutbound:
					colName = MCCMediaServer.Properties.OutboundRoutingWorkflowRefID.FieldName;
					break;

				// The voice routing types use the MediaServerBase column names instead of the MCC
				// ones.
				case WorkflowType.CallRouting:
					colName = MediaServerBase.Properties.InboundRoutingWorkflowRefID.FieldName;
					break;

				case WorkflowType.OutboundCallRouting:
					colName = MediaServerBase.Properties.OutboundRoutingWorkflowRefID.FieldName;
					break;

				// Any other Type, including the filter inspection types, gets the MCC outbound
				// routing column.
				default:
					colName = MCCMediaServer.Properties.OutboundRoutingWorkflowRefID.FieldName;
					break;

            }

			return colName;
		}		
		#endregion
		#endregion
		#endregion

		/// <summary>
		/// Registers every Callflow property with CSLA and maps each to its column through
		/// FieldName, for example ID to Pkey and SiteRefId to FKSite.
		/// </summary>
		public static class Properties
		{
			/// <summary>
			/// A single Callflow created on demand and used only to read the registered properties
			/// through its FieldManager.
			/// </summary>
			private static Callflow local;
			/// <summary>
			/// Built once by GetAll and returned on every later call; lLookupSync guards its
			/// creation.
			/// </summary>
			private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
			private static object sync = new object();
			private static object lLookupSync = new object();

			/// <summary>
			/// Each field registers a PropertyInfo with its display name, default value and column
			/// name; these are static and initialize with the class.
			/// </summary>
			public static PropertyInfo<bool> Publish = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(Callflow), new PropertyInfo<bool>("Publish", "Publish", false, RelationshipTypes.Child) { FieldName = "Publish", FieldType = typeof(bool) });
			/// <summary>
			/// The registered default is 0, while the instance field in Callflow starts at 3 before
			/// loading.
			/// </summary>
			public static PropertyInfo<int> ThrottleOutBoundPortDelay = Csla.Core.BusinessBase.RegisterProperty<int>(typeof(Callflow), new PropertyInfo<int>("ThrottleOutBoundPortDelay", "ThrottleOutBoundPortDelay", 0, RelationshipTypes.Child) { FieldName = "ThrottleOutBoundPortDelay", FieldType = typeof(int) });
			public static PropertyInfo<bool> ExistsOnDisk = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(Callflow), new PropertyInfo<bool>("ExistsOnDisk", "ExistsOnDisk", false, RelationshipTypes.Child) { FieldName = "ExistsOnDisk", FieldType = typeof(bool) });
			public static PropertyInfo<bool> Visible = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(Callflow), new PropertyInfo<bool>("Visible", "Visible", false, RelationshipTypes.Child) { FieldName = "Visible", FieldType = typeof(bool) });
			public static PropertyInfo<bool> EnableValidationRule = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(Callflow), new PropertyInfo<bool>("EnableValidationRule", "EnableValidationRule", false, RelationshipTypes.Child) { FieldName = "EnableValidationRule", FieldType = typeof(bool) });
			/// <summary>
			/// Its display name comes from a resource string, and its FieldName is empty like
			/// WorkflowData.
			/// </summary>
			public static PropertyInfo<bool> InqueueWorkflowNoUpiqPortsWarning = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(Callflow), new PropertyInfo<bool>("InqueueWorkflowNoUpiqPortsWarning", Resources.InqueueWorkflowNoUpiqPortsWarning, false, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(bool) });
			/// <summary>
			/// Defaults to CallRouting and is stored as an int column, as FieldType typeof(int)
			/// declares.
			/// </summary>
			public static PropertyInfo<WorkflowType> Type = Csla.Core.BusinessBase.RegisterProperty<WorkflowType>(typeof(Callflow), new PropertyInfo<WorkflowType>("Type", "Type", WorkflowType.CallRouting, RelationshipTypes.Child) { FieldName = "Type", FieldType = typeof(int) });
			public static PropertyInfo<bool> ReadOnly = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(Callflow), new PropertyInfo<bool>("ReadOnly", "ReadOnly", false, RelationshipTypes.Child) { FieldName = "ReadOnly", FieldType = typeof(bool) });
			public static PropertyInfo<bool> ContinuouslyExecute = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(Callflow), new PropertyInfo<bool>("ContinuouslyExecute", "ContinuouslyExecute", false, RelationshipTypes.Child) { FieldName = "ContinuouslyExecute", FieldType = typeof(bool) });
			public static PropertyInfo<int> SimultaneousCalls = Csla.Core.BusinessBase.RegisterProperty<int>(typeof(Callflow), new PropertyInfo<int>("SimultaneousCalls", "SimultaneousCalls", 0, RelationshipTypes.Child) { FieldName = "SimultaneousCalls", FieldType = typeof(int) });
			public static PropertyInfo<string> LatestFilename = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(Callflow), new PropertyInfo<string>("LatestFilename", "LatestFilename", string.Empty, RelationshipTypes.Child) { FieldName = "LatestFilename", FieldType = typeof(string) });
			/// <summary>
			/// Its upper-cased name is what InsertUpdateQueryPostOp looks for in ChangedProperties
			/// to decide whether every assigned queue gets its members refreshed.
			/// </summary>
			public static PropertyInfo<string> WorkflowData = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(Callflow), new PropertyInfo<string>("WorkflowData", "", string.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });
			public static PropertyInfo<Guid> SiteRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(Callflow), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, RelationshipTypes.Child) { FieldName = "FKSite", FieldType = typeof(Guid) });
			/// <summary>
			/// The ID property is stored in the Pkey column; Initialize copies this column name to
			/// the base entity metadata.
			/// </summary>
			public static PropertyInfo<Guid> ID = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(Callflow), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
			public static PropertyInfo<string> Name = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(Callflow), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });
			public static PropertyInfo<DateTime> Created = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(Callflow), new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
			public static PropertyInfo<DateTime> LastModified = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(Callflow), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
			public static PropertyInfo<string> CreatedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(Callflow), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
			public static PropertyInfo<string> LastModifiedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(Callflow), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });

			/// <summary>
			/// Creates the helper instance on first use; the lock is taken only after the null
			/// check, and the instance is created inside it.
			/// </summary>
			private static Callflow Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
						{
							local = new Callflow();
						}
					}

					return local;
				}
			}

			/// <summary>
			/// Called from the Callflow static constructor so that Entity&lt;Callflow&gt; queries
			/// use the Name and Pkey columns defined here.
			/// </summary>
			internal static void Initialize()
			{
				Entity<Callflow>.Properties.Name.FieldName = Name.FieldName;
				Entity<Callflow>.Properties.ID.FieldName = ID.FieldName;
			}

			/// <summary>
			/// Looks the name up in the dictionary from GetAll; an unknown name throws
			/// KeyNotFoundException from the indexer.
			/// </summary>
			public static Csla.Core.IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}

			/// <summary>
			/// Builds the name-to-property lookup on the first call under lLookupSync and returns
			/// the same dictionary after that.
			/// </summary>
			public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
						// Keys each registered property by its Name, such as Publish or
						// ThrottleOutBoundPortDelay; if two share a name, the one read last is
						// kept.
						Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
					}
				}

				return mPropInfoLookup;
			}
		}
	}
}
