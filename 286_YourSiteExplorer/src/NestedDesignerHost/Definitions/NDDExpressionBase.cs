/*
 * Supports a nested designer for building boolean expression trees: a root, AND/OR groups as
 * branches, and conditions as leaves. Static tables map call-variable types and formats to
 * value-editor overlay ids and data types. Per-instance dictionaries hold the source collections,
 * their lookup lists and filter clause lists, keyed by the SourceID and WhereID enums. Verb
 * handlers fetch the root GroupedObjectCollectionDesigner from the host and make each structural
 * change inside a using block on its GetLoader(). Rule delegates set each verb's Enabled flag, and
 * the CommandID Guid (Host, Branch or Leaf) decides in MatchVerbToDesigner which designer shows
 * which verb.
 */
namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    using Elderix.Routing.Workflow.Common.Telephony;
    using Elderix.Routing.Workflow.Common.Variable;
    using jaltaRen.Common;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.DataProviders;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Framework.Common.Logging;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using YourSiteExplorer.NestedDesignerHost.Base;
    using YourSiteExplorer.NestedDesignerHost.Interfaces;
    using YourSiteExplorer.ObjectModel;
    using ExtensionCollection = jaltaRen.Configuration.BusinessObjects.ExtensionCollection;

    public abstract partial class NDDExpressionBase<M, N, O, P> : NDHDBase
        where M : IEnumerable<N>, ICollection, IEnumerable
    {

        /// <summary>
        /// Role of a designer in the tree. These values are the keys of m_DefaultStyles and are
        /// matched against hostDesigner.DesignerType in Generate_NestedDesignerTheme, so a new role
        /// needs a theme entry there too.
        /// </summary>
        protected enum ExpressionDesignerType
        {
            RootExpression = 0,
            Expression = 1,
            Condition = 2,
        }

        /// <summary>
        /// Keys for D_SourceData_Lookup and D_SourceLookupValues_Lookup. Each of the eight members
        /// has an entry in both dictionaries, so a new member must be added to both or an indexer
        /// lookup throws KeyNotFoundException.
        /// </summary>
        public enum SourceID
        {
            CallVariable,
            Extensions,
            Agents,
            HuntGroups,
            QueueGroup,
            Queue,
            Subroutines,
            Prompts
        }

        /// <summary>
        /// Keys for D_WhereInfo_Lookup, which turns each id into the list of WhereInfo clauses that
        /// filters the matching collection.
        /// </summary>
        public enum WhereID
        {
            CallVariable_Currency,
            CallVariable_CurrencyOnly,

            CallVariable_Number,

            CallVariable_TimeSpan,
            CallVariable_TimeOnly,
            CallVariable_DateOnly,
            /// <summary>
            /// No list is registered for this member in D_WhereInfo_Lookup, so an indexer lookup
            /// with it throws KeyNotFoundException.
            /// </summary>
            CallVariable_DateAndTime,

            CallVariable_Extension,
            CallVariable_Unspec,
            CallVariable_HuntGroup,
            CallVariable_Prompt,
            CallVariable_Queue,
            CallVariable_Subroutine,

            CallVariable_WhereIsCustom,
            CallVariable_WhereIsCustomAndNotMasked,
            Queue_VoiceOnly,
            Queue_ChatOnly,
            Queue_EmailOnly,
            Queue_OpenMediaOnly,
            CallVariable_Boolean,
            CallVariable_WhereIsSystemCustomAndVoice,
            CallVariable_WhereIsSystemCustomAndEmail,
            CallVariable_WhereIsSystemCustomAndChat,
            CallVariable_WhereIsSystemCustomAndOpenMedia,
            CallVariable_WhereIsSystemCustomAndSms,
            CallVariable_WhereIsSystemCustomAndVoiceInqueue,
            CallVariable_WhereIsSystemCustomAndEmailInqueue,
            CallVariable_WhereIsSystemCustomAndChatInqueue,
            CallVariable_WhereIsSystemCustomAndOpenMediaInqueue,
            CallVariable_WhereIsSystemCustomAndSmsInqueue,
            CallVariable_WhereIsToEmail,
            CallVariable_Duration,
        }

        /// <summary>
        /// Ids of the overlay editors shown for a part of a condition. The Value_ members are the
        /// targets of the D_ValueID_* tables below, so one variable type or format pair resolves to
        /// exactly one editor.
        /// </summary>
        protected enum VCOverlayID
        {
            // Unique
            Menu,
            JoinType,

            Variable,

            Operator_Integer,
            Operator_String,
            Operator_Lookup,
            Operator_Boolean,

            // Seperate Text & Value ...
            Value_RawNumber,
            Value_RawString,
            Value_RawMoney,

            Value_MoneyAndCent,
            Value_Dollars,
            Value_DollarsAndCents,
            Value_Euros,
            Value_EurosAndCents,
            Value_Pounds,
            Value_PoundsAndPence,

            Value_RawTimeSpan,

            // Date/Time Varieties
            Value_DateTime_MMDD,
            Value_DateTime_MMDDYY,
            Value_DateTime_MMDDYYYY,
            Value_DateTime_DDMM,
            Value_DateTime_DDMMYY,
            Value_DateTime_DDMMYYYY,
            Value_DateTime_MMDDMilitary,
            Value_DateTime_MMDDYYMilitary,
            Value_DateTime_MMDDYYYYMilitary,
            Value_DateTime_DDMMMilitary,
            Value_DateTime_DDMMYYMilitary,
            Value_DateTime_DDMMYYYYMilitary,
            Value_Date_MMDD,
            Value_Date_MMDDYY,
            Value_Date_MMDDYYYY,
            Value_Date_DDMM,
            Value_Date_DDMMYY,
            Value_Date_DDMMYYYY,
            Value_TimeAMPM,
            Value_TimeMilitary,

            Value_GuidString_Extension,
            Value_GuidString_HuntGroup,
            Value_GuidString_Prompts,
            Value_GuidString_VoiceQueue,
            Value_GuidString_Subroutine,

            Value_Boolean,
            Value_Duration
        }

        /// <summary>
        /// Set only by the WorkflowType constructor. The parameterless constructor leaves it at the
        /// enum's default value.
        /// </summary>
        protected WorkflowType mWorkflowType;

        #region Controller Initializers and Helpers
        //Constants
        protected static Dictionary<VariableType, DataType> D_CallVarType_DataType = new Dictionary<VariableType, DataType>()
        {
            {VariableType.TelephonyMonetaryDollars, DataType.Currency},
			{VariableType.TelephonyMonetaryEuro, DataType.Currency},
			{VariableType.TelephonyMonetaryPound, DataType.Currency},

			{VariableType.TelephonyCounter, DataType.Number},
			{VariableType.TelephonyExtension, DataType.String},
			{VariableType.TelephonyPhoneDurationTime, DataType.Number},

			{VariableType.PromptEntity, DataType.String},
			{VariableType.TelephonyVoiceQueue, DataType.String},
			{VariableType.Subroutine, DataType.String},

			{VariableType.Unspecified, DataType.Number},
			{VariableType.TelephonyHuntGroup, DataType.String},
			{VariableType.TelephonyPhoneTime, DataType.Number},
			{VariableType.Boolean, DataType.Lookup}
		};
        /// <summary>
        /// Chooses the value editor for a literal compared against a call variable of a given type.
        /// Example: TelephonyCounter gives Value_RawNumber and TelephonyExtension gives
        /// Value_GuidString_Extension. All three monetary types share Value_MoneyAndCent here, and
        /// D_ValueID_Currency_Format gives the editor for a specific currency format.
        /// TelephonyPhoneTime has no entry in this table.
        /// </summary>
        protected static Dictionary<VariableType, VCOverlayID> D_ValueID_VariableType = new Dictionary<VariableType, VCOverlayID>()
        {
            {VariableType.TelephonyMonetaryDollars, VCOverlayID.Value_MoneyAndCent},
            {VariableType.TelephonyMonetaryEuro, VCOverlayID.Value_MoneyAndCent},
            {VariableType.TelephonyMonetaryPound, VCOverlayID.Value_MoneyAndCent},

            {VariableType.TelephonyCounter, VCOverlayID.Value_RawNumber},
            {VariableType.TelephonyExtension, VCOverlayID.Value_GuidString_Extension},
            {VariableType.TelephonyPhoneDurationTime, VCOverlayID.Value_RawNumber},

            {VariableType.PromptEntity, VCOverlayID.Value_GuidString_Prompts},
            {VariableType.TelephonyVoiceQueue, VCOverlayID.Value_GuidString_VoiceQueue},
            {VariableType.Subroutine, VCOverlayID.Value_GuidString_Subroutine},

            {VariableType.Unspecified, VCOverlayID.Value_RawString},
            {VariableType.TelephonyHuntGroup, VCOverlayID.Value_GuidString_HuntGroup},
            {VariableType.Boolean, VCOverlayID.Value_Boolean},
            {VariableType.Duration, VCOverlayID.Value_Duration}
        };
        /// <summary>
        /// Editor per currency and format: three monetary types times two formats give six entries.
        /// Tuple compares its items by value, so a lookup can build a new Tuple; for example
        /// (TelephonyMonetaryEuro, CurrencyOnly) finds Value_Euros.
        /// </summary>
        protected static Dictionary<Tuple<VariableType, CurrencyFormatType>, VCOverlayID> D_ValueID_Currency_Format = new Dictionary<Tuple<VariableType, CurrencyFormatType>, VCOverlayID>()
        {
            {new Tuple<VariableType, CurrencyFormatType>(VariableType.TelephonyMonetaryDollars, CurrencyFormatType.CurrencyOnly), VCOverlayID.Value_Dollars},
			{new Tuple<VariableType, CurrencyFormatType>(VariableType.TelephonyMonetaryDollars, CurrencyFormatType.CurrencyAndCents), VCOverlayID.Value_DollarsAndCents},
			{new Tuple<VariableType, CurrencyFormatType>(VariableType.TelephonyMonetaryEuro, CurrencyFormatType.CurrencyOnly), VCOverlayID.Value_Euros},
			{new Tuple<VariableType, CurrencyFormatType>(VariableType.TelephonyMonetaryEuro, CurrencyFormatType.CurrencyAndCents), VCOverlayID.Value_EurosAndCents},
			{new Tuple<VariableType, CurrencyFormatType>(VariableType.TelephonyMonetaryPound, CurrencyFormatType.CurrencyOnly), VCOverlayID.Value_Pounds},
			{new Tuple<VariableType, CurrencyFormatType>(VariableType.TelephonyMonetaryPound, CurrencyFormatType.CurrencyAndCents), VCOverlayID.Value_PoundsAndPence}
        };
        /// <summary>
        /// Keyed by (date format, time format) tuples that compare by value. Rows with
        /// DateFormatType.None select the time-only editors, and TimeFormatType.Military chooses
        /// the Military variants.
        /// </summary>
        protected static Dictionary<Tuple<DateFormatType, TimeFormatType>, VCOverlayID> D_ValueID_DateTime_Format = new Dictionary<Tuple<DateFormatType, TimeFormatType>, VCOverlayID>()
        {
            //Date and time
            {new Tuple<DateFormatType, TimeFormatType>(DateFormatType.DDMM, TimeFormatType.None), VCOverlayID.Value_DateTime_DDMM},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.DDMMYY, TimeFormatType.None), VCOverlayID.Value_DateTime_DDMMYY},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.DDMMYYYY, TimeFormatType.None), VCOverlayID.Value_DateTime_DDMMYYYY},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.MMDD, TimeFormatType.None), VCOverlayID.Value_DateTime_MMDD},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.MMDDYY, TimeFormatType.None), VCOverlayID.Value_DateTime_MMDDYY},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.MMDDYYYY, TimeFormatType.None), VCOverlayID.Value_DateTime_MMDDYYYY},
            //Date and time Military
            {new Tuple<DateFormatType, TimeFormatType>(DateFormatType.DDMM, TimeFormatType.Military), VCOverlayID.Value_DateTime_DDMMMilitary},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.DDMMYY, TimeFormatType.Military), VCOverlayID.Value_DateTime_DDMMYYMilitary},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.DDMMYYYY, TimeFormatType.Military), VCOverlayID.Value_DateTime_DDMMYYYYMilitary},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.MMDD, TimeFormatType.Military), VCOverlayID.Value_DateTime_MMDDMilitary},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.MMDDYY, TimeFormatType.Military), VCOverlayID.Value_DateTime_MMDDYYMilitary},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.MMDDYYYY, TimeFormatType.Military), VCOverlayID.Value_DateTime_MMDDYYYYMilitary},
            //DateOnlys
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.DDMM, TimeFormatType.None), VCOverlayID.Value_Date_DDMM},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.DDMMYY, TimeFormatType.None), VCOverlayID.Value_Date_DDMMYY},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.DDMMYYYY, TimeFormatType.None), VCOverlayID.Value_Date_DDMMYYYY},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.MMDD, TimeFormatType.None), VCOverlayID.Value_Date_MMDD},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.MMDDYY, TimeFormatType.None), VCOverlayID.Value_Date_MMDDYY},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.MMDDYYYY, TimeFormatType.None), VCOverlayID.Value_Date_MMDDYYYY},
            //TimeOnlys
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.None, TimeFormatType.None), VCOverlayID.Value_TimeAMPM},
			{new Tuple<DateFormatType, TimeFormatType>(DateFormatType.None, TimeFormatType.Military), VCOverlayID.Value_TimeMilitary}
        };
        /// <summary>
        /// Default themes per designer role. The field is static, so every instance and derived
        /// class that does not override StyleLookup shares these theme objects. The branch theme's
        /// callback returns the designer's preferred width; the leaf theme's callback returns the
        /// full PreferredSize and ignores the layout argument. Keys are boxed enums, and Enum
        /// equality also compares the enum type, so a value of another enum with the same number
        /// finds no theme.
        /// </summary>
        private static Dictionary<Enum, NestedDesignerTheme<NestedDesigner>> m_DefaultStyles = new Dictionary<System.Enum, NestedDesignerTheme<NestedDesigner>>()
        {
            {ExpressionDesignerType.RootExpression, new NDTRootTheme()},
            {ExpressionDesignerType.Expression, new NDTBranchTheme((Designer) => { return Designer.PreferredSize.Width; })},
            {ExpressionDesignerType.Condition, new NDTLeafTheme((Designer, Layout) => { return Designer.PreferredSize; })}
        };

		/// <summary>
		/// Derived designers can override this to supply their own role-to-theme table.
		/// Generate_NestedDesignerTheme reads through this property, not through the field.
		/// </summary>
		protected virtual Dictionary<Enum, NestedDesignerTheme<NestedDesigner>> StyleLookup {  
			get
			{
				// Base behaviour: hand out the shared static defaults.
				return m_DefaultStyles;
			}
		}


        /// <summary>
        /// One newly constructed collection per SourceID. This is an instance field, so each
        /// designer gets its own collection objects rather than sharing them across instances.
        /// </summary>
        public Dictionary<NDDExpressionBase<M, N, O, P>.SourceID, IEntityCollection> D_SourceData_Lookup = new Dictionary<NDDExpressionBase<M, N, O, P>.SourceID, IEntityCollection>()
        {
            {NDDExpressionBase<M, N, O, P>.SourceID.CallVariable, new CallVariableCollection()},
            {NDDExpressionBase<M, N, O, P>.SourceID.Extensions, new ExtensionCollection()},
            {NDDExpressionBase<M, N, O, P>.SourceID.Agents, new AgentCollection()},
            {NDDExpressionBase<M, N, O, P>.SourceID.HuntGroups, new HuntGroupCollection()},
            {NDDExpressionBase<M, N, O, P>.SourceID.QueueGroup, new QueueGroupCollection()},
            {NDDExpressionBase<M, N, O, P>.SourceID.Queue, new QueueCollection()},
            {NDDExpressionBase<M, N, O, P>.SourceID.Subroutines, new SubroutineCollection()},
            {NDDExpressionBase<M, N, O, P>.SourceID.Prompts, new PromptCollection()}
        };
        /// <summary>
        /// Built when the instance is constructed. Each entry is a List copied with ToList from
        /// what LookupManagerEx.GetLookupValueList returned for that collection type at that
        /// moment. Nothing here refreshes these lists later.
        /// </summary>
        public Dictionary<NDDExpressionBase<M, N, O, P>.SourceID, List<LookupValue>> D_SourceLookupValues_Lookup = new Dictionary<NDDExpressionBase<M, N, O, P>.SourceID, List<LookupValue>>()
        {
            {NDDExpressionBase<M, N, O, P>.SourceID.CallVariable, LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList()},
            {NDDExpressionBase<M, N, O, P>.SourceID.Extensions, LookupManagerEx.GetLookupValueList<ExtensionCollection>().ToList()},
            {NDDExpressionBase<M, N, O, P>.SourceID.Agents, LookupManagerEx.GetLookupValueList<AgentCollection>().ToList()},
            {NDDExpressionBase<M, N, O, P>.SourceID.HuntGroups, LookupManagerEx.GetLookupValueList<HuntGroupCollection>().ToList()},
            {NDDExpressionBase<M, N, O, P>.SourceID.QueueGroup, LookupManagerEx.GetLookupValueList<QueueGroupCollection>().ToList()},
            {NDDExpressionBase<M, N, O, P>.SourceID.Queue, LookupManagerEx.GetLookupValueList<QueueCollection>().ToList()},
            {NDDExpressionBase<M, N, O, P>.SourceID.Subroutines, LookupManagerEx.GetLookupValueList<SubroutineCollection>().ToList()},
            {NDDExpressionBase<M, N, O, P>.SourceID.Prompts, LookupManagerEx.GetLookupValueList<PromptCollection>().ToList()}
        };
		/// <summary>
		/// Filter for voice call variables: an OR group over the SysCalled, SysCaller and SysDNIS
		/// categories. Without an IVR license it also adds an AND group that excludes the variables
		/// named "&lt;&lt;ANI&gt;&gt;" and "&lt;&lt;DNIS&gt;&gt;". It runs from the instance
		/// initializer of D_WhereInfo_Lookup, so the license is read each time a designer is
		/// created.
		/// </summary>
		private static List<WhereInfo> VoiceWhereClause()
		{
			List<WhereInfo> list = new List<WhereInfo>();
			// BeginGroup and EndGroup bracket the Or terms so that they combine as one term before
			// the license group is joined with And.
			list.Add(WhereInfo.BeginGroup());
			list.Add(new WhereInfo(CallVariable.Properties.CategoryType, CategoryType.SysCalled, CombinationOperator.Or));
			list.Add(new WhereInfo(CallVariable.Properties.CategoryType, CategoryType.SysCaller, CombinationOperator.Or));
			list.Add(new WhereInfo(CallVariable.Properties.CategoryType, CategoryType.SysDNIS, CombinationOperator.Or));
			list.Add(WhereInfo.EndGroup());

			// The same restriction is built by AppendLicenseRestrictions; this copy writes into
			// its own new list.
			if (!App.LicenseInfo.HasIvrLicense)
			{
				list.Add(WhereInfo.BeginGroup());
				list.Add(new WhereInfo(CallVariable.Properties.Name, new List<object> { "<<ANI>>" }, CriteriaOperator.NotEqualTo, CombinationOperator.And));
				list.Add(new WhereInfo(CallVariable.Properties.Name, new List<object> { "<<DNIS>>" }, CriteriaOperator.NotEqualTo, CombinationOperator.And));
				list.Add(WhereInfo.EndGroup());
			}
			// A new list on each call, so entries built for different instances do not share it.
			return list;
		}

		/// <summary>
		/// This method has been added to make it easier for the code to be maintained
		/// by abstracting the addition of the WhereInfo required when
		/// the license doesn't have the IVR capability.
		/// </summary>
		private static List<WhereInfo> AppendLicenseRestrictions(List<WhereInfo> info)
		{

			// Adds the clauses to the list passed in and returns that same list instance, not a
			// copy. This is what lets it wrap a collection-initialized list inline in the
			// dictionary initializer below.
			if (!App.LicenseInfo.HasIvrLicense)
			{

				// A separate And group, so the name exclusions apply on top of whatever category
				// group is already in the list.
				info.Add(WhereInfo.BeginGroup());
				info.Add(new WhereInfo(CallVariable.Properties.Name, new List<object> { "<<ANI>>" }, CriteriaOperator.NotEqualTo, CombinationOperator.And));
				info.Add(new WhereInfo(CallVariable.Properties.Name, new List<object> { "<<DNIS>>" }, CriteriaOperator.NotEqualTo, CombinationOperator.And));
				info.Add(WhereInfo.EndGroup());
			}

			// Returned unchanged when the IVR license is present.
			return info;
		}

        /// <summary>
        /// A single clause that keeps only variables whose MaskType is NoMask, joined with And so
        /// it can be appended to any of the lists below.
        /// </summary>
        public WhereInfo D_WhereInfo_NoMask = new WhereInfo(CallVariable.Properties.MaskType, VariableMaskType.NoMask, CombinationOperator.And);
        /// <summary>
        /// Maps each WhereID to its filter clauses, and most lists are new per instance. For
        /// example, CallVariable_Currency means FormatCurrencyType is CurrencyAndCents AND (Dollars
        /// OR Euro OR Pound). The two WhereIsCustom entries come from the fluent
        /// CallVariableCollection filters flattened with GetWhereInfos. The Voice and the Inqueue
        /// entries depend on the IVR license at construction. A caller that mutates a list changes
        /// it for later lookups on the same instance.
        /// </summary>
        public Dictionary<NDDExpressionBase<M, N, O, P>.WhereID, List<WhereInfo>> D_WhereInfo_Lookup = new()
        {
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_Currency,
                new List<WhereInfo>
                {
                    new(CallVariable.Properties.FormatCurrencyType, CurrencyFormatType.CurrencyAndCents, CombinationOperator.And),
                    WhereInfo.BeginGroup(),
                    new(CallVariable.Properties.VariableType, VariableType.TelephonyMonetaryDollars, CombinationOperator.Or),
                    new(CallVariable.Properties.VariableType, VariableType.TelephonyMonetaryEuro, CombinationOperator.Or),
                    new(CallVariable.Properties.VariableType, VariableType.TelephonyMonetaryPound, CombinationOperator.Or),
                    WhereInfo.EndGroup()
                }
            },
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_CurrencyOnly,
                new List<WhereInfo>
                {
                    new(CallVariable.Properties.FormatCurrencyType, CurrencyFormatType.CurrencyOnly, CombinationOperator.And),
                    WhereInfo.BeginGroup(),
                    new(CallVariable.Properties.VariableType, VariableType.TelephonyMonetaryDollars, CombinationOperator.Or),
                    new(CallVariable.Properties.VariableType, VariableType.TelephonyMonetaryEuro, CombinationOperator.Or),
                    new(CallVariable.Properties.VariableType, VariableType.TelephonyMonetaryPound, CombinationOperator.Or),
                    WhereInfo.EndGroup()
                }
            },
            //Numbers
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_Number,
                new List<WhereInfo>
                {
                    WhereInfo.BeginGroup(),
                    new(CallVariable.Properties.VariableType, VariableType.TelephonyPhoneDurationTime, CombinationOperator.Or),
                    new(CallVariable.Properties.VariableType, VariableType.TelephonyCounter, CombinationOperator.Or),
                    WhereInfo.EndGroup()
                }
            },
            //Timespans
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_TimeSpan,
                new List<WhereInfo>
                {
                    new(CallVariable.Properties.VariableType, VariableType.TelephonyPhoneTime)
                }
            },
            //Times only
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_TimeOnly,
                new List<WhereInfo>
                {
                    new(CallVariable.Properties.DateFormatType, DateFormatType.None)
                }
            },
            //Dates Only
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_DateOnly,
                new List<WhereInfo>
                {
                    new(CallVariable.Properties.TimeFormatType, TimeFormatType.None)
                }
            },
            //Extensions
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_Extension,
                new List<WhereInfo>
                {
                    new(CallVariable.Properties.VariableType, VariableType.TelephonyExtension)
                }
            },
            //Unspecified
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_Unspec,
                new List<WhereInfo>
                {
                    new(CallVariable.Properties.VariableType, VariableType.Unspecified)
                }
            },
            //Hunt Group
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_HuntGroup,
                new List<WhereInfo>
                {
                    new(CallVariable.Properties.VariableType, VariableType.TelephonyHuntGroup)
                }
            },
            //Prompt
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_Prompt,
                new List<WhereInfo>
                {
                    new(CallVariable.Properties.VariableType, VariableType.PromptEntity, CombinationOperator.Or)
                }
            },
            //Boolean
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_Boolean,
                new List<WhereInfo>
                {
                    new(CallVariable.Properties.VariableType, VariableType.Boolean)
                }
            },
            //Queues
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_Queue,
                new List<WhereInfo>
                {
                    new(CallVariable.Properties.VariableType, VariableType.TelephonyVoiceQueue)
                }
            },
            //Subroutines
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_Subroutine,
                new List<WhereInfo>
                {
                    new(CallVariable.Properties.VariableType, VariableType.Subroutine)
                }
            },
            //Phone Durations
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_Duration,
                new List<WhereInfo>
                {
                    new(CallVariable.Properties.VariableType, VariableType.Duration)
                }
            },
            {NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_WhereIsCustom, new CallVariableCollection().WhereIsModifieable().GetWhereInfos().ToList()},
            {NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_WhereIsCustomAndNotMasked, new CallVariableCollection().WhereIsModifieable().WhereIsNotMasked().GetWhereInfos().ToList()},
            {NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_WhereIsSystemCustomAndVoice, VoiceWhereClause() },
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_WhereIsSystemCustomAndEmail,
                new List<WhereInfo>
                {
                    WhereInfo.BeginGroup(),
                    new(CallVariable.Properties.CategoryType, CategoryType.SysCalled, CombinationOperator.Or),
                    new(CallVariable.Properties.CategoryType, CategoryType.SysCaller, CombinationOperator.Or),
                    new(CallVariable.Properties.CategoryType, CategoryType.CALLER_OR_CALLED, CombinationOperator.Or),
                    WhereInfo.EndGroup()
                }
            },
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_WhereIsToEmail,
                new List<WhereInfo>
                {
                    WhereInfo.BeginGroup(),
                    new(CallVariable.Properties.Name, "<<To>>", CombinationOperator.Or),
                    new(CallVariable.Properties.Name, "<<CC>>", CombinationOperator.Or),
                    WhereInfo.EndGroup()
                }
            },
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_WhereIsSystemCustomAndOpenMedia,
                new List<WhereInfo>
                {
                    WhereInfo.BeginGroup(),
                    new(CallVariable.Properties.CategoryType, CategoryType.SysCalled, CombinationOperator.Or),
                    new(CallVariable.Properties.CategoryType, CategoryType.SysCaller, CombinationOperator.Or),
                    new(CallVariable.Properties.CategoryType, CategoryType.CALLER_OR_CALLED, CombinationOperator.Or),
                    WhereInfo.EndGroup()
                }
            },
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_WhereIsSystemCustomAndChat,
                new List<WhereInfo>
                {
                    WhereInfo.BeginGroup(),
                    new(CallVariable.Properties.CategoryType, CategoryType.SysCalled, CombinationOperator.Or),
                    new(CallVariable.Properties.CategoryType, CategoryType.SysCaller, CombinationOperator.Or),
                    new(CallVariable.Properties.CategoryType, CategoryType.ChatLog, CombinationOperator.Or),
                    WhereInfo.EndGroup()
                }
            },
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_WhereIsSystemCustomAndSms,
                new List<WhereInfo>
                {
                    WhereInfo.BeginGroup(),
                    new(CallVariable.Properties.CategoryType, CategoryType.SysCalled, CombinationOperator.Or),
                    new(CallVariable.Properties.CategoryType, CategoryType.SysCaller, CombinationOperator.Or),
                    new(CallVariable.Properties.CategoryType, CategoryType.SmsLog, CombinationOperator.Or),
                    WhereInfo.EndGroup()
                }
            },
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_WhereIsSystemCustomAndEmailInqueue,
                AppendLicenseRestrictions(
                    new List<WhereInfo>
                    {
                        WhereInfo.BeginGroup(),
                        new(CallVariable.Properties.CategoryType, CategoryType.SysCalled, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.SysCaller, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.CALLER_OR_CALLED, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.Unspecified, CombinationOperator.Or),
                        WhereInfo.EndGroup()
                    }

                )
            },
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_WhereIsSystemCustomAndOpenMediaInqueue,
                AppendLicenseRestrictions(
                    new List<WhereInfo>
                    {
                        WhereInfo.BeginGroup(),
                        new(CallVariable.Properties.CategoryType, CategoryType.SysCalled, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.SysCaller, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.CALLER_OR_CALLED, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.Unspecified, CombinationOperator.Or),
                        WhereInfo.EndGroup()
                    }

                )
            },
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_WhereIsSystemCustomAndChatInqueue,
                AppendLicenseRestrictions(
                    new List<WhereInfo>
                    {
                        WhereInfo.BeginGroup(),
                        new(CallVariable.Properties.CategoryType, CategoryType.SysCalled, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.SysCaller, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.ChatLog, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.Unspecified, CombinationOperator.Or),
                        WhereInfo.EndGroup()
                    }
                )
            },
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_WhereIsSystemCustomAndSmsInqueue,
                AppendLicenseRestrictions(
                    new List<WhereInfo>
                    {
                        WhereInfo.BeginGroup(),
                        new(CallVariable.Properties.CategoryType, CategoryType.SysCalled, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.SysCaller, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.SmsLog, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.Unspecified, CombinationOperator.Or),
                        WhereInfo.EndGroup()
                    }
                )
            },
            {
                NDDExpressionBase<M, N, O, P>.WhereID.CallVariable_WhereIsSystemCustomAndVoiceInqueue,
                AppendLicenseRestrictions(
                    new List<WhereInfo>
                    {
                        WhereInfo.BeginGroup(),
                        new(CallVariable.Properties.CategoryType, CategoryType.SysCalled, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.SysCaller, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.SysDNIS, CombinationOperator.Or),
                        new(CallVariable.Properties.CategoryType, CategoryType.Unspecified, CombinationOperator.Or),
                        WhereInfo.EndGroup()
                    }
                )
            },
            {NDDExpressionBase<M, N, O, P>.WhereID.Queue_VoiceOnly, new List<WhereInfo>(){QueueCollection.VoiceOnlyClause()}},
            {NDDExpressionBase<M, N, O, P>.WhereID.Queue_ChatOnly, new List<WhereInfo>() {QueueCollection.ChatOnlyClause()}},
            {NDDExpressionBase<M, N, O, P>.WhereID.Queue_EmailOnly, new List<WhereInfo>() {QueueCollection.EmailOnlyClause()}},
            {NDDExpressionBase<M, N, O, P>.WhereID.Queue_OpenMediaOnly, new List<WhereInfo>() {QueueCollection.OpenMediaOnlyClause()}}
        };
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Leaves mWorkflowType at its default value and does not log.
        /// </summary>
        public NDDExpressionBase()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, so field initializers and that body run first.
        /// It then stores the workflow type and writes a verbose log entry.
        /// </summary>
        public NDDExpressionBase(WorkflowType workflowType)
            : this()
        {
            this.mWorkflowType = workflowType;
            // The workflow type's name fills the {0} placeholder through the object array.
            Logger.Log(
                jaltaRen.Framework.Common.Logging.Level.Verbose,
                "NDDExpressionBase - Creating with workflow type: {0}",
                new object[]
                {
                    workflowType.ToString()
                }
            );
        }
        #endregion

        #region Grouping Actions

        /// <summary>
        /// Groups the selected designers under one new group joined by groupJoin. It needs at least
        /// two selected designers with the same parent; otherwise it returns without changing
        /// anything. Selected groups contribute every entity in their InGroup, then selected leaves
        /// contribute their DataSource. Duplicates are skipped with Contains, so an entity listed
        /// both ways is added once. Example: selecting group {A,B} and leaf C under the same parent
        /// yields [A,B,C] for Action_Group_Add.
        /// </summary>
        protected void GroupExpressions(INestedDesignerHost target, O groupJoin)
        {
            // Can be null if the host's root is not this designer type; see Get_CollectionRoot.
            GroupedObjectCollectionDesigner<M, N, P, O> collectionRoot = Get_CollectionRoot(target);
            // GetAll walks the whole tree, so selected designers at any depth are found. The
            // same-parent check below limits the action to siblings.
            List<NestedDesigner> selection = collectionRoot.GetAll().Where((nd) => { return nd.isSelected; }).ToList();
            // A single selection cannot form a group, so nothing happens.
            if (selection.Count >= 2)
            {
                // Every structural change in this class happens inside a using block on
                // GetLoader(), and the returned object is disposed when the block ends.
                using (collectionRoot.GetLoader())
                {
                    // All selected designers must share the parent of the first one; a mixed-depth
                    // selection is silently ignored.
                    if (!selection.Any((nd) => { return nd.ParentDesigner != selection[0].ParentDesigner; }))
                    {
                        List<N> children = new List<N>();
                        // Groups are handled first, so their entities come before those of
                        // individually selected leaves in the new group.
                        foreach(GroupedObjectCollectionDesigner<M, N, P, O> groupDesigner in selection.OfType<GroupedObjectCollectionDesigner<M, N, P, O>>())
                        {
                            foreach (N entity in groupDesigner.InGroup)
                            {
                                if (!children.Contains(entity))
                                    children.Add(entity);
                            }
                        }

                        // Leaf designers add their bound entity unless a selected group already
                        // supplied it.
                        foreach (ObjectDesigner<N> entityDesigner in selection.OfType<ObjectDesigner<N>>())
                        {
                            if (!children.Contains(entityDesigner.DataSource))
                                children.Add(entityDesigner.DataSource);
                        }
                        // A single call creates the group from the collected entities with the
                        // chosen join.
                        collectionRoot.Action_Group_Add(children, groupJoin);
                    }
                }
            }
        }

        /// <summary>
        /// Uses an as cast, so a root designer of a different type yields null instead of throwing.
        /// Derived classes can override this to locate the collection root elsewhere.
        /// </summary>
        protected virtual GroupedObjectCollectionDesigner<M, N, P, O> Get_CollectionRoot(INestedDesignerHost host)
        {
            // The host's RootDesigner is where the expression tree starts.
            return host.RootDesigner as GroupedObjectCollectionDesigner<M, N, P, O>;
        }

        /// <summary>
        /// Handler for the host-level Add verb; sender is expected to be the NestedDesignerVerb. It
        /// adds a new entity to the root's own Grouping, which places it at the top level.
        /// </summary>
        protected virtual void Add_ToRoot(object sender, EventArgs e)
        {
            GroupedObjectCollectionDesigner<M, N, P, O> collectionRoot = Get_CollectionRoot((sender as NestedDesignerVerb).Host);
            using (collectionRoot.GetLoader())
            {
                collectionRoot.Action_Entity_Add(collectionRoot.Grouping);
            }
        }

        /// <summary>
        /// Deletes only the active designer, not the selection. A group is removed by its Grouping
        /// and a leaf by its DataSource. Any other designer type, such as the root, is left alone.
        /// It uses the overloads without the false argument and makes no explicit
        /// Action_Designer_Sync call.
        /// </summary>
        protected virtual void Remove(object sender, EventArgs e)
        {
            GroupedObjectCollectionDesigner<M, N, P, O> collectionRoot = Get_CollectionRoot((sender as NestedDesignerVerb).Host);
            NestedDesigner targetControl = (sender as NestedDesignerVerb).Host.ActiveView.ActiveDesigner;

            using (collectionRoot.GetLoader())
            {
                if (targetControl is GroupedObjectCollectionDesigner<M, N, P, O>)
                    collectionRoot.Action_Group_Remove((targetControl as GroupedObjectCollectionDesigner<M, N, P, O>).Grouping);
                else if (targetControl is ObjectDesigner<N>)
                    collectionRoot.Action_Entity_Remove((targetControl as ObjectDesigner<N>).DataSource);
            }
        }

        /// <summary>
        /// Toggles the selection flag of the active designer; the Select Group and Select Row verbs
        /// both use it.
        /// </summary>
        protected virtual void Select(object sender, EventArgs e)
        {
            GroupedObjectCollectionDesigner<M, N, P, O> collectionRoot = Get_CollectionRoot((sender as NestedDesignerVerb).Host);
            NestedDesigner targetControl = (sender as NestedDesignerVerb).Host.ActiveView.ActiveDesigner;
            using (collectionRoot.GetLoader())
            {
                targetControl.Select(!targetControl.isSelected);
            }
        }

        /// <summary>
        /// Deletes every selected group and leaf. The selection is copied into two lists before
        /// anything is removed, so removals do not disturb the walk over the selection. Groups go
        /// before single entities, each call passes false, and one Action_Designer_Sync follows
        /// inside the same loader block.
        /// </summary>
        protected virtual void RemoveSelected(object sender, EventArgs e)
        {
            GroupedObjectCollectionDesigner<M, N, P, O> collectionRoot = Get_CollectionRoot((sender as NestedDesignerVerb).Host);
            // Taken from the collection root rather than the host, unlike UnGroup_Selected.
            List<NestedDesigner> selection = collectionRoot.GetAllSelected();

            List<P> gS = new List<P>();
            List<N> cS = new List<N>();

            // Designers that are neither groups nor leaves of type N are skipped.
            foreach (NestedDesigner nd in selection)
            {
                if (nd is GroupedObjectCollectionDesigner<M, N, P, O>)
                    gS.Add((nd as GroupedObjectCollectionDesigner<M, N, P, O>).Grouping);
                else if (nd is ObjectDesigner<N>)
                    cS.Add((nd as ObjectDesigner<N>).DataSource);
            }

            using (collectionRoot.GetLoader())
            {
                foreach (P groupToRemove in gS)
                {
                    collectionRoot.Action_Group_Remove(groupToRemove, false);
                }
                foreach (N childToRemove in cS)
                {
                    collectionRoot.Action_Entity_Remove(childToRemove, false);
                }
                // One sync after the batch, instead of one per removal.
                collectionRoot.Action_Designer_Sync();
            }
        }

        /// <summary>
        /// Ungroups only the active designer: a group through its Grouping, a leaf through its
        /// DataSource. Other designer types are ignored.
        /// </summary>
        protected virtual void UnGroup_Designer(object sender, EventArgs e)
        {
            GroupedObjectCollectionDesigner<M, N, P, O> collectionRoot = Get_CollectionRoot((sender as NestedDesignerVerb).Host);
            NestedDesigner targetControl = (sender as NestedDesignerVerb).Host.ActiveView.ActiveDesigner;
            using (collectionRoot.GetLoader())
            {
                if (targetControl is GroupedObjectCollectionDesigner<M, N, P, O>)
                    collectionRoot.Action_Group_UnGroup((targetControl as GroupedObjectCollectionDesigner<M, N, P, O>).Grouping);
                else if (targetControl is ObjectDesigner<N>)
                    collectionRoot.Action_Entity_UnGroup((targetControl as ObjectDesigner<N>).DataSource);
            }
        }

        /// <summary>
        /// Ungroups the host selection. The overlay is cleared first, outside the loader block. If
        /// the first target's parent still has children that are not selected, every selected group
        /// and leaf is ungrouped and then synced once. If all siblings are selected, only the first
        /// target is ungrouped. Example: parent with A,B,C: selecting A,B ungroups both; selecting
        /// A,B,C ungroups only A. First() needs a non-empty selection with a parent, which
        /// Rule_Host_UnGroup_Enabled checks before enabling the host verb.
        /// </summary>
        protected virtual void UnGroup_Selected(object sender, EventArgs e)
        {
            GroupedObjectCollectionDesigner<M, N, P, O> collectionRoot = Get_CollectionRoot((sender as NestedDesignerVerb).Host);
            List<NestedDesigner> targets = (sender as NestedDesignerVerb).Host.RootDesigner.GetAllSelected();
            // Passing null removes any open overlay editor before the tree changes.
            collectionRoot.Host.ActiveView.Overlay(null);
            // Counts the first target's siblings outside the selection; this picks between the two
            // branches below.
            if (targets.First().ParentDesigner.ChildDesigners.Count((d) => { return !targets.Contains(d); }) > 0)
            {
                List<P> gS = new List<P>();
                List<N> cS = new List<N>();
                foreach (NestedDesigner nd in targets)
                {
                    if (nd is GroupedObjectCollectionDesigner<M, N, P, O>)
                        gS.Add((nd as GroupedObjectCollectionDesigner<M, N, P, O>).Grouping);
                    else if (nd is ObjectDesigner<N>)
                        cS.Add((nd as ObjectDesigner<N>).DataSource);
                }
                using (collectionRoot.GetLoader())
                {
                    foreach (P groupToUnGroup in gS)
                    {
                        collectionRoot.Action_Group_UnGroup(groupToUnGroup, false);
                    }
                    foreach (N childToUnGroup in cS)
                    {
                        collectionRoot.Action_Entity_UnGroup(childToUnGroup, false);
                    }
                    collectionRoot.Action_Designer_Sync();
                }
            }
            else
            {
                // Whole sibling set selected: only the first target is passed on, again with false
                // and a trailing sync.
                using (collectionRoot.GetLoader())
                {
                    if (targets.First() is GroupedObjectCollectionDesigner<M, N, P, O>)
                        collectionRoot.Action_Group_UnGroup((targets.First() as GroupedObjectCollectionDesigner<M, N, P, O>).Grouping, false);
                    else if (targets.First() is ObjectDesigner<N>)
                        collectionRoot.Action_Entity_UnGroup((targets.First() as ObjectDesigner<N>).DataSource, false);
                    collectionRoot.Action_Designer_Sync();
                }
            }
        }

        /// <summary>
        /// Branch-level Add: appends a new entity inside the active group. If the active designer
        /// is not a group, nothing is added.
        /// </summary>
        protected virtual void Add_Condition_ToTarget(object sender, EventArgs e)
        {
            GroupedObjectCollectionDesigner<M, N, P, O> collectionRoot = Get_CollectionRoot((sender as NestedDesignerVerb).Host);
            NestedDesigner targetControl = collectionRoot.Host.ActiveView.ActiveDesigner;
            if (targetControl is GroupedObjectCollectionDesigner<M, N, P, O>)
            {
                using (collectionRoot.GetLoader())
                {
                    collectionRoot.Action_Entity_Add((targetControl as GroupedObjectCollectionDesigner<M, N, P, O>).Grouping);
                }
            }
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Enabled when more than one designer in the tree is selected, regardless of their
        /// parents.
        /// </summary>
        private static Action<NestedDesignerVerb, INestedDesignerHost> Rule_Group_Enabled = (ndv, host) => { ndv.Enabled = host.RootDesigner.GetAllSelected().Count > 1; };

        /// <summary>
        /// Enabled unless the active designer is already its parent's first child. When it has no
        /// parent, such as the root, Enabled is left as it was.
        /// </summary>
        protected static Action<NestedDesignerVerb, INestedDesignerHost> Rule_Up_Enabled = (ndv, host) =>
        {
            if (host.ActiveView.ActiveDesigner.ParentDesigner != null)
                ndv.Enabled = host.ActiveView.ActiveDesigner.ParentDesigner.ChildDesigners.First() != host.ActiveView.ActiveDesigner;
        };
        /// <summary>
        /// Mirror of Rule_Up_Enabled: compares with the last child, and leaves Enabled unchanged
        /// for a designer without a parent.
        /// </summary>
        protected static Action<NestedDesignerVerb, INestedDesignerHost> Rule_Down_Enabled = (ndv, host) =>
        {
            if (host.ActiveView.ActiveDesigner.ParentDesigner != null)
                ndv.Enabled = host.ActiveView.ActiveDesigner.ParentDesigner.ChildDesigners.Last() != host.ActiveView.ActiveDesigner;
        };

        /// <summary>
        /// Never enabled on the root. Groups below the root can always be ungrouped, but a leaf
        /// only when its parent is not the root. Example: a condition directly under the root is
        /// disabled, and the same condition inside an AND group is enabled. The parent check runs
        /// only for leaves, because &amp;&amp; short-circuits.
        /// </summary>
        protected static Action<NestedDesignerVerb, INestedDesignerHost> Rule_Designer_UnGroup_Enabled = (ndv, host) =>
        {
            ndv.Enabled = (!host.ActiveView.ActiveDesigner.isRoot) && (host.ActiveView.ActiveDesigner.isBranch || (host.ActiveView.ActiveDesigner.isLeaf && !host.ActiveView.ActiveDesigner.ParentDesigner.isRoot));
        };

        /// <summary>
        /// Host ungroup is enabled only when all of these hold: the selection is non-empty, all
        /// selected designers share one parent, none is a leaf directly under the root, and no
        /// leaf's parent is a GuidGroupedObjectCollectionDesigner that is its own CollectionRoot.
        /// Every failed check ends at Enabled = false.
        /// </summary>
        protected static Action<NestedDesignerVerb, INestedDesignerHost> Rule_Host_UnGroup_Enabled = (ndv, host) =>
        {
            List<NestedDesigner> selection = host.RootDesigner.GetAllSelected(false);
            if (selection.Count > 0)
            {
                if (!selection.Any((nd) => { return nd.ParentDesigner != selection.First().ParentDesigner; }))
                {
                    // Leaves of the root have no enclosing group to leave, so any such leaf
                    // disables the verb.
                    List<NestedDesigner> disableOnCondition = selection.Where((nd) => { return (nd.ParentDesigner.isRoot && nd.isLeaf); }).ToList();
                    if (disableOnCondition.Count == 0)
                    {
                        if (!selection.Any((nd) => { return (nd is ObjectDesigner<N>) && (nd.ParentDesigner is GuidGroupedObjectCollectionDesigner<M, N, O>) && (nd.ParentDesigner as GuidGroupedObjectCollectionDesigner<M, N, O>).CollectionRoot == nd.ParentDesigner;}))
                        {
                            ndv.Enabled = true;
                            return;
                        }
                    }
                }
                ndv.Enabled = false;
            }
            else
                ndv.Enabled = false;
        };

        /// <summary>
        /// Host grouping needs two or more selected siblings, none of them the root. This mirrors
        /// what GroupExpressions requires, so an enabled verb does not become a silent no-op on
        /// those counts.
        /// </summary>
        protected static Action<NestedDesignerVerb, INestedDesignerHost> Rule_Host_Group_Enabled = (ndv, host) =>
        {
            List<NestedDesigner> selection = host.RootDesigner.GetAllSelected(false);
            if (selection.Count > 1)
            {
                if (!selection.Any((nd) => { return nd.ParentDesigner != selection.First().ParentDesigner; }))
                {
                    if (!selection.Any((nd) => { return nd.isRoot; }))
                    {
                        ndv.Enabled = true;
                        return;
                    }
                }
                ndv.Enabled = false;
            }
            else
                ndv.Enabled = false;
        };

        #endregion

        /// <summary>
        /// Looks up the theme for the designer's role through StyleLookup.
        /// </summary>
        public override NestedDesignerTheme<NestedDesigner> Generate_NestedDesignerTheme(NestedDesigner hostDesigner)
        {
			// ContainsKey is checked before indexing so that an unknown role reaches the explicit
			// throw below instead of a KeyNotFoundException.
			if (StyleLookup.ContainsKey(hostDesigner.DesignerType))
                return StyleLookup[hostDesigner.DesignerType];
            // Thrown with no message for any role missing from StyleLookup.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Builds every verb once. The CommandID Guid sorts them into Host, Branch and Leaf sets,
        /// and MatchVerbToDesigner filters on that Guid. The numbers are command ids within each
        /// set, not positions in this list; for example, Branch Add uses 4 and Branch Select uses
        /// 5. Verbs with a trailing rule delegate have their Enabled state set by that rule; the
        /// others have no rule. Host Group AND and Group OR share Rule_Host_Group_Enabled and
        /// differ in handler and icon.
        /// </summary>
        protected override List<NestedDesignerVerb> Generate_DesignerVerbs(INestedDesignerHost target)
        {
            // Host verbs come first, then Branch verbs, then Leaf verbs. Remove and
            // UnGroup_Designer serve both branches and leaves.
            List<NestedDesignerVerb> toReturn = new List<NestedDesignerVerb>() {
                new NestedDesignerVerb(target, Properties.Resources.ND_Add, Properties.Resources.add1, new EventHandler(Add_ToRoot), new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[NDHDBase.VerbID.Host], 0)),
                new NestedDesignerVerb(target, Properties.Resources.ND_Delete, Properties.Resources.delete1, new EventHandler(RemoveSelected), new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[NDHDBase.VerbID.Host], 1)),
                new NestedDesignerVerb(target, Properties.Resources.ND_Group_AND, Properties.Resources.logic_and, new EventHandler(Group_AND), new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[NDHDBase.VerbID.Host], 2), Rule_Host_Group_Enabled),
                new NestedDesignerVerb(target, Properties.Resources.ND_Group_OR, Properties.Resources.logic_or, new EventHandler(Group_OR), new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[NDHDBase.VerbID.Host], 3), Rule_Host_Group_Enabled),
                new NestedDesignerVerb(target, Properties.Resources.ND_UnGroup, Properties.Resources.element_previous, new EventHandler(UnGroup_Selected), new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[NDHDBase.VerbID.Host], 4), Rule_Host_UnGroup_Enabled),

                new NestedDesignerVerb(target, Properties.Resources.ND_Add, Properties.Resources.element_new, new EventHandler(Add_Condition_ToTarget), new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[NDHDBase.VerbID.Branch], 4)),
                new NestedDesignerVerb(target, Properties.Resources.ND_Delete, Properties.Resources.delete1, new EventHandler(Remove), new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[NDHDBase.VerbID.Branch], 0)),
                new NestedDesignerVerb(target, Properties.Resources.ND_UnGroup, Properties.Resources.element_previous, new EventHandler(UnGroup_Designer), new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[NDHDBase.VerbID.Branch], 3), Rule_Designer_UnGroup_Enabled),
                new NestedDesignerVerb(target, Properties.Resources.ND_Select_Group, Properties.Resources.elements_selection, new EventHandler(Select), new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[NDHDBase.VerbID.Branch], 5)),

                new NestedDesignerVerb(target, Properties.Resources.ND_Delete, Properties.Resources.delete1, new EventHandler(Remove), new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[NDHDBase.VerbID.Leaf], 0)),
                new NestedDesignerVerb(target, Properties.Resources.ND_UnGroup, Properties.Resources.element_previous, new EventHandler(UnGroup_Designer), new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[NDHDBase.VerbID.Leaf], 3), Rule_Designer_UnGroup_Enabled),
                new NestedDesignerVerb(target, Properties.Resources.ND_Select_Row, Properties.Resources.element_selection, new EventHandler(Select), new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[NDHDBase.VerbID.Leaf], 4))
            };

            // A new list per call, so callers may modify it without affecting other hosts.
            return toReturn;
        }

		/// <summary>
		/// Groups receive only Branch verbs and object designers only Leaf verbs. The group test
		/// runs first, so a designer that is both types gets Branch verbs.
		/// </summary>
		protected override bool MatchVerbToDesigner(NestedDesignerVerb verb, NestedDesigner target)
		{
			if (target is GroupedObjectCollectionDesigner<M, N, P, O>)
				return verb.CommandID.Guid == NDHDBase.VerbGuids[NDHDBase.VerbID.Branch];

			if ((target is ObjectDesigner<N>) && verb.CommandID.Guid == NDHDBase.VerbGuids[NDHDBase.VerbID.Leaf])
				return true;

			// Any other designer, and any Host-guid verb, gets no match here.
			return false;
		}
	}
}
