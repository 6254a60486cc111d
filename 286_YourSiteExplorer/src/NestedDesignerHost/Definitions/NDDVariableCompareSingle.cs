/*
 * Builds the full set of designer overlays used to edit one comparison condition. The overlays are
 * a menu, a join-operator picker, a variable picker, three operator pickers, and a family of value
 * pickers keyed by date, time, number, currency and string format, plus pickers for entities such
 * as extensions, agents, hunt groups, prompts, queues and subroutines. Each overlay is stored
 * under a VCOverlayID key in one dictionary, which is handed back to the base class. Every picker
 * except the variable picker offers call variables as an alternative source. Call variables are
 * drawn from the shared D_SourceData_Lookup collections and narrowed by the D_WhereInfo_Lookup
 * filters.
 */
namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using YourSiteExplorer.NestedDesignerHost.Interfaces;
    using YourSiteExplorer.NestedDesignerHost.NDOverlays;
    using YourSiteExplorer.ObjectModel;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
    using jaltaRen.Common;
    using jaltaRen.Configuration.BusinessObjects;
    using Csla;
    using System.Windows.Forms;
    using Syncfusion.Windows.Forms;
    using YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays;
    using Csla.Core;
    
    public partial class NDDVariableCompareSingle : NDDExpressionBase<VariableCompareConditionCollection, VariableCompareCondition, CombinationOperator, GuidGrouping>
    {
        /// <summary>
        /// Creates a fresh dictionary of overlays on each call, all bound to the given target host.
        /// Nothing is cached here, so calling it twice yields two independent sets of overlay
        /// objects. Entries come from a large collection initializer, followed by five explicit Add
        /// calls. The extension picker's contents depend on the licence flag, but exactly one
        /// extension overlay is added either way. The result holds 41 entries: 36 from the
        /// initializer and 5 added afterwards.
        /// </summary>
        protected override Dictionary<Enum, INestedDesignerHostOverlay> GenerateOverlays(INestedDesignerHost target)
        {
            // Width 90 is used only for the three operator selectors, which hold short enum names
            // rather than entity or value text. The height of 21 matches the big size and the join
            // selector, so every overlay built here has the same minimum height.
            var menuButtonSizeSmall = new Size(90, 21);
            // Width 180 is used by every value picker and entity picker below. It is twice the
            // operator width, which leaves room for entity display names and formatted dates or
            // amounts.
            var menuButtonSizeBig = new Size(180, 21);

            var overlays = new Dictionary<Enum, INestedDesignerHostOverlay>()
            {
                { VCOverlayID.Menu, new NDOMenu(target)},
                { VCOverlayID.JoinType, new NDOEnumSelector<CombinationOperator, CombinationOperator>(target,X=>X,string.Empty) { Style = VisualStyle.Metro, MinimumSize = new Size(45,21) }},

                { VCOverlayID.Value_DateTime_DDMM, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_DDMM } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_DateTime_DDMMYY, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_DDMMYY } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_DateTime_DDMMYYYY, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_DDMMYYYY } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_DateTime_MMDD, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_MMDD } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_DateTime_MMDDYY, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_MMDDYY } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_DateTime_MMDDYYYY, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_MMDDYYYY } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },

                { VCOverlayID.Value_DateTime_DDMMMilitary, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_DDMMMilitary } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_DateTime_DDMMYYMilitary, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_DDMMYYMilitary } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_DateTime_DDMMYYYYMilitary, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_DDMMYYYYMilitary } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_DateTime_MMDDMilitary, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_MMDDMilitary } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_DateTime_MMDDYYMilitary, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_MMDDYYMilitary } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_DateTime_MMDDYYYYMilitary, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date and Time", NDOSelectValueOrEntity.ValueType.DateTime_MMDDYYYYMilitary } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },

                { VCOverlayID.Value_Date_DDMM, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date", NDOSelectValueOrEntity.ValueType.Date_DDMM } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_Date_DDMMYY, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date", NDOSelectValueOrEntity.ValueType.Date_DDMMYY } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_Date_DDMMYYYY, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date", NDOSelectValueOrEntity.ValueType.Date_DDMMYYYY } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_Date_MMDD, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date", NDOSelectValueOrEntity.ValueType.Date_MMDD } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_Date_MMDDYY, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date", NDOSelectValueOrEntity.ValueType.Date_MMDDYY } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_Date_MMDDYYYY, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Date", NDOSelectValueOrEntity.ValueType.Date_MMDDYYYY } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },

                { VCOverlayID.Value_TimeAMPM, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Time", NDOSelectValueOrEntity.ValueType.TimeAMPM } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_TimeOnly], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },
                { VCOverlayID.Value_TimeMilitary, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { "Time", NDOSelectValueOrEntity.ValueType.TimeMilitary } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_TimeOnly], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig} },

                { VCOverlayID.Variable, new NDOSelectAnEntity<Guid>(target, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,List<IPropertyInfo>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.CallVariable], new List<WhereInfo>(), new List<IPropertyInfo> { CallVariable.Properties.DisplayName } ) } }, 
                                                                          () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, 
                                                                          X => Guid.Parse(X), X => X.ToString(), YourSiteExplorer.Properties.Resources.SelectVariable) { Enabled = false, Style = VisualStyle.Metro, MinimumSize = menuButtonSizeBig} },

                { VCOverlayID.Operator_Integer, new NDOEnumSelector<eOperator, eOperator>(target, X => X, string.Empty, new List<eOperator> { eOperator.NotNull }) { Style = VisualStyle.Metro, MinimumSize = menuButtonSizeSmall }},
                { VCOverlayID.Operator_String, new NDOEnumSelector<eOperator, eOperator>(target, X => X, string.Empty, new List<eOperator> { eOperator.Equal, eOperator.NotEqual, eOperator.StartsWith, eOperator.EndsWith }) { Style = VisualStyle.Metro, MinimumSize = menuButtonSizeSmall } },
                { VCOverlayID.Operator_Lookup, new NDOEnumSelector<eOperator, eOperator>(target, X => X, string.Empty, new List<eOperator> { eOperator.Equal, eOperator.NotEqual, eOperator.StartsWith, eOperator.EndsWith, eOperator.NotNull }) { Style = VisualStyle.Metro, MinimumSize = menuButtonSizeSmall } },

                { VCOverlayID.Value_RawNumber, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { YourSiteExplorer.Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.Integer } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_Number], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig }},
                { VCOverlayID.Value_RawMoney, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { YourSiteExplorer.Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.Currency } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_CurrencyOnly], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig } },
                { VCOverlayID.Value_MoneyAndCent, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { YourSiteExplorer.Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.CurrencyAndCents } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_Currency], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig } },
                { VCOverlayID.Value_Dollars, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { YourSiteExplorer.Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.Dollars } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_CurrencyOnly], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig } },
                { VCOverlayID.Value_DollarsAndCents, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { YourSiteExplorer.Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.DollarsAndCents } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_Currency], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig } },
                { VCOverlayID.Value_Euros, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { YourSiteExplorer.Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.Euros } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_CurrencyOnly], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig } },
                { VCOverlayID.Value_EurosAndCents, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { YourSiteExplorer.Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.EurosAndCents } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_Currency], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig } },
                { VCOverlayID.Value_Pounds, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { YourSiteExplorer.Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.Pounds } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_CurrencyOnly], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig } },
                { VCOverlayID.Value_PoundsAndPence, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { YourSiteExplorer.Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.PoundsAndPence } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_Currency], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig } },
                { VCOverlayID.Value_RawString, new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>{ { YourSiteExplorer.Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.StringSafe } }, new Dictionary<string, Tuple<IEntityCollection,List<WhereInfo>,PropertyInfo<string>>>{ { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<string>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_Unspec], CallVariable.Properties.DisplayName) } }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); }, YourSiteExplorer.Properties.Resources.Value) { Style = VisualStyle.Metro, MinimumSize=menuButtonSizeBig } }
            };

            // Chooses which of two extension pickers is stored under Value_GuidString_Extension.
            // Both branches use the same key, so only one of them can run without a duplicate-key
            // exception. The licensed branch omits the extension source and the extension lookup
            // list, and uses a different title resource.
            if (App.LicenseInfo.IsLicensedForSIPCC)
            {
                // Under the licence, the picker offers two sources: agents, unfiltered and shown
                // by Name and Reporting, and call variables filtered by CallVariable_Extension.
                // The identity converters X => X mean the selected value is kept as the raw string
                // key, with no Guid parsing. An entity id and a call-variable reference therefore
                // travel through the same string type.
                overlays.Add(VCOverlayID.Value_GuidString_Extension, new NDOSelectAnEntity<string>(target, new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>> {
                     { YourSiteExplorer.Properties.Resources.Agents, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.Agents], new List<WhereInfo>{ },new List<IPropertyInfo>{ Agent.Properties.Name, Agent.Properties.Reporting}) },
                    { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_Extension],new List<IPropertyInfo>{ CallVariable.Properties.DisplayName} ) } },
                     () => {
                         // A new list is created on every invocation of this delegate, so each
                         // request for lookup values sees the lookup manager's current contents
                         // rather than a snapshot taken when the overlay was built.
                         var results = new List<LookupValue>();
                         // Call variables are added first, so in the combined list they come
                         // before any agent entries. A consumer that walks the list in order will
                         // meet them first.
                         results.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
                         // Agents are appended after the call variables. AddRange keeps every
                         // element, so nothing is de-duplicated here; if both sources produced
                         // equal LookupValue entries, both would appear.
                         results.AddRange(LookupManagerEx.GetLookupValueList<AgentCollection>().ToList());
                         // Returns the concatenation of the call-variable and agent lookup values.
                         // For example, 3 call variables and 5 agents give 8 entries, with the 3
                         // call variables first.
                         return results; }, 
                     X => X, 
                     X => X,
                     YourSiteExplorer.Properties.Resources.SelectDeviceTitle) { Style = VisualStyle.Metro, MinimumSize = menuButtonSizeBig });
            }
            else
            {
                // Without the licence, the picker gains an extensions source shown by Name as its
                // first dictionary entry. Agents and call variables follow, with the same property
                // lists and the same CallVariable_Extension filter as the licensed branch. The
                // title switches to SelectExtensionTitle, and the lookup delegate also appends
                // extensions.
                overlays.Add(VCOverlayID.Value_GuidString_Extension, new NDOSelectAnEntity<string>(target, new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>> {
                     { YourSiteExplorer.Properties.Resources.Extension, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.Extensions], new List<WhereInfo>{}, new List<IPropertyInfo>{ Extension.Properties.Name}) },
                     { YourSiteExplorer.Properties.Resources.Agents, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.Agents], new List<WhereInfo>{ },new List<IPropertyInfo>{ Agent.Properties.Name, Agent.Properties.Reporting}) },
                    { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_Extension],new List<IPropertyInfo>{ CallVariable.Properties.DisplayName} ) } },
                     () => {
                         // As in the licensed branch, each invocation starts from an empty list,
                         // so repeated calls do not accumulate earlier results.
                         var results = new List<LookupValue>();
                         // Call-variable lookup values lead the list here too, matching the
                         // ordering used by every other multi-source picker in this method.
                         results.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
                         // Agents are appended second.
                         results.AddRange(LookupManagerEx.GetLookupValueList<AgentCollection>().ToList());
                         // Extensions are appended last. The dictionary above lists the Extension
                         // source first, so the order of sources in the picker and the order of
                         // values in this list are not the same.
                         results.AddRange(LookupManagerEx.GetLookupValueList<ExtensionCollection>().ToList());
                         // The combined list has call variables, then agents, then extensions; for
                         // example, 2 + 4 + 10 gives 14 entries. No filtering or duplicate removal
                         // is applied.
                         return results; }, 
                     X => X, 
                     X => X,
                     YourSiteExplorer.Properties.Resources.SelectExtensionTitle) { Style = VisualStyle.Metro, MinimumSize = menuButtonSizeBig });
            }

            // Adds the hunt-group picker after the licence branch. Its key must stay distinct from
            // the extension key above, or Add would throw. It offers unfiltered hunt groups shown
            // by Name, plus call variables narrowed by CallVariable_HuntGroup. Unlike the other
            // entity pickers, its title reuses the HuntGroups resource that also labels the
            // source.
            overlays.Add(VCOverlayID.Value_GuidString_HuntGroup, new NDOSelectAnEntity<string>(target, new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>>
                {
                     { YourSiteExplorer.Properties.Resources.HuntGroups, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.HuntGroups], new List<WhereInfo>{}, new List<IPropertyInfo>{HuntGroup.Properties.Name}) },
                    { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_HuntGroup],new List<IPropertyInfo>{ CallVariable.Properties.DisplayName} ) } },
                     () => {
                         // A fresh list on each invocation, so the delegate can be called again
                         // without stale entries.
                         var results = new List<LookupValue>();
                         // Call variables are placed before hunt groups, keeping the same leading
                         // position they have in every other combined list here.
                         results.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
                         // Hunt-group lookup values are appended after the call variables, with no
                         // duplicate removal.
                         results.AddRange(LookupManagerEx.GetLookupValueList<HuntGroupCollection>().ToList());
                         // Returns call variables followed by hunt groups; with 2 and 6
                         // respectively the list holds 8 entries, in that order.
                         return results; },
                     X => X,
                     X => X,
                     YourSiteExplorer.Properties.Resources.HuntGroups) { Style = VisualStyle.Metro, MinimumSize = menuButtonSizeBig });


            // Adds the prompt picker. Prompts are offered unfiltered and shown by Name, and call
            // variables are narrowed by the CallVariable_Prompt filter. Identity converters keep
            // the selected value as the stored string.
            overlays.Add(VCOverlayID.Value_GuidString_Prompts, new NDOSelectAnEntity<string>(target, new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>> {
                     { YourSiteExplorer.Properties.Resources.Prompts, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.Prompts], new List<WhereInfo>{ },new List<IPropertyInfo>{ Prompt.Properties.Name}) },
                    { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_Prompt],new List<IPropertyInfo>{ CallVariable.Properties.DisplayName} ) } },
                     () => {
                         // Each invocation builds its list from scratch.
                         var results = new List<LookupValue>();
                         // Call-variable lookup values go in first.
                         results.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());                                              
                         // Prompt lookup values follow the call variables; AddRange keeps them
                         // all.
                         results.AddRange(LookupManagerEx.GetLookupValueList<PromptCollection>().ToList());
                         // Returns call variables followed by prompts.
                         return results; },  
                     X => X, 
                     X => X, 
                     YourSiteExplorer.Properties.Resources.SelectPromptTitle) { Style = VisualStyle.Metro, MinimumSize = menuButtonSizeBig });
            
            // Adds the voice-queue picker with three sources. Queues are filtered by
            // Queue_VoiceOnly and shown by Name and Reporting. Queue groups are unfiltered and
            // shown by Name. Call variables are filtered by CallVariable_Queue. Only the queue
            // source carries a filter of its own; queue groups are not narrowed here.
            overlays.Add(VCOverlayID.Value_GuidString_VoiceQueue, new NDOSelectAnEntity<string>(target, new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>> {
                    { YourSiteExplorer.Properties.Resources.Queues, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.Queue], D_WhereInfo_Lookup[WhereID.Queue_VoiceOnly],new List<IPropertyInfo>{ QueueBase.Properties.Name, QueueBase.Properties.Reporting} ) },
                    { YourSiteExplorer.Properties.Resources.QueueGroups, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.QueueGroup], new List<WhereInfo>{ },new List<IPropertyInfo>{ QueueGroup.Properties.Name}) },
                    { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_Queue],new List<IPropertyInfo>{ CallVariable.Properties.DisplayName} ) } },
                     () => {
                         // A new list on each call of the delegate.
                         var results = new List<LookupValue>();
                         // Call variables lead the combined list, as in the other pickers.
                         results.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
                         // Queue groups are appended before queues, which is the reverse of their
                         // order as sources in the dictionary above.
                         results.AddRange(LookupManagerEx.GetLookupValueList<QueueGroupCollection>().ToList());
                         // Queues are appended last. This list is not passed through the
                         // Queue_VoiceOnly filter used by the queue source, so it holds whatever
                         // the lookup manager returns for QueueCollection.
                         results.AddRange(LookupManagerEx.GetLookupValueList<QueueCollection>().ToList());
                         // Returns call variables, then queue groups, then queues; for example 1 +
                         // 2 + 7 gives 10 entries in that order.
                         return results; },
                     X => X, 
                     X => X, 
                     YourSiteExplorer.Properties.Resources.SelectQueueOrVariableTitle) { Style = VisualStyle.Metro, MinimumSize = menuButtonSizeBig });

            // Adds the subroutine picker. Subroutines are unfiltered and shown by Name, and call
            // variables are narrowed by CallVariable_Subroutine. This is the last Add, so the
            // dictionary is complete after it.
            overlays.Add(VCOverlayID.Value_GuidString_Subroutine, new NDOSelectAnEntity<string>(target, new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>> {
                   { YourSiteExplorer.Properties.Resources.Subroutines, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.Subroutines], new List<WhereInfo>{ },new List<IPropertyInfo>{ Subroutine.Properties.Name}) },
                    { YourSiteExplorer.Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>,List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_Subroutine],new List<IPropertyInfo>{ CallVariable.Properties.DisplayName} ) } },
                     () => {
                         // Each invocation builds a fresh list.
                         var results = new List<LookupValue>();
                         // Call variables first, consistent with every other multi-source lookup
                         // delegate in this method.
                         results.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
                         // Subroutine lookup values are appended after the call variables.
                         results.AddRange(LookupManagerEx.GetLookupValueList<SubroutineCollection>().ToList());
                         // Returns call variables followed by subroutines, without duplicate
                         // removal.
                         return results; },
                     X => X, 
                     X => X, 
                     YourSiteExplorer.Properties.Resources.SelectSubroutineOrVariable) { Style = VisualStyle.Metro, MinimumSize = menuButtonSizeBig });
                     // Hands the finished dictionary to the caller. Keys are VCOverlayID values
                     // boxed as Enum, and Enum equality compares both the enum type and the value.
                     // A lookup therefore has to use a VCOverlayID value; a different enum type
                     // with the same number will not match.
                     return overlays;
        }
    }
}
