using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Configuration.BusinessObjects
{
	/// <summary>
	/// Helper class for managing the associations between computer instances
	/// and their parent managed-items.
	/// </summary>
	/// <typeparam name="P"> Type of the parent instance of the association.</typeparam>
	/// <typeparam name="C"> Type of the collection of child types. <example>Computer</example></typeparam>
	/// <typeparam name="M">Type of the child instance. <example>ComputerMember</example></typeparam>
	[Serializable]
	public class ComputerMembershipHelper<P, C, M> : MembershipHelperBase<P, C, M> where P : Entity<P> where C : EntityCollection<C, M>, new() where M : Entity<M>
	{
		#region Private Variables

		/// <summary>
		/// Maps child types to their parent reference.
		/// </summary>
		private static readonly Dictionary<Type, Csla.PropertyInfo<Guid>> mParentReferences
			= new Dictionary<Type, Csla.PropertyInfo<Guid>>
            {
                {typeof (SIPMediaServerMember), SIPMediaServerMember.Properties.NodeRefID}
            };

		#endregion Private Variables

		#region Constants
		/// <summary>
		/// Port number that jaltaRen server will accept trusted requests from.
		/// </summary>
		private const int cTrustedApplicationPort = 5071;
		#endregion

		#region Properties
		/// <summary>
		/// Gets a reference to the parent of the association.
		/// </summary>
		public override PropertyInfo<Guid>  ParentReference
		{
			get
			{
				// Throws KeyNotFoundException for any M other than SIPMediaServerMember, because
				// only that type is registered in the map.
				return mParentReferences[typeof (M)];
			}
		}

		/// <summary>
		/// Gets the name of the property that the <see cref="MembershipHelperBase{P,C,M}.Members"/> are bound to.
		/// </summary>
		protected override string MembersPropertyName
		{
			get
			{
				return "ComputerMembers";
			}
		}

		/// <summary>
		/// Gets the name of the property that the <see cref="MembershipHelperBase{P,C,M}.NonMembers"/> are bound to.
		/// </summary>
		protected override string NonMembersPropertyName
		{
			get
			{
				return "ComputerNonMembers";
			}
		}

		/// <summary>
		/// Gets the name of the property that the <see cref="MembershipHelperBase{P,C,M}.MemberIds"/> are bound to.
		/// </summary>
		protected override string MembersIdsPropertyName
		{
			get
			{
				return "ComputerMemberIds";
			}
		}


		#endregion

		#region Public Methods

		/// <summary>
		/// Gets the name of the table containing the association.
		/// </summary>
		public string MembersTableName
		{
			get
			{
				return "tblEnterpriseConfig_NodeMembers";
			}
		}

		/// <summary>
		/// Gets the name of the field containing the child reference.
		/// </summary>
		public string ChildIdField
		{
			get
			{
				return "FKComputer";
			}
		}

		/// <summary>
		/// Gets the name of the field containing the parent reference.
		/// </summary>
		public string ParentIdField
		{
			get
			{
				return "FKNode";
			}
		}

		/// <summary>
		/// Adds a collection of non-member instances via adding a them to the parent managed-item.
		/// </summary>
		/// <param name="nonMembers">The instances to add to the parent instance</param>
		public override void AddToGroup(IEntity[] nonMembers)
		{
			// New members are spaced 2 apart so that later inserts or reordering have room between
			// existing thresholds.
			const int lStartThreshold = 2;
			int lThreshold=0;
			// Threshold and default fields only apply to SIP media server members. Other member
			// types go straight to the base add.
			if(typeof(M) == typeof(SIPMediaServerMember))
			{
				//Figure out what the threshold of the new item should be, compared to the existing.
				if (Members.Count > 0)
					lThreshold = ((SIPMediaServerMemberCollection)(object)Members).Max(x => x.Threshold) + lStartThreshold;

				foreach (var item in nonMembers.Cast<SIPMediaServerMember>())
				{
					// Assigned in the order the array is given, so that order decides which new
					// member gets the lower threshold.
					item.Threshold = lThreshold;
					lThreshold = lThreshold + lStartThreshold;

					SIPMediaServerMember sipMediaServerMember = item;
					// Zero or a negative port is treated as unset and replaced with the default
					// trusted port 5071.
					if (sipMediaServerMember.TrustedApplicationPort <= 0)
					{
						sipMediaServerMember.TrustedApplicationPort = cTrustedApplicationPort;
					}

					// Null becomes an empty string so the stored procedure parameter is never
					// null.
					if (sipMediaServerMember.ApplicationId.IsNullOrEmpty())
					{
						sipMediaServerMember.ApplicationId = String.Empty;
					}

					if (sipMediaServerMember.ApplicationGruu.IsNullOrEmpty())
					{
						sipMediaServerMember.ApplicationGruu = String.Empty;
					}
				}
			}
			// Defaults must be filled in before the base adds the items, so the members are stored
			// with complete values.
			base.AddToGroup(nonMembers);
		}

		/// <summary>
		/// Removes the members of a given instance from the parent instance
		/// </summary>
		/// <param name="members">The instances to remove from the parent instance.</param>
		public override void RemoveFromGroup(IEntity[] members)
		{
			// Removal comes first so the lowest threshold is recomputed from the members that
			// remain.
			base.RemoveFromGroup(members);
			if (typeof(C) == typeof(SIPMediaServerMemberCollection))
			{
				(Members as SIPMediaServerMemberCollection).ResetLowestThreshold();
			}
		}

		/// <summary>
		/// Refreshes the list of child IDs by querying the DB.
		/// </summary>
		public override void RefreshMemberIds()
		{
			// A full reload: earlier IDs are dropped even if the query then returns nothing.
			mMemberIds.Clear();

			// The same property serves both as a selected column and as the filter on the parent
			// ID.
			Csla.PropertyInfo<Guid> lWhereProperty =
				new Csla.PropertyInfo<Guid>(ParentIdField)
				{
					FieldType = typeof (Guid),
					FieldName = ParentIdField
				};
			using (IQueryResult lResult = DataProviders.DataProviderManager.GetProvider().GetResultFor(
				new DataProviders.DataProviderCriteria(GetType(), MembersTableName,
					new Dictionary<string, Csla.Core.IPropertyInfo>
			                                               {
			                                               	{ParentIdField, lWhereProperty},
			                                               	{
			                                               		ChildIdField,
			                                               		new Csla.PropertyInfo<Guid>(ChildIdField)
			                                               		                 	{
			                                               		                 		FieldType = typeof (Guid),
			                                               		                 		FieldName = ChildIdField
			                                               		                 	}
			                                               	}
			                                               },
                                                    new WhereInfo(lWhereProperty, Parent.ID))))
			{
				while (lResult.NextRecord())
				{
					// AddUnique keeps each child ID once, even if the association table holds
					// duplicate rows.
					mMemberIds.AddUnique(lResult.GetField<Guid>(ChildIdField));
				}
			}
		}

		/// <summary>
		/// Prepares a command that will remove the relationship between two instances.
		/// </summary>
		/// <param name="aCommand">The command to prepare.</param>
		/// <param name="aDeletedItem">The instance to remove from the group.</param>
		public override void SetupDeleteItemCommand(IDbCommand aCommand, M aDeletedItem)
		{
			aCommand.CommandText = "proc_EnterpriseConfig_NodeMember_RemoveMember";
			aCommand.CommandType = CommandType.StoredProcedure;
			// Clears any parameters a reused command still carries, so values from an earlier item
			// are not sent again.
			aCommand.Parameters.Clear();
			DbWrapper.AddParamWithValue(aCommand, "@Group", Parent.ID);
			DbWrapper.AddParamWithValue(aCommand, "@Member", aDeletedItem.ID);
		}

		/// <summary>
		/// Prepares a command that will create a relationship between two instances.
		/// </summary>
		/// <param name="aCommand">The command to prepare.</param>
		/// <param name="aMember">The child instance of the relationship.</param>
		public override void SetupAddedMemberCommand(IDbCommand aCommand, M aMember)
		{
			aCommand.CommandText = "proc_EnterpriseConfig_NodeMember_InsertUpdate";
			aCommand.CommandType = CommandType.StoredProcedure;
			aCommand.Parameters.Clear();

			// For other member types the command text and type are set but no parameters are
			// added.
			if(typeof(M) == typeof(SIPMediaServerMember))
			{
				DbWrapper.AddParamWithValue(aCommand, SIPMediaServerMember.Properties.NodeRefID, Parent.ID);
				DbWrapper.AddParamWithValue(aCommand, "@FKComputer", aMember.ID);
				SIPMediaServerMember lNodeMember = aMember as SIPMediaServerMember;
				DbWrapper.AddParamWithValue(aCommand, SIPMediaServerMember.Properties.Priority, lNodeMember.Priority);
				DbWrapper.AddParamWithValue(aCommand, SIPMediaServerMember.Properties.Threshold, lNodeMember.Threshold);
				DbWrapper.AddParamWithValue(aCommand, SIPMediaServerMember.Properties.ApplicationId, lNodeMember.ApplicationId);
				DbWrapper.AddParamWithValue(aCommand, SIPMediaServerMember.Properties.ApplicationGruu, lNodeMember.ApplicationGruu);
				DbWrapper.AddParamWithValue(aCommand, SIPMediaServerMember.Properties.TrustedApplicationPort, lNodeMember.TrustedApplicationPort);
				// Audit values are taken from the parent group, not from the member.
				DbWrapper.AddParamWithValue(aCommand, SIPMediaServerMember.Properties.Created, Parent.Created);
				// A null CreatedBy is sent as an empty string. LastModifiedBy is passed through
				// unchanged.
				DbWrapper.AddParamWithValue(aCommand, SIPMediaServerMember.Properties.CreatedBy, Parent.CreatedBy ?? string.Empty);
				DbWrapper.AddParamWithValue(aCommand, SIPMediaServerMember.Properties.LastModified, Parent.LastModified);
				DbWrapper.AddParamWithValue(aCommand, SIPMediaServerMember.Properties.LastModifiedBy, Parent.LastModifiedBy);
			}
		}

        #endregion Public Methods
    }
}
