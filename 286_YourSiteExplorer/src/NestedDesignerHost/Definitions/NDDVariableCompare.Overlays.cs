/*
 * Builds a fresh dictionary of overlay controls for the variable-compare expression designer,
 * keyed by VCOverlayID, and binds every overlay to the host passed in. The method creates a menu,
 * a join-operator selector, a variable picker and operator selectors for integer, string, Boolean
 * and lookup comparisons. It then adds one value picker for each date, time, number, currency,
 * string or entity-reference format. Each NDOSelectValueOrEntity picker pairs a literal ValueType
 * with a call-variable source drawn from the class-level D_SourceData_Lookup and
 * D_WhereInfo_Lookup tables, and each NDOSelectAnEntity picker lists one or more entity sources
 * alongside call variables. The only branching is a license check that chooses which extension
 * picker is registered, so the result holds 44 entries either way.
 */
namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    using YourSiteExplorer.Properties;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Common;
    using jaltaRen.CustomControls;
    using YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays;
    using YourSiteExplorer.NestedDesignerHost.Definitions;
    using YourSiteExplorer.NestedDesignerHost.Interfaces;
    using YourSiteExplorer.NestedDesignerHost.NDOverlays;
    using Syncfusion.Windows.Forms.Tools;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Dynamic;
    using System.Linq;
    using Syncfusion.Windows.Forms;
    using System;

    public partial class NDDVariableCompare: NDDExpressionBase<VariableCompareConditionCollection, VariableCompareCondition, CombinationOperator, GuidGrouping>
    {
        /// <summary>
        /// Called with the host the overlays attach to; target goes to every overlay constructor
        /// and nothing is cached here, so each call yields new controls and new source
        /// dictionaries. Class-level members read while building are D_SourceData_Lookup,
        /// D_WhereInfo_Lookup, mAllowedVariables, mSingleVariableCompareTarget,
        /// FilterAllowedVariables and GetQueues. They are read immediately rather than inside
        /// lambdas, so they must already hold usable values when this runs.
        /// </summary>
        protected override Dictionary<Enum, INestedDesignerHostOverlay> GenerateOverlays(INestedDesignerHost target)
        {
            // Width 90 is the minimum for the four operator dropdowns (Operator_Integer,
            // Operator_String, Operator_Boolean, Operator_Lookup). Height 21 is shared by every
            // explicit size in this method, including the join selector's own 45 x 21.
            Size comboSizeSmall = new Size(90, 21);
            // Width 180, double the operator width, is the minimum for the variable picker and for
            // every value picker below, both literal-or-variable and entity pickers.
            Size comboSizeNormal = new Size(180, 21);

            // Dictionary.Add throws ArgumentException on a repeated key, so each VCOverlayID may
            // be added only once. The two extension pickers further down avoid a clash only
            // because they sit in opposite branches of the license check. Keys are typed as Enum,
            // so a member of any other enum would also compile as a key.
            Dictionary<Enum, INestedDesignerHostOverlay> iReturn = new Dictionary<Enum, INestedDesignerHostOverlay>();

            // The menu overlay takes only the host; it is the one overlay here with no Style or
            // MinimumSize set through an initializer.
            NDOMenu mMenu = new NDOMenu(target);
            iReturn.Add(VCOverlayID.Menu, mMenu);

            // Both type arguments are CombinationOperator, so X => X is an identity conversion. No
            // member list is passed, unlike the eOperator selectors further down. Its 45-pixel
            // minimum width is the narrowest size in this method, half of the 90-pixel operator
            // width.
            NDOEnumSelector<CombinationOperator, CombinationOperator> mJoin = new NDOEnumSelector<CombinationOperator, CombinationOperator>(target, X => X, string.Empty) { Style = VisualStyle.Office2010, MinimumSize = new Size(45, 21) };
            // Registered under JoinType; callers find overlays only through these keys, so the
            // local variable names carry no meaning outside this method.
            iReturn.Add(VCOverlayID.JoinType, mJoin);

            // First of twelve date-and-time pickers built from one template. It passes a
            // single-entry dictionary mapping "Date and Time" to a ValueType, and a single-entry
            // dictionary mapping Resources.CallVariable to a tuple of source collection, WhereInfo
            // list and the CallVariable DisplayName property. It also passes a lambda listing
            // call-variable lookup values and Resources.Value as the final text. Across the
            // twelve, only the ValueType and the VCOverlayID change; every one uses the
            // CallVariable_TimeSpan list directly, without FilterAllowedVariables.
            NDOSelectValueOrEntity mDateTime_DDMM = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_DDMM}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                // The object initializer runs after the constructor, so Office2010 styling and the
                // 180 x 21 minimum replace whatever the constructor assigned to those properties.
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // The key suffix Value_DateTime_DDMM matches ValueType.DateTime_DDMM; this method
            // keeps that match for every date, time and duration picker, but not for the numeric
            // and string ones further down.
            iReturn.Add(VCOverlayID.Value_DateTime_DDMM, mDateTime_DDMM);

            // Day-first variant with a two-digit year, ValueType.DateTime_DDMMYY; the source tuple
            // is identical to the DDMM picker's.
            NDOSelectValueOrEntity mDateTime_DDMMYY = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_DDMMYY}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                // Same initializer as its siblings; changing the shared minimum means editing
                // comboSizeNormal once rather than each block.
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Registering a new format needs both a new VCOverlayID member and a new block, since
            // reusing an existing key here would make Add throw.
            iReturn.Add(VCOverlayID.Value_DateTime_DDMMYY, mDateTime_DDMMYY);

            // DDMMYYYY variant with a four-digit year, the last of the three day-first
            // non-Military date-and-time pickers.
            NDOSelectValueOrEntity mDateTime_DDMMYYYY = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_DDMMYYYY}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                // Initializer values match the DDMM and DDMMYY pickers, so all day-first pickers
                // share one minimum size.
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_DateTime_DDMMYYYY closes the day-first group before the month-first group
            // begins.
            iReturn.Add(VCOverlayID.Value_DateTime_DDMMYYYY, mDateTime_DDMMYYYY);

            // Month-first group begins with ValueType.DateTime_MMDD. It is still filtered by
            // CallVariable_TimeSpan and still bypasses FilterAllowedVariables, as every date and
            // time picker in this method does.
            NDOSelectValueOrEntity mDateTime_MMDD = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_MMDD}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                // Same Office2010 style and 180 x 21 minimum as the day-first group.
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_DateTime_MMDD mirrors the ValueType name, as in the day-first group.
            iReturn.Add(VCOverlayID.Value_DateTime_MMDD, mDateTime_MMDD);

            // MMDDYY variant. Its lookup lambda is only stored here, not run, so the call-variable
            // list is read whenever the overlay invokes it rather than when this method builds the
            // dictionary.
            NDOSelectValueOrEntity mDateTime_MMDDYY = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_MMDDYY}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_DateTime_MMDDYY.
            iReturn.Add(VCOverlayID.Value_DateTime_MMDDYY, mDateTime_MMDDYY);

            // MMDDYYYY variant, the sixth and last of the non-Military date-and-time pickers.
            NDOSelectValueOrEntity mDateTime_MMDDYYYY = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_MMDDYYYY}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Six date-and-time entries are registered so far, three day-first and three
            // month-first.
            iReturn.Add(VCOverlayID.Value_DateTime_MMDDYYYY, mDateTime_MMDDYYYY);

            // Military group starts. It has six more pickers in the same DDMM, DDMMYY, DDMMYYYY,
            // MMDD, MMDDYY, MMDDYYYY order with the Military ValueTypes, giving 6 + 6 = 12
            // date-and-time entries in total.
            NDOSelectValueOrEntity mDateTime_DDMMMilitary = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_DDMMMilitary}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_DateTime_DDMMMilitary; the Military keys follow the same suffix-matching
            // rule as the earlier ones.
            iReturn.Add(VCOverlayID.Value_DateTime_DDMMMilitary, mDateTime_DDMMMilitary);

            // Military counterpart of DDMMYY, again with "Date and Time" as the text key and the
            // TimeSpan filter.
            NDOSelectValueOrEntity mDateTime_DDMMYYMilitary = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_DDMMYYMilitary}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_DateTime_DDMMYYMilitary.
            iReturn.Add(VCOverlayID.Value_DateTime_DDMMYYMilitary, mDateTime_DDMMYYMilitary);

            // Military counterpart of DDMMYYYY, completing the day-first Military trio.
            NDOSelectValueOrEntity mDateTime_DDMMYYYYMilitary = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_DDMMYYYYMilitary}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_DateTime_DDMMYYYYMilitary.
            iReturn.Add(VCOverlayID.Value_DateTime_DDMMYYYYMilitary, mDateTime_DDMMYYYYMilitary);

            // Month-first Military trio starts with ValueType.DateTime_MMDDMilitary.
            NDOSelectValueOrEntity mDateTime_MMDDMilitary = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_MMDDMilitary}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_DateTime_MMDDMilitary.
            iReturn.Add(VCOverlayID.Value_DateTime_MMDDMilitary, mDateTime_MMDDMilitary);

            // Military counterpart of MMDDYY.
            NDOSelectValueOrEntity mDateTime_MMDDYYMilitary = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_MMDDYYMilitary}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_DateTime_MMDDYYMilitary.
            iReturn.Add(VCOverlayID.Value_DateTime_MMDDYYMilitary, mDateTime_MMDDYYMilitary);

            // MMDDYYYYMilitary, the twelfth and last picker using the "Date and Time" text key and
            // the CallVariable_TimeSpan list.
            NDOSelectValueOrEntity mDateTime_MMDDYYYYMilitary = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_MMDDYYYYMilitary}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_DateTime_MMDDYYYYMilitary closes the twelve date-and-time registrations.
            iReturn.Add(VCOverlayID.Value_DateTime_MMDDYYYYMilitary, mDateTime_MMDDYYYYMilitary);

            // Date-only group: the same six-format order without Military variants, labelled
            // "Date" instead of "Date and Time". Its WhereInfo list switches from
            // CallVariable_TimeSpan to CallVariable_DateOnly and is still passed without
            // FilterAllowedVariables.
            NDOSelectValueOrEntity mDate_DDMM = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date", NDOSelectValueOrEntity.ValueType.Date_DDMM}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_Date_DDMM, the first of six date-only keys.
            iReturn.Add(VCOverlayID.Value_Date_DDMM, mDate_DDMM);

            // Date-only DDMMYY; only the ValueType differs from the DDMM date picker.
            NDOSelectValueOrEntity mDate_DDMMYY = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date", NDOSelectValueOrEntity.ValueType.Date_DDMMYY}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_Date_DDMMYY.
            iReturn.Add(VCOverlayID.Value_Date_DDMMYY, mDate_DDMMYY);

            // Date-only DDMMYYYY, the last of the day-first date pickers.
            NDOSelectValueOrEntity mDate_DDMMYYYY = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date", NDOSelectValueOrEntity.ValueType.Date_DDMMYYYY}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_Date_DDMMYYYY.
            iReturn.Add(VCOverlayID.Value_Date_DDMMYYYY, mDate_DDMMYYYY);

            // Month-first date-only group starts with ValueType.Date_MMDD, still using the
            // DateOnly list.
            NDOSelectValueOrEntity mDate_MMDD = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date", NDOSelectValueOrEntity.ValueType.Date_MMDD}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_Date_MMDD.
            iReturn.Add(VCOverlayID.Value_Date_MMDD, mDate_MMDD);

            // Date-only MMDDYY.
            NDOSelectValueOrEntity mDate_MMDDYY = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date", NDOSelectValueOrEntity.ValueType.Date_MMDDYY}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_Date_MMDDYY.
            iReturn.Add(VCOverlayID.Value_Date_MMDDYY, mDate_MMDDYY);

            // Date-only MMDDYYYY, the sixth and last date-only picker.
            NDOSelectValueOrEntity mDate_MMDDYYYY = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Date", NDOSelectValueOrEntity.ValueType.Date_MMDDYYYY}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_Date_MMDDYYYY; date-only entries total 6, bringing the date-based count to
            // 12 + 6 = 18.
            iReturn.Add(VCOverlayID.Value_Date_MMDDYYYY, mDate_MMDDYYYY);

            // Time pickers use the "Time" text key and the CallVariable_TimeOnly list; the AM/PM
            // and Military time pickers differ only in ValueType.
            NDOSelectValueOrEntity mDateTime_TimeAMPM = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Time", NDOSelectValueOrEntity.ValueType.TimeAMPM}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_TimeOnly],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_TimeAMPM; the local is named mDateTime_TimeAMPM, but only the key is used
            // for lookup.
            iReturn.Add(VCOverlayID.Value_TimeAMPM, mDateTime_TimeAMPM);

            // ValueType.TimeMilitary with the same CallVariable_TimeOnly list as the AM/PM picker.
            NDOSelectValueOrEntity mDateTime_TimeMilitary = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Time", NDOSelectValueOrEntity.ValueType.TimeMilitary}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_TimeOnly],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_TimeMilitary.
            iReturn.Add(VCOverlayID.Value_TimeMilitary, mDateTime_TimeMilitary);

            // Duration still carries the "Time" text key but uses its own CallVariable_Duration
            // list. That makes it the only "Time"-labelled picker not sharing the TimeOnly list.
            NDOSelectValueOrEntity mDateTime_Duration = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {"Time", NDOSelectValueOrEntity.ValueType.Duration}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_Duration],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_Duration; date, time and duration pickers now total 18 + 3 = 21.
            iReturn.Add(VCOverlayID.Value_Duration, mDateTime_Duration);

            // Picker for the variable being compared, generic over Guid. Selections are converted
            // with Guid.Parse and back to text with ToString. Guid.Parse throws FormatException on
            // text not in GUID form, so any string reaching it must be a GUID. Its WhereInfo list
            // is mAllowedVariables itself, not a D_WhereInfo_Lookup entry, and it lists only
            // DisplayName as the display property.
            NDOSelectAnEntity<Guid> mVariable = new NDOSelectAnEntity<Guid>(
                target,
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>>()
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            mAllowedVariables,
                            new List<Csla.Core.IPropertyInfo>() { CallVariable.Properties.DisplayName })
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                X => Guid.Parse(X),
                X => X.ToString(),
                Resources.SelectVariable)
            {
                // Enabled is false whenever mSingleVariableCompareTarget is non-null. The check
                // happens once, here, so assigning that member later leaves this overlay's state
                // unchanged until overlays are generated again.
                Enabled = mSingleVariableCompareTarget == null,
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Variable, the one NDOSelectAnEntity in this method with a non-string generic
            // type.
            iReturn.Add(VCOverlayID.Variable, mVariable);

            // Integer comparisons get a three-member list: IsNumericallyEqualTo, GreaterThan and
            // LessThan. Neither Equal nor NotEqual appears in it.
            NDOEnumSelector<eOperator, eOperator> mOperator_Integer = new NDOEnumSelector<eOperator, eOperator>(target, X => X, string.Empty, new List<eOperator>() { eOperator.IsNumericallyEqualTo, eOperator.GreaterThan, eOperator.LessThan }) { Style = VisualStyle.Office2010, MinimumSize = comboSizeSmall };
            // Key Operator_Integer, paired with the 90-pixel comboSizeSmall minimum like every
            // eOperator selector here.
            iReturn.Add(VCOverlayID.Operator_Integer, mOperator_Integer);

            // String comparisons get Equal, NotEqual, Contains and CaseContains. This list shares
            // no member with the integer list.
            NDOEnumSelector<eOperator, eOperator> mOperator_String = new NDOEnumSelector<eOperator, eOperator>(target, X => X, string.Empty, new List<eOperator>() { eOperator.Equal, eOperator.NotEqual, eOperator.Contains, eOperator.CaseContains }) { Style = VisualStyle.Office2010, MinimumSize = comboSizeSmall };
            // Key Operator_String.
            iReturn.Add(VCOverlayID.Operator_String, mOperator_String);

            // Boolean value picker. Its text key is Resources.Value rather than a literal string,
            // its ValueType is Bool and it uses the CallVariable_Boolean list directly. Its last
            // argument is Resources.ValueToEvaluate instead of the Resources.Value used by every
            // other value picker.
            NDOSelectValueOrEntity mBoolean = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {Resources.Value, NDOSelectValueOrEntity.ValueType.Bool}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            D_WhereInfo_Lookup[WhereID.CallVariable_Boolean],
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.ValueToEvaluate
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_Boolean, registered before its operator selector; dictionary insertion
            // order is not relied on for lookup by key.
            iReturn.Add(VCOverlayID.Value_Boolean, mBoolean);

            // The Boolean operator list is the union of the string list and the integer list,
            // seven members: Equal, NotEqual, Contains, CaseContains, IsNumericallyEqualTo,
            // GreaterThan, LessThan.
            NDOEnumSelector<eOperator, eOperator> mOperator_Boolean = new NDOEnumSelector<eOperator, eOperator>(target, X => X, string.Empty, new List<eOperator>() { eOperator.Equal, eOperator.NotEqual, eOperator.Contains, eOperator.CaseContains, eOperator.IsNumericallyEqualTo, eOperator.GreaterThan, eOperator.LessThan }) { Style = VisualStyle.Office2010, MinimumSize = comboSizeSmall };
            // Key Operator_Boolean.
            iReturn.Add(VCOverlayID.Operator_Boolean, mOperator_Boolean);

            // Same seven members as the Boolean list, but with LessThan placed before GreaterThan.
            // The two lists are separate instances, so editing one leaves the other untouched.
            NDOEnumSelector<eOperator, eOperator> mOperator_Lookup = new NDOEnumSelector<eOperator, eOperator>(target, X => X, string.Empty, new List<eOperator>() { eOperator.Equal, eOperator.NotEqual, eOperator.Contains, eOperator.CaseContains, eOperator.IsNumericallyEqualTo, eOperator.LessThan, eOperator.GreaterThan }) { Style = VisualStyle.Office2010, MinimumSize = comboSizeSmall };
            // Key Operator_Lookup; no value picker in this method is keyed with a matching Lookup
            // name.
            iReturn.Add(VCOverlayID.Operator_Lookup, mOperator_Lookup);

            // Integer picker, registered as Value_RawNumber. From here on, every call-variable
            // WhereInfo list passes through FilterAllowedVariables before use, which the date,
            // time, duration and Boolean pickers above skip.
            NDOSelectValueOrEntity mInteger = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {Resources.Value, NDOSelectValueOrEntity.ValueType.Integer}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Number]),
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_RawNumber does not echo the ValueType name Integer, unlike the date and
            // time keys.
            iReturn.Add(VCOverlayID.Value_RawNumber, mInteger);

            // Plain Currency pairs with the CallVariable_CurrencyOnly list and is registered as
            // Value_RawMoney.
            NDOSelectValueOrEntity mMoney = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {Resources.Value, NDOSelectValueOrEntity.ValueType.Currency}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_CurrencyOnly]),
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_RawMoney.
            iReturn.Add(VCOverlayID.Value_RawMoney, mMoney);

            // CurrencyAndCents pairs with CallVariable_Currency. Across all eight currency
            // pickers, the whole-unit kinds (Currency, Dollars, Euros, Pounds) use CurrencyOnly
            // and the with-cents kinds use Currency.
            NDOSelectValueOrEntity mMoneyAndCent = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {Resources.Value, NDOSelectValueOrEntity.ValueType.CurrencyAndCents}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Currency]),
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_MoneyAndCent, singular, while the ValueType is CurrencyAndCents.
            iReturn.Add(VCOverlayID.Value_MoneyAndCent, mMoneyAndCent);

            // Dollars is a whole-unit kind, so it takes the CurrencyOnly list.
            NDOSelectValueOrEntity mDollars = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {Resources.Value, NDOSelectValueOrEntity.ValueType.Dollars}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_CurrencyOnly]),
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_Dollars.
            iReturn.Add(VCOverlayID.Value_Dollars, mDollars);

            // DollarsAndCents is a with-cents kind, so it takes the Currency list. The local
            // mDollarAndCents differs from the key Value_DollarsAndCents, and only the key matters
            // to lookups.
            NDOSelectValueOrEntity mDollarAndCents = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {Resources.Value, NDOSelectValueOrEntity.ValueType.DollarsAndCents}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Currency]),
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_DollarsAndCents.
            iReturn.Add(VCOverlayID.Value_DollarsAndCents, mDollarAndCents);

            // Euros is a whole-unit kind and takes the CurrencyOnly list.
            NDOSelectValueOrEntity mEuros = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {Resources.Value, NDOSelectValueOrEntity.ValueType.Euros}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_CurrencyOnly]),
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_Euros.
            iReturn.Add(VCOverlayID.Value_Euros, mEuros);

            // EurosAndCents is a with-cents kind and takes the Currency list.
            NDOSelectValueOrEntity mEurosAndCents = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {Resources.Value, NDOSelectValueOrEntity.ValueType.EurosAndCents}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Currency]),
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_EurosAndCents.
            iReturn.Add(VCOverlayID.Value_EurosAndCents, mEurosAndCents);

            // Pounds is a whole-unit kind and takes the CurrencyOnly list.
            NDOSelectValueOrEntity mPounds = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {Resources.Value, NDOSelectValueOrEntity.ValueType.Pounds}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_CurrencyOnly]),
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_Pounds.
            iReturn.Add(VCOverlayID.Value_Pounds, mPounds);

            // PoundsAndPence is the with-cents kind for pounds and takes the Currency list,
            // completing the eight currency pickers.
            NDOSelectValueOrEntity mPoundsAndPence = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {Resources.Value, NDOSelectValueOrEntity.ValueType.PoundsAndPence}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Currency]),
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_PoundsAndPence.
            iReturn.Add(VCOverlayID.Value_PoundsAndPence, mPoundsAndPence);

            // StringSafe literal type with the CallVariable_Unspec list, registered as
            // Value_RawString. It is the last NDOSelectValueOrEntity in the method; everything
            // after it uses NDOSelectAnEntity<string>.
            NDOSelectValueOrEntity mStringSafe = new NDOSelectValueOrEntity
            (
                target,
                new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                {
                    {Resources.Value, NDOSelectValueOrEntity.ValueType.StringSafe}
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                {
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Unspec]),
                            CallVariable.Properties.DisplayName)
                    }
                },
                () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(),
                Resources.Value
            )
            {
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_RawString.
            iReturn.Add(VCOverlayID.Value_RawString, mStringSafe);

            // Exactly one branch runs and both add Value_GuidString_Extension, so the key appears
            // once whatever the license says. The licensed branch offers agents and call
            // variables; the other adds extensions as a third source.
            if (YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForSIPCC)
            {
                // Licensed branch with two sources. Agents have an empty WhereInfo list and Name
                // plus Reporting as display properties; call variables go through
                // FilterAllowedVariables with the CallVariable_Extension list. Both X => X
                // conversions leave the selected string as it is, since the generic type is
                // already string.
                NDOSelectAnEntity<string> mGuidStringExtension = new NDOSelectAnEntity<string>(
                           target,
                           new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>>()
                               {
                                   {Resources.Agents, new Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>(D_SourceData_Lookup[SourceID.Agents],
                                   new List<WhereInfo>(),
                                   new List<Csla.Core.IPropertyInfo>() { jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.Name, jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.Reporting }
                               )},
                                   {Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>(
                                           D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Extension]),
                                           new List<Csla.Core.IPropertyInfo>() { CallVariable.Properties.DisplayName })}
                               },
                           () =>
                           {
                               // A new list is created each time the lambda runs, so repeated
                               // invocations do not accumulate entries.
                               List<LookupValue> mReturn = new List<LookupValue>();
                               // Call variables go in first; AddRange keeps source order and does
                               // not drop duplicates.
                               mReturn.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
                               // Agents follow, matching the Agents source in the dictionary
                               // above.
                               mReturn.AddRange(LookupManagerEx.GetLookupValueList<AgentCollection>().ToList());
                               // The combined list for this branch holds call variables and agents
                               // only.
                               return (mReturn);
                           },
                           X => X,
                           X => X,
                           Resources.SelectDeviceTitle)
                {
                    // Styled like every other entity picker; the generic type does not affect
                    // these initializer properties.
                    Style = VisualStyle.Office2010,
                    MinimumSize = comboSizeNormal
                };
                // Key Value_GuidString_Extension for the licensed case.
                iReturn.Add(VCOverlayID.Value_GuidString_Extension, mGuidStringExtension);
            }
            else
            {
                // Unlicensed branch with three sources: Extensions, then Agents, then call
                // variables. Extensions and Agents carry empty WhereInfo lists, while call
                // variables reuse the CallVariable_Extension list from the licensed branch.
                NDOSelectAnEntity<string> mGuidStringExtension = new NDOSelectAnEntity<string>(
                       target,
                       new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>>()
                           {
                                   {Resources.Extension, new Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>(D_SourceData_Lookup[SourceID.Extensions],
                                   new List<WhereInfo>(),
                                   new List<Csla.Core.IPropertyInfo>() { jaltaRen.Configuration.BusinessObjects.Extension.Properties.Name }
                               )},
                               {Resources.Agents, new Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>(D_SourceData_Lookup[SourceID.Agents],
                                   new List<WhereInfo>(),
                                   new List<Csla.Core.IPropertyInfo>() { jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.Name, jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.Reporting }
                               )},
                               {Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>(
                                   D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Extension]),
                                   new List<Csla.Core.IPropertyInfo>() { CallVariable.Properties.DisplayName })}
                           },
                       () =>
                       {
                           // A fresh list per invocation, as in the licensed branch.
                           List<LookupValue> mReturn = new List<LookupValue>();
                           // Call variables first, as in every merging lambda in this method.
                           mReturn.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
                           // Agents second.
                           mReturn.AddRange(LookupManagerEx.GetLookupValueList<AgentCollection>().ToList());
                           // Extensions are the only addition over the licensed lambda, matching
                           // the extra Extension source in the dictionary above.
                           mReturn.AddRange(LookupManagerEx.GetLookupValueList<ExtensionCollection>().ToList());
                           // Three lists are concatenated; an item present in more than one would
                           // appear more than once.
                           return (mReturn);
                       },
                       X => X,
                       X => X,
                       Resources.SelectExtensionTitle)
                {
                    // The initializer matches the licensed branch, so the overlay's size does not
                    // depend on the license.
                    Style = VisualStyle.Office2010,
                    MinimumSize = comboSizeNormal
                };
                // Same key as the licensed branch; because the branches are exclusive, Add never
                // sees it twice in one call.
                iReturn.Add(VCOverlayID.Value_GuidString_Extension, mGuidStringExtension);
            }

            // Hunt-group picker with two sources. Hunt groups use an empty WhereInfo list and
            // their Name; call variables go through FilterAllowedVariables with the
            // CallVariable_HuntGroup list. Resources.HuntGroups serves both as the source key and
            // as the final argument.
            NDOSelectAnEntity<string> mGuidStringHuntGroup = new NDOSelectAnEntity<string>(
                       target,
                       new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>>()
                           {
                                   {Resources.HuntGroups, new Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>(D_SourceData_Lookup[SourceID.HuntGroups],
                                   new List<WhereInfo>(),
                                   new List<Csla.Core.IPropertyInfo>() { jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroup.Properties.Name }
                               )},
                               {Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>(
                                   D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_HuntGroup]),
                                   new List<Csla.Core.IPropertyInfo>() { CallVariable.Properties.DisplayName })}
                           },
                       () =>
                       {
                           // A new list per call, so the lambda's output does not depend on
                           // earlier invocations.
                           List<LookupValue> mReturn = new List<LookupValue>();
                           // Call variables first.
                           mReturn.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
                           // Hunt groups appended after call variables.
                           mReturn.AddRange(LookupManagerEx.GetLookupValueList<HuntGroupCollection>().ToList());
                           // Returned as a combined list of the two lookup kinds.
                           return (mReturn);
                       },
                       X => X,
                       X => X,
                       Resources.HuntGroups)
            {
                // Standard Office2010 style and 180 x 21 minimum.
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_GuidString_HuntGroup.
            iReturn.Add(VCOverlayID.Value_GuidString_HuntGroup, mGuidStringHuntGroup);

            // Prompt picker with the same two-source shape: prompts use an empty WhereInfo list
            // and their Name, and call variables use the CallVariable_Prompt list through
            // FilterAllowedVariables.
            NDOSelectAnEntity<string> mGuidStringPrompts = new NDOSelectAnEntity<string>(
                target,
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>>()
                {
                    {
                        Resources.Prompts,
                        new Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>(
                            D_SourceData_Lookup[SourceID.Prompts],
                            new List<WhereInfo>(),
                            new List<Csla.Core.IPropertyInfo>(){ jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.Prompt.Properties.Name })
                    },
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Prompt]),
                            new List<Csla.Core.IPropertyInfo>() { CallVariable.Properties.DisplayName })
                    }
                },
                () =>
                {
                    // Declared with var, but the type is still List<LookupValue>, the same as the
                    // other merging lambdas.
                    var mReturn = new List<LookupValue>();
                    // Call variables first.
                    mReturn.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
                    // Prompts appended second.
                    mReturn.AddRange(LookupManagerEx.GetLookupValueList<PromptCollection>().ToList());
                    // Combined list of call variables and prompts.
                    return (mReturn);
                },
                X => X,
                X => X,
                Resources.SelectPromptTitle)
            {
                // Same initializer as the other entity pickers.
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_GuidString_Prompts.
            iReturn.Add(VCOverlayID.Value_GuidString_Prompts, mGuidStringPrompts);

            // Queue sources come from GetQueues instead of being written inline, and the returned
            // dictionary is passed to the constructor unchanged.
            Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>> mQueueConstraints = GetQueues();
            // The one entity picker whose source dictionary is not built in this method; its final
            // argument is Resources.SelectQueueOrVariableTitle.
            NDOSelectAnEntity<string> mGuidStringVoiceQueue = new NDOSelectAnEntity<string>(
                target,
                mQueueConstraints,
                () =>
                {
                    // A new list per call.
                    List<LookupValue> mReturn = new List<LookupValue>();
                    // Call variables first.
                    mReturn.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
                    // Queue groups second.
                    mReturn.AddRange(LookupManagerEx.GetLookupValueList<QueueGroupCollection>().ToList());
                    // Queues third, giving three lookup kinds, the same count as the unlicensed
                    // extension picker.
                    mReturn.AddRange(LookupManagerEx.GetLookupValueList<QueueCollection>().ToList());
                    // Combined list of call variables, queue groups and queues, in that order.
                    return (mReturn);
                },
                X => X,
                X => X,
                Resources.SelectQueueOrVariableTitle)
            {
                // Same style and size as the other entity pickers.
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_GuidString_VoiceQueue.
            iReturn.Add(VCOverlayID.Value_GuidString_VoiceQueue, mGuidStringVoiceQueue);

            // Subroutine picker with the two-source shape: subroutines use an empty WhereInfo list
            // and their Name, and call variables use the CallVariable_Subroutine list through
            // FilterAllowedVariables.
            NDOSelectAnEntity<string> mGuidStringSubroutine = new NDOSelectAnEntity<string>(
                target,
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>>()
                {
                    {
                        Resources.Subroutines,
                        new Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>(
                            D_SourceData_Lookup[SourceID.Subroutines],
                            new List<WhereInfo>(),
                            new List<Csla.Core.IPropertyInfo>(){ jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Subroutine.Properties.Name })
                    },
                    {
                        Resources.CallVariable,
                        new Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>>(
                            D_SourceData_Lookup[SourceID.CallVariable],
                            FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Subroutine]),
                            new List<Csla.Core.IPropertyInfo>() { CallVariable.Properties.DisplayName })
                    }
                },
                () =>
                {
                    // A new list per call, typed through var as List<LookupValue>.
                    var mReturn = new List<LookupValue>();
                    // Call variables first.
                    mReturn.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
                    // Subroutines appended second.
                    mReturn.AddRange(LookupManagerEx.GetLookupValueList<SubroutineCollection>().ToList());
                    // Combined list of call variables and subroutines.
                    return (mReturn);
                },
                X => X,
                X => X,
                Resources.SelectSubroutineOrVariable)
            {
                // Same style and size as the other entity pickers.
                Style = VisualStyle.Office2010,
                MinimumSize = comboSizeNormal
            };
            // Key Value_GuidString_Subroutine, the last registration.
            iReturn.Add(VCOverlayID.Value_GuidString_Subroutine, mGuidStringSubroutine);
            // The dictionary always holds 44 entries: Menu and JoinType (2), twelve date-and-time,
            // six date and three time or duration pickers (21), the variable picker (1), four
            // operator selectors (4), the Boolean, integer and string value pickers (3), eight
            // currency pickers (8) and five entity pickers (5). That gives 2 + 21 + 1 + 4 + 3 + 8
            // + 5 = 44.
            return iReturn;
        }
    }
}
