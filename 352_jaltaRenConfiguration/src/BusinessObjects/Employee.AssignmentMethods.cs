/*
 * Handles an employee's assignment of agents, extensions and account codes, plus lookups of the
 * supervisor, real-time site and security role it refers to. Each kind of assignment goes through
 * its own AssignmentHelper, created on first use, which holds an Assigned and an Unassigned
 * collection and shared paging state. Load methods first put filters on a helper collection and
 * then ask the helper to load a page. Assign and Unassign calls go to the helper and raise a
 * property change only when the helper reports one. Agent changes also recompute the license flags
 * from the assigned agents, and MarkOld passes down to every helper and child collection that was
 * created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Csla;
using Csla.Validation;

using jaltaRen.Framework.Common;
using jaltaRen.Lookup;

using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.MediaSync;

using AgentCollection = jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentCollection;
using jaltaRen.Framework.Common.Logging;

using EmployeeTimeOffCollection = jaltaRen.Configuration.BusinessObjects.CCS.EmployeeTimeOffCollection;
using EmployeeTimeOffAmountOverrideCollection = jaltaRen.Configuration.BusinessObjects.CCS.EmployeeTimeOffAmountOverrideCollection;

namespace jaltaRen.Configuration.BusinessObjects
{
	public partial class Employee : Entity<Employee>
	{
		#region Business Methods

		/// <summary>
		/// Builds filters on the helper's Unassigned collection before loading: agents already
		/// assigned to an employee are excluded, real-time agents are excluded for a Reporting
		/// association, and multimedia or voice media types are excluded when the employee may not
		/// have them. The page index and size go to the helper's LoadUnassigned unchanged.
		/// </summary>
		public AgentCollection LoadUnassignedAgents( int aPageIndex, int aPageSize )
		{
			AgentCollection unassignedAgents = AgentAssignmentHelper.Unassigned;
			unassignedAgents.WhereIsNotAssignedToEmployee();

			if( AssociationStatus == AssociationStatus.Reporting )
			{
				unassignedAgents.WhereIsNotRealTime();
			}

			if( !IsAllowedToHaveMccAgents() )
			{
				unassignedAgents.WhereNotIn<NodeTypes>( Agent.Properties.MediaServerType, MediaSyncUtil.MultiMediaTypes );
			}

			if( !IsAllowedToHaveVoiceAgents() )
			{
				unassignedAgents.WhereNotIn<NodeTypes>( Agent.Properties.MediaServerType, MediaSyncUtil.VoiceMediaTypes );
			}

			return AgentAssignmentHelper.LoadUnassigned( aPageIndex, aPageSize );
		}

		public bool IsRealTime()
		{
			// Both flags are recomputed by UpdateLicenses from the assigned agents, so this tracks
			// the current assignment only after that has run.
			return HasLicenseForVoice || HasLicenseForMCC;
		}

		public AccountCodeCollection LoadAssignedAccountCodes()
		{
			// The -1 page values are passed straight through to the helper's LoadAssigned.
			return LoadAssignedAccountCodes( -1, -1 );
		}

		public AccountCodeCollection LoadAssignedAccountCodes( int aPageIndex, int aPageSize )
		{
			// The filter uses this employee's ID, so it must be set before loading.
			AccountCodeAssignmentHelper.Assigned.WhereIsAssignedToEmployee( this.ID );
			return AccountCodeAssignmentHelper.LoadAssigned( aPageIndex, aPageSize );
		}

		public AccountCodeCollection LoadUnassignedAccountCodes()
		{
			return LoadUnassignedAccountCodes( -1, -1 );
		}

		public AccountCodeCollection LoadUnassignedAccountCodes( int aPageIndex, int aPageSize )
		{
			AccountCodeAssignmentHelper.Unassigned.WhereIsNotAssignedToEmployee( this.ID );
			return AccountCodeAssignmentHelper.LoadUnassigned( aPageIndex, aPageSize );
		}

		public void AssignAccountCodes( AccountCode[] accountCodes )
		{
			// The helper's bool result decides whether the CSLA property change is raised, so
			// assigning codes the helper reports as unchanged leaves the object untouched.
			if( AccountCodeAssignmentHelper.Assign( accountCodes ) )
			{
				PropertyHasChanged( "AssignedAccountCodes" );
			}
		}

		public void AssignAccountCodes( AccountCode accountCode )
		{
			AssignAccountCodes( new AccountCode[1] { accountCode } );
		}

		public void UnassignAccountCodes( AccountCode[] accountCodes )
		{
			if( AccountCodeAssignmentHelper.Unassign( accountCodes ) )
			{
				PropertyHasChanged( "AssignedAccountCodes" );
			}
		}

		public void UnassignAccountCodes( AccountCode accountCode )
		{
			UnassignAccountCodes( new AccountCode[1] { accountCode } );
		}

		public void AssignAgents( Agent[] agents )
		{
			if( AgentAssignmentHelper.Assign( agents ) )
			{
				PropertyHasChanged( mAssignedAgentsProperty );
			}

			// Runs whether or not the helper reported a change, so every passed agent is recorded
			// as newly added.
			mNewlyAddedAgentCollection.AddAll( agents );

			// Must follow the helper call so the license flags see the updated AssignedAgents.
			UpdateLicenses();
		}

		public void AssignAgents( Agent agents )
		{
			AssignAgents( new Agent[1] { agents } );
		}

		public void UnassignAgents( Agent[] agents )
		{
			if( AgentAssignmentHelper.Unassign( agents ) )
			{
				PropertyHasChanged( mAssignedAgentsProperty );
			}

			// Mirrors AssignAgents: the tracking list drops the agents even if the helper reported
			// no change.
			mNewlyAddedAgentCollection.Remove( agents );

			UpdateLicenses();
		}

		public void UnassignAgents( Agent agents )
		{
			UnassignAgents( new Agent[1] { agents } );
		}

		public void RemoveFromNewlyAddedAgentCollection( Agent agent )
		{
			// Only removes the agent from the newly added tracking; it stays assigned and the
			// license flags are not recomputed.
			mNewlyAddedAgentCollection.Remove( agent );
		}

		public void AssignExtensions( Extension[] extensions )
		{
			if( ExtensionAssignmentHelper.Assign( extensions ) )
			{
				PropertyHasChanged( "AssignedExtensions" );
			}
		}

		public void AssignExtensions( Extension extension )
		{
			AssignExtensions( new Extension[1] { extension } );
		}

		public void UnassignExtensions( Extension[] extensions )
		{
			if( ExtensionAssignmentHelper.Unassign( extensions ) )
			{
				PropertyHasChanged( "AssignedExtensions" );
			}
		}

		public void UnassignExtensions( Extension extension )
		{
			UnassignExtensions( new Extension[1] { extension } );
		}

		public void AssignDefaultWorkload()
		{
			try
			{
				WorkLoad defaultWorkload;
				// The first workload flagged IsDefault wins if several are flagged.
				defaultWorkload = WorkLoadCollection.GetAll().FirstOrDefault( workLoad => workLoad.IsDefault );

				if( defaultWorkload != null )
				{
					WorkLoadID = defaultWorkload.ID;
				}
				else
				{
					// WorkLoadID keeps its previous value when no default exists.
					Logger.Log( Level.WARN, "Unable to assign a default workload. There were no default workloads found." );
				}
			}
			catch( Exception e )
			{
				// Errors are logged and swallowed, so callers cannot tell from the result whether
				// a workload was set.
				Logger.Log( Level.ERROR, "Unable to acquire a default workload. Exception caught: {0}", e );
			}
		}

		public int TotalNumberOfAssignedAccountCodes()
		{
			// All six counts come from the helper's paging state: member totals are measured
			// against Assigned, non-member totals against Unassigned.
			return AccountCodeAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords( AccountCodeAssignmentHelper.Assigned );
		}

		public int TotalNumberOfUnassignedAccountCodes()
		{
			return AccountCodeAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords( AccountCodeAssignmentHelper.Unassigned );
		}

		public int TotalNumberOfAssignedAgents()
		{
			return AgentAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords( AgentAssignmentHelper.Assigned );
		}

		public int TotalNumberOfUnassignedAgents()
		{
			return AgentAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords( AgentAssignmentHelper.Unassigned );
		}

		public int TotalNumberOfAssignedExtensions()
		{
			return ExtensionAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords( ExtensionAssignmentHelper.Assigned );
		}

		public int TotalNumberOfUnassignedExtensions()
		{
			return ExtensionAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords( ExtensionAssignmentHelper.Unassigned );
		}

		public int SynchronizeAssignedAccountCode( AccountCodeCollection target, bool insertNewAssignments )
		{
			// All six Synchronize methods pass the target collection and flag to the matching
			// helper's paging state and return its count.
			return AccountCodeAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection( target, insertNewAssignments );
		}

		public int SynchronizeUnassignedAccountCode( AccountCodeCollection target, bool insertNewAssignments )
		{
			return AccountCodeAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection( target, insertNewAssignments );
		}

		public int SynchronizeAssignedAgent( AgentCollection target, bool insertNewAssignments )
		{
			return AgentAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection( target, insertNewAssignments );
		}

		public int SynchronizeUnassignedAgent( AgentCollection target, bool insertNewAssignments )
		{
			return AgentAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection( target, insertNewAssignments );
		}

		public int SynchronizeAssignedExtension( ExtensionCollection target, bool insertNewAssignments )
		{
			return ExtensionAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection( target, insertNewAssignments );
		}

		public int SynchronizeUnassignedExtension( ExtensionCollection target, bool insertNewAssignments )
		{
			return ExtensionAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection( target, insertNewAssignments );
		}

		public bool IsResilient()
		{
			// Resilience is defined as being real-time, that is, holding a voice or MCC license.
			return IsRealTime();
		}

		public bool IsMccUser()
		{
			return HasLicenseForMCC;
		}

		public bool IsUnassigned( Agent agent )
		{
			// Matches by ID rather than by reference against agents removed in the paging state; a
			// null agent only throws when that list is not empty, since the lambda never runs
			// otherwise.
			return AgentAssignmentHelper.PagingStateHelper.MembersRemoved.Any( aAgent => ( aAgent.ID == agent.ID ) );
		}

		public Employee GetSupervisor()
		{
			// An empty supervisor ID clears the cache, so a stale object is never returned.
			if( mSupervisorID == Guid.Empty )
			{
				mSupervisor = null;
			}
			else if( mSupervisor == null || mSupervisor.ID != mSupervisorID )
			{
				// Refetches when nothing is cached or the cached object's ID differs; for example,
				// after mSupervisorID changes from A to B a cached A causes GetByID(B).
				mSupervisor = GetByID( mSupervisorID );
			}

			return mSupervisor;
		}

		public Sites GetRealtimeSite()
		{
			// Same caching rule as GetSupervisor, keyed on mRealTimeSiteRefId.
			if( mRealTimeSiteRefId == Guid.Empty )
			{
				mRealtimeSite = null;
			}
			else if( mRealtimeSite == null || mRealtimeSite.ID != mRealTimeSiteRefId )
			{
				mRealtimeSite = Sites.GetByID( mRealTimeSiteRefId );
			}

			return mRealtimeSite;
		}

		public void SetRealtimeSite( Sites value )
		{
			// The static Equals handles null on either side; setting the same site again does
			// nothing.
			if( !Equals( mRealtimeSite, value ) )
			{
				mRealtimeSite = value;
				// A null site is stored as Guid.Empty.
				SiteRefId = mRealtimeSite == null ? Guid.Empty : mRealtimeSite.ID;
			}
		}

		public SecurityRole GetSecurityRole()
		{
			// Same caching rule as GetSupervisor, keyed on mSecurityroleRefId.
			if( mSecurityroleRefId == Guid.Empty )
			{
				mSecurityRole = null;
			}
			else if( mSecurityRole == null || mSecurityRole.ID != mSecurityroleRefId )
			{
				mSecurityRole = SecurityRole.GetByID( mSecurityroleRefId );
			}

			return mSecurityRole;
		}

		public void RaiseAssignedAgentPropertyHasChanged()
		{
			// These three let callers raise the same change notices that the Assign and Unassign
			// methods raise.
			PropertyHasChanged( mAssignedAgentsProperty );
		}

		public void RaiseAssignedExtensionPropertyHasChanged()
		{
			PropertyHasChanged( "AssignedExtensions" );
		}

		public void RaiseAssignedAccountCodesPropertyHasChanged()
		{
			PropertyHasChanged( "AssignedAccountCodes" );
		}

		public void SetSecurityRole( SecurityRole value )
		{
			if( !Equals( mSecurityRole, value ) )
			{
				mSecurityRole = value;
				// A null role is stored as Guid.Empty, which makes GetSecurityRole return null.
				SecurityRoleRefId = mSecurityRole == null ? Guid.Empty : mSecurityRole.ID;
			}
		}

		public static bool CheckIfWorkloadIsMandatory( Employee target )
		{
			// A workload is mandatory exactly when the employee holds the MCC license; a null
			// target throws.
			return target.IsMccUser();
		}

		public EmployeeWorkLoadInformation CheckWorkloadForAgentIds( BucketListForEmployee bucketListForEmployee )
		{
			EmployeeWorkLoadInformation workLoadInformation = null;
			// With no workload set the result is null rather than an empty evaluation.
			if( WorkLoadID != Guid.Empty )
			{
				workLoadInformation = WorkLoad.GetByID( WorkLoadID ).EvaluateWorkLoad( bucketListForEmployee );
			}

			return workLoadInformation;
		}

		public void UpdateLicenses()
		{
			// With no assigned agents both flags become false; an agent counts only if it is
			// real-time and its media type matches.
			HasLicenseForMCC = AssignedAgents.Any( aAgent => aAgent.IsRealTime && aAgent.MediaServerType.IsMultiMedia() );
			HasLicenseForVoice = AssignedAgents.Any( aAgent => aAgent.IsRealTime && aAgent.MediaServerType.IsVoice() );
			UpdateCloudlinkChatLicense();
		}

		private void UpdateCloudlinkChatLicense( bool raisePropertyChange = true )
		{
			try
			{
				Logger.Log( Level.DEBUG, "UpdateCloudlinkChatLicense for employee id {0} lastname {1}", ID, LastName );

				var cloudMediaServerIds = LookUpManager.MediaServersAll.Where( ms => ms.CloudlinkEnabled ).Select( ms => ms.ID ).ToList();

				// Only real-time agents on the Avaya media server type whose media server is
				// cloudlink-enabled count here.
				var hasCloudLinkAgents = AssignedAgents.Any( aAgent => aAgent.IsRealTime && (int) aAgent.MediaServerType == (int) NodeTypes.MediaServerAvaya && cloudMediaServerIds.Contains( aAgent.MediaServerRefId ) );

				// A supervisor license above None grants cloudlink only if at least one
				// cloudlink-enabled media server exists.
				var supervisorValidForCloudLink = SupervisorLicense > EmployeeSupervisorLicenseType.None && cloudMediaServerIds.Any();

				var cloudlinkLicense = hasCloudLinkAgents || supervisorValidForCloudLink;

				// With raisePropertyChange true, as UpdateLicenses always calls it, the property
				// setter is used. Otherwise the setter is used only when the license and
				// CloudlinkId disagree, such as a license with an empty CloudlinkId, or an ID with
				// no license.
				if( raisePropertyChange || ( ( cloudlinkLicense && string.IsNullOrEmpty( this.CloudlinkId ) ) || ( !cloudlinkLicense && !string.IsNullOrEmpty( this.CloudlinkId ) ) ) )
				{
					CloudlinkChatEnabled = cloudlinkLicense;
				}
				else
				{
					// Setting the field directly skips the property setter; for example, with
					// raisePropertyChange false, a license and a non-empty CloudlinkId end up
					// here.
					mCloudlinkChatEnabled = cloudlinkLicense;
				}
			}
			catch( Exception ex )
			{
				Logger.Log( ex );
				// Unlike AssignDefaultWorkload, the error is logged and then rethrown to the
				// caller.
				throw;
			}
		}

		#endregion

		#region Assignment helper methods

		[Browsable( false )]
		protected AssignmentHelper<ExtensionCollection, Extension> ExtensionAssignmentHelper
		{
			get
			{
				// The change handler is attached only when the helper is created, so it is
				// subscribed once; the other two helpers follow the same pattern.
				if( mExtensionAssignmentHelper == null )
				{
					mExtensionAssignmentHelper = new AssignmentHelper<ExtensionCollection, Extension>();
					mExtensionAssignmentHelper.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler( m_extensionAssignmentHelper_PropertyChanged );
				}

				return mExtensionAssignmentHelper;
			}
		}

		[Browsable( false )]
		protected AssignmentHelper<AgentCollection, Agent> AgentAssignmentHelper
		{
			get
			{
				if( mAgentAssignmentHelper == null )
				{
					mAgentAssignmentHelper = new AssignmentHelper<AgentCollection, Agent>();
					mAgentAssignmentHelper.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler( m_agentAssignmentHelper_PropertyChanged );
				}

				return mAgentAssignmentHelper;
			}
		}

		[Browsable( false )]
		protected AssignmentHelper<AccountCodeCollection, AccountCode> AccountCodeAssignmentHelper
		{
			get
			{
				if( mAccountCodeAssignmentHelper == null )
				{
					mAccountCodeAssignmentHelper = new AssignmentHelper<AccountCodeCollection, AccountCode>();
					mAccountCodeAssignmentHelper.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler( m_accountCodeAssignmentHelper_PropertyChanged );
				}

				return mAccountCodeAssignmentHelper;
			}
		}

		#endregion

		#region Entity overloads

		protected override Guid GetSiteId()
		{
			// The entity's site is the real-time site reference.
			return mRealTimeSiteRefId;
		}

		internal override void MarkOld()
		{
			// Helpers and collections that were never created are null and skipped, since there is
			// nothing in them to mark.
			if( mExtensionAssignmentHelper != null )
			{
				mExtensionAssignmentHelper.MarkOld();
			}

			if( mAccountCodeAssignmentHelper != null )
			{
				mAccountCodeAssignmentHelper.MarkOld();
			}

			if( mAgentAssignmentHelper != null )
			{
				mAgentAssignmentHelper.MarkOld();
			}

			if( mOvertimeAssignmentsCollection != null )
			{
				mOvertimeAssignmentsCollection.MarkOld();
			}

			if( mAvailabilityAssignmentsCollection != null )
			{
				mAvailabilityAssignmentsCollection.MarkOld();
			}

			if( mTimeOffAssignmentsCollection != null )
			{
				mTimeOffAssignmentsCollection.MarkOld();
			}

			if( mEmployeeTimeOffAmountOverrideCollection != null )
			{
				mEmployeeTimeOffAmountOverrideCollection.MarkOld();
			}

			if( mSkillAssignmentsCollection != null )
			{
				mSkillAssignmentsCollection.MarkOld();
			}


			// The base entity is marked old last, after all its children.
			base.MarkOld();
		}

		protected override void AddCanWriteRules()
		{
			// Each rule ties write access to a property to a predicate method; YearlySalary is
			// named by string, and TypicalWeeklyHours shares the yearly-salary predicate.
			base.AddCanWriteRules();

			AddCanWriteRule( Employee.Properties.FixedCarryOverDate, EnableFixedCarryOverDate );
			AddCanWriteRule( Employee.Properties.Password, EnablePasswordWrite );
			AddCanWriteRule( Employee.Properties.HasLicenseForMCC, EnableMccLicense );
			AddCanWriteRule( Employee.Properties.HasLicenseForVoice, EnableVoiceLicense );
			AddCanWriteRule( Employee.Properties.HourlySalary, EnableIsHourlySalary );
			AddCanWriteRule( "YearlySalary", EnableIsYearlySalary );
			AddCanWriteRule( Employee.Properties.TypicalWeeklyHours, EnableIsYearlySalary );
			AddCanWriteRule( Employee.Properties.LineURI, EnableLineUri );
			AddCanWriteRule( Employee.Properties.Username, EnableUsernameWrite );


			AddCanWriteRule( Employee.Properties.ForceChangePasswordWhenPasswordIsReset, EnableForceChangePasswordWhenPasswordIsReset );


		}

		#endregion

	}
}
