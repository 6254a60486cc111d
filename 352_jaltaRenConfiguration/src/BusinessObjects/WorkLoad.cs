/*
 * Defines a workload: a named row in tblConfig_WorkLoad that owns five per-media settings objects
 * (voice, chat, email, open media and SMS) and uses them to decide whether an employee with given
 * open contact counts is excluded from, or on hold for, each media. The scalar columns travel
 * through LoadFields and AdditionalParams. The five media settings take a separate path: separate
 * queries on WorkLoadID read them in LoadFields, DataPortal_Create creates them with MaxContacts
 * 1, and OnAfterSave writes them after the workload itself is saved. Deleting a workload first
 * moves its employees to the default workload and removes its media rows; batch deletes are
 * refused so that this step always runs. A validation rule attached to Name checks that the media
 * settings mirror each other and have workable contact limits, while the nested Properties class
 * registers each property with its database column name.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Csla;
using System.Data;
using jaltaRen.BAL;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Util;
using Csla.Validation;
using jaltaRen.Framework.Common.Collections;

#endregion

namespace jaltaRen.Configuration.BusinessObjects
{
	/// <summary>
	/// A WorkLoad.
	/// </summary>
	[Serializable]
	public class WorkLoad : Entity<WorkLoad>
	{
		#region Init

		/// <summary>
		/// Runs once before WorkLoad is first used. It sets the table name, then calls Initialize,
		/// which copies the ID and Name column names onto the base Entity&lt;WorkLoad&gt;
		/// descriptors; reading them there also runs the nested Properties field initializers.
		/// </summary>
		static WorkLoad()
		{
			Entity<WorkLoad>.SetTableName("tblConfig_WorkLoad");
			Properties.Initialize();
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public WorkLoad() { }

		// Internal constructor to support Get
		internal WorkLoad(Guid id) : base(id) { }

		// Constructor to support Child Objects
		public WorkLoad(jaltaRen.Configuration.BusinessObjects.Reusable.IQueryResult aResult, bool aIsChild)
			: base(aResult, aIsChild) { }

		/// <summary>
		/// Returns two values in fixed order: the table name set in the static constructor, then
		/// the current Name.
		/// </summary>
		protected override string[] ConstraintValues()
		{
			return new[]
			       	{
			       		Entity<WorkLoad>.TableName,
			       		Name
			       	};
		}

		/// <summary>
		/// Loads the base object with data returned from the DAL
		/// </summary>
		/// <param name="aQueryResult"></param>
		protected override void LoadFields(jaltaRen.Configuration.BusinessObjects.Reusable.IQueryResult aQueryResult)
		{
			// ApplyRuleToOutgoingVoiceCall is assigned through its setter, while IsDefault and the
			// five media-type fields below are assigned straight to their backing fields.
			ApplyRuleToOutgoingVoiceCall = aQueryResult.GetField<bool>(Properties.ApplyRuleToOutgoingVoiceCall);
			mIsDefault = aQueryResult.GetField<bool>(Properties.IsDefault);
			// Each media-type slot is filled by its own query on WorkLoadID, taking the first row
			// whose MediaType, cast to int, equals that slot's number (0 to 4 in the order voice,
			// chat, email, open media, SMS). A slot with no matching row stays null, and members
			// that dereference it, such as OnAfterSave, EvaluateWorkLoad and
			// MaxConnectionForVoiceCheck, would then throw a NullReferenceException.
			mVoiceWorkLoadMediaType = 
				new WorkLoadMediaTypeCollection().Where(WorkLoadMediaType.Properties.WorkLoadID, ID).Load().FirstOrDefault(a => (int)a.MediaType == 0);
			mChatWorkLoadMediaType = 
				new WorkLoadMediaTypeCollection().Where(WorkLoadMediaType.Properties.WorkLoadID, ID).Load().FirstOrDefault(a => (int)a.MediaType == 1);
			mEmailWorkLoadMediaType =
				new WorkLoadMediaTypeCollection().Where(WorkLoadMediaType.Properties.WorkLoadID, ID).Load().FirstOrDefault(a => (int)a.MediaType == 2);
			mOpenMediaWorkLoadMediaType =
				new WorkLoadMediaTypeCollection().Where(WorkLoadMediaType.Properties.WorkLoadID, ID).Load().FirstOrDefault(a => (int)a.MediaType == 3);
			mSMSWorkLoadMediaType = 
				new WorkLoadMediaTypeCollection().Where(WorkLoadMediaType.Properties.WorkLoadID, ID).Load().FirstOrDefault(a => (int)a.MediaType == 4);

			// Read with the SiteRefId descriptor, whose FieldName is FKSite.
			SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);
		}

		/// <summary>
		/// Adds additional parameters to the dictionary of params that are being sent to the 
		/// stored proc. This is for derived classes to override so that they can pass additional
		/// parameters to the stored procedure.
		/// </summary>
		/// <param name="aParams"></param>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			// Only these three scalar values are added. The five media-type objects carry an empty
			// field name and are saved on their own in OnAfterSave.
			AddParamTo(aParams, Properties.ApplyRuleToOutgoingVoiceCall, ApplyRuleToOutgoingVoiceCall);
			AddParamTo(aParams, Properties.IsDefault, IsDefault);
			AddParamTo(aParams, Properties.SiteRefId, SiteRefId);
		}

		#endregion

		#region Server-side DataPortal

		/// <summary>
		/// Called when DataPortal.Create() is invoked.
		/// </summary>
		[RunLocal]
		protected override void DataPortal_Create(Object guid)
		{
			// The base create runs first. The argument is then unboxed to Guid and used as the
			// WorkLoadID of each new media-type object, so a null or non-Guid argument throws at
			// the cast.
			base.DataPortal_Create(guid);
			var workloadId = (Guid) guid;
			mVoiceWorkLoadMediaType = WorkLoadMediaType.New(workloadId, WorkLoadMediaOptions.Voice);
			// Every media type starts with MaxContacts 1. This passes MaxConnectionForVoiceCheck,
			// because voice may not exceed 1 and any media with exclude or hold flags needs more
			// than 0.
			mVoiceWorkLoadMediaType.MaxContacts = 1;
			mChatWorkLoadMediaType = WorkLoadMediaType.New(workloadId, WorkLoadMediaOptions.Chat);
			mChatWorkLoadMediaType.MaxContacts = 1;
			mEmailWorkLoadMediaType = WorkLoadMediaType.New(workloadId, WorkLoadMediaOptions.Email);
			mEmailWorkLoadMediaType.MaxContacts = 1;
			mOpenMediaWorkLoadMediaType = WorkLoadMediaType.New(workloadId, WorkLoadMediaOptions.OpenMedia);
			mOpenMediaWorkLoadMediaType.MaxContacts = 1;			
			mSMSWorkLoadMediaType = WorkLoadMediaType.New(workloadId, WorkLoadMediaOptions.SMS);
			mSMSWorkLoadMediaType.MaxContacts = 1;
		}

		#endregion

		#region Save

		public override void OnAfterSave(WorkLoad updatedItem)
		{
			// Runs after the base save, so the workload row is written before its five media-type
			// rows. Each of the five fields must be non-null here; DataPortal_Create or LoadFields
			// normally sets them.
			base.OnAfterSave(updatedItem);
			mVoiceWorkLoadMediaType.Save();
			mChatWorkLoadMediaType.Save();
			mEmailWorkLoadMediaType.Save();
			mOpenMediaWorkLoadMediaType.Save();
			mSMSWorkLoadMediaType.Save();
		}

		#endregion

		#region Delete

		/// <summary>
		/// Called before the command is executed.
		/// </summary>
		protected override void DeleteCommandPreOp(EntityCriteria aCriteria, IDbCommand aCommand)
		{
			// Runs before the workload's own delete command executes, so employees and media-type
			// rows that point at this workload are handled first.
			base.DeleteCommandPreOp(aCriteria, aCommand);
			// Employees are matched on the ID in the delete criteria, and the target is the first
			// workload with IsDefault true. When no default workload exists, the whole block below
			// is skipped and no employee or media row is touched.
			EmployeeCollection employees = new EmployeeCollection().Where(Employee.Properties.WorkLoadID, aCriteria.ID).Load();
            WorkLoad defaultWorkLoad = new WorkLoadCollection().Where(Properties.IsDefault,true).Load().FirstOrDefault();
			EmployeeCollection inValidEmployees = new EmployeeCollection();

			if (defaultWorkLoad != null)
			{
				// Each employee is pointed at the default workload and validated. Valid ones are
				// saved one at a time; invalid ones are set aside so the delete can report them
				// once the other steps are done.
				employees.ForEach<Employee>(
					employee =>
					{
						employee.WorkLoadID = defaultWorkLoad.ID;
						employee.Validate();
						if (employee.IsValid)
							employee.Save();
						else
							inValidEmployees.Add(employee);
					});

				// Creates a separate command on the delete command's own connection to remove this
				// workload's media-type rows, keyed by the criteria ID.
				using (var command = aCommand.Connection.CreateCommand())
				{
					command.CommandText = string.Format("DELETE FROM tblConfig_WorkLoadMediaType WHERE WorkLoadID = '{0}'",
														aCriteria.ID);
					command.ExecuteNonQuery();
				}

				// The exception is raised only after the valid employees have been saved and the
				// media rows deleted. Example: one invalid employee gives the WorkloadDeleteError
				// text, then a new line reading "<Employee label>: name, <Reporting label>:
				// reporting", built by the format string below from the employee's Name and
				// Reporting.
				if (inValidEmployees.ToArray().Any())
				{
					var employeesString = new StringBuilder();
					employeesString.Append(
						string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.WorkloadDeleteError,
									  Environment.NewLine));
					inValidEmployees.ToArray().ForEach(
						employee =>
						employeesString.Append(string.Format("{0}{1}: {2}, {3}: {4}", Environment.NewLine,
															 jaltaRen.Configuration.BusinessObjects.Properties.Resources.Employee
															 , employee.Name, jaltaRen.Configuration.BusinessObjects.Properties
															 .Resources.Reporting, employee.Reporting)));
					throw new WorkLoadDeleteException(employeesString.ToString());
				}
			}
		}

		/// <summary>
		/// Returns an instance of the DbEntity criteria class that should be initialized to
		/// contain the parameters and values that will be used to delete the object. Once the
		/// parameters are set up, this instance will be passed in the DataPortal_Delete method.
		/// </summary>		
		public override EntityCriteria GetDeleteCriteria()
		{
			// Starts from the base criteria and changes only the batch-delete flag.
			EntityCriteria criteria = base.GetDeleteCriteria();
			//Since we modify the database relations in DeleteCommandPreOp 
			//we cannot support batch deletes for WorkLoad as it will not be fired
			criteria.SupportsBatchDelete = false;
			return criteria;
		}

		#endregion

		#region Validation Rules

		/// <summary>
		/// Add validation rules for the object properties.
		/// </summary>
		/// <remarks>Add validation rules by calling ValidationRules.AddRule().
		/// <para>Built-in rules are available on the RuleHandler delegate object, eg:
		/// ValidationRules.AddRule(RuleHandler.CommonRules.StringRequired, "Name");</para>
		/// <para>You can write custom rule methods as shared (static) methods that match the
		/// RuleHandle delegate signature, or you can write rule methods as
		/// instance methods of your object.
		/// To reference a method in your object, use the form:
		/// ValidationRules.AddRule(AddressOf MyMethodName, "Name");
		/// 
		/// </para>
		/// </remarks>
		protected override void AddBusinessRules()
		{
			// Both rules report against the Name property. The priorities 1 and 2 order the
			// required-name check before the media-type check.
			ValidationRules.AddRule(
				Util.CommonRules.StringRequired, new RuleArgs(Properties.Name.Name, RuleSeverity.Error) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorEmptyName }, 1);

			// MaxConnectionForVoiceCheck reads all five media-type objects, so they must be
			// created or loaded before rules run; its failures show up as errors on Name.
			ValidationRules.AddRule<WorkLoad, RuleArgs>(
				MaxConnectionForVoiceCheck, new RuleArgs(Properties.Name.Name, RuleSeverity.Error), 2);

		}


        #endregion

		#region Properties

		/// <summary>
		/// Read in EvaluateWorkLoad. When true, voice's exclude and hold flags toward the other
		/// media also count CurrentNumberOfOutgoing, not only CurrentNumberOfVoice.
		/// </summary>
		private bool mApplyRuleToOutgoingVoiceCall;
		[PropertyMetadata("ApplyRuleToOutgoingVoiceCall")]
		public bool ApplyRuleToOutgoingVoiceCall
		{
			get { return mApplyRuleToOutgoingVoiceCall; }
			set { SetPropertyValue(ref mApplyRuleToOutgoingVoiceCall, value, Properties.ApplyRuleToOutgoingVoiceCall); }
		}

		/// <summary>
		/// Forwards to the base SiteRefId. The metadata name matches the FKSite column registered
		/// for it in Properties.
		/// </summary>
		[PropertyMetadata("FKSite")]
		public override Guid SiteRefId
		{
			get { return base.SiteRefId; }
			set { base.SiteRefId = value; }
		}

		private bool mIsDefault;

		/// <summary>
		/// Unlike the other scalar properties, the setter assigns the field directly rather than
		/// going through SetPropertyValue. DeleteCommandPreOp picks the first workload with this
		/// flag set as the new home for reassigned employees.
		/// </summary>
		[PropertyMetadata("IsDefault")]
		public bool IsDefault
		{
			get { return mIsDefault; }
            set { mIsDefault = value; }
		}


		#region Other WorkLoad Definition

		/// <summary>
		/// Each media-type object holds that media's MaxContacts and its exclude and hold flags
		/// toward every other media. The objects are kept apart from the workload row: LoadFields
		/// queries them by WorkLoadID, OnAfterSave saves them, and DeleteCommandPreOp removes their
		/// rows from tblConfig_WorkLoadMediaType.
		/// </summary>
		private WorkLoadMediaType mVoiceWorkLoadMediaType;
		[PropertyMetadata("")]
		public WorkLoadMediaType VoiceWorkLoadMediaType
		{
			get { return mVoiceWorkLoadMediaType; }
			set { SetPropertyValue(ref mVoiceWorkLoadMediaType, value, Properties.VoiceWorkLoadMediaType); }
		}

		private WorkLoadMediaType mChatWorkLoadMediaType;
		[PropertyMetadata("")]
		public WorkLoadMediaType ChatWorkLoadMediaType
		{
			get { return mChatWorkLoadMediaType; }
			set { SetPropertyValue(ref mChatWorkLoadMediaType, value, Properties.ChatWorkLoadMediaType); }
		}

		private WorkLoadMediaType mEmailWorkLoadMediaType;
		[PropertyMetadata("")]
		public WorkLoadMediaType EmailWorkLoadMediaType
		{
			get { return mEmailWorkLoadMediaType; }
			set { SetPropertyValue(ref mEmailWorkLoadMediaType, value, Properties.EmailWorkLoadMediaType); }
		}


		private WorkLoadMediaType mOpenMediaWorkLoadMediaType;
		[PropertyMetadata("")]
		public WorkLoadMediaType OpenMediaWorkLoadMediaType
		{
			get { return mOpenMediaWorkLoadMediaType; }
			set { SetPropertyValue(ref mOpenMediaWorkLoadMediaType, value, Properties.OpenMediaWorkLoadMediaType); }
		}

		private WorkLoadMediaType mSMSWorkLoadMediaType;
		[PropertyMetadata("")]
		public WorkLoadMediaType SMSWorkLoadMediaType
		{
			get { return mSMSWorkLoadMediaType; }
			set { SetPropertyValue(ref mSMSWorkLoadMediaType, value, Properties.SMSWorkLoadMediaType); }
		}

		#endregion

		#endregion

		#region MakeWorkLoadDirty
		/// <summary>
		/// Make the IsDirty property true
		/// </summary>
		public void MakeWorkLoadDirty()
		{
			// Sets Name to a different value and then back, so two changes pass through the Name
			// setter while the final value stays the same. Example: "Sales" becomes "Sales " and
			// then "Sales" again; a null Name becomes " " and then null.
			string tmpName = Name;
			Name = Name + " ";
			Name = tmpName;
		}
		#endregion

		#region Evaluate WorkLoad

		/// <summary>
		/// Evaluate workload and give employee status based on WorkLoad and Bucket contents
		/// </summary>
		public EmployeeWorkLoadInformation EvaluateWorkLoad(BucketListForEmployee bucketListForEmployee)
		{
			// Every flag is an OR of conditions built from this workload's media settings and the
			// employee's current counts, and all five media-type objects must be non-null. Voice
			// exclusion differs from the other four: it has no own-capacity test and ignores
			// outgoing contacts. It turns true only when another media type marked
			// IsExcludedForVoice has at least one open contact.
			var employeeWorkLoadInformation = new EmployeeWorkLoadInformation();

			//Evaluate Exclued Info
            employeeWorkLoadInformation.IsExcludedForVoice =
				(ChatWorkLoadMediaType.IsExcludedForVoice && bucketListForEmployee.CurrentNumberOfChat > 0) ||
				(EmailWorkLoadMediaType.IsExcludedForVoice && bucketListForEmployee.CurrentNumberOfEmail > 0) ||
				(OpenMediaWorkLoadMediaType.IsExcludedForVoice && bucketListForEmployee.CurrentNumberOfOpenMedia > 0) ||
				(SMSWorkLoadMediaType.IsExcludedForVoice && bucketListForEmployee.CurrentNumberOfSMS > 0);

			// Chat, email, open media and SMS share one pattern. Each is excluded when its own
			// count reaches its MaxContacts, or when another media flagged as excluding it has a
			// contact; voice's flag also counts outgoing contacts when
			// ApplyRuleToOutgoingVoiceCall is set. Example: chat MaxContacts 2 with two chats
			// gives 2 >= 2, so excluded; MaxContacts 0 excludes even with no chats.
			employeeWorkLoadInformation.IsExcludedForChat =
				(bucketListForEmployee.CurrentNumberOfChat >= ChatWorkLoadMediaType.MaxContacts) ||
				(VoiceWorkLoadMediaType.IsExcludedForChat && bucketListForEmployee.CurrentNumberOfVoice > 0) ||
				(ApplyRuleToOutgoingVoiceCall && VoiceWorkLoadMediaType.IsExcludedForChat &&
				 bucketListForEmployee.CurrentNumberOfOutgoing > 0) ||
				(EmailWorkLoadMediaType.IsExcludedForChat && bucketListForEmployee.CurrentNumberOfEmail > 0) ||
				(OpenMediaWorkLoadMediaType.IsExcludedForChat && bucketListForEmployee.CurrentNumberOfOpenMedia > 0) ||
                (SMSWorkLoadMediaType.IsExcludedForChat && bucketListForEmployee.CurrentNumberOfSMS > 0);

			// Example for the outgoing term: voice IsExcludedForEmail true, no voice contacts, one
			// outgoing contact and ApplyRuleToOutgoingVoiceCall true gives excluded for email.
			// With ApplyRuleToOutgoingVoiceCall false, the same counts do not exclude.
			employeeWorkLoadInformation.IsExcludedForEmail =
				(bucketListForEmployee.CurrentNumberOfEmail >= EmailWorkLoadMediaType.MaxContacts) ||
				(VoiceWorkLoadMediaType.IsExcludedForEmail && bucketListForEmployee.CurrentNumberOfVoice > 0) ||
				(ApplyRuleToOutgoingVoiceCall && VoiceWorkLoadMediaType.IsExcludedForEmail &&
				 bucketListForEmployee.CurrentNumberOfOutgoing > 0) ||
				(ChatWorkLoadMediaType.IsExcludedForEmail && bucketListForEmployee.CurrentNumberOfChat > 0) ||
				(OpenMediaWorkLoadMediaType.IsExcludedForEmail && bucketListForEmployee.CurrentNumberOfOpenMedia > 0) ||
                (SMSWorkLoadMediaType.IsExcludedForEmail && bucketListForEmployee.CurrentNumberOfSMS > 0);

			employeeWorkLoadInformation.IsExcludedForOpenMedia =
				(bucketListForEmployee.CurrentNumberOfOpenMedia >= OpenMediaWorkLoadMediaType.MaxContacts) ||
				(VoiceWorkLoadMediaType.IsExcludedForOpenMedia && bucketListForEmployee.CurrentNumberOfVoice > 0) ||
				(ApplyRuleToOutgoingVoiceCall && VoiceWorkLoadMediaType.IsExcludedForOpenMedia &&
				 bucketListForEmployee.CurrentNumberOfOutgoing > 0) ||
				(ChatWorkLoadMediaType.IsExcludedForOpenMedia && bucketListForEmployee.CurrentNumberOfChat > 0) ||
				(EmailWorkLoadMediaType.IsExcludedForOpenMedia && bucketListForEmployee.CurrentNumberOfEmail > 0) ||
                (SMSWorkLoadMediaType.IsExcludedForOpenMedia && bucketListForEmployee.CurrentNumberOfSMS > 0);

			employeeWorkLoadInformation.IsExcludedForSMS =
				(bucketListForEmployee.CurrentNumberOfSMS >= SMSWorkLoadMediaType.MaxContacts) ||
				(VoiceWorkLoadMediaType.IsExcludedForSMS && bucketListForEmployee.CurrentNumberOfVoice > 0) ||
				(ApplyRuleToOutgoingVoiceCall && VoiceWorkLoadMediaType.IsExcludedForSMS &&
				 bucketListForEmployee.CurrentNumberOfOutgoing > 0) ||
				(ChatWorkLoadMediaType.IsExcludedForSMS && bucketListForEmployee.CurrentNumberOfChat > 0) ||
				(EmailWorkLoadMediaType.IsExcludedForSMS && bucketListForEmployee.CurrentNumberOfEmail > 0) ||
				(OpenMediaWorkLoadMediaType.IsExcludedForSMS && bucketListForEmployee.CurrentNumberOfOpenMedia > 0);

			// On-hold uses a fixed own-count threshold of more than one, independent of
			// MaxContacts, so two open voice contacts put the employee on hold for voice. As with
			// exclusion, the voice hold test never looks at outgoing contacts.
			employeeWorkLoadInformation.IsOnHoldForVoice = (bucketListForEmployee.CurrentNumberOfVoice > 1) ||
														   (ChatWorkLoadMediaType.IsOnHoldForVoice &&
															bucketListForEmployee.CurrentNumberOfChat > 0) ||
														   (EmailWorkLoadMediaType.IsOnHoldForVoice &&
															bucketListForEmployee.CurrentNumberOfEmail > 0) ||
														   (OpenMediaWorkLoadMediaType.IsOnHoldForVoice &&
															bucketListForEmployee.CurrentNumberOfOpenMedia > 0) ||
                                                            (SMSWorkLoadMediaType.IsOnHoldForVoice &&
                                                            bucketListForEmployee.CurrentNumberOfSMS > 0);

			// Example: chat MaxContacts 3 with two open chats is not excluded for chat (2 < 3) but
			// is on hold for chat (2 > 1).
			employeeWorkLoadInformation.IsOnHoldForChat = (bucketListForEmployee.CurrentNumberOfChat > 1) ||
														  (VoiceWorkLoadMediaType.IsOnHoldForChat &&
														   bucketListForEmployee.CurrentNumberOfVoice > 0) ||
														  (ApplyRuleToOutgoingVoiceCall &&
														   VoiceWorkLoadMediaType.IsOnHoldForChat &&
														   bucketListForEmployee.CurrentNumberOfOutgoing > 0) ||
														  (EmailWorkLoadMediaType.IsOnHoldForChat &&
														   bucketListForEmployee.CurrentNumberOfEmail > 0) ||
														  (OpenMediaWorkLoadMediaType.IsOnHoldForChat &&
														   bucketListForEmployee.CurrentNumberOfOpenMedia > 0) ||
														  (SMSWorkLoadMediaType.IsOnHoldForChat &&
														   bucketListForEmployee.CurrentNumberOfSMS > 0);

			employeeWorkLoadInformation.IsOnHoldForEmail = (bucketListForEmployee.CurrentNumberOfEmail > 1) ||
														   (VoiceWorkLoadMediaType.IsOnHoldForEmail &&
															bucketListForEmployee.CurrentNumberOfVoice > 0) ||
														   (ApplyRuleToOutgoingVoiceCall &&
															VoiceWorkLoadMediaType.IsOnHoldForEmail &&
															bucketListForEmployee.CurrentNumberOfOutgoing > 0) ||
														   (ChatWorkLoadMediaType.IsOnHoldForEmail &&
															bucketListForEmployee.CurrentNumberOfChat > 0) ||
														   (OpenMediaWorkLoadMediaType.IsOnHoldForEmail &&
															bucketListForEmployee.CurrentNumberOfOpenMedia > 0) ||
														   (SMSWorkLoadMediaType.IsOnHoldForEmail &&
															bucketListForEmployee.CurrentNumberOfSMS > 0);

			employeeWorkLoadInformation.IsOnHoldForOpenMedia = (bucketListForEmployee.CurrentNumberOfOpenMedia > 1) ||
															   (VoiceWorkLoadMediaType.IsOnHoldForOpenMedia &&
																bucketListForEmployee.CurrentNumberOfVoice > 0) ||
															   (ApplyRuleToOutgoingVoiceCall &&
																VoiceWorkLoadMediaType.IsOnHoldForOpenMedia &&
																bucketListForEmployee.CurrentNumberOfOutgoing > 0) ||
															   (ChatWorkLoadMediaType.IsOnHoldForOpenMedia &&
																bucketListForEmployee.CurrentNumberOfChat > 0) ||
															   (EmailWorkLoadMediaType.IsOnHoldForOpenMedia &&
																bucketListForEmployee.CurrentNumberOfEmail > 0) ||
                                                                (SMSWorkLoadMediaType.IsOnHoldForOpenMedia &&
                                                                 bucketListForEmployee.CurrentNumberOfSMS > 0);

			employeeWorkLoadInformation.IsOnHoldForSMS = (bucketListForEmployee.CurrentNumberOfSMS > 1) ||
															(VoiceWorkLoadMediaType.IsOnHoldForSMS &&
															 bucketListForEmployee.CurrentNumberOfVoice > 0) ||
															(ApplyRuleToOutgoingVoiceCall &&
															 VoiceWorkLoadMediaType.IsOnHoldForSMS &&
															 bucketListForEmployee.CurrentNumberOfOutgoing > 0) ||
															(ChatWorkLoadMediaType.IsOnHoldForSMS &&
															 bucketListForEmployee.CurrentNumberOfChat > 0) ||
															(EmailWorkLoadMediaType.IsOnHoldForSMS &&
															 bucketListForEmployee.CurrentNumberOfEmail > 0) ||
															(OpenMediaWorkLoadMediaType.IsOnHoldForSMS &&
                                                             bucketListForEmployee.CurrentNumberOfOpenMedia > 0);

			// Every flag is recomputed on each call from the arguments; nothing is stored on the
			// workload.
			return employeeWorkLoadInformation;
		}
		#endregion

		#region Rule Validation
        /// <summary>
        /// Checks run in a fixed order. The first failure sets its resource message on the rule
        /// arguments and returns false, so a workload breaking several checks reports only the
        /// earliest. Voice with any exclude or hold flag must have MaxContacts of exactly 1: this
        /// check rejects values above 1, and a later check rejects values of 0 or below.
        /// </summary>
        private static bool MaxConnectionForVoiceCheck(WorkLoad aTarget, RuleArgs aRuleArgs)
        {
            // A voice MaxContacts above 1 is rejected before any flag is examined.
            if (aTarget.VoiceWorkLoadMediaType.MaxContacts > 1)
            {
                aRuleArgs.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.WorkLoadVoiceMaxConnectionGreaterThanOne;
                return false;
            }
            //Check the excuded and on hold - Pair exist        
            bool voiceChatExcludedCheck = (aTarget.VoiceWorkLoadMediaType.IsExcludedForChat || aTarget.VoiceWorkLoadMediaType.IsOnHoldForChat) && !aTarget.ChatWorkLoadMediaType.IsExcludedForVoice;
            bool voiceEmailExcludedCheck = (aTarget.VoiceWorkLoadMediaType.IsExcludedForEmail || aTarget.VoiceWorkLoadMediaType.IsOnHoldForEmail) && !aTarget.EmailWorkLoadMediaType.IsExcludedForVoice;
            bool voiceSMSExcludedCheck = (aTarget.VoiceWorkLoadMediaType.IsExcludedForSMS || aTarget.VoiceWorkLoadMediaType.IsOnHoldForSMS) && !aTarget.SMSWorkLoadMediaType.IsExcludedForVoice;
			bool voiceOpenMediaExcludedCheck = (aTarget.VoiceWorkLoadMediaType.IsExcludedForOpenMedia || aTarget.VoiceWorkLoadMediaType.IsOnHoldForOpenMedia) && !aTarget.OpenMediaWorkLoadMediaType.IsExcludedForVoice;

			bool chatVoiceExcludedCheck = (aTarget.ChatWorkLoadMediaType.IsExcludedForVoice || aTarget.ChatWorkLoadMediaType.IsOnHoldForVoice) && !aTarget.VoiceWorkLoadMediaType.IsExcludedForChat;
            bool chatEmailExcludedCheck = (aTarget.ChatWorkLoadMediaType.IsExcludedForEmail || aTarget.ChatWorkLoadMediaType.IsOnHoldForEmail) && !aTarget.EmailWorkLoadMediaType.IsExcludedForChat;
            bool chatSMSExcludedCheck = (aTarget.ChatWorkLoadMediaType.IsExcludedForSMS || aTarget.ChatWorkLoadMediaType.IsOnHoldForSMS) && !aTarget.SMSWorkLoadMediaType.IsExcludedForChat;
			bool chatOpenMediaExcludedCheck = (aTarget.ChatWorkLoadMediaType.IsExcludedForOpenMedia || aTarget.ChatWorkLoadMediaType.IsOnHoldForOpenMedia) && !aTarget.OpenMediaWorkLoadMediaType.IsExcludedForChat;

			bool emailVoiceExcludedCheck = (aTarget.EmailWorkLoadMediaType.IsExcludedForVoice || aTarget.EmailWorkLoadMediaType.IsOnHoldForVoice) && !aTarget.VoiceWorkLoadMediaType.IsExcludedForEmail;
            bool emailChatExcludedCheck = (aTarget.EmailWorkLoadMediaType.IsExcludedForChat || aTarget.EmailWorkLoadMediaType.IsOnHoldForChat) && !aTarget.ChatWorkLoadMediaType.IsExcludedForEmail;
            bool emailSMSExcludedCheck = (aTarget.EmailWorkLoadMediaType.IsExcludedForSMS || aTarget.EmailWorkLoadMediaType.IsOnHoldForSMS) && !aTarget.SMSWorkLoadMediaType.IsExcludedForEmail;
			bool emailOpenMediaExcludedCheck = (aTarget.EmailWorkLoadMediaType.IsExcludedForOpenMedia || aTarget.EmailWorkLoadMediaType.IsOnHoldForOpenMedia) && !aTarget.OpenMediaWorkLoadMediaType.IsExcludedForEmail;

            bool smsVoiceExcludedCheck = (aTarget.SMSWorkLoadMediaType.IsExcludedForVoice || aTarget.SMSWorkLoadMediaType.IsOnHoldForVoice) && !aTarget.VoiceWorkLoadMediaType.IsExcludedForSMS;
            bool smsChatExcludedCheck = (aTarget.SMSWorkLoadMediaType.IsExcludedForChat || aTarget.SMSWorkLoadMediaType.IsOnHoldForChat) && !aTarget.ChatWorkLoadMediaType.IsExcludedForSMS;
            bool smsEmailExcludedCheck = (aTarget.SMSWorkLoadMediaType.IsExcludedForEmail || aTarget.SMSWorkLoadMediaType.IsOnHoldForEmail) && !aTarget.EmailWorkLoadMediaType.IsExcludedForSMS;
			bool smsOpenMediaExcludedCheck = (aTarget.SMSWorkLoadMediaType.IsExcludedForOpenMedia || aTarget.SMSWorkLoadMediaType.IsOnHoldForOpenMedia) && !aTarget.OpenMediaWorkLoadMediaType.IsExcludedForSMS;

			bool openMediaVoiceExcludedCheck = (aTarget.OpenMediaWorkLoadMediaType.IsExcludedForVoice || aTarget.OpenMediaWorkLoadMediaType.IsOnHoldForVoice) && !aTarget.VoiceWorkLoadMediaType.IsExcludedForOpenMedia;
			bool openMediaChatExcludedCheck = (aTarget.OpenMediaWorkLoadMediaType.IsExcludedForChat || aTarget.OpenMediaWorkLoadMediaType.IsOnHoldForChat) && !aTarget.ChatWorkLoadMediaType.IsExcludedForOpenMedia;
			bool openMediaEmailExcludedCheck = (aTarget.OpenMediaWorkLoadMediaType.IsExcludedForEmail || aTarget.OpenMediaWorkLoadMediaType.IsOnHoldForEmail) && !aTarget.EmailWorkLoadMediaType.IsExcludedForOpenMedia;
			bool openMediaSMSExcludedCheck = (aTarget.OpenMediaWorkLoadMediaType.IsExcludedForSMS || aTarget.OpenMediaWorkLoadMediaType.IsOnHoldForSMS) && !aTarget.SMSWorkLoadMediaType.IsExcludedForOpenMedia;

			// Fails when any of the twenty ordered pairs breaks mirroring. The rule is that if one
			// media excludes or holds another, the other must exclude the first; a hold alone on
			// the other side does not satisfy it. Example: voice IsOnHoldForChat true and chat
			// IsExcludedForVoice false make voiceChatExcludedCheck true, and the rule fails with
			// WorkLoadPairNotMirrored.
			if (voiceChatExcludedCheck || voiceEmailExcludedCheck || voiceSMSExcludedCheck || voiceOpenMediaExcludedCheck ||
                chatVoiceExcludedCheck || chatEmailExcludedCheck || chatSMSExcludedCheck || chatOpenMediaExcludedCheck ||
                emailVoiceExcludedCheck ||emailChatExcludedCheck || emailSMSExcludedCheck || emailOpenMediaExcludedCheck ||
				emailSMSExcludedCheck ||emailSMSExcludedCheck ||emailSMSExcludedCheck || emailOpenMediaExcludedCheck ||
				smsVoiceExcludedCheck || smsChatExcludedCheck ||smsEmailExcludedCheck || smsOpenMediaExcludedCheck ||
				openMediaVoiceExcludedCheck || openMediaChatExcludedCheck || openMediaEmailExcludedCheck || openMediaSMSExcludedCheck)
            {
                aRuleArgs.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.WorkLoadPairNotMirrored;
                return false;
            }

            // No media type may carry an exclusion flag for its own media.
            if (aTarget.VoiceWorkLoadMediaType.IsExcludedForVoice || aTarget.ChatWorkLoadMediaType.IsExcludedForChat
                || aTarget.EmailWorkLoadMediaType.IsExcludedForEmail || aTarget.SMSWorkLoadMediaType.IsExcludedForSMS
				|| aTarget.OpenMediaWorkLoadMediaType.IsExcludedForOpenMedia)
            {
                aRuleArgs.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.WorkLoadMediaCanNotExcludeItsSelf;
                return false;
            }

            // Any media that excludes or holds another must allow at least one contact, and a
            // MaxContacts of 0 or below fails with that media's own message. Example: chat
            // IsOnHoldForEmail true with chat MaxContacts 0 fails with
            // WorkLoadChatMaxConnectionGreaterThanZero, provided the earlier checks passed.
            if (aTarget.VoiceWorkLoadMediaType.IsExcludedForChat || aTarget.VoiceWorkLoadMediaType.IsOnHoldForChat
                || aTarget.VoiceWorkLoadMediaType.IsExcludedForEmail || aTarget.VoiceWorkLoadMediaType.IsOnHoldForEmail
				|| aTarget.VoiceWorkLoadMediaType.IsExcludedForOpenMedia || aTarget.VoiceWorkLoadMediaType.IsOnHoldForOpenMedia
                || aTarget.VoiceWorkLoadMediaType.IsExcludedForSMS || aTarget.VoiceWorkLoadMediaType.IsOnHoldForSMS)
            {
                if (aTarget.VoiceWorkLoadMediaType.MaxContacts <= 0)
                {
                    aRuleArgs.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.WorkLoadVoiceMaxConnectionGreaterThanZero;
                    return false;
                }
            }

            if (aTarget.ChatWorkLoadMediaType.IsExcludedForVoice || aTarget.ChatWorkLoadMediaType.IsOnHoldForVoice
                || aTarget.ChatWorkLoadMediaType.IsExcludedForEmail || aTarget.ChatWorkLoadMediaType.IsOnHoldForEmail
				|| aTarget.ChatWorkLoadMediaType.IsExcludedForOpenMedia || aTarget.ChatWorkLoadMediaType.IsOnHoldForOpenMedia
                || aTarget.ChatWorkLoadMediaType.IsExcludedForSMS || aTarget.ChatWorkLoadMediaType.IsOnHoldForSMS)
            {
                if (aTarget.ChatWorkLoadMediaType.MaxContacts <= 0)
                {
                    aRuleArgs.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.WorkLoadChatMaxConnectionGreaterThanZero;
                    return false;
                }
            }

            if (aTarget.EmailWorkLoadMediaType.IsExcludedForVoice || aTarget.EmailWorkLoadMediaType.IsOnHoldForVoice
                || aTarget.EmailWorkLoadMediaType.IsExcludedForChat || aTarget.EmailWorkLoadMediaType.IsOnHoldForChat
				|| aTarget.EmailWorkLoadMediaType.IsExcludedForOpenMedia || aTarget.EmailWorkLoadMediaType.IsOnHoldForOpenMedia
                || aTarget.EmailWorkLoadMediaType.IsExcludedForSMS || aTarget.EmailWorkLoadMediaType.IsOnHoldForSMS)
            {
                if (aTarget.EmailWorkLoadMediaType.MaxContacts <= 0)
                {
                    aRuleArgs.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.WorkLoadEmailMaxConnectionGreaterThanZero;
                    return false;
                }
            }

			if (aTarget.OpenMediaWorkLoadMediaType.IsExcludedForVoice || aTarget.OpenMediaWorkLoadMediaType.IsOnHoldForVoice
				|| aTarget.OpenMediaWorkLoadMediaType.IsExcludedForChat || aTarget.OpenMediaWorkLoadMediaType.IsOnHoldForChat
				|| aTarget.OpenMediaWorkLoadMediaType.IsExcludedForEmail || aTarget.OpenMediaWorkLoadMediaType.IsOnHoldForEmail
				|| aTarget.OpenMediaWorkLoadMediaType.IsExcludedForSMS || aTarget.OpenMediaWorkLoadMediaType.IsOnHoldForSMS)
			{
				if (aTarget.OpenMediaWorkLoadMediaType.MaxContacts <= 0)
				{
					aRuleArgs.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.WorkLoadOpenMediaMaxConnectionGreaterThanZero;
					return false;
				}
			}

            if (aTarget.SMSWorkLoadMediaType.IsExcludedForVoice || aTarget.SMSWorkLoadMediaType.IsOnHoldForVoice
                || aTarget.SMSWorkLoadMediaType.IsExcludedForChat || aTarget.SMSWorkLoadMediaType.IsOnHoldForChat
                || aTarget.SMSWorkLoadMediaType.IsExcludedForEmail || aTarget.SMSWorkLoadMediaType.IsOnHoldForEmail
				|| aTarget.SMSWorkLoadMediaType.IsExcludedForOpenMedia || aTarget.SMSWorkLoadMediaType.IsOnHoldForOpenMedia)
            {
                if (aTarget.SMSWorkLoadMediaType.MaxContacts <= 0)
                {
                    aRuleArgs.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.WorkLoadSMSMaxConnectionGreaterThanZero;
                    return false;
                }
            }

            // Reached only when every earlier check passes.
            return true;
        }

        /// <summary>
        /// Uses errorMessage both as the exception message and, through SetFriendlyErrorMessage, as
        /// its friendly message before throwing.
        /// </summary>
        private void ThrowWorkLoadDeleteException(string errorMessage)
        {
            var exception = new WorkLoadDeleteException(errorMessage);
            exception.SetFriendlyErrorMessage(errorMessage);
            throw exception;
        }
        #endregion
        #region Property list

        /// <summary>
        /// Holds one registered descriptor per property, each pairing a property name with its
        /// database column in FieldName, plus a lookup keyed by property name that is built on
        /// demand.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Local instance of the class. This is meant to be used for accessing
            /// the properties from an instance only.
            /// </summary>
            private static WorkLoad Local
            {
                // Lazily creates one WorkLoad instance, used only to reach its FieldManager in
                // GetAll.
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new WorkLoad();
                        }
                    }
                    return local;
                }
            }

            private static WorkLoad local;

            internal static void Initialize()
            {
                // ID and Name below are declared with new, hiding the base descriptors. Copying
                // their column names (Pkey and Name) keeps the base Entity<WorkLoad> descriptors
                // pointing at the same columns.
                Entity<WorkLoad>.Properties.Name.FieldName = Name.FieldName;
                Entity<WorkLoad>.Properties.ID.FieldName = ID.FieldName;
            }

            private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;

            private static object sync = new object();
            private static object lLookupSync = new object();

            /// <summary>
            /// ApplyRuleToOutgoingVoiceCall and IsDefault both default to false and map to columns
            /// of the same name.
            /// </summary>
            public static PropertyInfo<bool> ApplyRuleToOutgoingVoiceCall =
                RegisterProperty<bool>(
                    typeof (WorkLoad),
                    new PropertyInfo<bool>(
                        "ApplyRuleToOutgoingVoiceCall",
                        "ApplyRuleToOutgoingVoiceCall",
                        false)
                        {FieldName = "ApplyRuleToOutgoingVoiceCall", FieldType = typeof (bool)});

            /// <summary>
            /// SiteRefId defaults to Guid.Empty, takes its display name from resources and maps to
            /// the FKSite column.
            /// </summary>
            public static PropertyInfo<System.Guid> SiteRefId =
                RegisterProperty<System.Guid>(
                    typeof(WorkLoad),
                    new PropertyInfo<System.Guid>(
                        "SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, System.Guid.Empty)
                        {FieldName = "FKSite", FieldType = typeof(System.Guid)});

			public static PropertyInfo<bool> IsDefault =
				RegisterProperty<bool>(
					typeof(WorkLoad),
					new PropertyInfo<bool>(
						"IsDefault",
						"IsDefault",
						false)
						{ FieldName = "IsDefault", FieldType = typeof(bool) });



			/// <summary>
			/// Each media-type descriptor has an empty FieldName and a new WorkLoadMediaType as its
			/// default value, so it names no column of the workload row.
			/// </summary>
			public static PropertyInfo<WorkLoadMediaType> VoiceWorkLoadMediaType =
				RegisterProperty<WorkLoadMediaType>(
					typeof (WorkLoad),
					new PropertyInfo<WorkLoadMediaType>("VoiceWorkLoadMediaType", "", new WorkLoadMediaType())
						{FieldName = "", FieldType = typeof (WorkLoadMediaType)});

			public static PropertyInfo<WorkLoadMediaType> ChatWorkLoadMediaType =
				RegisterProperty<WorkLoadMediaType>(
					typeof (WorkLoad),
					new PropertyInfo<WorkLoadMediaType>("ChatWorkLoadMediaType", "", new WorkLoadMediaType())
						{FieldName = "", FieldType = typeof (WorkLoadMediaType)});

			public static PropertyInfo<WorkLoadMediaType> EmailWorkLoadMediaType =
				RegisterProperty<WorkLoadMediaType>(
					typeof (WorkLoad),
					new PropertyInfo<WorkLoadMediaType>("EmailWorkLoadMediaType", "", new WorkLoadMediaType())
						{FieldName = "", FieldType = typeof (WorkLoadMediaType)});

			public static PropertyInfo<WorkLoadMediaType> OpenMediaWorkLoadMediaType =
				RegisterProperty<WorkLoadMediaType>(
					typeof (WorkLoad),
					new PropertyInfo<WorkLoadMediaType>("OpenMediaWorkLoadMediaType", "", new WorkLoadMediaType())
						{FieldName = "", FieldType = typeof (WorkLoadMediaType)});

			public static PropertyInfo<WorkLoadMediaType> SMSWorkLoadMediaType =
				RegisterProperty<WorkLoadMediaType>(
					typeof (WorkLoad),
					new PropertyInfo<WorkLoadMediaType>("SMSWorkLoadMediaType", "", new WorkLoadMediaType())
						{FieldName = "", FieldType = typeof (WorkLoadMediaType)});

			/// <summary>
			/// ID maps to the Pkey column.
			/// </summary>
			new public static PropertyInfo<Guid> ID =
                RegisterProperty<Guid>(
                    typeof (WorkLoad),
                    new PropertyInfo<Guid>(
                        "ID",
                        "ID")
                        {FieldName = "Pkey", FieldType = typeof (Guid)});

            new public static PropertyInfo<string> Name =
                RegisterProperty<string>(
                    typeof (WorkLoad),
					new PropertyInfo<string>(
                        "Name",
                        jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name,
						string.Empty)
                        {FieldName = "Name", FieldType = typeof (string)});

            /// <summary>
            /// The audit descriptors map Created to CreatedOn, LastModified to ModifiedOn and
            /// LastModifiedBy to ModifiedBy; CreatedBy keeps its own name as column.
            /// </summary>
            public static PropertyInfo<DateTime> Created =
                RegisterProperty<DateTime>(
                    typeof (WorkLoad),
                    new PropertyInfo<DateTime>(
                        "Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created)
                        {FieldName = "CreatedOn", FieldType = typeof (DateTime)});

            public static PropertyInfo<DateTime> LastModified =
                RegisterProperty<DateTime>(
                    typeof (WorkLoad),
                    new PropertyInfo<DateTime>(
                        "LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified)
                        {FieldName = "ModifiedOn", FieldType = typeof (DateTime)});

            public static PropertyInfo<string> CreatedBy =
                RegisterProperty<string>(
                    typeof (WorkLoad),
					new PropertyInfo<string>(
                        "CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy,
						string.Empty)
                        {FieldName = "CreatedBy", FieldType = typeof (string)});

            public static PropertyInfo<string> LastModifiedBy =
                RegisterProperty<string>(
                    typeof (WorkLoad),
					new PropertyInfo<string>(
                        "LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy,
						string.Empty)
                        {FieldName = "ModifiedBy", FieldType = typeof (string)});

            /// <summary>
            /// Looks the name up in the dictionary from GetAll. A name that is not registered
            /// raises KeyNotFoundException from the dictionary indexer.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// This static method returns a dictionary with an entry for every property
            /// in the object. The dictionary is populated the first time this method is
            /// called. After that the same dictionary is returned every time.
            /// </summary>
            /// <returns>Lookup table of property names mapped to property paths.</returns>
            public static System.Collections.Generic.IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                if (lLookupSync == null) lLookupSync = new object();
                lock (lLookupSync)
                {
                    // Filled once under lLookupSync from the registered properties of the Local
                    // instance, keyed by property name; later calls return the same dictionary. If
                    // a name were registered twice, the descriptor assigned last would win.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new System.Collections.Generic.Dictionary<string, Csla.Core.IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(
                            aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
        }

        #endregion Property list
    }
}
