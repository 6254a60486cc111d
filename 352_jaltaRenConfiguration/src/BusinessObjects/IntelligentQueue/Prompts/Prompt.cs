using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Reflection;
using Csla.Validation;
using jaltaRen.Common;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;



namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

	/// <summary>
	/// The entity object for a Prompt 
	/// </summary>
	[Serializable]
    
    public class Prompt : EntityMembership<Prompt, PromptMember, PromptMemberCollection>, IPrompt
    {
    	#region Properties
   
        //Actual members of the group
	    internal const string cMembersTableName = "tblConfig_VWM_PromptMembers";

        static Prompt()
        {
            // The table name and field-name mapping must be set before any Prompt is used, because
            // the base entity queries rely on them.
            SetTableName("tblConfig_VWM_Prompts");
            Properties.Initialize();
        }
	    
        #region IPrompt Members

        public object Sync
        {
            get { return m_sync; }
        }

        private readonly object m_sync = new object();

        private CallVariableCollection m_callVariableCollection;
		private PromptCustomRecordingCollection m_customRecordingCollection;

        #endregion

        /// <summary>
        /// Implementation specific properties
        /// </summary>
		public static class Properties
		{
		    #region Local and Initialization

            internal static void Initialize()
            {
                Entity<Prompt>.Properties.Name.FieldName = Name.FieldName;
                Entity<Prompt>.Properties.ID.FieldName = ID.FieldName;
            }

            private static Prompt local;

            private static Prompt Local
            {
                get { 
					// The null check is made outside the lock, so two threads can each create an
					// instance. The last one assigned wins, which is harmless because it is only
					// used to read registered property metadata.
					if (local == null)
					{
                        lock (sync)
                        {
                            local = new Prompt();
                        }
					}
                    return local; 
                }
            }
            
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static readonly object sync = new object();
            private static readonly object lLookupSync = new object();

            #endregion

            /// <summary>
            /// Get a specified property
            /// </summary>
            /// <param name="propertyName">The name of the prpoerty</param>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // A property name that is not registered throws KeyNotFoundException.
                return GetAll()[propertyName];
            }


            /// <summary>
            /// Get all the properties associated with this business object
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Built once from a throwaway instance's registered properties. Later
                        // calls return the cached dictionary outside the lock.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => { mPropInfoLookup[aInfo.Name] = aInfo; });
                    }
                }

                return mPropInfoLookup;
            }
            
            #region Property definitions

            /// <summary>
            /// This property references the group's member collection. 
            /// </summary>
            public static PropertyInfo<PromptMemberCollection> Members =
              RegisterProperty<PromptMemberCollection>(typeof(Prompt), new PropertyInfo<PromptMemberCollection>("Members",
                                                                                               "",
                                                                                               (PromptMemberCollection)Activator.CreateInstance(typeof(PromptMemberCollection)),
                                                                                               RelationshipTypes.Child)
              {
                  // An empty field name keeps the member collection out of the prompt's own column
                  // mapping.
                  FieldName = "",
                  FieldType = typeof(PromptMemberCollection)
              });
            
            /// <summary>
            /// The Category of the prompt (this is how entities get grouped in the UI
            /// </summary>
            public static PropertyInfo<string> Category =
              RegisterProperty<string>(typeof(Prompt), new PropertyInfo<string>("Category", Resources.Category, string.Empty, RelationshipTypes.Child) { FieldName = "Category", FieldType = typeof(string) });
            
            /// <summary>
            /// The delay specified for the prompt
            /// </summary>
            public static PropertyInfo<int> Delay =
              RegisterProperty<int>(typeof(Prompt), new PropertyInfo<int>("Delay", "Delay", 0, RelationshipTypes.Child) { FieldName = "Delay", FieldType = typeof(int) });
            
            /// <summary>
            /// Is this a system prompt
            /// </summary>
            public static PropertyInfo<bool> IsSystem =
              RegisterProperty<bool>(typeof(Prompt), new PropertyInfo<bool>("IsSystem", "IsSystem", false, RelationshipTypes.Child) { FieldName = "IsSystem", FieldType = typeof(bool) });

            /// <summary>
            /// The description of the prompt
            /// </summary>
            public static PropertyInfo<string> Description =
              RegisterProperty<string>(typeof(Prompt), new PropertyInfo<string>("Description", Resources.Description, string.Empty, RelationshipTypes.Child) { FieldName = "Description", FieldType = typeof(string) });

            /// <summary>
            /// The name of the prompt. If this is a system prompt this will also be the language as per the enumeration
            /// </summary>
            public static PropertyInfo<string> Name =
              RegisterProperty<string>(typeof(Prompt), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });

            /// <summary>
            /// The site to which the Prompt belongs
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId =
              RegisterProperty<Guid>(typeof(Prompt), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, RelationshipTypes.Child) { FieldName = "FKSite", FieldType = typeof(Guid) });
            
            /// <summary>
            /// The unique identifier for this entity
            /// </summary>
            public static PropertyInfo<Guid> ID =
              RegisterProperty<Guid>(typeof(Prompt), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
            
            /// <summary>
            /// The date when the entity was created
            /// </summary>
            public static PropertyInfo<DateTime> Created =
              RegisterProperty<DateTime>(typeof(Prompt), new PropertyInfo<DateTime>("Created", Resources.Created, new DateTime(), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            
            /// <summary>
            /// The date when the entity was last updated
            /// </summary>
            public static PropertyInfo<DateTime> LastModified =
              RegisterProperty<DateTime>(typeof(Prompt), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, new DateTime(), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            
            /// <summary>
            /// The user that created the entity
            /// </summary>
            public static PropertyInfo<string> CreatedBy =
              RegisterProperty<string>(typeof(Prompt), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
            
            /// <summary>
            /// The person that last updated the entity
            /// </summary>
            public static PropertyInfo<string> LastModifiedBy =
              RegisterProperty<string>(typeof(Prompt), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            
            #endregion
        }
        

		/// <summary>
		/// Access to the group's member collection
		/// </summary>
		[Browsable(false)]
		[PropertyMetadata("")]
        public new PromptMemberCollection Members
		{
			get { return (PromptMemberCollection) base.Members; }
			// The setter adds the given collection to the existing members rather than replacing
			// them.
			set { base.Members.Add(value); }
		}

		/// <summary>
		/// A convinience function that returns true if the entity is visible in all sites.
		/// </summary>
		/// <returns></returns>
		public bool IsSharedBetweenSites()
		{
			// An empty site reference means the prompt is visible in every site.
			return SiteRefId == Guid.Empty;
		}

		private string m_category = String.Empty;

		/// <summary>
		/// Category of the prompt
		/// </summary>
		[PropertyMetadata("Category")]
		public string Category
        {
            get { return m_category; }
            set
            {
                if (!m_category.Equals(value))
                {
                    m_category = value;
                    PropertyHasChanged("Category");
                }
            }
        }

        /// <summary>
        /// -1 marks a delay never loaded or set. LoadFields overwrites it with the stored value.
        /// </summary>
        private int m_delay = -1;
        /// <summary>
        /// Delay of the prompt
        /// </summary>
        [PropertyMetadata("Delay")]
        public int Delay
        {
            get { return m_delay; }
            set
            {
                if (m_delay != value)
                {
                    m_delay = value;
                    PropertyHasChanged("Delay");
                }
            }
        }

        /// <summary>
        /// Override so that we can include colection collection items as being dirty. 
        /// </summary>
        public override bool IsDirty
        {
            // The prompt counts as dirty if the custom recording or call variable collections have
            // unsaved changes, even when no prompt field changed. The system recording collection
            // is not included.
            get { return base.IsDirty || (m_customRecordingCollection != null && m_customRecordingCollection.IsDirty) || (m_callVariableCollection != null && m_callVariableCollection.IsDirty); }
        }

		/// <summary>
		/// A list of sorted prompt members. 
		/// </summary>
		public IList<PromptMember> SortedMembers
		{
            get
            {
                List<PromptMember> sortedMembers = new List<PromptMember> { };
                foreach (PromptMember member in Members)
                {
                    sortedMembers.Add(member);
                }
                // The sort relies on PromptMember's own comparison. The result is a new list, so
                // changes to it do not reorder Members.
                sortedMembers.Sort();
                return sortedMembers;
            }
		}
        
		/// <summary>
		/// Gets the system prompt.
		/// </summary>
		/// <value>The system prompt.</value>
		[Browsable(false)]
		[PropertyMetadata("IsSystem")]
        public bool IsSystem { get; private set; }

		/// <summary>
		/// Gets or sets the selected language.
		/// </summary>
		/// <value>The selected language.</value>
		[Browsable(false)]
        [DefaultValue(Languages.English_UnitedStates)]
        public Languages LanguageSelected { get; set; }
        /// <summary>
        /// Delete all members when the Prompt is being updated.
        /// </summary>
        public bool RemoveAllMembers { get; set; }

        /// <summary>
        /// Description of the prompt
        /// </summary>
        [PropertyMetadata("Description")]
        public string Description
        {
            get { return m_description; }
            set
            {
                if (!m_description.Equals(value))
                {
                    m_description = value;
                    PropertyHasChanged("Description");
                }
            }
        }
        private string m_description = String.Empty;
        #endregion

		#region Prompt Specific methods

        /// <summary>
        /// Returns a list of Workflows that a prompt exists in
        /// </summary>
        /// <returns></returns>
        public List<IWorkflowEntity> GetWorkflowPromptMemberList()
        {
            var lWorkflowsAsscociatedToPrompt = DataPortal.Execute<WorkflowsAsscociatedToPrompt>(new WorkflowsAsscociatedToPrompt(ID));
            return lWorkflowsAsscociatedToPrompt.WorkflowPromptMemberList;
        }

        /// <summary>
        /// Get collection of the custom recordings associated with this prompt
        /// </summary>
        public PromptCustomRecordingCollection GetCustomRecordingCollection()
        {
            // The lookup result is cached on first use. This means the collection comes from
            // LookUpManager, not from a per-prompt query, unless a setter replaced it.
            return m_customRecordingCollection ?? (m_customRecordingCollection = LookUpManager.PromptCustomRecording);
        }

        /// <summary>
        /// Get collection of the system recordings associated with this prompt
        /// </summary>
        public PromptSystemRecordingCollection GetSystemRecordingCollection()
        {
            return m_systemRecordingCollection ?? (m_systemRecordingCollection = LookUpManager.PromptSystemRecording);
        }

        /// <summary>
        /// Get collection of the text recordings associated with this prompt
        /// </summary>
        public PromptTextCollection GetTextRecordingCollection()
        {
            return m_textCollection ?? (m_textCollection = LookUpManager.PromptText);
        }

        /// <summary>
        /// Set the custom recordings to be contained in the prompt
        /// </summary>
        /// <param name="customRecordingCollection"></param>
        public void SetCustomRecordingCollection(PromptCustomRecordingCollection customRecordingCollection)
        {
            m_customRecordingCollection = customRecordingCollection;
        }

        /// <summary>
        /// Set the system recordings to be contained in the prompt
        /// </summary>
        /// <param name="systemRecordingCollection"></param>
        public void SetSystemRecordingCollection(PromptSystemRecordingCollection systemRecordingCollection)
        {
            m_systemRecordingCollection = systemRecordingCollection;
        }

        /// <summary>
        /// Set the text recordings to be contained in the prompt
        /// </summary>
        /// <param name="textCollection"></param>
        public void SetTextCollection(PromptTextCollection textCollection)
        {
            m_textCollection = textCollection;
        }

        /// <summary>
        /// Get collection of the CallVariables associated with this prompt
        /// </summary>
        public CallVariableCollection GetCallVariableCollection()
        {
            return m_callVariableCollection ?? (m_callVariableCollection = LookUpManager.CallVariableAll);
        }
        
        /// <summary>
        /// Overriden load members method. Specifies the load order !
        /// </summary>
        /// <param name="aPageIndex"></param>
        /// <param name="aPageSize"></param>
        public override void LoadMembers(int aPageIndex, int aPageSize)
        {
            // The order and filter of the shared member collection are reset and loaded under the
            // same lock, so concurrent loads cannot mix their query settings.
            lock (m_sync)
            {
                Members.ClearOrderBy();
                Members.ClearWhere();
                // Members are always loaded in priority order, which is the order playback and
                // SortedMembers expect.
                Members.OrderBy(PromptMember.Properties.Priority)
                    .Where(this, false);
                base.LoadMembers(aPageIndex, aPageSize);
            }
        }

        /// <summary>
        /// Prompts do not load non members
        /// </summary>
        /// <param name="aPageIndex"></param>
        /// <param name="aPageSize"></param>
        public override void LoadNonMembers(int aPageIndex, int aPageSize) { }

		/// <summary>
		/// Overriding so that we can add new coallection items to the dirtied members
		/// </summary>
		public override void OnBeforeSave()
		{
			// Dirty members must be registered before the base save, otherwise changed priorities
			// or values of existing members are not written.
			foreach (PromptMember member in Members)
			{
                if (member.IsDirty)
                    PagingStateHelper.MembersDirtied.AddUnique(member);
			}
			base.OnBeforeSave();
		}

        /// <summary>
		/// Overriding so that we can add new coallection items to the dirtied members
		/// </summary>
        public override void OnAfterSave(Prompt updatedItem)
        {
            base.OnAfterSave(updatedItem);
            //Mark the collection clean
            if (m_customRecordingCollection != null)
                m_customRecordingCollection.MarkOld();
            if (m_systemRecordingCollection != null)
                m_systemRecordingCollection.MarkOld();
            if (m_callVariableCollection != null)
                m_callVariableCollection.MarkOld();
        }
        

		///<summary>
		///</summary>
		///<param name="nonMembers"></param>
		public override void AddToGroup(IEntity[] nonMembers)
        {
            List<PromptMember> lList = new List<PromptMember>();
            int i = 0;

            foreach(IEntity lEntity in nonMembers)
            {
                // Accepts either a raw prompt member or an existing PromptMember wrapper, whose
                // Value is unwrapped. Any other entity yields null, and null matches none of the
                // type checks below, so the new member gets no name, language or type.
                IPromptMember promptMember = lEntity as IPromptMember ?? (lEntity as PromptMember != null ? (lEntity as PromptMember).Value : null);

				PromptMember lPromptMember = PromptMember.New();
				if (promptMember is PromptRecording)
                {
                    lPromptMember.Name = promptMember.Name;
					lPromptMember.Langauge = (promptMember as PromptRecording).Language;
                    lPromptMember.PromptType = (promptMember as PromptRecording).PromptType;
					lPromptMember.ExistsOnDisk = true;
                }
                else if (promptMember is PromptQueue)
                {
                    lPromptMember.Name = (promptMember as PromptQueue).Name;
                    lPromptMember.Langauge = (promptMember as PromptQueue).Language;
                    lPromptMember.PromptType = PromptTypes.QueueStat;
                }
                else if (promptMember is PromptVariable)
                {
                    lPromptMember.Name = promptMember.Name;
                    lPromptMember.Langauge = promptMember.Language;
                    lPromptMember.PromptType = PromptTypes.Variable;
                }

                // Priority continues after the members already held in the same language, offset
                // by how many entities this call has handled so far. Example: three enUS members
                // exist and two enUS items are added, giving priorities 3 and 4. The counter also
                // advances for items in other languages, so gaps can appear; UpdatePriority closes
                // them.
                lPromptMember.Priority = Members.Count(member => member.Langauge == lPromptMember.Langauge) + i++;

                lPromptMember.Value = promptMember;

                //Added for Prompt Saving/Publishing/Playing !
                if (lEntity is PromptMember)
                {
                    (lEntity as PromptMember).SetPriority(lPromptMember.Priority);
                    lList.Add(lEntity as PromptMember);
                }
                else
                    lList.Add(lPromptMember);
            }
            IEntity[] directories = lList.ToArray();

            base.AddToGroup(directories);

            // Renumbers each language from zero after the add, so priorities stay contiguous per
            // language.
            UpdatePriority();
        }

        /// <summary>
        /// Remove members from the collection. Overridden because we need to refresh the prompt counter after a delete
        /// </summary>
        /// <param name="aMembers"></param>
        public override void RemoveFromGroup(IEntity[] aMembers)
        {
            base.RemoveFromGroup(aMembers);
            foreach (PromptMember member in aMembers)
            {
                // Removed members are set to -1, which is also the value a later renumbering would
                // sort first if they were still in the collection.
                member.Priority = -1;
            }
            // Renumbering after the removal closes the gaps left behind, e.g. priorities 0,1,2
            // with 1 removed become 0,1.
            UpdatePriority();
        }

		/// <summary>
		/// Determine if this is a system prompt (if it is do not allow editing)
		/// </summary>
        public static bool IsSystemPrompt(Prompt aPrompt, RuleArgs aArgs) 
		{ 
			// Returns true for a non-system prompt, so the rule allows writes only when IsSystem
			// is false. Copy relies on this inverted meaning.
			return !aPrompt.IsSystem;
		}
		
		/// <summary>
		/// Create a copied member from this entity
		/// </summary>
		public override IEntity Copy()
		{
		    Prompt lNewItem = New();
            lNewItem.Name = Name + " - " + Resources.Copy;
            lNewItem.Description = Description;
            // A copy of a non-system prompt keeps its category. A copy of a system prompt is moved
            // to the custom text category, which keeps CheckPromptCategory from failing on it.
            lNewItem.Category = IsSystemPrompt(this, null) ? Category : Resources.Custom_Text;
            lNewItem.Delay = Delay;
		    List<IEntity> lMembers = new List<IEntity>();
		    // Members are copied in sorted order, so AddToGroup assigns the copies the same
		    // relative priorities as the source.
		    foreach (PromptMember member in SortedMembers)
		    {
                PromptMember promptMember = PromptMember.New();
                    promptMember.Name = member.Name;
                    promptMember.Langauge = member.Langauge;
                    promptMember.PromptType = member.PromptType;
                    promptMember.Value = member.Value;
		            promptMember.ExistsOnDisk = member.ExistsOnDisk;
		            lMembers.Add(promptMember);
            }
            lNewItem.AddToGroup(lMembers.ToArray());
		    return lNewItem;
		}        

        #region Constraints, Rules and Params

		public void MarkClean()
		{
			base.MarkClean();
		}

		public void MarkOld()
		{
			base.MarkOld();
		}
        /// <summary>
        /// Validate all prompt members
        /// </summary>
        public override void Validate()
        {
            foreach (PromptMember member in Members)
            {
                // Only members in the language being edited are validated, so broken members in
                // other languages do not block a save.
                if (LanguageSelected == member.Langauge)
                {
                    member.Validate();
                }
            }
            base.Validate();
        }
        /// <summary>
        /// Constraint Column Values used to select a row in the database
        /// </summary>
        protected override string[] ConstraintValues()
        {
            // Rows are matched by table name and prompt name, so prompt names are expected to be
            // unique within the table.
            return new string[] { TableName, Name };
        }
        
        /// <summary>
        /// Add business rules that this specified entity must obey
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();
            AddCanWriteRule(Properties.Category.Name, IsSystemPrompt);
            AddCanWriteRule(Properties.Name.Name, IsSystemPrompt);
            AddCanWriteRule(Properties.Description.Name, IsSystemPrompt);
        }

        /// <summary>
        /// Add business rules that this specified entity must obey
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(Util.CommonRules.StringRequired,
                   new RuleArgs(Properties.Name.Name, RuleSeverity.Error, string.Format(Resources.Invalid_EmptyField, Resources.Name)), 1);
            //Valdiate the Category of the Prompt (This is a 1 level drill down so add a rule here)
            ValidationRules.AddRule(CheckPromptCategory, new RuleArgs("isCategoryValid", RuleSeverity.Error, Resources.PromptValidCategory), 2);
                RuleArgs lArgs = new RuleArgs(Properties.Members.Name, RuleSeverity.Warning) { Description = Resources.ErrorNoPromptMembersAssociation };
                // Empty prompts only produce a warning, so they can still be saved.
                ValidationRules.AddRule<Prompt, RuleArgs>((target, e) => { return target != null && target.Members.Count > 0; }, lArgs, 6);

            ValidationRules.AddRule(CheckPromptMemberOnPrompt, new RuleArgs("isValid", RuleSeverity.Warning, Resources.NoFilesOnHardDrive), 4);

        }
        /// <summary>
        /// Rule delegate used to validate each prompt member
        /// </summary>
        private static bool CheckPromptMemberOnPrompt(Prompt aEntity, RuleArgs aArgs)
        {
            if (aEntity.Members != null)
            {
                foreach (IEntity entity in aEntity.Members)
                {
                    // Only the first broken rule of the first invalid member in the selected
                    // language is reported. Members in other languages are ignored, matching
                    // Validate.
                    if (aEntity.LanguageSelected == ((PromptMember)entity).Langauge && entity.BrokenRulesCollection.Count > 0)
                    {
                        aArgs.Description = entity.BrokenRulesCollection[0].Description;
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Rule delegate used to check if system prompts have valid category
        /// </summary>
        private static bool CheckPromptCategory(Prompt aEntity, RuleArgs aArgs)
        {
            // Only system prompts may use the "System" category; the match ignores case. The
            // non-short-circuit & gives the same result here.
            if (aEntity.Category.Equals("System", StringComparison.InvariantCultureIgnoreCase) & !aEntity.IsSystem)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Updates the prioritization
        /// </summary>
        private void UpdatePriority()
        {
            // Every language is renumbered separately. Members are ordered by their current
            // priority, and each language restarts at zero.
            foreach (Languages lang in Enum.GetValues(typeof(Languages)))
            {
                int priority = 0;
                foreach (PromptMember member in (SortedMembers.Where(sMembers => sMembers.Langauge == lang)).OrderBy(c => c.Priority))
                {
                    member.Priority = priority;
                    priority++;
                }
            }
        }

        /// <summary>
        /// Adds additional parameters to this object given the operation being performed
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            //Set Other Fields
            AddParamTo(aParams, Properties.Description, Description);
            AddParamTo(aParams, Properties.Category, Category);
			AddParamTo(aParams, Properties.Delay, Delay);
			AddParamTo(aParams, Properties.IsSystem, IsSystem);

			AddSiteFieldParam(aParams);
        }

        /// <summary>
        /// Loads specified entity fields from an aQueryResult
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // A null category becomes an empty string, because the Category setter calls Equals on
            // the stored value. Description gets the same fallback.
            m_category = aQueryResult.GetField<string>(Properties.Category) ??  string.Empty;
            m_description = aQueryResult.GetField<string>(Properties.Description) ?? string.Empty;
            IsSystem = aQueryResult.GetField<bool>(Properties.IsSystem);

            // Stored values may be resource keys. If a key resolves, the localized text is shown;
            // otherwise the raw value is kept. Category is also tried with a "_Text" suffix.
            m_description = Resources.ResourceManager.GetString(m_description) ?? m_description;
            m_category = Resources.ResourceManager.GetString(m_category) 
                ?? Resources.ResourceManager.GetString(m_category + "_Text") 
                ?? m_category;

            m_delay = aQueryResult.GetField<int>(Properties.Delay);
            // Every load resets the language being edited to enUS.
            LanguageSelected = Languages.English_UnitedStates;
            
            LoadSiteField(aQueryResult);
        }

        /// <summary>
        /// This is the only place where this code can be run for insert and update, because we do non standard inserts and updates for prompts!
        /// </summary>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
            // Recording and variable changes are pushed through their own data portal before the
            // prompt row is written, in the same insert/update pass.
            if (m_systemRecordingCollection != null)
            {
                foreach (PromptRecording item in m_systemRecordingCollection)
                {
                    if (item.IsDirty)
                    {
						// Workaround to make prompt generator resus happy
                        DataPortal.Update(item);
						item.MarkClean();
                    }
                }
            }
            if (m_customRecordingCollection != null)
            {
                foreach (PromptRecording item in m_customRecordingCollection)
                {
                    if (item.IsDirty)
                    {
						DataPortal.Update(item);
                    }
                }
            }

			if (m_callVariableCollection != null)
			{
				foreach (CallVariable item in m_callVariableCollection)
				{
					if (item.IsDirty)
					{
						DataPortal.Update(item);
					}
				}
			}

            base.InsertUpdateQueryPreOp(aCommand, aConnection);
        }

        /// <summary>
        /// Overridden to clean up after member deletes !
        /// </summary>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            // When RemoveAllMembers is set, every member row for this prompt is deleted by stored
            // procedure after the prompt is saved.
            if (RemoveAllMembers)
            {
                using (IDbCommand lDeleteMemberCommand = mDbWrapper.CommandFrom(aConnection, GetMemberType(), CommandTypes.Delete))
                {
                    lDeleteMemberCommand.Parameters.Clear();
                    lDeleteMemberCommand.CommandType = CommandType.StoredProcedure;
                    lDeleteMemberCommand.CommandText = "proc_DeletePromptMembersFromPrompt";
                    mDbWrapper.AddParamWithValue(lDeleteMemberCommand, string.Format("@{0}", ParentIdField), ID);
                    lDeleteMemberCommand.ExecuteNonQuery();
                }
            }
            base.InsertUpdateQueryPostOp(aConnection);
        }

        /// <summary>
        /// Set specified parameters up for a delete query given a member
        /// </summary>
        protected override void SetupDeleteItemCommand(IDbCommand aCommand, PromptMember aDeletedItem)
        {
            aCommand.Parameters.Clear();
            aCommand.CommandType = CommandType.StoredProcedure;
            aCommand.CommandText = "proc_DeletePromptMembers";//override the normal deletion one !
            // The parameter is named after the parent id field but carries the member's own ID.
            mDbWrapper.AddParamWithValue(aCommand, string.Format("@{0}", ParentIdField), aDeletedItem.ID);
        }

        /// <summary>
        /// Set specified parameters up for a insert/update query given a member
        /// </summary>
        protected override void SetupAddedMemberCommand(IDbCommand aCommand, PromptMember aMember)
        {
            aCommand.Parameters.Clear();
            // New prompts stamp their members with the prompt's creation time, so parent and
            // children share the same timestamps.
            if (IsNew)
            {
                aMember.Created = Created;
                aMember.LastModified = Created;
            }
            
            aCommand.CommandType = CommandType.StoredProcedure;
            aCommand.CommandText = "proc_InsertUpdatePromptMembers";//override the normal insert/update one !

			// The parent id parameter name is bound to the member's ID, while the prompt's own ID
			// goes in PromptRefID.
			mDbWrapper.AddParamWithValue(aCommand, "@" + ParentIdField, aMember.ID);
			mDbWrapper.AddParamWithValue(aCommand, PromptMember.Properties.PromptRefID, ID);

			// Queue members store their stats type as an integer string in the name column, and
			// their queue id in the value column. Variable members store the variable id. All
			// other members store their name in both.
			mDbWrapper.AddParamWithValue(aCommand, Prompt.Properties.Name, 
                                                aMember.PromptType == PromptTypes.QueueStat ? Convert.ToString((int)((PromptQueue) aMember.Value).QueueStatsType) : aMember.Name);
			mDbWrapper.AddParamWithValue(aCommand, PromptMember.Properties.ValueMember,
                                                aMember.PromptType == PromptTypes.QueueStat ? ((PromptQueue)aMember.Value).QueueRefID.ToString() : 
                                                (aMember.PromptType == PromptTypes.Variable) ? ((PromptVariable)aMember.Value).VariableId.ToString() : aMember.Name);
			mDbWrapper.AddParamWithValue(aCommand, PromptMember.Properties.Langauge, aMember.Langauge);
			mDbWrapper.AddParamWithValue(aCommand, PromptMember.Properties.PromptType, aMember.PromptType);
            mDbWrapper.AddParamWithValue(aCommand, PromptMember.Properties.Priority, aMember.Priority);
            // If a member has no audit user of its own, it falls back to the prompt's creator and
            // modifier.
            mDbWrapper.AddParamWithValue(aCommand, "@CreatedBy", aMember.CreatedBy ?? CreatedBy);
            mDbWrapper.AddParamWithValue(aCommand, "@LastModifiedBy", aMember.LastModifiedBy ?? LastModifiedBy);
            mDbWrapper.AddParamWithValue(aCommand, "@Created", aMember.Created);
            mDbWrapper.AddParamWithValue(aCommand, "@LastModified", aMember.LastModified);
            mDbWrapper.AddParamWithValue(aCommand, PromptMember.Properties.ExistsOnDisk, aMember.ExistsOnDisk);
        }

        /// <summary>
        /// Returns the type of members associated with this object
        /// </summary>
        protected override Type GetMemberType()
        {
            return typeof(PromptMember);
        }

        /// <summary>
        /// Reference to the system recording collection, which can be lazy loaded
        /// </summary>
        private PromptSystemRecordingCollection m_systemRecordingCollection;
        private PromptTextCollection m_textCollection;

        public void CopyTo(ref IPrompt promptCopy)
        {

        }

        /// <summary>
        /// The ctor is private as you should never use it directly
        /// </summary>
        private Prompt() 
        {
            m_systemRecordingCollection = null;
            LanguageSelected = Languages.English_UnitedStates;
        }

        // When a new Prompt entity is created from another object
        public Prompt(Guid id) : base(id)
        {
            m_systemRecordingCollection = null;
            LanguageSelected = Languages.English_UnitedStates;
        }

        /// <summary>
        /// Initialize from a data row from the database. This is called by the CSLA framework
        /// </summary>
        public Prompt(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
            //Clear out the recording collection so that it 
            //  does not use another promts collection due to static caching 
            m_systemRecordingCollection = null;       
        }

        /// <summary>
        /// Converts the prompt members to multiple recordings
        ///     This adds support for dynamic prompts
        /// </summary>
        /// <param name="MediaRecord"></param>
        /// <returns></returns>
        public List<IPromptMemberRecording> ConvertMembers(IMediaRecord mediaRecord)
        {
            List<IPromptMemberRecording> outListOfMembers = new List<IPromptMemberRecording>();
            DateTime perfStartTime = DateTime.Now;
            //just to make sure things are not null
            //This should not happen in a properly built prompt but
            // since these are all public member here its better to catch this and stop the call then just have it blow up   
            if (mediaRecord == null)
            {
                throw new InvalidOperationException("Call Record is null. Please setup Call Record before using prompt in the runtime."); 
            }
                      
            foreach (PromptMember iMemberTemp in Members)
            {
               // Only Variable, Text and TranslatedText members with no language take the caller's
               // language. Note that this writes the language back onto the member and its value,
               // so the shared member is changed for later calls.
               if ((iMemberTemp.Value.PromptType == PromptTypes.Variable || iMemberTemp.Value.PromptType == PromptTypes.Text || iMemberTemp.Value.PromptType == PromptTypes.TranslatedText))
                {
                    if (iMemberTemp.Langauge == Languages.None)
                    {
                        iMemberTemp.Langauge = (Languages)mediaRecord.GetVariableData<int>("<<Language>>");
                        iMemberTemp.Value.Language = (Languages)mediaRecord.GetVariableData<int>("<<Language>>");
                    }
                    
                }
            } 

            if (Members != null)
            {
                // Fallback order: the caller's language first, then enUS, then every member in
                // collection order, so a prompt with any members always plays something.
                List<PromptMember> getMembers = Members.FilterOnLanguage((Languages)mediaRecord.GetVariableData<int>("<<Language>>"));
                // If we could not find any prompt members using the language variable, please log an error and default the language to en-us 
                if (getMembers.Count <= 0)
                {
                    Logger.Log(Level.Warning, LoggingTokens.GetRedirectToken(mediaRecord), 
                        "Using Language variable as en-US since no active language");
                    getMembers = Members.FilterOnLanguage(Languages.English_UnitedStates);
                }
                if (getMembers.Count <= 0)
                {
                    getMembers.AddRange(Members);
                }
                foreach (PromptMember iMember in getMembers)
                {
                    IPromptMember inPromptMember = iMember.Value;
                    outListOfMembers.AddRange(ConvertMember(mediaRecord, inPromptMember));                        

                }
            }

            double perfTimeTaken = DateTime.Now.Subtract(perfStartTime).TotalSeconds;
            // TotalSeconds is almost always above zero, so this debug line is written on nearly
            // every conversion.
            if (perfTimeTaken > 0)
            {
                Logger.Log(Level.Debug, LoggingTokens.Performance, String.Format("[{0}] - PERFORMANCE - Conversion of Prompts to flatlist took {1}s", this.ToString(), perfTimeTaken));
            }
            return outListOfMembers;            
        }

        /// <summary>
        /// This methods converts the prompt member to getIPromptMemberRecordings based upon the type of prompt member
        /// </summary>
        /// <param name="MediaRecord">mediarecord used to convert the member</param>
        /// <param name="member">the prompt member that is getting converted</param>
        /// <returns>the recordings the member was converted to</returns>
        protected List<IPromptMemberRecording> ConvertMember(IMediaRecord MediaRecord, IPromptMember member)
        {
            List<IPromptMemberRecording> listOfMemberRecordings= new List<IPromptMemberRecording>();
            // if the prompt type is implements IPromptMemberDynamic use interface method to convert to IPromptMemberRecordings
            // otherwise just store the member
            try
            { 
                // The check relies on the enum order: every type from Queue through Variable is
                // treated as dynamic and is cast to IPromptMemberDynamic. If a type inside that
                // range does not implement it, the cast throws, and the error is logged below.
                if (member.PromptType >= PromptTypes.QueueStat && member.PromptType <= PromptTypes.Variable)
                { //member needs to be dynamic 
                    IPromptMemberDynamic memberDynamic = (IPromptMemberDynamic) member;
                    listOfMemberRecordings.AddRange(memberDynamic.ConvertToRecordings(MediaRecord));
                }
                else
                { //member is not dynamic just store the recording
                    // For a non-dynamic member this adds the result of an 'as' cast, which is null
                    // if the member is not an IPromptMemberRecording.
                    listOfMemberRecordings.Add(member as IPromptMemberRecording);
                    Logger.Log(Level.Warning, LoggingTokens.Performance, "Prompt member {0} didn't convert successfully", member.ToString());                         
                }
            }
            catch (Exception x)
            {
                Logger.Log(x);
            }            

            return listOfMemberRecordings;
        }

        #endregion
		
        #endregion Business Methods

        #region Overriden Properties

		/// <summary>
		/// The name of the Entity
		/// </summary>
		public override string Name
		{
			// The stored name may be a resource key, in which case the localized string is
			// returned. The setter stores the raw value unchanged.
			get { return Resources.ResourceManager.GetString(base.Name) ?? base.Name; }
			set	{ base.Name = value; }
		}

        /// <summary>
		/// Return the table name
		/// </summary>
        protected override string MembersTableName
        {
            get
            {
                return cMembersTableName;
            }
        }

        /// <summary>
        /// Return the child id field associated with the child table
        /// </summary>
        protected override string ChildIdField
        {
            get
            {
                return PromptMember.Properties.PromptRefID.FieldName;
            }
        }

        /// <summary>
        /// Return the Group ID field as defined in this class as a string
        /// </summary>
        protected override string ParentIdField
        {
            get
            {
                return Properties.ID.FieldName;
            }
        }
        #endregion

	}// Prompt
}// jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts
