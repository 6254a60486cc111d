/*
 * Runs a configured SQL query against a chosen database provider during a call, copies columns of
 * one result row into call variables, optionally runs a separate write statement, and then selects
 * a success or fault child branch. Execute records the outcome in m_querySuccess, and
 * EvaluateConditions reads that flag to pick the branch. The cached result set, row index and
 * fresh-query flag persist between executions, so IncrementIndex can step later executions through
 * further rows without re-querying. A toolbox item builds the activity with one success and one
 * fault branch. A designer locks that structure and offers verbs to pick the provider and edit
 * both statements, and a validator reports a missing provider, missing statements or an
 * insufficient license.
 */
using System;
using System.Workflow.ComponentModel;
using System.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Compiler;
using System.ComponentModel.Design;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Decisions.Branch;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Configuration;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Workflow.Telephony;
using System.Drawing.Design;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Data;
using System.Collections.Generic;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Configuration.BusinessObjects;
using System.Drawing;
using Mindscape.WpfPropertyGrid;
using Csla.Core;
using QuerySettings = global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings;
using VariableColumnMapping = global::Elderix.Routing.Workflow.Common.VariableColumnMapping;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Restricts the activity to the premium license tier and to the four workflow types listed.
    /// </summary>
    [WorkflowSupported(jaltaRen.Configuration.EnterpriseServices.Management.Types.EnterpriseVWMLicense.Premium, new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType[]
    {
        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.VoiceProtocol,
        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.DataDid,
        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.ChatInbound,
        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.Voicemail
    })]
    [ActivityValidator(typeof(ActivityDecisionDBValidator))]
    [ToolboxItem(typeof(ActivityDecisionDBToolboxItem))]
    [Designer(typeof(ActivityDecisionDBDesigner))]
    [ActivityToolboxName("ActivityDecisionDB")]
    [ToolboxBitmap(typeof(ActivityDecisionDB), "Resources.DBLookup32x32.png")]
     
    public class ActivityDecisionDB: ActivityDecisionTelephony
    {
        #region Private Members
         
        // Identifier of the selected database provider. Execute copies it into
        // QueryDefinition.DatabaseProviderID on every run, and the designer enables its edit verbs
        // only when this ID resolves to a valid provider.
        private Guid m_dataProviderID;
        private string m_dataProviderName = string.Empty;
        private string m_username = string.Empty;    

        // NonSerialized and XmlIgnore keep this field out of both binary and XML serialization.
        [NonSerialized, System.Xml.Serialization.XmlIgnore]
        private string m_password = string.Empty;   

        // Outcome flag written by Execute and possibly overwritten by ExecuteWriteDB;
        // EvaluateConditions uses it to choose between the first non-fault branch and the fault
        // branch.
        private bool m_querySuccess;
        // Both settings objects start non-null, so a freshly created activity can be opened in the
        // editor dialog without a null check.
        private QuerySettings m_queryDefinition = new QuerySettings();
        private QuerySettings m_writeDefinition = new QuerySettings();
        // Result set cached across executions. It is kept while IncrementIndex still finds rows,
        // and it is set to null when the rows run out.
        private DataSet m_data;
        // Zero-based index into the rows of the first table of m_data; it selects the row that
        // Execute copies into variables.
        private int m_querryIndex;
        // When true, the next Execute re-runs the read query and also runs the write statement.
        // IncrementIndex clears it only when it moves to an existing row, and Execute sets it back
        // to true at the end of every run.
        private bool m_newQuery = true;

        #endregion

        public ActivityDecisionDB()
        {
        }

        [Browsable(false)]
        public Guid DataProviderId
        {
            get { return m_dataProviderID; }

            set { Set(ref m_dataProviderID, value, "DSN"); }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [GlobalizedProperty("QueryDefinition", Description = "QueryDefinitionDescription", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [EditorDialogType(typeof(DatabaseForm))]
        [Category("QueryDefinition")]
        public QuerySettings QueryDefinition
        {
            get { return m_queryDefinition; }

            set { Set(ref m_queryDefinition, value, "QueryDefinition"); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [GlobalizedProperty("WriteDefinition", Description = "WriteDefinitionDescription", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [EditorDialogType(typeof(DatabaseForm))]
        [Category("QueryDefinition")]
        /// <summary>
        /// Definition of the SQL statement to be executed.
        /// </summary>
        public QuerySettings WriteDefinition
        {
            get { return m_writeDefinition; }

            set { Set(ref m_writeDefinition, value, "WriteDefinition"); }
        }

        [Browsable(true)]
        [Category("Connection Settings")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [GlobalizedProperty("DataProviderName", Description = "Desc_DataProviderName", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [DefaultValue(null)]
        /// <summary>
        /// Gets or sets data provider name that is selected by the user.
        /// </summary>
        public string DataProviderName
        {
            get { return m_dataProviderName; }

            set { Set(ref m_dataProviderName, value, "DataProviderName"); }
        }

        #region public Functions

        /// <summary>
        /// Iterates the Data Set counter
        /// </summary>       
        public bool IncrementIndex()
        {
            // Example with a three-row result: starting from index 0, successive calls move to 1
            // (true) and 2 (true). The next call reaches 3, which equals the row count, so state
            // is reset and the call returns false. With no cached data, the first call already
            // returns false.
            m_querryIndex++;

            if (m_data == null || m_querryIndex >= m_data.Tables[0].Rows.Count)
            {
                // Resetting index, data and flag together makes the next Execute start a fresh
                // query from the first row.
                m_querryIndex = 0;
                m_data = null;
                m_newQuery = true;
                return false;
            }

            // With the flag cleared, the next Execute reuses the cached m_data at the new index
            // and skips the write statement.
            m_newQuery = false;
            return true;
        }

        /// <summary>
        /// returns the database provider
        /// </summary>
        public DatabaseProvider GetDataProvider()
        {
            // Returns whatever the lookup yields for the stored ID, which can be null; the
            // designer and the validator both check for that case.
            return DatabaseProvider.GetByID(this.DataProviderId);
        }

        #endregion

        #region Protected Functions

        // Order of work: reset the outcome, bail out without a port or call record, re-query if
        // needed, map the current row into variables, run the write statement on fresh runs, then
        // hand off to the base implementation.
        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            // Cleared first so that every early return leaves the fault branch as the one
            // selected.
            m_querySuccess = false;
            ActivityDecisionDB activityDB = executionContext.Activity as ActivityDecisionDB;
            // The provider ID is pushed into the settings here so that
            // QueryDefinition.DatabaseProvider resolves to the currently selected provider.
            QueryDefinition.DatabaseProviderID = activityDB.DataProviderId;
            Token token = TelephonyActivityHelper.GetLoggingToken(executionContext);
              
            // Without a port or call record there is nowhere to read parameters from or write
            // results to. The method returns through the base implementation with m_querySuccess
            // still false.
            if (Port == null || Port.CallRecord == null)
            {
                Logger.Log(Level.Error, token, string.Format("{0} - Fail(Sync) Port or Call Record are NULL.", this, QueryDefinition.SqlStatement));            
                return base.Execute(executionContext);
            }

            if (QueryDefinition == null)
            {
                Logger.Log(Level.Error, token, string.Format("{0} - Fail(Sync) Invalid Query Information.", this, QueryDefinition.SqlStatement));
                return base.Execute(executionContext);
            }

            // A new query runs only when nothing is cached or a fresh run is flagged. After
            // IncrementIndex returned true, the cached set is reused and only the row changes. An
            // empty SqlStatement leaves m_data as it is.
            if (m_data == null || m_newQuery)
            { 
                if (!string.IsNullOrEmpty(QueryDefinition.SqlStatement))
                {
                    m_data = QuerySettings.ExecuteQuery(QueryDefinition.SqlStatement, QueryDefinition.DatabaseProvider, Port.CallRecord, QueryDefinition.ParameterVariables, token);                
                    // Fresh results always start from the first row.
                    m_querryIndex = 0;
                }
            }

            // Success needs at least one table with at least one row. Otherwise the empty-data-set
            // error is logged and the read outcome stays false.
            if (m_data != null && m_data.Tables.Count > 0 && m_data.Tables[0].Rows.Count > 0)
            {
                // A provider error arrives as a table with an ExecuteReaderException column whose
                // first row carries the error text. Such a result is treated as a failure, not as
                // data.
                if (!m_data.Tables[0].Columns.Contains("ExecuteReaderException"))
                {
                    m_querySuccess = true;
                    Logger.Log(Level.Informational, token, string.Format("{0} - DB Query was successful.", this, this.DataProviderName));
                    // The index is in range here: it is 0 after a fresh query, or IncrementIndex
                    // has already checked it against this table's row count.
                    DataRow row = m_data.Tables[0].Rows[m_querryIndex];
                    // Becomes true when any mapping targets the variable that CallVariableMapping
                    // lists for <<LastQueryResult>>. In that case the automatic first-column write
                    // below is skipped, so the mapped value is not replaced.
                    bool updated = false;
                    foreach (VariableColumnMapping item in QueryDefinition.ListVariables)
                    { 
                        if (!string.IsNullOrEmpty(item.ColumnName))
                        {
                            // Mappings with an empty column name are skipped, and names are
                            // trimmed before lookup. A column missing from the result makes
                            // Columns[col] null, and that mapping is ignored.
                            string col = item.ColumnName.Trim();
                            // In ADO.NET, a database NULL reads as DBNull.Value rather than null,
                            // so it passes these checks and is handed on as a value.
                            if ((m_data.Tables[0].Columns[col] != null && row[col] != null && !string.IsNullOrEmpty(item.ColumnName)))
                            {
                                if (m_data.Tables[0].Columns[col] != null && row[col] != null )
                                { 
                                    if (SystemVariableConstants.CallVariableMapping["<<LastQueryResult>>"] == item.VariableRefId)
                                        updated = true;

                                    // When the variable exists, the value goes through
                                    // UpdateVariableData for currency and date handling. When it
                                    // does not, the error is logged and the raw value is written
                                    // by reference ID straight into the call record.
                                    ICallVariable variable = Port.CallRecord.GetVariable(item.VariableRefId);

                                    if (variable != null)
                                        UpdateVariableData(variable, row[col]);
                                    else
                                    {
                                        Logger.Log(Level.Error, Port.LoggingToken, "[{0}] - Port.CallRecord.GetVariable(item.VariableRefId) return NULL", this);
                                        Port.CallRecord.UpdateVariableData(item.VariableRefId, row[col]);
                                    }

                                    if (item.VariableName != null && variable != null)
                                        Logger.Log(Level.Informational, Port.LoggingToken, "[{0}] - Updating Variable {1} with Value {2}", this, variable.Name, row[col]);
                                }
                                else
                                    Logger.Log(Level.Error, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - DB Query Setting variable {1} value was null or column {2} didnt exist.", this, item.VariableRefId, item.ColumnName));
                            }
                        }
                    }
                    // Only update the "<<LastResult>>" when no variable record match the value
                   if (QueryDefinition.ListVariables.Count == 0 || updated ==false)
                    {    
                        // Example: with no mappings and a result with columns (Balance, Name), the
                        // current row's Balance value is stored as <<LastQueryResult>>.
                        Port.CallRecord.UpdateVariableData("<<LastQueryResult>>", row.ItemArray[0]);
                    }
               
               }
                else
                {
                    // The error text is read from the first row of the error table, whatever the
                    // current index is.
                    Logger.Log(Level.Error, token, string.Format("{0} - DB Query on Data Provider {1}, Exception occurred in the provider {2} .", this, this.DataProviderName, m_data.Tables[0].Rows[0]["ExecuteReaderException"]));
                }
            }
            else
            {
                Logger.Log(Level.Error, token, string.Format("{0} - DB Query on Data Provider {1} failed. Empty data set.", this, this.DataProviderName));
            }

            // The write statement runs only when this execution started from a fresh query, not
            // when it is stepping through cached rows. Its outcome overrides the read outcome in
            // m_querySuccess.
            if (m_newQuery)
                ExecuteWriteDB(WriteDefinition, token);
     
            // Reset so the next execution queries again, unless IncrementIndex is called in
            // between.
            m_newQuery = true;
            return base.Execute(executionContext);
        }

        // Runs the write statement with the same call-record parameter binding as the read. An
        // empty statement leaves m_querySuccess untouched. A write without the error column sets
        // the flag true even when the read failed, so the success branch is then taken.
        private void ExecuteWriteDB(QuerySettings writeDefinition, Token token)
        {
            if (!string.IsNullOrEmpty(writeDefinition.SqlStatement))
            {
                DataSet data = QuerySettings.ExecuteQuery(writeDefinition.SqlStatement, writeDefinition.DatabaseProvider, Port.CallRecord, writeDefinition.ParameterVariables, token);

                // Only the ExecuteReaderException column in the first table marks an error; any
                // other result, including one with no tables, counts as success.
                if (data.Tables.Count >= 1 && data.Tables[0].Columns.Contains("ExecuteReaderException"))
                {
                    m_querySuccess = false;
                    Logger.Log(Level.Error, token, string.Format("{0} - DB Query on Data Provider {1}, Exception occurred in the provider {2} .", this, this.DataProviderName, data.Tables[0].Rows[0]["ExecuteReaderException"]));                
                }
                else
                    m_querySuccess = true;
            }
        }

        // Scans enabled children in order and stops at the first match. On success that is the
        // first child that is not a fault branch; on failure it is the first
        // ActivityBranchFaultBase. The result is null when nothing matches.
        protected override ActivityBranchBase EvaluateConditions(ActivityExecutionContext executionContext)
        {
            ActivityBranchBase selectedBranch = null;

            foreach (Activity item in EnabledActivities)
            {
                if ((m_querySuccess && !(item is ActivityBranchFaultBase)) || ((!m_querySuccess) && item is ActivityBranchFaultBase))
                    selectedBranch = item as ActivityBranchBase;

                if (selectedBranch != null)
                    break;
            }

            // Only an ActivityBranchDBSuccess selection is handed this activity instance through
            // SetDBActivity.
            if (selectedBranch is ActivityBranchDBSuccess)
                (selectedBranch as ActivityBranchDBSuccess).SetDBActivity(this);

            return selectedBranch;
        }

        // Walks up the parent chain and returns the nearest ActivityCollectDigits ancestor, or
        // null once an activity without a parent is reached.
        private ActivityCollectDigits GetParentCollectedDigitActivity(Activity act)
        {
            while (act.Parent != null)
            {
                if (act.Parent is ActivityCollectDigits)
                    return act.Parent as ActivityCollectDigits;

                act = act.Parent;
            }

            return null;
        }

        #endregion

        #region Private Functions

        // Converts the database value to suit the variable's type and format before storing it.
        // Any exception, such as an unparseable date, is logged and leaves the variable unchanged.
        private void UpdateVariableData(ICallVariable variable, object dbData)
        {
            try
            {
                // For integer-type variables with US currency formatting, the value is parsed as a
                // double and stored with no decimals. For example, "12.6" becomes "13". A value
                // that cannot be parsed leaves dbValue at 0 and stores "0".
                if (variable.FormatCurrencyType == CurrencyFormatType.USCurrency)
                {
                    if (variable.VariableType == VariableType.UnsignedInteger ||
                        variable.VariableType == VariableType.BigInteger ||
                        variable.VariableType == VariableType.Integer)
                    {
                        double  dbValue = 0.00; 
                        double.TryParse(dbData.ToString(),out dbValue );

                        Port.CallRecord.UpdateVariableData(variable.ID, dbValue.ToString("f0"));
                        return;
                    }
                }

                if (variable.VariableType == VariableType.DateTime)
                {
                    // DateTime.Parse uses the current culture and throws on text it cannot read;
                    // the catch below handles that.
                    DateTime dt = DateTime.Parse(dbData.ToString());
                    // A digit string is built in the layout a caller would key in, then parsed
                    // back through TelephonyHelper, so the stored date reflects only the parts the
                    // variable's formats keep. For month 3 and day 7, MMDDYYYY gives "0307" plus
                    // the four-digit year, and MMDDYY gives "0307" plus the year's last two
                    // digits.
                    string strValue = String.Empty;
                    // Substring(2, 2) on this string takes the last two digits for four-digit
                    // years.
                    string yearString = dt.Year.ToString();

                    switch (variable.DateFormatType)
                    {
                        case DateFormatType.MMDDYYYY:
                        case DateFormatType.MMDDYY:
                        case DateFormatType.MMDD:
                            {
                                string month = dt.Month.ToString();
                                strValue += month.PadLeft(2, '0');
                                string day = dt.Day.ToString();
                                strValue += day.PadLeft(2, '0');

                                if (variable.DateFormatType != DateFormatType.MMDD)
                                {
                                    if (variable.DateFormatType == DateFormatType.MMDDYYYY)
                                        strValue += yearString;
                                    else
                                        strValue += yearString.Substring(2, 2);
                                }
                                break;
                            }
                        case DateFormatType.DDMMYYYY:
                        case DateFormatType.DDMMYY:
                        case DateFormatType.DDMM:
                            {
                                string day = dt.Day.ToString();
                                strValue += day.PadLeft(2, '0');
                                string month = dt.Month.ToString();
                                strValue += month.PadLeft(2, '0');

                                if (variable.DateFormatType != DateFormatType.DDMM)
                                {
                                    if (variable.DateFormatType == DateFormatType.DDMMYYYY)
                                        strValue += yearString;
                                    else
                                        strValue += yearString.Substring(2, 2);
                                }
                                break;
                            }
                    }

                    string readBackTime;
                    // When a time format is set, the HHmm time string and any marker are appended
                    // after the date digits.
                    if (variable.TimeFormatType != TimeFormatType.None)
                    {
                        readBackTime = ConvertToPFReadBackTime(dt, variable.TimeFormatType);
                        strValue += readBackTime;
                    }

                    // The helper reads the string back using the same date and time format types
                    // that built it.
                    DateTime date = Ivr.Common.TelephonyHelper.ConvertDateTimeEnteredByPhoneToDateTime(strValue, variable.DateFormatType, variable.TimeFormatType);
                    Port.CallRecord.UpdateVariableData(variable.ID, date);
                    return;
                }

                // Types other than currency-formatted integers and DateTime are stored unchanged.
                Port.CallRecord.UpdateVariableData(variable.ID, dbData);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
      
        private string ConvertToPFReadBackTime(DateTime date, TimeFormatType timeFormatType)
        {
            string strReadBackTime = string.Empty;

            // Uses a 24-hour hour and minutes; 9:30 becomes "0930" and 14:05 becomes "1405".
            string hours = date.ToString("HH");
            string minutes = date.ToString("mm");
            strReadBackTime = hours + minutes;

            if (timeFormatType == TimeFormatType.AorNAorM)
            {
                // For the AM/PM format a two-digit marker is appended, "26" or "76". It is chosen
                // from whether the hour of the date is before noon.
                strReadBackTime += date.Hour < 12 ? "26" : "76";
            }

            return strReadBackTime;
        }

        #endregion
    }

    /// <summary>
    /// Serializable toolbox item; the private constructor restores its state through Deserialize
    /// when the item is deserialized.
    /// </summary>
    [Serializable]
    public class ActivityDecisionDBToolboxItem: ActivityToolboxItem
    {
        public ActivityDecisionDBToolboxItem(Type type)
            : base(type)
        {
        }

        private ActivityDecisionDBToolboxItem(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
        {
            this.Deserialize(si, context);
        }

        // Create the component when the item is dropped onto the design surface.
        protected override IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            // Builds the activity with a fixed pair of children, success first and fault second.
            // EvaluateConditions picks the first non-fault child on success, and the designer
            // blocks adding, moving and inserting children, so this pair stays as created.
            ActivityDecisionDB decisionApActivity = new ActivityDecisionDB()
            {
                FriendlyName = Resource.nameDBQuery,
                Description = Resource.DBLookupDescription
            };


            decisionApActivity.Activities.Add(new ActivityBranchDBSuccess(Resource.nameSuccess, Resource.nameSuccess, Resource.SuccessDescription));
            // The fault branch is created with its default constructor; the success branch gets
            // resource names and a description.
            decisionApActivity.Activities.Add(new ActivityBranchFaultBase());

            return new IComponent[] { decisionApActivity };
        }
    }

    /// <summary>
    /// Locks the branch structure and routes all editing through verbs and the property-page hook.
    /// Provider selection goes through an event broker call, and statement editing goes through
    /// DatabaseForm.
    /// </summary>
    [ActivityDesignerTheme(typeof(ActivityConditionTheme))]
    public class ActivityDecisionDBDesigner : ActivityDecisionDesigner, ISupportedPropertyPage
    {
        #region Private Members
        /// <summary>
        /// Verb references are kept in fields so their enabled state can be recomputed after the
        /// provider changes.
        /// </summary>
        protected ActivityDesignerVerb v_EditProvider;
        protected ActivityDesignerVerb v_EditWrite;
        protected ActivityDesignerVerb v_EditRead;
        #endregion

        #region Protected Functions

        /// <summary>
        /// Sets common values to the desinger like image and attribute description
        /// </summary>
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            SetImage(Resource.DBLookup32x32);
        }

        /// <summary>
        /// Method used to create new branch instances of the same 
        /// type when a new branch is to be added to this decision 
        /// activity.
        /// </summary>
        protected override CompositeActivity OnCreateNewBranch()
        {
            // Returning null means no new branch is created when adding a branch is requested.
            return null;
        }

        /// <summary>
        /// Function is overridden to prevent for the activity being double clicked.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Sets the functions to handle determining if child activities will be moved
        /// </summary>
        public override bool CanMoveActivities(HitTestInfo moveLocation, System.Collections.ObjectModel.ReadOnlyCollection<Activity> activitiesToMove)
        {
            return false;
        }

        /// <summary>
        /// Sets the functions to handle determining if child activities can be added to this activity.        
        /// </summary>        
        public override bool CanInsertActivities(HitTestInfo insertLocation, ReadOnlyCollection<Activity> activitiesToInsert)
        {
            return false;
        }

        /// <summary>
        /// Adds custom verbs for editing the data provider, the query and the write definition, and hides the "Add Branch" option. 
        /// </summary>
        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();

            // The verb is matched by its display text, including the ampersand accelerator.
            ActivityDesignerHelper.HideVerb(Verbs, "&Add Branch");

            v_EditProvider = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_EditDataProvider, new EventHandler(OnEditDataProvider));
            Verbs.Add(v_EditProvider);

            v_EditRead = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_EditQueryDefinition, new EventHandler(OnEditQueryDefintion));
            // Both statement verbs start enabled only when the stored provider ID resolves to a
            // provider whose IsValid is true.
            v_EditRead.Enabled = (this.Activity as ActivityDecisionDB).GetDataProvider() != null && (this.Activity as ActivityDecisionDB).GetDataProvider().IsValid;
            Verbs.Add(v_EditRead);

            v_EditWrite = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_EditWriteDefinition, new EventHandler(OnEditWriteDefintion));
            v_EditWrite.Enabled = (this.Activity as ActivityDecisionDB).GetDataProvider() != null && (this.Activity as ActivityDecisionDB).GetDataProvider().IsValid;            
            Verbs.Add(v_EditWrite);
        }

        /// <summary>
        /// Sorts the category names used by the ActivityDecisionDB control  to the values defined.
        /// </summary>        
        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);
            // Maps the internal category names used in the property attributes to resource text
            // and applies this order.
            ActivityDesignerHelper.TranslateAndSortCategories(properties,
                                                              new List<KeyValuePair<string, string>>()
                                                                  {
                                                                      new KeyValuePair<string, string>( "Activity", Resource.CategoryDBQuery),
                                                                      new KeyValuePair<string, string>( "Connection Settings", Resource.CategoryConnSettings),
                                                                      new KeyValuePair<string, string>( "QueryDefinition", Resource.CategoryQueryDefinition),
                                                                      new KeyValuePair<string, string>( "Reporting", Resource.CategoryReporting),
                                                                      new KeyValuePair<string, string>( "Auditing", Resource.CategoryAuditing),
                                                                  });
        }
        #endregion

        #region Protected Events

        protected void OnEditDataProvider(object sender, EventArgs e)
        {
            // Enabled states are recomputed after selection because both edit verbs depend on the
            // provider.
            EditDataProvider();

            if (v_EditRead != null)
                v_EditRead.Enabled = (this.Activity as ActivityDecisionDB).GetDataProvider() != null && (this.Activity as ActivityDecisionDB).GetDataProvider().IsValid;

            if (v_EditWrite != null)
                v_EditWrite.Enabled = (this.Activity as ActivityDecisionDB).GetDataProvider() != null && (this.Activity as ActivityDecisionDB).GetDataProvider().IsValid;
        }

        protected void OnEditQueryDefintion(object sender, EventArgs e)
        {
            EditDefinition("QueryDefinition");
        }

         protected void OnEditWriteDefintion(object sender, EventArgs e)
        {
            EditDefinition("WriteDefinition");
        }

        #endregion

        #region ISupportedPropertyPage Functions

        /// <summary>
        /// Dispatches on the property name passed in type. Names other than the three listed do
        /// nothing.
        /// </summary>
        void ISupportedPropertyPage.ShowPropertyPage(string value, string type, Point pageLocation)
        {
            switch (type)
            {
                case "QueryDefinition":
                case "WriteDefinition":
                    {
                        EditDefinition(type);
                    }
                    break;
                case "DataProviderName":
                    {
                        EditDataProvider();
                    }
                    break;
            }
        }

        #endregion

        void EditDataProvider()
        {
            // Raises a broker event and reads the chosen entity from eventArgs.Data. When Data
            // stays null, the stored provider is unchanged.
            GlobalEventEventArgs eventArgs = new GlobalEventEventArgs();
            EventBroker.Execute("event://EventBrokerTests/SelectDbProvider", null, eventArgs);
            if (eventArgs.Data != null)
            {
                (this.Activity as ActivityDecisionDB).PropertyDescriptorCollection["DataProviderId"].SetValue(this.Activity, (eventArgs.Data as IEntity).ID);
                (this.Activity as ActivityDecisionDB).PropertyDescriptorCollection["DataProviderName"].SetValue(this.Activity, (eventArgs.Data as IEntity).Name);
            }            
        }

        /// <summary>
        /// Checks run in order: a provider is selected, its credentials pass, and for
        /// WriteDefinition it supports writes. Each failed check shows a message box and stops. The
        /// property is fetched by reflection, so propertyName must name a QuerySettings property of
        /// the activity.
        /// </summary>
        protected void EditDefinition(string propertyName)
        {
            if (this.Activity != null)
            {
                // Guid.Empty stands for no provider chosen.
                if ((this.Activity as ActivityDecisionDB).DataProviderId == Guid.Empty)
                {
                    MessageBox.Show(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Error_SelectDataProviderText, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Error_Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ActivityDecisionDB decisionDBActivity = this.Activity as ActivityDecisionDB;
                DatabaseProvider database = decisionDBActivity.GetDataProvider();
                if (QuerySettings.TestCredentials(database))
                {
                    // QueryDefinition can be edited on any provider whose credentials pass;
                    // WriteDefinition also requires SupportWrite.
                    if (database.SupportWrite() || propertyName != "WriteDefinition")
                    {
                        QuerySettings querySettings = decisionDBActivity.GetType().GetProperty(propertyName).GetValue(decisionDBActivity, null) as QuerySettings;
                        querySettings.DatabaseProviderID = decisionDBActivity.DataProviderId;
                        // Provider ID and command type are set on the existing settings object
                        // before the dialog opens, so they persist even when the dialog is
                        // cancelled.
                        querySettings.CommandType = (propertyName == "WriteDefinition") ? CommandType.Write : CommandType.Query;

                        using (DatabaseForm queryForm = new DatabaseForm(querySettings))
                        {
                            if (queryForm.ShowDialog() == DialogResult.OK)
                            {
                                // On OK the settings returned by the dialog's active control
                                // replace the property through its descriptor.
                                querySettings = queryForm.ActiveUserControl.GetQuerySetting();
                                decisionDBActivity.PropertyDescriptorCollection[propertyName].SetValue(this.Activity as ActivityDecisionDB, querySettings);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Error_SelectDataProviderNoWriteSupport, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Error_Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Error_DBCredentialsText, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Error_Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Runs the base checks, then adds checks only for activities that have a parent. Every error
    /// added here uses number 100 and is an error rather than a warning.
    /// </summary>
    public class ActivityDecisionDBValidator : ActivityValidator
    {        
        /// <summary>
        /// Ensure that everything has been defined
        /// </summary>        
        public override System.Workflow.ComponentModel.Compiler.ValidationErrorCollection Validate(System.Workflow.ComponentModel.Compiler.ValidationManager manager, object obj)
        {
            System.Workflow.ComponentModel.Compiler.ValidationErrorCollection ret = base.Validate(manager, obj);
            ActivityDecisionDB activity = obj as ActivityDecisionDB;

            if (activity != null && activity.Parent != null)
            {
                // Distinguishes an unset provider from an ID that no longer resolves to a
                // provider.
                if (activity.DataProviderId == Guid.Empty)
                {
                    System.Workflow.ComponentModel.Compiler.ValidationError valError = new System.Workflow.ComponentModel.Compiler.ValidationError(Resource.ErrorDataProviderNotSelected,                                                                            
                                                                    100, false, "DataProviderId");
                    ret.Add(valError);
                }
                else if (DatabaseProvider.GetByID(activity.DataProviderId) == null)
                {
                    System.Workflow.ComponentModel.Compiler.ValidationError valError = new System.Workflow.ComponentModel.Compiler.ValidationError(Resource.ErrorDataProviderIsNull,                                                                            
                                                                    100, false, "DataProviderID");
                    ret.Add(valError);
                }


                // Reports an error only when both the read and the write statements are missing;
                // either statement alone satisfies this check.
                if (activity.QueryDefinition == null || string.IsNullOrEmpty(activity.QueryDefinition.SqlStatement))
                {
                    if (activity.WriteDefinition == null || string.IsNullOrEmpty(activity.WriteDefinition.SqlStatement))
                    {
                        System.Workflow.ComponentModel.Compiler.ValidationError valError = new System.Workflow.ComponentModel.Compiler.ValidationError(Resource.ErrorQueryNotSelected,
                                                                        100, false, "DataProviderId");
                        ret.Add(valError);
                    }
                }

                // The license check does not depend on the activity's own settings.
                if (!ConfigProviderSingleton.Instance.IsIvrEnterpriseLicensePremiumOrMore)
                {
                    System.Workflow.ComponentModel.Compiler.ValidationError valError = new System.Workflow.ComponentModel.Compiler.ValidationError(Resource.NotLicensedActivity,
                                                                            100, false, "CallbackPlanID");
                    ret.Add(valError);
                }

                // In the service, an alarm is sent with a flag that is true when any error was
                // collected, including errors from base.Validate.
                if (WorkflowHelper.IsRunningInService())
                {
                    string workflowName = ActivityHelper.GetWorkflowName(activity);
                    ActivityHelper.SendVwmMissingCallflowDeviceAlarm(activity.Name, workflowName, ret.Count > 0);
                }
            }

            return ret;
        }
    }
}
