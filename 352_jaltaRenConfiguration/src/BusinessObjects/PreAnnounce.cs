using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using Csla.Core;
using Csla.Validation;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    using Settings = jaltaRen.BAL.Settings.Common;
	/// <summary>
	/// Represents an agent greeting prompt.
	/// </summary>
	[Serializable]
	public class PreAnnounce : Entity<PreAnnounce>
	{
		#region Static Constructors
		static PreAnnounce()
		{
			// Must run before Initialize so the shared base entity metadata is tied to this table.
			SetTableName("tblConfig_AgentPreannounce");
			Properties.Initialize();
		}

		#endregion

		#region Private Properties

		/// <summary>
		/// A Flag representing if the prompt is set as default or not.
		/// </summary>
		private bool mIsDefault;

		private Guid mEmployeeId = Guid.Empty;
		private Guid mQueueId = Guid.Empty;
		/// <summary>
		/// Holds the name as loaded from the database. An empty value means the record was never
		/// loaded, so there is no file to rename.
		/// </summary>
		private string mOriginalName = string.Empty;

		#endregion

		#region Public Properties

		/// <summary>
		/// Represents the id of the employee the agent greetings belongs to is reprsented by this property.
		/// This represtion must be a reference value residing in the database.
		/// </summary>
		[PropertyMetadata("FKEmployee")]
		public Guid EmployeeId
		{
			get { return mEmployeeId; }
			set { SetProperty(Properties.EmployeeId, ref mEmployeeId, value); }
		}

		/// <summary>
		/// Represents the id of the queue the agent greetings belongs to is reprsented by this property.
		/// This represtion must be a reference value residing in the database.
		/// </summary>
		[PropertyMetadata("FKQueue")]
		public Guid QueueId
		{
			get { return mQueueId; }
			set { SetProperty(Properties.QueueId, ref mQueueId, value); }
		}

		/// <summary>
		/// Gets or Sets the property that contains the flag for the current company hours agent greeting
		/// </summary>
		[PropertyMetadata("IsDefault")]
		public bool IsDefault
		{
			get { return mIsDefault; }
			set { SetProperty(Properties.IsDefault, ref mIsDefault, value); }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PreAnnounce"/> class.
		/// </summary>
		private PreAnnounce()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PreAnnounce"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		internal PreAnnounce(Guid id) : base(id)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PreAnnounce"/> class.
		/// </summary>
		/// <param name="aResult">A <see cref="IQueryResult"/> instance from which the object can be initialized.</param>
		public PreAnnounce(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Saves this instance.
		/// </summary>
		/// <returns>This instance</returns>
		public override PreAnnounce Save()
		{
			try
			{
				// Renames the audio file only when a loaded record's name has changed. New records
				// skip this step.
				if (mOriginalName != Name && mOriginalName != string.Empty && AgentGreetingNameValidation(this, null))
				{
					string oldPath = GetFilePath(mOriginalName);
					string newPath = GetFilePath();
					Logger.Log(this, Level.Info, "Moving agent greeting from [{0}] to [{1}]", oldPath, newPath);
					// File.Move throws if the source is missing or the target already exists. The
					// catch below then handles it. A greeting assigned to queues has one row per
					// queue, all naming one file, so a row saved after the first finds it moved.
					if (File.Exists(oldPath) || !File.Exists(newPath))
						File.Move(oldPath, newPath);
				}
			}
			catch(Exception ex)
			{
				// A failed rename is logged and rethrown, so the database save does not go ahead
				// and the stored name keeps matching the file on disk.
				Logger.Log(this, Level.Error, "Error renaming agent greeting audio file - {0}", ToString());
				Logger.Log(this, ex);
				throw;
			}
			// The original name is not updated here, so it keeps its value unless the fields are
			// loaded again.
			return base.Save();
		}

		/// <summary>
		/// Gets the sub folder for the given PreAnnounce
		/// </summary>
		/// <returns>the folder</returns>
		public string GetSubFolderPath()
		{
			// The folder depends on the employee's language and site. Changing either of these
			// moves where the file is expected.
			Employee lEmployee = Employee.GetByID(EmployeeId);

			if (lEmployee != null)
			{
				string lLanguage = lEmployee.Language.GetStringValue();
				Guid siteRefId = Guid.Empty;
				// The site level is used only when site-based security is enabled and the employee
				// has a non-empty site.
				if (LookUpManager.Enterprise.UseSiteBasedSecurity)
				{
					siteRefId = lEmployee.SiteRefId;
				}
				if (siteRefId != Guid.Empty)
				{
					// The path is AgentGreeting\site\language\employeeId, relative to the media
					// directory.
					return Path.Combine(PromptTypes.AgentGreeting.ToString(), Path.Combine(siteRefId.ToString(), Path.Combine(lLanguage, lEmployee.ID.ToString())));
				}
				else
				{
					return Path.Combine(PromptTypes.AgentGreeting.ToString(), Path.Combine(lLanguage, lEmployee.ID.ToString()));
				}
			}
			// Unknown employee: callers receive an empty string rather than a path.
			return string.Empty;
		}

		/// <summary>
		/// Gets the file path for the current greeting
		/// </summary>
		/// <returns>The file path for the current greeting</returns>
		public string GetFilePath()
		{
			return GetFilePath(Name);
		}

		/// <summary>
		/// Given a name this function returns the full path for array play prompt.
		/// </summary>
		/// <param name="name">A name of the prompt(filename).</param>
		/// <returns>The full file path for the array play prompt</returns>
		public string GetFilePath(string name)
		{
			string lSubDir = GetSubFolderPath();
			// Without an employee folder, no path is built, so a file is never resolved against
			// the media root itself.
			if (!string.IsNullOrEmpty(lSubDir))
				return Path.Combine(Path.Combine(Settings.MediaDir, lSubDir), name);
			Logger.Log(this, Level.Error, "Error while getting file path to agent greeting audio file [{0}] - employee ID [{1}]",
			           name, EmployeeId);
			// An empty result makes File.Move in Save throw, and that error is then logged.
			return string.Empty;
		}

		/// <summary>
		/// Converts this instance to string format.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Format("Pkey: [{0}] - IsDefault: [{1}] - Queue: [{2}] - Name: [{3}] - Employee ID: [{4}]",
			                     ID, IsDefault, QueueId, Name, EmployeeId);
		}

		#region Static Methods

		/// <summary>
		/// Returns false for a null or empty name, for a name longer than the configured maximum,
		/// or for any character outside word characters, space, dash and single quote.
		/// </summary>
		public static bool IsAgentGreetingNameValid(string greetingName)
		{
			// Check greeting name for valid characters (underscore, dash, space, single quote, alphanumeric) 
			// and the length should be between 1 and the configured maximum:
			Regex lRegex = new Regex("^[\\w\\u0020\\-'_]*$");
			bool IsValid = true;
			if (CollectionUtil.IsNullOrEmpty(greetingName) || 
				greetingName.Length > jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.MaximumAgentGreetingNameLength || 
				!lRegex.IsMatch(greetingName))
			{
				IsValid = false;
			}
			return IsValid;
		}
		#endregion
		#endregion

		#region Protected Methods

		/// <summary>
		/// Returns a list of values to be used to create a contraint for an instance of this class to uniquely identify itself.
		/// </summary>
		/// <returns>List of string values for each property that will be used as key for a constraint on this entitie's insance.</returns>
		protected override string[] ConstraintValues()
		{
			// At most one greeting per employee and queue pair, scoped to this table.
			return new string[] { TableName, EmployeeId.ToString(), QueueId.ToString() };
		}

		/// <summary>
		/// Adds the business rules.
		/// </summary>
		protected override void AddBusinessRules()
		{
			// Priority 1 runs the required-reference checks before the name rule at priority 6.
			ValidationRules.AddRule(CommonRules.EmptyGuidValdation,
												new RuleArgs(Properties.EmployeeId.Name, RuleSeverity.Error) { Description = "Agent Required" },
												1);
			ValidationRules.AddRule(CommonRules.EmptyGuidValdation,
												new RuleArgs(Properties.QueueId.Name, RuleSeverity.Error) { Description = "Queue Required" },
												1);
			ValidationRules.AddRule<PreAnnounce>(AgentGreetingNameValidation, new RuleArgs(Properties.Name.Name, RuleSeverity.Error), 6);
		}

		/// <summary>
		/// Collects the entity's proprety info into a dictionary that will be used for data interaction.
		/// </summary>
		/// <param name="aParams">The dictonary that the properties of the type will be added into.</param>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			AddParamTo(aParams, Properties.QueueId, QueueId);
			AddParamTo(aParams, Properties.EmployeeId, EmployeeId);
			AddParamTo(aParams, Properties.IsDefault, IsDefault);
		}

		/// <summary>
		/// Load the supplied query result into this instance.
		/// </summary>
		/// <param name="aQueryResult">An instance of <see cref="IQueryResult"/> with the query results available.</param>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			this.mEmployeeId = aQueryResult.GetField<Guid>(Properties.EmployeeId);
			this.mQueueId = aQueryResult.GetField<Guid>(Properties.QueueId);
			this.mIsDefault = aQueryResult.GetField<bool>(Properties.IsDefault);
			// Records the loaded name so that Save can detect a rename.
			this.mOriginalName = aQueryResult.GetField<string>(Properties.Name);
		}

		#endregion

		#region Methods Needing Rule Methods
		/// <summary>
		/// A rule to validate to see if the name isn't empty, not longer than the configured maximum length and does not have
		/// invalid characters.
		/// </summary>
		/// <param name="target">
		/// The target object.
		/// </param>
		/// <param name="e">
		/// The rule argument
		/// </param>
		/// <returns>
		/// Returns true if there were no errors, false if some problem was found with the rule validation.
		/// </returns>
		public static bool AgentGreetingNameValidation(PreAnnounce target, RuleArgs e)
		{
			// The name must be a bare file name. Only the part without the extension is checked
			// for characters, so "Hello.wav" passes while the dot in the extension is not checked.
			return Path.GetFileName(target.Name) == target.Name &&
				IsAgentGreetingNameValid(Path.GetFileNameWithoutExtension(target.Name));
		}
		#endregion

		#region PropertyInfoClass

		/// <summary>
		/// Encapsulates all property names and their respective info.
		/// </summary>
		public new static class Properties
		{
			#region PropertyInfo Members

			#region Database Columns
			/// <summary>
			/// Employee Primary Key.
			/// </summary>
			public static Csla.PropertyInfo<Guid> EmployeeId = RegisterProperty<Guid>(typeof(PreAnnounce), new Csla.PropertyInfo<Guid>("EmployeeId", "EmployeeId") { FieldName = "FKEmployee", FieldType = typeof(Guid) });

			/// <summary>
			/// Queue Primary Key.
			/// </summary>
			public static Csla.PropertyInfo<Guid> QueueId = RegisterProperty<Guid>(typeof(PreAnnounce), new Csla.PropertyInfo<Guid>("QueueId", "QueueId") { FieldName = "FKQueue", FieldType = typeof(Guid) });

			/// <summary>
			/// Flag indicating whether the greeting is the default one.
			/// </summary>
			public static Csla.PropertyInfo<bool> IsDefault = RegisterProperty<bool>(typeof(PreAnnounce), new Csla.PropertyInfo<bool>("IsDefault", "IsDefault", false) { FieldName = "IsDefault", FieldType = typeof(bool) });
			#endregion

			#region Base Entity Columns
			/// <summary>
			/// The ID field Column name.
			/// </summary>
			public static Csla.PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(PreAnnounce), new Csla.PropertyInfo<Guid>("ID", "ID") { FieldName = "Pkey", FieldType = typeof(Guid) });

			/// <summary>
			/// The Name field Column name.
			/// </summary>
			public static Csla.PropertyInfo<string> Name = RegisterProperty<string>(typeof(PreAnnounce), new Csla.PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string) });

			/// <summary>
			/// The created date Column name.
			/// </summary>
			public static Csla.PropertyInfo<System.DateTime> Created = RegisterProperty<System.DateTime>(typeof(PreAnnounce), new Csla.PropertyInfo<System.DateTime>("Created", Resources.Created) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });

			/// <summary>
			/// The last modified date Column name.
			/// </summary>
			public static Csla.PropertyInfo<System.DateTime> LastModified = RegisterProperty<System.DateTime>(typeof(PreAnnounce), new Csla.PropertyInfo<System.DateTime>("LastModified", Resources.LastModified) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });

			/// <summary>
			/// The created by Column name.
			/// </summary>
			public static Csla.PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(PreAnnounce), new Csla.PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });

			/// <summary>
			/// The last modified by Column name.
			/// </summary>
			public static Csla.PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(PreAnnounce), new Csla.PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });

			/// <summary>
			/// The site reference Column name.
			/// </summary>
			public static Csla.PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(PreAnnounce), new Csla.PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId) { FieldName = "", FieldType = typeof(Guid) });

			#endregion

			/// <summary>
			/// Local reference to lock the structure so that multiple threads do not contend the thread.
			/// </summary>
			private static object sync = new object();

			/// <summary>
			/// Local and lazy initialized instance.
			/// </summary>
			private static PreAnnounce local;

			/// <summary>
			/// Local reference to ensure thread safety for lookup operations.
			/// </summary>
			private static object lLookupSync = new object();

			/// <summary>
			/// Local reference that holds the name with the PropertyInfo objects as the value.
			/// </summary>
			private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;

			/// <summary>
			/// Gets the local instance in a lazy and thread safe manner.
			/// </summary>
			/// <value>
			/// The local instance.
			/// </value>
			private static PreAnnounce Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
						{
							local = new PreAnnounce();
						}
					}
					return local;
				}
			}

			/// <summary>
			/// Initializes all the proprties.
			/// </summary>
			internal static void Initialize()
			{
				// Points the shared base property infos at this type's column names. Without this,
				// base queries would use the wrong name and ID columns.
				Entity<PreAnnounce>.Properties.Name.FieldName = Name.FieldName;
				Entity<PreAnnounce>.Properties.ID.FieldName = ID.FieldName;
			}

			#endregion

			#region Methods

			/// <summary>
			/// Gets the PropertyInfo object with the given name.
			/// </summary>
			/// <param name="propertyName">
			/// Name of the property.
			/// </param>
			/// <returns>
			/// Returns the PropertyInfo object with the given name
			/// </returns>
			public static IPropertyInfo GetBy(string propertyName)
			{
				// Throws KeyNotFoundException for a name that is not registered.
				return PreAnnounce.Properties.GetAll()[propertyName];
			}

			/// <summary>
			/// Gets all the registered properties for the PreAnnounce class.
			/// </summary>
			/// <returns>
			/// Returns all the registered properties for the PreAnnounce class.
			/// </returns>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						// Filled once from a throwaway instance. Later registrations are not
						// reflected in the list.
						PreAnnounce.Properties.Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
					}
				}
				// The same dictionary is returned to every caller. Changing it changes the lookup
				// for everyone.
				return mPropInfoLookup;
			}
			#endregion

		}
		#endregion
	}
}
