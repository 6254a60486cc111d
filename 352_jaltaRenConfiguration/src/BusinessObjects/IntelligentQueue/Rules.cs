/*
 * Holds one named routing expression for a site and workflow type, stored as a row in the rules
 * table, and owns two child collections: routing rules and variables. A grouping container records
 * where parentheses open and close around the routing rules. Loading reads the row's own fields
 * and then loads the child rows that point back at this rule. Changes in either child collection
 * re-raise property changes, revalidate and mark this entity dirty; a flag mutes routing-rule
 * notifications while loading or resetting state. Saving writes the row and then any dirty child
 * collection, and deleting removes the children first; RulesCollection lists these entities and
 * filters them by workflow type.
 */
using Csla;
using Csla.Core;
using Csla.Validation;
using Desaware.MachineLicense35;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xaml;
using jaltaRen.Common;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
    /// <summary>
    /// Represents the Routing Expression that is applied to the Workflow.
    /// </summary>
    [Serializable]
    public class Rules : Entity<Rules>
    {
        #region Fields

        /// <summary>
        /// Assigned only through SetRoutingRules, which moves the event subscriptions from the old
        /// collection to the new one.
        /// </summary>
        private RoutingRuleCollection m_routingRules = null; // NULL is appropriate. The routing rules
                                                             // are lazy loaded, so instead of an
                                                             // unnecessary query (which we know is wasteful),
                                                             // we do it when the consumer needs the expression.

        private VariableCollection m_variables = null; // NULL is appropriate. The variables
                                                       // are lazy loaded, so instead of an
                                                       // unnecessary query (which we know is wasteful),
                                                       // we do it when the consumer needs the expression.
        private WorkflowType m_workflowType;
        /// <summary>
        /// While true, routing-rule changes raise no RoutingRules notification and do not mark this
        /// entity dirty; validation still runs. Variable events ignore it. LoadFields and MarkOld
        /// set it, and StopFiringEventsForRoutingRules sets it from outside.
        /// </summary>
        private bool m_StopFiringRoutingRuleEvents = false;

        /// <summary>
        /// Defines the (Associated) routing rules that are contained within this parent Expression.
        /// </summary>
        [PropertyMetadata("", DefaultValue = "new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.RoutingRule[0]")]
        [Browsable(false)]
        public RoutingRule[] RoutingRules 
        { 
            // Returns a new array copy on each read and never triggers lazy loading, so before the
            // collection is loaded it reports zero rules.
            get 
            {
                if (m_routingRules != null)
                    return m_routingRules.ToArray();
                else
                    return new RoutingRule[0];
            } 
        }

        /// <summary>
        /// Defines the variables that are contained within this parent Expression.
        /// </summary>
        [PropertyMetadata("", DefaultValue = "new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Variable[0]")]
        [Browsable(false)]
        public Variable[] Variables
        {
            get
            {
                // Like RoutingRules: a copy on each read, empty while the variables are unloaded.
                if (m_variables != null)
                    return m_variables.ToArray();
                else
                    return new Variable[0];
            }
        }
        #endregion Fields

        #region Properties

        /// <summary>
        /// Defines the name of the rule.
        /// </summary>
        [PropertyMetadata("Name")]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        /// <summary>
        /// The metadata maps this property to the FKSite column.
        /// </summary>
        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get { return base.SiteRefId; }
            set { base.SiteRefId = value; }
        }

        /// <summary>
        /// Persisted in a string column; the converter registered in the static constructor turns
        /// the container into XAML and back.
        /// </summary>
        [PropertyMetadata("Groupings", FieldType = typeof(string))]
        public GuidGroupingContainer Groupings
        {
            // Read from the routing-rule collection, so the collection must have been set by
            // loading, GetRoutingRules or SetRoutingRules first.
            get { return m_routingRules.Groupings; }
        }

        [PropertyMetadata("Type", DefaultValue = "WorkflowType.Voice", FieldType = typeof(int))]
        public WorkflowType Type
        {
            get { return m_workflowType; }
            set
            {
                // Only a real change assigns the value and raises the "Type" notification;
                // assigning the current value does nothing.
                if (m_workflowType != value)
                {
                    m_workflowType = value;
                    PropertyHasChanged("Type");
                }
            }
        }

        public string RoutingRulesString
        {
            get
            {
                // Rebuilt from the current rules and groupings on every read.
                return GetDisplayExpression(this);
            }
        }

        #endregion Properties

        #region Static Properties

        public static Rules EmptyRule
        {
            get
            {
                // Each read returns a separate new instance built with the private constructor.
                return new Rules();
            }
        }

        #endregion Static Properties

        #region Constructors and Factory Method

        /// <summary>
        /// Runs once per type: it sets the table, copies column names onto the base metadata, and
        /// registers the converters that the data layer uses for Type and Groupings.
        /// </summary>
        static Rules()
        {
            SetTableName("tblConfig_VWM_Rules");

            // Copies the Name and ID column names onto the base class metadata, so queries in the
            // base use this table's "Name" and "Pkey" columns.
            Properties.Initialize();

            // Register the bi-directional converters for the properties that require conversion
            PropertyConverter.GetInstance().Register<WorkflowType, int>(
                Rules.Properties.Type,
                aType => (int)aType, // WorkflowType to int
                aInt => (WorkflowType)aInt); // int to WorkflowType
            // Groupings go to the database as XAML text. A string that fails to load comes back as
            // null, and LoadFields then keeps the container already on the collection.
            PropertyConverter.GetInstance().Register<GuidGroupingContainer, string>(
                Rules.Properties.Groupings,
                s => SerializeData(s), // GuidGroupingContainer to string
                s => DeserializeData<GuidGroupingContainer>(s)); // string to GuidGroupingContainer
        }

        /// <summary>
        /// Used by EmptyRule and by Properties.Local.
        /// </summary>
        private Rules() { }

        /// <summary>
        /// Initializes a new instance of the Rules Class.
        /// </summary>
        /// <param name="id"></param>
        internal Rules(Guid id) : base(id) { }

        public Rules(IQueryResult result, bool isChild)
            : base(result, isChild)
        {
        }

        #endregion Constructors and Factory Method

        #region Custom Duplicate Detection Logic

        /// <summary>
        /// Writing to Type is governed by CommonRules.Deny, registered before the base write rules.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            // Keyed by the registered property name "Type", the same name that the setter reports
            // in its change notification.
            AddCanWriteRule(Properties.Type.Name, CommonRules.Deny);
            base.AddCanWriteRules();
        }
        #endregion Custom Duplicate Detection Logic

        #region Validation Logic

        /// <summary>
        /// Priorities run 1, 2, 5, 5, 7, 8: name checks come first, then the presence of children,
        /// then the children's own broken rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            ValidationRules.AddRule(CommonRules.StringRequired,
                new RuleArgs("Name", RuleSeverity.Error) { Description = Resources.ErrorEmptyName }, 1);

            // Passed to StringMaxLength as its argument; for example, a 51-character name breaks
            // this rule.
            var dictionary = new Dictionary<string, object>
            {
                { "MaxLength", 50 }
            };
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new DecoratedRuleArgs("Name",
                     RuleSeverity.Error,
                    dictionary)
                { Description = Resources.ErrorNameMaxLength50 }, 2);

            // Both presence checks share priority 5, and each counts only the children currently
            // loaded.
            ValidationRules.AddRule<Rules, RuleArgs>(ValidateMinimumRoutingRules,
                new RuleArgs("RoutingRules", RuleSeverity.Error,
                    Resources.ErrorNoRoutingRulesAssigned), 5);

            ValidationRules.AddRule<Rules, RuleArgs>(ValidateMinimumVariables,
                new RuleArgs("Variables", RuleSeverity.Error,
                    Resources.ErrorNoVariablesAssigned), 5);

            ValidationRules.AddRule<Rules, RuleArgs>(ValidateRoutingRules,
                new RuleArgs("RoutingRules", RuleSeverity.Error,
                    Resources.ErrorNoRoutingRuleValue), 7);

            ValidationRules.AddRule<Rules, RuleArgs>(ValidateVariables,
                new RuleArgs("Variables", RuleSeverity.Error,
                    Resources.ErrorNoVariableNameAssigned), 8);
        }

        /// <summary>
        /// Uses the array copy, so an unloaded collection counts as zero rules and fails here.
        /// </summary>
        private static bool ValidateMinimumRoutingRules(Rules target, RuleArgs args)
        {
            return target.RoutingRules.Length >= 1;
        }

        private static bool ValidateMinimumVariables(Rules target, RuleArgs args)
        {
            return target.Variables.Length >= 1;
        }

        /// <summary>
        /// All() returns true for an empty set, so an entity with no rules passes this check and is
        /// caught only by ValidateMinimumRoutingRules.
        /// </summary>
        private static bool ValidateRoutingRules(Rules target, RuleArgs args)
        {
            return target.RoutingRules.All(item => item.BrokenRulesCollection.Count <= 0);
        }

        /// <summary>
        /// Stops at the first variable with broken rules and sets the message to match. Exactly two
        /// broken rules means both name and value are missing. Otherwise the first broken rule
        /// decides: if it is on Action the value is missing, and if not the name is.
        /// </summary>
        private static bool ValidateVariables(Rules target, RuleArgs args)
        {
            foreach (var variable in target.Variables)
            {
                // Example: a variable whose name and value are both empty carries two broken rules
                // and gets the combined message.
                if (variable.BrokenRulesCollection.Count == 2) // Neither have been assigned
                {
                    args.Description = Resources.ErrorNoVariableNameAndValueAssigned;
                    return false;
                }

                if (variable.BrokenRulesCollection.Count > 0)
                {
                    // Both branches return, so only the first broken rule of the first invalid
                    // variable is examined.
                    foreach (var brokenRule in variable.BrokenRulesCollection)
                    {
                        // A broken rule on the Action property is reported as a missing value.
                        if (brokenRule.Property == Variable.Properties.Action.Name)
                        {
                            args.Description = Resources.ErrorNoVariableValueAssigned;
                            return false;
                        }

                        args.Description = Resources.ErrorNoVariableNameAssigned;
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion Validation Logic

        #region UniqueConstraint

        /// <summary>
        /// Uniqueness is checked on table name plus Name.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Name };
        }

        #endregion //UniqueConstraint

        #region Data access

        /// <summary>
        /// Loads an DataRecord into the current object
        /// </summary>
        /// <param name="aQueryResult"></param>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // IQ v4, the Expression is stored within the same table as the Rules, so no need to get expression (since it's a rule).
            // And we need the SiteRefId for validation purposes (so the unique name site validation works).
            
            m_StopFiringRoutingRuleEvents = true; // No need to fire routing rules events since they're lazy-loaded.
            // The registered converter turns the stored int back into a WorkflowType.
            m_workflowType = aQueryResult.GetField<WorkflowType>(Properties.Type);
            // Set through the property so site-based unique-name validation has the site.
            SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);

            // Exception: these should be loaded from database here
            GetRoutingRules(); // Needed to convert nodes in the collection and get the RoutingRulesString.
                               // They can then save these rules back into the database if they modify the rules.
            var treeRepresentation = aQueryResult.GetField<GuidGroupingContainer>(Properties.Groupings);
            // Null when the column is empty or its XAML fails to load; the collection then keeps
            // its current container, which is new and empty after a fresh load.
            if (treeRepresentation != null)
            {
                m_routingRules.Groupings = treeRepresentation;
            }

            // IQv4 Provider is supporting SqlDataProvider only 
            // (that employs the {WorkflowType}_Rules/{WorkflowType}_Variables table design.
            if (DataProviderManager.GetProvider() is SqlDataProvider)
            {
                // With any other provider m_variables stays null, so Variables reports an empty
                // array and the minimum-variables rule fails.
                GetVariables(); // Needed to get the variable string. They can then save these variables back into the database
                                // if they modify the variables.
            }

            // Re-enabled only after both child loads. The flag never covered variable events, so
            // variable list changes during loading still reach Variables_ListChanged.
            m_StopFiringRoutingRuleEvents = false;
        }

        ///<summary>
        ///Defines the set of additional paramaters specific to this entity required for its insert/update query
        ///</summary>
        protected override void AdditionalParams(IDictionary<string,object> aParams)
        {
            // These are the columns specific to this entity; Groupings reads from the routing-rule
            // collection, so that collection must exist when saving.
            AddParamTo(aParams, Properties.Type, Type);
            AddParamTo(aParams, Properties.Groupings, Groupings);
            AddParamTo(aParams, Properties.SiteRefId, SiteRefId);
        }

        /// <summary>
        /// Runs after the row's own insert or update. Each dirty child collection has every item
        /// marked with MarkModifiedLast before SaveCollection, routing rules before variables, and
        /// the base post-step comes last.
        /// </summary>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            // An unloaded collection (null) was never changed, so there is nothing to save.
            if (m_routingRules != null && m_routingRules.IsDirty)
            {
                foreach (var routingRule in m_routingRules)
                {
                    routingRule.MarkModifiedLast();
                }

                m_routingRules.SaveCollection();
            }

            if (m_variables != null && m_variables.IsDirty)
            {
                foreach (var variable in m_variables)
                {
                    variable.MarkModifiedLast();
                }

                m_variables.SaveCollection();
            }

            base.InsertUpdateQueryPostOp(aConnection);
        }

        /// <summary>
        /// The base step runs first, then dirty variables and dirty routing rules are sent through
        /// DataPortal.Update, in the reverse of the order used in the post-step.
        /// </summary>
        protected override void InsertUpdateQueryTryOp()
        {
            base.InsertUpdateQueryTryOp();

            if (m_variables != null && m_variables.IsDirty)
            {
                DataPortal.Update(m_variables);
            }

            if (m_routingRules != null && m_routingRules.IsDirty)
            {
                DataPortal.Update(m_routingRules);
            }
        }

        /// <summary>
        /// Subscribes again to the child collections and their items after deserialization, so
        /// change tracking keeps working on the rebuilt object.
        /// </summary>
        protected override void OnDeserialized(StreamingContext context)
        {
            base.OnDeserialized(context);

            HookRoutingRuleEvents();
            HookVariableEvents();
        }

        /// <summary>
        /// Called just prior to executing the data-layer delete for this entity
        /// </summary>
        protected override void DeleteCommandPreOp(EntityCriteria aCriteria, IDbCommand aCommand)
        {
            // The children are deleted after the base pre-step. Going through GetVariables and
            // GetRoutingRules loads them if needed, so unloaded children are deleted too.
            base.DeleteCommandPreOp(aCriteria, aCommand);

            // Delete all the variables
            aCriteria.Entity.GetVariables().DeleteAll();
            // Delete all the routing rules
            aCriteria.Entity.GetRoutingRules().DeleteAll();
        }


        #endregion //Data access

        #region Public Methods

        /// <summary>
        /// Sets the routing rules collection for this parent routing rule.
        /// </summary>
        /// <param name="routingRules">The redecorated routing rule</param>
        public void SetRoutingRules(RoutingRuleCollection routingRules)
        {
            // Detaching first means the old collection can no longer mark this entity dirty.
            // Hooking afterwards also subscribes to every item already in the new collection.
            UnhookRoutingRuleEvents();
            
            m_routingRules = routingRules;

            HookRoutingRuleEvents();
        }

        /// <summary>
        /// Gets the Routing rules that are associated with this parent.
        /// </summary>
        public RoutingRuleCollection GetRoutingRules()
        {            
            // Loads only once, filtering child rows whose FKRule equals this ID. The collection is
            // installed before Load so that list changes raised while loading reach the handlers,
            // and it starts with an empty grouping container.
            if (m_routingRules == null)
            {
                SetRoutingRules(new RoutingRuleCollection { Groupings = new GuidGroupingContainer() });
                m_routingRules.Where(RoutingRule.Properties.FKRule, ID).Load();
            }
            
            return m_routingRules;
        }

        /// <summary>
        /// Sets the variables for this rule
        /// </summary>
        /// <param name="variables">The redecorated variable collection</param>
        public void SetVariables(VariableCollection variables)
        {
            UnhookVariableEvents();

            m_variables = variables;

            HookVariableEvents();
        }

        /// <summary>
        /// Gets the Variable rules that are associated with this rule.
        /// </summary>
        public VariableCollection GetVariables()
        {
            // Same lazy pattern as GetRoutingRules, with no grouping container.
            if (m_variables == null)
            {
                SetVariables(new VariableCollection());
                m_variables.Where(Variable.Properties.FKRule, ID).Load();
            }

            return m_variables;
        }

        /// <summary>
        /// The caller must set it back to false, or routing-rule changes keep going unnoticed for
        /// dirtiness and notifications.
        /// </summary>
        public void StopFiringEventsForRoutingRules(bool value)
        {
            m_StopFiringRoutingRuleEvents = value;
        }


        #endregion Public Methods

        #region Public Methods Associated w/Parent Expression

        /// <summary>
        /// Needs the routing-rule collection to be set; unlike RoutingRules, nothing here checks
        /// for null.
        /// </summary>
        public string GetRoutingRulesExpression()
        {
            return m_routingRules.ToExpression();
        }

        #endregion

        #region Entity Implementation

        /// <summary>
        /// Unloaded children (null) count as clean, so only collections that were actually loaded
        /// can make the entity dirty.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty ||
                       (m_routingRules != null && m_routingRules.IsDirty) ||
                       (m_variables != null && m_variables.IsDirty);
            }
        }

        /// <summary>
        /// Everything is marked clean after a save, so the entity and its children no longer count
        /// as dirty or new.
        /// </summary>
        public override void OnAfterSave(Rules updatedItem)
        {
            base.OnAfterSave(updatedItem);
            MarkClean();
        }

        /// <summary>
        /// Handlers are detached first, so that resetting the children cannot reach the
        /// list-changed handlers and call MarkDirty again. Each child is marked clean and old, and
        /// the deleted-item lists are cleared because those deletions are already persisted. The
        /// handlers are attached again at the end.
        /// </summary>
        internal override void MarkClean()
        {
            UnhookRoutingRuleEvents();
            UnhookVariableEvents();
            
            foreach (var rRule in RoutingRules)
            {
                rRule.MarkClean();
                rRule.MarkOld();
            }
            foreach (var variable in Variables)
            {
                variable.MarkClean();
                variable.MarkOld();
            }

            if (m_routingRules != null)
            {
                m_routingRules.MarkOld();
                m_routingRules.DeletedItems.Clear();
            }

            if (m_variables != null)
            {
                m_variables.MarkOld();
                m_variables.DeletedItems.Clear();
            }

            base.MarkClean();

            base.MarkOld();
            HookRoutingRuleEvents();
            HookVariableEvents();
        }

        /// <summary>
        /// After the base copy, each routing rule and variable is copied on its own, pointed at the
        /// copy's ID through FKRule, and placed in a new collection installed with the Set methods,
        /// so the copy's events are hooked.
        /// </summary>
        public override IEntity Copy()
        {
            var newRules = (Rules)base.Copy();

            var newRoutingRuleCollection = new RoutingRuleCollection();
            var newVariableCollection = new VariableCollection();
            
            foreach (var rrItem in newRules.RoutingRules)
            {
                var newRoutingRule = (RoutingRule)rrItem.Copy();
                newRoutingRule.FKRule = newRules.ID;
                newRoutingRuleCollection.Add(newRoutingRule);
            }

            foreach (var variableItem in newRules.Variables)
            {
                var newVariable = (Variable)variableItem.Copy();
                newVariable.FKRule = newRules.ID;
                newVariableCollection.Add(newVariable);
            }

            newRules.SetRoutingRules(newRoutingRuleCollection);
            newRules.SetVariables(newVariableCollection);

            return newRules;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// SetVariables, MarkClean and MarkOld always unhook before hooking, so each handler stays
        /// attached once; OnDeserialized only hooks.
        /// </summary>
        private void HookVariableEvents()
        {
            if (m_variables != null)
            {
                m_variables.ListChanged += Variables_ListChanged;

                foreach (var item in m_variables)
                {
                    ((Variable) item).PropertyChanged += variable_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Must run on the same collection that was hooked, so all item subscriptions are removed
        /// with it.
        /// </summary>
        private void UnhookVariableEvents()
        {
            if (m_variables != null)
            {
                m_variables.ListChanged -= Variables_ListChanged;

                foreach (var item in m_variables)
                {
                    ((Variable) item).PropertyChanged -= variable_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Mirrors HookVariableEvents for routing rules; items added later are subscribed in
        /// RoutingRules_ListChanged.
        /// </summary>
        private void HookRoutingRuleEvents()
        {
            if (m_routingRules != null)
            {
                m_routingRules.ListChanged += RoutingRules_ListChanged;

                foreach (var item in m_routingRules)
                {
                    ((RoutingRule)item).PropertyChanged += routingRule_PropertyChanged; 
                }
            }
        }

        private void UnhookRoutingRuleEvents()
        {
            if (m_routingRules != null)
            {
                m_routingRules.ListChanged -= RoutingRules_ListChanged;

                foreach (var item in m_routingRules)
                {
                    ((RoutingRule)item).PropertyChanged -= routingRule_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Any property change on a single variable is surfaced as a change of the whole Variables
        /// property.
        /// </summary>
        private void variable_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            FireVariablesPropertyChanged();
        }

        /// <summary>
        /// New items are subscribed here because HookVariableEvents only covered the items present
        /// at hook time. Every list change revalidates and marks this entity dirty, with no
        /// suppression.
        /// </summary>
        private void Variables_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                m_variables[e.NewIndex].PropertyChanged += variable_PropertyChanged; 
                
            }

            FireVariablesPropertyChanged();
            Validate();

            MarkDirty();
        }


        /// <summary>
        /// Same as Variables_ListChanged, except that the notification and MarkDirty are skipped
        /// while the flag is set; Validate still runs.
        /// </summary>
        private void RoutingRules_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                m_routingRules[e.NewIndex].PropertyChanged += routingRule_PropertyChanged;
            }

            FireRoutingRulesPropertyChanged();
            Validate();

            if (!m_StopFiringRoutingRuleEvents)
            {
                MarkDirty();
            }
        }

        private void routingRule_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            FireRoutingRulesPropertyChanged();
        }

        /// <summary>
        /// Item-level and list-level routing-rule changes both pass through here, so one flag mutes
        /// both.
        /// </summary>
        private void FireRoutingRulesPropertyChanged()
        {
            if (!m_StopFiringRoutingRuleEvents)
            {
                OnPropertyChanged("RoutingRules");
            }
        }

        private void FireVariablesPropertyChanged()
        {
            OnPropertyChanged("Variables");
        }

        /// <summary>
        /// Serializes a GuidGroupingContainer data into a compact string
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <returns></returns>
        private static string SerializeData<T>(T data)
        {
            string sData = string.Empty;
            try
            {
                // If saving to XAML throws, the failure is raised with the exception source,
                // message and stack trace.
                sData = XamlServices.Save(data);
            }
            catch (Exception e)
            {
                throw new SerializationException(string.Format("{0} : {1} : {2}", e.Source, e.Message, e.StackTrace), e);
            }

            return sData;
        }
        /// <summary>
        /// Reverses SerializeData. The text is written into a MemoryStream with a StreamWriter,
        /// which defaults to UTF-8, and then loaded as XAML. Any failure yields default(T), which
        /// for the grouping container is null.
        /// </summary>
        private static T DeserializeData<T>(string data)
        {
            // Deserialize the data when downcasting
            T retVal = default(T);
            try
            {
                // MemoryStream to hold and "stream" to the data
                MemoryStream outStream = new MemoryStream();
                StreamWriter writer = new StreamWriter(outStream); // Used to write the sData to teh stream
                writer.Write(data);
                writer.Flush();
                // Rewinding is required: after writing, the position is at the end, so Load would
                // see no content.
                outStream.Position = 0;
                retVal = (T)XamlServices.Load(outStream);
            }
            catch (Exception)
            {
                retVal = default(T);
            }

            return retVal;
        }

        /// <summary>
        /// Works like MarkClean but only marks state old. Routing-rule events are muted for the
        /// duration, and the flag is left false afterwards whatever its value was before the call.
        /// </summary>
        internal override void MarkOld()
        {
            UnhookRoutingRuleEvents();
            UnhookVariableEvents();
            m_StopFiringRoutingRuleEvents = true;

            foreach (var rrItem in RoutingRules)
            {
                rrItem.MarkOld();
            }

            foreach (var variableItem in Variables)
            {
                variableItem.MarkOld();
            }
            
            base.MarkOld();
            HookVariableEvents();
            HookRoutingRuleEvents();
            m_StopFiringRoutingRuleEvents = false;
        }

        #endregion // Helper Methods

        #region Public Static Methods

        /// <summary>
        /// Example: rules A, B and C with sequence numbers 1, 2, 3, where A has operator And, B has
        /// Or, and one grouping starts at A and ends at B. This gives "(A And B) Or C", each letter
        /// being that rule's DisplayValue. A rule's own operator joins it to the next rule, so the
        /// last rule's operator is never shown. No rules gives an empty string.
        /// </summary>
        public static string GetDisplayExpression(Rules expression)
        {
            var exp = new StringBuilder();
            var orderedRules = expression.RoutingRules.OrderBy(rr => rr.SequenceNumber).ToList();

            foreach (var member in orderedRules)
            {
                // One "(" is added for each grouping that starts at this rule, so nested groups
                // sharing a start produce several.
                expression.Groupings.GuidConditionGroupings.Where(g => g.StartingCondition == member.ID).ToList().
                    ForEach(g => exp.Append("("));
                exp.Append(member.DisplayValue);
                expression.Groupings.GuidConditionGroupings.Where(g => g.EndingCondition == member.ID).ToList().
                    ForEach(g => exp.Append(")"));

                // If member is not the last.
                if (member != orderedRules.Last())
                    exp.Append(" " + member.Operator.ToString() + " ");
            }

            return exp.ToString();
        }

        /// <summary>
        /// Helper method to check if ruleType is contained in a subset of ruletypes that are Valid with Rad
        /// </summary>
        /// <param name="ruleType"></param>
        /// <returns></returns>
        public static bool IsValidRadRuleType(Enum ruleType)
        {
            var validRuleTypes = new List<Enum>()
                {
                    RuleTypes.TimeBased,
                    RuleTypes.NumAgentsAvailableGroup,
                    RuleTypes.NumAgentsAvailableSite,
                };
            return validRuleTypes.Contains(ruleType);
        }

        /// <summary>
        /// Helper method to check if ruleType is contained in a subset of ruletypes that are available with Advanced or More
        /// </summary>
        /// <param name="ruleType"></param>
        /// <returns></returns>
        public static bool IsRuleAvailableWithAdvancedOrMore(Enum ruleType)
        {
            var validRuleTypes = new List<Enum>()
                {
                    RuleTypes.ShiftBased,
                    RuleTypes.NotSet,
                };
            return validRuleTypes.Contains(ruleType);
        }

        #endregion // Public Static Methods


        /// <summary>
        /// Helper class for word-processing intellisence while using the <seealso cref="Rules"/> class.
        /// </summary>
        public static class Properties
        {
            #region Fields

            /// <summary>
            /// Instance used only so that FieldManager can list the registered properties in
            /// GetAll.
            /// </summary>
            static Rules local;

            private static object sync = new object();

            private static object lLookupSync = new object();

            /// <summary>
            /// RoutingRules and Variables have an empty FieldName, so they map to no column; the
            /// other properties name their database columns.
            /// </summary>
            public static PropertyInfo<RoutingRule[]> RoutingRules = RegisterProperty(typeof(Rules), new PropertyInfo<RoutingRule[]>("RoutingRules", "", new RoutingRule[0], RelationshipTypes.Child) { FieldName = "", FieldType = typeof(RoutingRule[]) });

            public static PropertyInfo<Variable[]> Variables = RegisterProperty(typeof(Rules), new PropertyInfo<Variable[]>("Variables", "", new Variable[0], RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Variable[]) });

            public static PropertyInfo<string> Name = RegisterProperty(typeof(Rules), new PropertyInfo<String>("Name", Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });

            public static PropertyInfo<Guid> SiteRefId = RegisterProperty(typeof(Rules), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, new Guid(), RelationshipTypes.Child) { FieldName = "FKSite", FieldType = typeof(Guid) });

            /// <summary>
            /// The default is a new empty grouping container, and the column type is string because
            /// the value is stored as XAML.
            /// </summary>
            public static PropertyInfo<GuidGroupingContainer> Groupings = RegisterProperty(typeof(Rules), new PropertyInfo<GuidGroupingContainer>("Groupings", Resources.Groupings, (GuidGroupingContainer)Activator.CreateInstance(typeof(GuidGroupingContainer)), RelationshipTypes.Child) { FieldName = "Groupings", FieldType = typeof(string) });

            public static PropertyInfo<WorkflowType> Type = RegisterProperty(typeof(Rules), new PropertyInfo<WorkflowType>("Type", "Type", WorkflowType.Voice, RelationshipTypes.Child) { FieldName = "Type", FieldType = typeof(int) });

            public static PropertyInfo<Guid> ID = RegisterProperty(typeof(Rules), new PropertyInfo<Guid>("ID", "ID", new Guid(), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });

            public static PropertyInfo<DateTime> Created = RegisterProperty(typeof(Rules), new PropertyInfo<DateTime>("Created", Resources.Created, new DateTime(), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<DateTime> LastModified = RegisterProperty(typeof(Rules), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, new DateTime(), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<string> CreatedBy = RegisterProperty(typeof(Rules), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });

            public static PropertyInfo<string> LastModifiedBy = RegisterProperty(typeof(Rules), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            /// <summary>
            /// Helper class whose sole purpose is to leverage reflection for strongly-typed properties.
            /// </summary>
            static Rules Local
            {
                get
                {
                    // Builds a Rules through the private constructor when none is cached; the
                    // check happens outside the lock.
                    if (local == null)
                        lock (sync)
                            local = new Rules();
                    return local;
                }
            }
            #endregion //Fields

            #region Initialization

            /// <summary>
            /// Called from the Rules static constructor.
            /// </summary>
            internal static void Initialize()
            {
                Entity<Rules>.Properties.Name.FieldName = Name.FieldName;
                Entity<Rules>.Properties.ID.FieldName = ID.FieldName;
            }
            #endregion

            #region Metadata
            /// <summary>
            /// The dictionary indexer throws KeyNotFoundException for a name that is not
            /// registered.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// Filled once under the lock from the registered properties; if two share a name, the
            /// later one wins. Callers receive the shared dictionary itself.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
            #endregion
        }
    }


    /// <summary>
    /// Collection of Rules entities read from the same table as Rules.
    /// </summary>
    [Serializable]
    public class RulesCollection : EntityCollection<RulesCollection, Rules>
    {
        #region Constructors and Factory Methods

        internal static RulesCollection Get(IDataReader dataReader)
        {
            return new RulesCollection(dataReader);
        }

        public string Name 
        { 
            get;
            set; 
        }

        /// <summary>
        /// Constructor for we can instantiate new RuleCollections.
        /// </summary>
        public RulesCollection()
        { }

        /// <summary>
        /// Create a RuleCollection with rules contained within the dataReader argument.
        /// </summary>
        /// <param name="dataReader">the data</param>
        private RulesCollection(IDataReader dataReader) : base(dataReader) { }

        #endregion Constructors and Factory Methods

        #region Entity Collection Implementation

        /// <summary>
        /// Uses the table name set in the Rules static constructor.
        /// </summary>
        protected override string TableName
        {
            get { return Entity<Rules>.TableName; }
        }

        /// <summary>
        /// Limits the query to rules of the current site through the shared helper.
        /// </summary>
        protected override RulesCollection WhereAssociatedToSite()
        {
            return Helper.WhereStandardAssociatedToSiteClause<RulesCollection, Rules>(this);
        }

        #endregion

        /// <summary>
        /// Builds a new RulesCollection from the items whose Type equals the given type.
        /// </summary>
        public RulesCollection FilterByWorkflowType(WorkflowType type)
        {
            var rulesCol = new RulesCollection();
            FindAll(c => c.Type == type).ForEach(r => rulesCol.Add(r));
            return rulesCol;
        }
        public static WhereInfo WhereClauseByWorkflowType(WorkflowType type)
        {
            // The enum is passed as Int16 and matched against the Type column, to be combined with
            // other conditions by And.
            return new WhereInfo(Rules.Properties.Type, Convert.ToInt16(type), CombinationOperator.And);
        }

    }
}
