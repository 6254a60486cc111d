/*
 * Holds the configuration record for one call variable, stored in tblConfig_VWM_Variables,
 * together with its runtime value. The static constructor names the table, registers the nested
 * Properties metadata and registers enum-to-number converters for the columns. The New factories
 * create instances through DataPortal and then set the category. Property setters report changes
 * so the validation and write rules added in AddCanWriteRules and AddBusinessRules can act.
 * LoadFields fills fields from a query row, translating category and description text for
 * non-custom variables and deriving DataType from the variable type. Saving checks for a duplicate
 * name before the base insert or update runs, and AdditionalParams supplies the column values.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Csla;
using Csla.Core;
using Csla.Serialization;
using Csla.Validation;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using Newtonsoft.Json;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using jaltaRen.Configuration.BusinessObjects.Util;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using DuplicateNameException = jaltaRen.Configuration.BusinessObjects.ConfigExceptions.DuplicateNameException;
using Convert = System.Convert;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public partial class CallVariable : Entity<CallVariable>
    {
        #region Properties

        /// <summary>
        /// Filled only in LoadFields, from sMapDeviceDataType by variable type; AdditionalParams
        /// does not persist it.
        /// </summary>
        private DataType mDataType;
        private VariableType mVariableType;
        private bool mSendToScreenPop;
        private bool mShowOnAgentToaster;
        private bool mIsReadOnly;
        private string mCategory;
        private string mDescription;
        private string mScreenPopDisplayName;
        /// <summary>
        /// The three format fields map to int columns through the converters registered in the
        /// static constructor.
        /// </summary>
        private DateFormatType mDateFormat;
        private TimeFormatType mTimeFormat;
        private CurrencyFormatType mCurrencyFormat;
        private VariableMaskType mMaskType;
        private int mNumberOfCharactersToShow;
        /// <summary>
        /// Runtime value of the variable; neither LoadFields nor AdditionalParams touch it, so it
        /// is never stored.
        /// </summary>
        private object mData;
        private bool mIsSticky;

        #endregion

        /// <summary>
        /// Each read builds a new instance with the public constructor, so it skips
        /// DataPortal.Create and site assignment; CategoryType stays at its Custom field default
        /// and Name is never set.
        /// </summary>
        public static CallVariable EmpyCallVariable
        {
            get { return new CallVariable(); }
        }

        /// <summary>
        /// New() yields a Custom variable. Setting CategoryType to System then also sets IsReadOnly
        /// to true and Category to the system resource text, so the explicit IsReadOnly assignment
        /// agrees with the setter's result.
        /// </summary>
        public static CallVariable NewSystem()
        {
            CallVariable newCallVariable = New();
            newCallVariable.IsReadOnly = true;
            newCallVariable.CategoryType = CategoryType.System;

            return newCallVariable;
        }

        #region Private Members

        /// <summary>
        /// Field initializers bypass the CategoryType setter, so a fresh instance has Category null
        /// and IsReadOnly false until the setter runs.
        /// </summary>
        private CategoryType mCategoryType = CategoryType.Custom;
        private bool mIsVisible = true;
        /// <summary>
        /// Starts empty rather than null, so DisplayName reads as "" on an instance that has not
        /// been loaded or named.
        /// </summary>
        private string mDisplayName = "";
        /// <summary>
        /// Guards Data only inside GetCastedData and ClearData; the Data setter itself takes no
        /// lock.
        /// </summary>
        private readonly object mSync = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters: Initialize forces the nested Properties static constructor to run, and
        /// that fills the PropertyInfo fields. The converter registrations read those fields and
        /// must come after. Each converter pairs an enum with the numeric type its column uses, for
        /// example CategoryType with short, matching the FieldType in the PropertyMetadata
        /// attributes.
        /// </summary>
        static CallVariable()
        {
            SetTableName("tblConfig_VWM_Variables");
            Properties.Initialize();
            PropertyConverter lConverter = PropertyConverter.GetInstance();
            lConverter.Register(Properties.CategoryType, aType => (short)aType, aShort => (CategoryType)aShort);
            lConverter.Register(Properties.VariableType, aType => (short)aType, aShort => (VariableType)aShort);
            lConverter.Register(Properties.FormatCurrencyType, aType => (int)aType, aShort => (CurrencyFormatType)aShort);
            lConverter.Register(Properties.DateFormatType, aType => (int)aType, aShort => (DateFormatType)aShort);
            lConverter.Register(Properties.TimeFormatType, aType => (int)aType, aShort => (TimeFormatType)aShort);
            lConverter.Register(Properties.MaskType, aType => (int)aType, aShort => (VariableMaskType)aShort);
        }

        public CallVariable()
        {
        }

        public CallVariable(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Passes the query row and the child flag straight to the base Entity constructor.
        /// </summary>
        public CallVariable(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        #endregion

        /// <summary>
        /// For example, Name "&lt;&lt;Account&gt;&gt;", CategoryType Custom, DataType String,
        /// VariableType String and Data 42 give "&lt;&lt;Account&gt;&gt;/Custom
        /// [String,String](42)". When Data is null the parenthesised part is left out.
        /// </summary>
        public override string ToString()
        {
            StringBuilder lOut = new StringBuilder();

            lOut.Append(Name);
            lOut.Append("/");
            lOut.Append(CategoryType);

            lOut.Append(" [");
            lOut.Append(DataType);
            lOut.Append(",");
            lOut.Append(VariableType);
            lOut.Append("]");

            if (Data != null)
            {
                lOut.Append("(");
                lOut.Append(Data);
                lOut.Append(")");
            }
            return lOut.ToString();
        }

        /// <summary>
        /// Hidden from XML and JSON serialization and from designers; rebuilt from ValidationRules
        /// on every read.
        /// </summary>
        [XmlIgnore, JsonIgnore, Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual BrokenRulesCollection BrokenRulesCollection => ValidationRules.GetBrokenRules();

        /// <summary>
        /// Also rewritten by the CategoryType setter, so a value set here is replaced whenever
        /// CategoryType is assigned afterwards.
        /// </summary>
        [PropertyMetadata("Category")]
        public string Category
        {
            get { return mCategory; }
            set
            {
                mCategory = value;
                PropertyHasChanged(Properties.Category.FieldName);
            }
        }

        /// <summary>
        /// Overridden only to attach the FKSite column mapping; Guid.Empty marks a shared variable,
        /// as IsShared shows.
        /// </summary>
        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get { return base.SiteRefId; }
            set { base.SiteRefId = value; }
        }

        [PropertyMetadata("Description")]
        public string Description
        {
            get { return mDescription; }
            set
            {
                mDescription = value;
                PropertyHasChanged(Properties.Description);
            }
        }

        /// <summary>
        /// Has no PropertyMetadata and reports no change, so assignments are neither tracked nor
        /// saved.
        /// </summary>
        public DataType DataType
        {
            get { return mDataType; }
            set { mDataType = value; }
        }

        /// <summary>
        /// Registered as write-once in AddCanWriteRules.
        /// </summary>
        [PropertyMetadata("VariableType", FieldType = typeof(short))]
        public VariableType VariableType
        {
            get { return mVariableType; }
            set
            {
                mVariableType = value;
                PropertyHasChanged(Properties.VariableType.FieldName);
            }
        }

        [PropertyMetadata("FormatDateType", FieldType = typeof(int))]
        public DateFormatType DateFormatType
        {
            get { return mDateFormat; }
            set
            {
                mDateFormat = value;
                PropertyHasChanged(Properties.DateFormatType.FieldName);
            }
        }

        [PropertyMetadata("FormatTimeType", FieldType = typeof(int))]
        public TimeFormatType TimeFormatType
        {
            get { return mTimeFormat; }
            set
            {
                mTimeFormat = value;
                PropertyHasChanged(Properties.TimeFormatType.FieldName);
            }
        }

        [PropertyMetadata("FormatCurrencyType", FieldType = typeof(int))]
        public CurrencyFormatType FormatCurrencyType
        {
            get { return mCurrencyFormat; }
            set
            {
                mCurrencyFormat = value;
                PropertyHasChanged(Properties.FormatCurrencyType.FieldName);
            }
        }

        /// <summary>
        /// Setting the category also sets IsReadOnly and Category. For example, System gives
        /// IsReadOnly true and Category Resources.System_Text. Any value other than Custom gets the
        /// system text, and Custom gives IsReadOnly false and Resources.Custom_Text.
        /// </summary>
        [PropertyMetadata("CategoryType", FieldType = typeof(short))]
        public CategoryType CategoryType
        {
            get { return mCategoryType; }
            set
            {
                mCategoryType = value;
                IsReadOnly = (value != CategoryType.Custom);
                Category = value == CategoryType.Custom ? Resources.Custom_Text : Resources.System_Text;
                PropertyHasChanged(Properties.CategoryType.FieldName);
            }
        }

        /// <summary>
        /// The protected setter means outside code changes this flag only through CategoryType.
        /// </summary>
        [PropertyMetadata("IsReadOnly")]
        public bool IsReadOnly
        {
            get { return mIsReadOnly; }
            protected set
            {
                mIsReadOnly = value;
                PropertyHasChanged(Properties.IsReadOnly.FieldName);
            }
        }

        [PropertyMetadata("IsVisible"), Browsable(false)]
        public bool IsVisible
        {
            get { return mIsVisible; }
            set
            {
                mIsVisible = value;
                PropertyHasChanged(Properties.IsVisible.FieldName);
            }
        }

        [PropertyMetadata("SendToScreenPop")]
        public bool SendToScreenPop
        {
            get { return mSendToScreenPop; }
            set
            {
                mSendToScreenPop = value;
                PropertyHasChanged(Properties.SendToScreenPop.FieldName);
            }
        }

        [PropertyMetadata("ShowOnAgentToaster")]
        public bool ShowOnAgentToaster
        {
            get { return mShowOnAgentToaster; }
            set
            {
                mShowOnAgentToaster = value;
                PropertyHasChanged(Properties.ShowOnAgentToaster.FieldName);
            }
        }

        [PropertyMetadata("ScreenPopDisplayName")]
        public string ScreenPopDisplayName
        {
            get { return mScreenPopDisplayName; }
            set
            {
                mScreenPopDisplayName = value;
                PropertyHasChanged(Properties.ScreenPopDisplayName.FieldName);
            }
        }

        /// <summary>
        /// The raw value is kept in mDisplayName while Name gets the value wrapped in "&lt;&lt;"
        /// and "&gt;&gt;", adding only the markers that are missing. For example, "Account" gives
        /// Name "&lt;&lt;Account&gt;&gt;", and "&lt;&lt;Account" gives "&lt;&lt;Account&gt;&gt;". A
        /// null value throws at StartsWith after mDisplayName has already been assigned.
        /// </summary>
        [PropertyMetadata("")]
        public string DisplayName
        {
            get { return mDisplayName; }
            set
            {
                string displayName = mDisplayName = value;
                if (!displayName.StartsWith("<<"))
                    displayName = @"<<" + displayName;

                if (!displayName.EndsWith(">>"))
                    displayName += @">>";

                Name = displayName;
                PropertyHasChanged("DisplayName");
            }
        }

        /// <summary>
        /// TestValue and ReturnColumnVariable are plain auto-properties with no change notification
        /// and no column mapping.
        /// </summary>
        public string TestValue { get; set; }
        public string ReturnColumnVariable { get; set; }

        #region Member Methods

        #region Business Rules

        /// <summary>
        /// IsEditable is added without a property argument. DisplayName and VariableType take
        /// CommonRules.WriteOnce. ShowOnAgentToaster and ScreenPopDisplayName can be written only
        /// while SendToScreenPop is true, so callers must set SendToScreenPop first.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();
            AddCanWriteRule(IsEditable);
            AddCanWriteRule(Properties.DisplayName, CommonRules.WriteOnce<CallVariable>);
            AddCanWriteRule(Properties.VariableType, CommonRules.WriteOnce<CallVariable>);
            AddCanWriteRule(Properties.ShowOnAgentToaster, AllowSendToScreenPop);
            AddCanWriteRule(Properties.ScreenPopDisplayName, AllowSendToScreenPop);
        }

        /// <summary>
        /// Returns true for every category other than System.
        /// </summary>
        private static bool IsSystem(CallVariable callVariable, RuleArgs ruleArgs)
        {
            return callVariable.CategoryType != CategoryType.System;
        }

        /// <summary>
        /// Write rule for the screen-pop detail properties: they are writable only when
        /// SendToScreenPop is on.
        /// </summary>
        private static bool AllowSendToScreenPop(CallVariable aCallVariable, RuleArgs aArgs)
        {
            return aCallVariable.SendToScreenPop;
        }

        #endregion

        /// <summary>
        /// A site id of Guid.Empty counts as shared across sites.
        /// </summary>
        public bool IsShared()
        {
            return SiteRefId == Guid.Empty;
        }

        /// <summary>
        /// Custom variables pass for any property. For other categories only the three screen-pop
        /// properties pass, matched by PropertyInfo.Name. For example, on a System variable writing
        /// Description fails while writing SendToScreenPop passes.
        /// </summary>
        public static bool IsEditable(CallVariable callVariable, RuleArgs ruleArgs)
        {
            return (callVariable.CategoryType == CategoryType.Custom ||
                    ruleArgs.PropertyName == Properties.ScreenPopDisplayName.Name ||
                    ruleArgs.PropertyName == Properties.SendToScreenPop.Name ||
                    ruleArgs.PropertyName == Properties.ShowOnAgentToaster.Name);
        }

        /// <summary>
        /// Used to create a new object.
        /// </summary>
        public static CallVariable New()
        {
            // Each call draws a new Guid, so repeated calls never share an id.
            return New(Guid.NewGuid());
        }

        public static CallVariable New(Guid id)
        {
            return New(id, CategoryType.Custom);
        }

        /// <summary>
        /// DataPortal.Create builds the object. The CategoryType setter then sets IsReadOnly and
        /// Category, and after that AssignSiteIfTenanting is applied.
        /// </summary>
        public static CallVariable New(Guid id, CategoryType type)
        {
            CallVariable variable = DataPortal.Create<CallVariable>(id);
            variable.CategoryType = type;
            AssignSiteIfTenanting(variable);

            return variable;
        }

        /// <summary>
        /// Assigns Name directly and not through DisplayName, so no "&lt;&lt;" "&gt;&gt;" wrapping
        /// is added and DisplayName stays "".
        /// </summary>
        public static CallVariable New(Guid id, string name)
        {
            CallVariable variable = New(id);
            variable.Name = name;
            return variable;
        }

        /// <summary>
        /// Each assignment recomputes MaskedData with the current MaskType and
        /// NumberOfCharacterToShow. Changing those two later leaves MaskedData stale until Data is
        /// set again. No change notification is raised.
        /// </summary>
        public object Data
        {
            get { return mData; }
            set
            {
                mData = value;
                MaskedData = ApplyMask(mData);
            }
        }

        /// <summary>
        /// In this class only ClearData updates the timestamp; setting Data directly leaves it
        /// unchanged.
        /// </summary>
        public DateTime DataLastUpdated { get; set; }

        /// <summary>
        /// Reads Data under mSync and returns it as is, or null when unset; no conversion is
        /// performed.
        /// </summary>
        public object GetCastedData()
        {
            object retVal = null;
            lock (mSync)
            {
                if (Data != null)
                {
                    retVal = Data;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Goes through the Data setter, so MaskedData is recomputed from null input while the lock
        /// is held.
        /// </summary>
        public void ClearData()
        {
            lock (mSync)
            {
                Data = null;
                DataLastUpdated = DateTime.Now;
            }
        }

        public bool IsCurrency()
        {
            return TelephonyHelper.IsCurrency(VariableType);
        }

        /// <summary>
        /// True only for Custom variables whose type is a currency type, String, Number, Integer or
        /// PhoneNumber; any System variable returns false.
        /// </summary>
        public bool IsMaskable()
        {
            return CategoryType == CategoryType.Custom && (IsCurrency() ||
                                                           VariableType == VariableType.String ||
                                                           VariableType == VariableType.Number ||
                                                           VariableType == VariableType.Integer ||
                                                           VariableType == VariableType.PhoneNumber);
        }

        /// <summary>
        /// Written only by the Data setter, so it reflects the mask settings in force at the last
        /// Data assignment.
        /// </summary>
        public string MaskedData { get; private set; }

        [PropertyMetadata("MaskType", FieldType = typeof(int))]
        public VariableMaskType MaskType
        {
            get { return mMaskType; }
            set
            {
                mMaskType = value;
                PropertyHasChanged(Properties.MaskType.FieldName);
            }
        }

        /// <summary>
        /// The PropertyInfo name has no "s" but the column is "NumberofCharactersToShow";
        /// AdditionalParams resets the value to 0 when MaskType is NoMask.
        /// </summary>
        [PropertyMetadata("NumberofCharactersToShow", FieldType = typeof(int))]
        public int NumberOfCharacterToShow
        {
            get { return mNumberOfCharactersToShow; }
            set
            {
                mNumberOfCharactersToShow = value;
                PropertyHasChanged(Properties.NumberOfCharacterToShow.FieldName);
            }
        }

        [PropertyMetadata("IsSticky")]
        public bool IsSticky
        {
            get => mIsSticky;
            // Uses SetPropertyValue instead of the field-plus-PropertyHasChanged pattern the other
            // setters use.
            set => SetPropertyValue(ref mIsSticky, value, "IsSticky");
        }

        #region Db

        /// <summary>
        /// Table name, wrapped Name and site id as strings. Two variables named
        /// "&lt;&lt;Account&gt;&gt;" on different sites therefore produce different values.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new[]
            {
                TableName,
                Name,
                SiteRefId.ToString()
            };
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // The stored name has its angle brackets stripped and then passes through the
            // DisplayName setter, which wraps it again. For example, "<<Account>>" gives
            // DisplayName "Account" and Name "<<Account>>". Every later field is written to its
            // backing field, so the CategoryType setter's side effects do not run.
            DisplayName = aQueryResult.GetField<string>(Properties.Name).Replace(">", "").Replace("<", "");
            mCategory = aQueryResult.GetField<string>(Properties.Category);
            mDescription = aQueryResult.GetField<string>(Properties.Description);
            mCategoryType = aQueryResult.GetField<CategoryType>(Properties.CategoryType);
            mCurrencyFormat = aQueryResult.GetField<CurrencyFormatType>(Properties.FormatCurrencyType);
            mDateFormat = aQueryResult.GetField<DateFormatType>(Properties.DateFormatType);
            mTimeFormat = aQueryResult.GetField<TimeFormatType>(Properties.TimeFormatType);

            // For non-custom categories the description and category columns hold resource keys.
            // Each key is looked up in the current culture and then en-US; if neither has it, the
            // field becomes null. Custom variables keep their stored text.
            if (mCategoryType != CategoryType.Custom)
            {
                if (!string.IsNullOrEmpty(mDescription))
                {
                    mDescription = Resources.ResourceManager.GetString(mDescription) ??
                                   Resources.ResourceManager.GetString(mDescription,
                                       new System.Globalization.CultureInfo("en-US"));
                }
                if (!string.IsNullOrEmpty(mCategory))
                {
                    mCategory = Resources.ResourceManager.GetString(mCategory) ??
                                Resources.ResourceManager.GetString(mCategory,
                                    new System.Globalization.CultureInfo("en-US"));
                }
            }

            mVariableType = aQueryResult.GetField<VariableType>(Properties.VariableType);
            // IsReadOnly comes from its own column here, not from CategoryType, because the setter
            // is bypassed.
            mIsReadOnly = aQueryResult.GetField<bool>(Properties.IsReadOnly);
            mSendToScreenPop = aQueryResult.GetField<bool>(Properties.SendToScreenPop);
            mShowOnAgentToaster = aQueryResult.GetField<bool>(Properties.ShowOnAgentToaster);
            mScreenPopDisplayName = aQueryResult.GetField<string>(Properties.ScreenPopDisplayName);

            // if the mVariableType is Time Zone change to Other
            if (Convert.ToInt32(mVariableType) == 6)
                mVariableType = VariableType.Other;

            // Runs after the remap above so that value is looked up as Other. A VariableType with
            // no entry in the map makes the dictionary indexer throw KeyNotFoundException.
            mDataType = sMapDeviceDataType[mVariableType];

            mIsVisible = aQueryResult.GetField<bool>(Properties.IsVisible);
            mMaskType = aQueryResult.GetField<VariableMaskType>(Properties.MaskType);
            mNumberOfCharactersToShow = aQueryResult.GetField<int>(Properties.NumberOfCharacterToShow);
            // Uses the property setter, unlike the surrounding fields.
            SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);
            mIsSticky = aQueryResult.GetField<bool>(Properties.IsSticky);
        }


        /// <summary>
        /// The duplicate check runs before the base preparation, so a clash throws before the
        /// command is executed.
        /// </summary>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
            ThrowIfDuplicateName();
            base.InsertUpdateQueryPreOp(aCommand, aConnection);
        }

        /// <summary>
        /// Compares against every variable in LookUpManager.CallVariableAll that has a different ID
        /// and the same SiteRefId, matching Name without regard to case. For example,
        /// "&lt;&lt;ACCOUNT&gt;&gt;" clashes with "&lt;&lt;Account&gt;&gt;" on the same site but
        /// not on another site, and the record's own ID is skipped, so re-saving does not clash
        /// with itself.
        /// </summary>
        private void ThrowIfDuplicateName()
        {
            CallVariableCollection allCallVars = LookUpManager.CallVariableAll;
            if (allCallVars.Any(variable => variable.ID != ID && variable.SiteRefId == SiteRefId &&
                                            variable.Name.Equals(Name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new DuplicateNameException(string.Format(Resources
                    .DuplicateNameExceptionMessage, Name));
            }
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Zeroing goes through the setter before any parameter is added, so the saved count is
            // 0 for unmasked variables.
            if (MaskType == VariableMaskType.NoMask || MaskType == VariableMaskType.NoMask)
            {
                NumberOfCharacterToShow = 0;
            }
            // Data, DataType, TestValue and ReturnColumnVariable are not added, so none of them
            // are saved.
            AddParamTo(aParams, Properties.Category, Category);
            AddParamTo(aParams, Properties.Description, Description);
            AddParamTo(aParams, Properties.CategoryType, CategoryType);
            AddParamTo(aParams, Properties.VariableType, VariableType);
            AddParamTo(aParams, Properties.IsReadOnly, IsReadOnly);
            AddParamTo(aParams, Properties.SendToScreenPop, SendToScreenPop);
            AddParamTo(aParams, Properties.ShowOnAgentToaster, ShowOnAgentToaster);
            AddParamTo(aParams, Properties.ScreenPopDisplayName, ScreenPopDisplayName);

            AddParamTo(aParams, Properties.TimeFormatType, TimeFormatType);
            AddParamTo(aParams, Properties.DateFormatType, DateFormatType);
            AddParamTo(aParams, Properties.FormatCurrencyType, FormatCurrencyType);

            AddParamTo(aParams, Properties.IsVisible, IsVisible);
            AddParamTo(aParams, Properties.MaskType, MaskType);
            AddParamTo(aParams, Properties.NumberOfCharacterToShow, NumberOfCharacterToShow);
            AddParamTo(aParams, Properties.SiteRefId, SiteRefId);
            AddParamTo(aParams, Properties.IsSticky, IsSticky);
        }

        #endregion

        /// <summary>
        /// The rules are given priorities 1, 2, 2 and 3 and apply to DisplayName, except the last,
        /// which is attached to DateFormatType.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules lValidationRules = ValidationRules;
            lValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(Properties.DisplayName, RuleSeverity.Error)
            {
                Description = Resources.ErrorEmptyName
            }, 1);

            // Rejects any DisplayName containing '>', '<', a space or a comma, which also keeps
            // users from typing the wrapping markers themselves.
            lValidationRules.AddRule(CommonRules.RestrictedCharacters, new CommonRules.RestrictedCharacterArgs(
                Properties.DisplayName.Name, RuleSeverity.Error, Resources
                    .ErrorInvalidNameCharactersCallVariableName,
                new[]
                {
                    '>', '<', ' ', ','
                }), 2);

            lValidationRules.AddRule<CallVariable, RuleArgs>(RestrictedCharactersInTheBeginning,
                new RuleArgs(Properties.DisplayName.Name, RuleSeverity.Error)
                {
                    Description = Resources.ErrorNumberOrXmlNotAllowedCallVariableName
                }, 2);

            // Applied to every variable, whatever its VariableType.
            lValidationRules.AddRule<CallVariable, RuleArgs>(DateOrTimeRequired,
                new RuleArgs(Properties.DateFormatType, RuleSeverity.Error)
                {
                    Description = Resources.DateOrTimeRequired
                }, 3);
        }

        /// <summary>
        /// Passes when at least one format is set. For example, DateFormatType None with
        /// TimeFormatType None breaks the rule, while a date format with time None passes.
        /// </summary>
        private static bool DateOrTimeRequired(CallVariable aCallVaraible, RuleArgs aRuleArgs)
        {
            return aCallVaraible.DateFormatType != DateFormatType.None ||
                   aCallVaraible.TimeFormatType != TimeFormatType.None;
        }

        /// <summary>
        /// The masking is done by TelephonyHelper; the Data setter calls this with the stored mask
        /// settings.
        /// </summary>
        public string ApplyMask(object input)
        {
            return TelephonyHelper.ApplyMask(input, MaskType, NumberOfCharacterToShow);
        }

        /// <summary>
        /// Reads the named property late-bound through the Visual Basic CallByName helper, then
        /// rejects values that start with a digit or with "xml" in any case. For example, "1abc"
        /// and "XmlData" fail while "abc1" passes. A null value would make Regex.IsMatch throw.
        /// </summary>
        private static bool RestrictedCharactersInTheBeginning(CallVariable aCallVaraible, RuleArgs aRuleArgs)
        {
            string value = (string)Microsoft.VisualBasic.Interaction.CallByName(aCallVaraible, aRuleArgs.PropertyName, Microsoft.VisualBasic.CallType.Get);
            return !Regex.IsMatch(value, "^\\d") && !value.StartsWith("xml", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Read only in LoadFields to derive mDataType from the loaded VariableType.
        /// </summary>
        private static readonly IDictionary<VariableType, DataType> sMapDeviceDataType = new Dictionary<VariableType, DataType>
        {
            {VariableType.Date, DataType.Integer},
            {VariableType.Time, DataType.Integer},
            {VariableType.DateTime, DataType.Integer},
            {VariableType.Number, DataType.String},
            {VariableType.Duration, DataType.Timespan},
            {VariableType.Integer, DataType.String},
            {VariableType.Other, DataType.Timespan},
            {VariableType.DateOrTime, DataType.Timespan},
            {VariableType.Invalid, DataType.Timespan},
            {VariableType.PhoneNumber, DataType.String},
            {VariableType.QueueName, DataType.Timespan},
            {VariableType.String, DataType.String},
            {VariableType.TemplateData, DataType.Boolean},
            {VariableType.CurrencyPrefix, DataType.String}
        };

        #endregion

        #region Util

        /// <summary>
        /// Property meta-data
        /// </summary>
        public static class Properties
        {
            #region Static members

#pragma warning disable 1591
            /// <summary>
            /// A lazily created instance whose FieldManager GetAll uses to list the registered
            /// properties.
            /// </summary>
            private static CallVariable Local
            {
                get
                {
                    if (local == null)
                        lock (sync)
                        {
                            local = new CallVariable();
                        }

                    return local;
                }
            }

            private static CallVariable local;
            public static PropertyInfo<string> Category;
            public static PropertyInfo<Guid> SiteRefId;
            public static PropertyInfo<string> Description;
            public static PropertyInfo<VariableType> VariableType;
            public static PropertyInfo<DateFormatType> DateFormatType;
            public static PropertyInfo<TimeFormatType> TimeFormatType;
            public static PropertyInfo<CurrencyFormatType> FormatCurrencyType;
            public static PropertyInfo<CategoryType> CategoryType;
            public static PropertyInfo<bool> IsReadOnly;
            public static PropertyInfo<bool> IsVisible;
            public static PropertyInfo<bool> SendToScreenPop;
            public static PropertyInfo<bool> ShowOnAgentToaster;
            public static PropertyInfo<string> ScreenPopDisplayName;
            public static PropertyInfo<string> DisplayName;
            public static PropertyInfo<VariableMaskType> MaskType;
            public static PropertyInfo<int> NumberOfCharacterToShow;
            public static PropertyInfo<bool> IsSticky;
            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<string> Name;
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<string> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;
#pragma warning restore 1591

            private static readonly object sync = new object();

            #endregion

            /// <summary>
            /// Each registration pairs a property name with its display text, default value and
            /// database column. DisplayName has an empty FieldName and maps to no column. Name, ID
            /// and SiteRefId map to "Name", "Pkey" and "FKSite".
            /// </summary>
            static Properties()
            {
                Category = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<string>("Category", Resources.Category, string.Empty, RelationshipTypes.Child)
                        { FieldName = "Category", FieldType = typeof(string) });
                SiteRefId = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), RelationshipTypes.Child)
                        { FieldName = "FKSite", FieldType = typeof(Guid) });
                Description = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<string>("Description", Resources.Description, string.Empty, RelationshipTypes.Child)
                        { FieldName = "Description", FieldType = typeof(string) });
                VariableType = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<VariableType>("VariableType", "VariableType", default(VariableType), RelationshipTypes.Child)
                        { FieldName = "VariableType", FieldType = typeof(short) });
                DateFormatType = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<DateFormatType>("DateFormatType", "DateFormatType", default(DateFormatType), RelationshipTypes.Child)
                        { FieldName = "FormatDateType", FieldType = typeof(int) });
                TimeFormatType = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<TimeFormatType>("TimeFormatType", "TimeFormatType", default(TimeFormatType), RelationshipTypes.Child)
                        { FieldName = "FormatTimeType", FieldType = typeof(int) });
                FormatCurrencyType = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<CurrencyFormatType>("FormatCurrencyType", "FormatCurrencyType", default(CurrencyFormatType), RelationshipTypes.Child)
                        { FieldName = "FormatCurrencyType", FieldType = typeof(int) });
                CategoryType = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<CategoryType>("CategoryType", "CategoryType", default(CategoryType), RelationshipTypes.Child)
                        { FieldName = "CategoryType", FieldType = typeof(short) });
                IsReadOnly = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<bool>("IsReadOnly", "IsReadOnly", false, RelationshipTypes.Child)
                        { FieldName = "IsReadOnly", FieldType = typeof(bool) });
                IsVisible = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<bool>("IsVisible", "IsVisible", false, RelationshipTypes.Child)
                        { FieldName = "IsVisible", FieldType = typeof(bool) });
                SendToScreenPop = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<bool>("SendToScreenPop", Resources.SendToScreenPop, false, RelationshipTypes.Child)
                        { FieldName = "SendToScreenPop", FieldType = typeof(bool) });
                ShowOnAgentToaster = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<bool>("ShowOnAgentToaster", "ShowOnAgentToaster", false, RelationshipTypes.Child)
                        { FieldName = "ShowOnAgentToaster", FieldType = typeof(bool) });
                ScreenPopDisplayName = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<string>("ScreenPopDisplayName", "ScreenPopDisplayName", string.Empty, RelationshipTypes.Child)
                        { FieldName = "ScreenPopDisplayName", FieldType = typeof(string) });
                DisplayName = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<string>("DisplayName", Resources.DisplayName, string.Empty, RelationshipTypes.Child)
                        { FieldName = "", FieldType = typeof(string) });
                MaskType = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<VariableMaskType>("MaskType", "MaskType", default(VariableMaskType), RelationshipTypes.Child)
                        { FieldName = "MaskType", FieldType = typeof(int) });
                NumberOfCharacterToShow = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<int>("NumberOfCharacterToShow", "NumberOfCharacterToShow", 0, RelationshipTypes.Child)
                        { FieldName = "NumberofCharactersToShow", FieldType = typeof(int) });
                IsSticky = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<bool>("IsSticky", "IsSticky", false, RelationshipTypes.Child)
                        { FieldName = "IsSticky", FieldType = typeof(bool) });
                ID = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child)
                        { FieldName = "Pkey", FieldType = typeof(Guid) });
                Name = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child)
                        { FieldName = "Name", FieldType = typeof(string) });
                Created = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Child)
                        { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
                LastModified = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Child)
                        { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
                CreatedBy = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child)
                        { FieldName = "CreatedBy", FieldType = typeof(string) });
                LastModifiedBy = BusinessBase.RegisterProperty(typeof(CallVariable),
                    new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child)
                        { FieldName = "ModifiedBy", FieldType = typeof(string) });
            }

            #region Util

            /// <summary>
            /// Copies the Name and ID column names onto the base Entity metadata. Calling this
            /// method also forces this class's static constructor to run first.
            /// </summary>
            internal static void Initialize()
            {
                Entity<CallVariable>.Properties.Name.FieldName = Name.FieldName;
                Entity<CallVariable>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            ///     Gets the <see cref="IPropertyInfo" /> object from the given property name
            /// </summary>
            /// <param name="propertyName">The property name</param>
            /// <returns>
            ///     <see cref="IPropertyInfo" />
            /// </returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // Uses the dictionary indexer, so an unknown or differently cased property name
                // throws KeyNotFoundException.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Built once by GetAll and keyed by property name, not column name.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            ///     Returns a lookup that allows for the IPropertyInfo to be found base off the property name
            /// </summary>
            /// <returns>
            ///     <see cref="IDictionary{TKey,TValue}" />
            /// </returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The lock makes only one thread build the cache. The shared dictionary itself is
                // returned, so a caller that changes it changes it for everyone.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                            mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }

            /// <summary>
            /// Separate from the sync object used by Local, so building the lookup and creating
            /// Local use different locks.
            /// </summary>
            private static readonly object lLookupSync = new object();

            #endregion
        }

        #endregion
    }
}
