/*
 * Builds the complete set of editor overlays for a set-variable step and returns them keyed by
 * VCOverlayID values. Each overlay is a control hosted on the same target: a menu, a picker for
 * the call variable to set, one value editor per data format (numbers, currencies, date-times,
 * dates, times, duration, plain text and boolean), entity pickers for devices, hunt groups,
 * prompts, voice queues and subroutines, and an operator selector. Most value editors pair one or
 * two literal entry modes with a call-variable source whose where list has passed through
 * FilterAllowedVariables. A license flag decides which of two device pickers is built, and both
 * use the same key. Every entry is added with Dictionary.Add, so each new overlay needs an ID not
 * used elsewhere in this method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using YourSiteExplorer.NestedDesignerHost.NDOverlays;
using Csla;
using Csla.Core;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays;
using System.Drawing;

namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    public partial class NDDSetVariable : NDDExpressionBase<VariableCollection, Variable, Variable, Variable>
    {
        /// <summary>
        /// Creates a new dictionary and new controls on every call, and holds none of them in
        /// fields. It only reads the shared tables D_SourceData_Lookup, D_WhereInfo_Lookup and
        /// D_SourceLookupValues_Lookup, and calls FilterAllowedVariables. Most pickers get a lookup
        /// lambda rather than a ready list. The lambda runs only when the overlay invokes it, so it
        /// reflects the lookup data at that moment and not at the time the overlays are built.
        /// </summary>
        protected override Dictionary<Enum, INestedDesignerHostOverlay> GenerateOverlays(INestedDesignerHost target)
        {
            // The key type is Enum so values of VCOverlayID fit without a cast. Dictionary.Add
            // throws ArgumentException on a key that is already present, so adding a second
            // overlay under an existing ID fails the whole method instead of replacing the first
            // overlay.
            Dictionary<Enum, INestedDesignerHostOverlay> R = new Dictionary<Enum, INestedDesignerHostOverlay>();
            // The menu overlay takes only the host and has no data source, filter or title.
            NDOMenu _NDOMenu = new NDOMenu(target);
            // Registered first under VCOverlayID.Menu; no later Add uses this key.
            R.Add(VCOverlayID.Menu, _NDOMenu);

            // Picks the call variable that the step assigns. Its only source is call variables
            // restricted by the CallVariable_WhereIsCustomAndNotMasked where list, passed as is
            // rather than through FilterAllowedVariables, and shown by DisplayName. The two
            // translators convert between the stored string and a Guid. Guid.Parse throws
            // FormatException for text that is not a Guid, such as "abc". ToString gives the
            // default hyphenated 36-character form, so a Guid survives the round trip unchanged.
            YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectAnEntity<Guid> _Variable =
                new YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectAnEntity<Guid>(target,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>>()
                {
                    {Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsCustomAndNotMasked], new List<IPropertyInfo>(){CallVariable.Properties.DisplayName})},
                },
() => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
X => Guid.Parse(X),
X => X.ToString(),
Properties.Resources.SelectVariable)
                {
                    // Every overlay built here uses the Office2007Outlook style and a 210 by 21
                    // minimum size, except the operator selector, which uses the narrower
                    // DropDownListSize.
                    Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                     MinimumSize = new Size(210, 21)
                };
            // Stored under VCOverlayID.Variable, which holds the target picker and not a value
            // editor.
            R.Add(VCOverlayID.Variable, _Variable);

            // Maps a label shown to the user to a literal entry mode. Integer numbers go under the
            // Value label, and free String input under AdvancedText. Both keys come from
            // resources, so if the two resource strings were ever equal, the second Add would
            // throw ArgumentException.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_RawNumber = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_RawNumber.Add(Properties.Resources.Value, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.Integer);
            D_Value_RawNumber.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            // Combines the literal modes above with a second source: call variables filtered by
            // FilterAllowedVariables applied to the CallVariable_Number where list. This editor
            // takes a single PropertyInfo<String> for display, DisplayName, whereas
            // NDOSelectAnEntity takes a list of columns. The lookup lambda returns call variables
            // only.
            NDOSelectValueOrEntity _Value_Raw_Number = new NDOSelectValueOrEntity(
target, D_Value_RawNumber,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Number]), CallVariable.Properties.DisplayName) }
}, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                // Same shared style and 210 by 21 minimum size as the other value editors.
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered as the raw number editor; each format-specific editor below gets its own
            // VCOverlayID.
            R.Add(VCOverlayID.Value_RawNumber, _Value_Raw_Number);

            // The Currency mode is for amounts without a cents part. Currency editors with whole
            // units only (this one, Dollars, Euros and Pounds) filter call variables with
            // CallVariable_CurrencyOnly. The variants with cents use CallVariable_Currency
            // instead.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_RawMoney = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_RawMoney.Add(Properties.Resources.Value, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.Currency);
            D_Value_RawMoney.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            // Uses the CallVariable_CurrencyOnly where list, which FilterAllowedVariables narrows
            // before the source sees it. Apart from that it is built exactly like the number
            // editor.
            NDOSelectValueOrEntity _Value_Raw_Money = new NDOSelectValueOrEntity(
target, D_Value_RawMoney,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_CurrencyOnly]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Key Value_RawMoney; the editor with cents is registered separately under
            // Value_MoneyAndCent.
            R.Add(VCOverlayID.Value_RawMoney, _Value_Raw_Money);

            // The CurrencyAndCents mode pairs with the CallVariable_Currency filter. It is the
            // generic counterpart of the Dollars, Euros and Pounds editors that have cents.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_MoneyAndCent = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_MoneyAndCent.Add(Properties.Resources.Value, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.CurrencyAndCents);
            D_Value_MoneyAndCent.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            // Apart from the mode and the where list, the arguments match every other currency
            // editor, including the Value title.
            NDOSelectValueOrEntity _Value_MoneyAndCent = new NDOSelectValueOrEntity(
target, D_Value_MoneyAndCent,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Currency]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_MoneyAndCent.
            R.Add(VCOverlayID.Value_MoneyAndCent, _Value_MoneyAndCent);

            // The Dollars mode with whole units only, filtered like Value_RawMoney by
            // CallVariable_CurrencyOnly.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_Dollars = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_Dollars.Add(Properties.Resources.Value, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.Dollars);
            D_Value_Dollars.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            // The source uses CallVariable_CurrencyOnly through FilterAllowedVariables, the same
            // as the raw money editor.
            NDOSelectValueOrEntity _Value_Dollars = new NDOSelectValueOrEntity(
target, D_Value_Dollars,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_CurrencyOnly]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_Dollars.
            R.Add(VCOverlayID.Value_Dollars, _Value_Dollars);

            // The DollarsAndCents mode, which takes the CallVariable_Currency where list like the
            // other editors with cents.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_DollarsAndCents = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_DollarsAndCents.Add(Properties.Resources.Value, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.DollarsAndCents);
            D_Value_DollarsAndCents.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            // Built the same way as the MoneyAndCent editor, except for its literal mode.
            NDOSelectValueOrEntity _Value_DollarsAndCents = new NDOSelectValueOrEntity(
target, D_Value_DollarsAndCents,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Currency]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_DollarsAndCents.
            R.Add(VCOverlayID.Value_DollarsAndCents, _Value_DollarsAndCents);

            // The Euros mode with whole units only; the source filter is
            // CallVariable_CurrencyOnly.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_Euros = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_Euros.Add(Properties.Resources.Value, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.Euros);
            D_Value_Euros.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            // Apart from the mode, this editor matches the Dollars editor argument for argument.
            NDOSelectValueOrEntity _Value_Euros = new NDOSelectValueOrEntity(
target, D_Value_Euros,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_CurrencyOnly]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_Euros.
            R.Add(VCOverlayID.Value_Euros, _Value_Euros);

            // The EurosAndCents mode, which takes the CallVariable_Currency where list.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_EurosAndCents = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_EurosAndCents.Add(Properties.Resources.Value, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.EurosAndCents);
            D_Value_EurosAndCents.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            // Apart from the mode, this editor matches the DollarsAndCents editor argument for
            // argument.
            NDOSelectValueOrEntity _Value_EurosAndCents = new NDOSelectValueOrEntity(
target, D_Value_EurosAndCents,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Currency]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_EurosAndCents.
            R.Add(VCOverlayID.Value_EurosAndCents, _Value_EurosAndCents);

            // The Pounds mode with whole units only; the source filter is
            // CallVariable_CurrencyOnly.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_Pounds = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_Pounds.Add(Properties.Resources.Value, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.Pounds);
            D_Value_Pounds.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            // Apart from the mode, this editor matches the Dollars and Euros editors argument for
            // argument.
            NDOSelectValueOrEntity _Value_Pounds = new NDOSelectValueOrEntity(
target, D_Value_Pounds,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_CurrencyOnly]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_Pounds.
            R.Add(VCOverlayID.Value_Pounds, _Value_Pounds);

            // Although the local names say PoundsAndCents, the mode is ValueType.PoundsAndPence
            // and the key at registration is Value_PoundsAndPence. The filter is
            // CallVariable_Currency, as for the other editors with cents.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_PoundsAndCents = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_PoundsAndCents.Add(Properties.Resources.Value, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.PoundsAndPence);
            D_Value_PoundsAndCents.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            // Apart from the mode, this editor is identical to the other currency editors with
            // cents.
            NDOSelectValueOrEntity _Value_PoundsAndCents = new NDOSelectValueOrEntity(
target, D_Value_PoundsAndCents,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Currency]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // The key differs in name from the local variable; code that fetches this overlay must
            // use Value_PoundsAndPence.
            R.Add(VCOverlayID.Value_PoundsAndPence, _Value_PoundsAndCents);

            // Has only one literal mode, String under the Value label, and no AdvancedText entry.
            // Free text is already the base mode here.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_RawString = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_RawString.Add(Properties.Resources.Value, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            // The call-variable source uses CallVariable_Unspec through FilterAllowedVariables.
            // The other value editors use a where list tied to their data type instead.
            NDOSelectValueOrEntity _Value_RawString = new NDOSelectValueOrEntity(
target, D_Value_RawString,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Unspec]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_RawString.
            R.Add(VCOverlayID.Value_RawString, _Value_RawString);

            // First of twelve date-time editors: six day-month or month-day layouts, each in a
            // standard and a Military form. All twelve use the DateAndTime label, an AdvancedText
            // String fallback and the CallVariable_TimeSpan filter, and differ only in their
            // ValueType and key.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_DateTime_DDMM = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_DateTime_DDMM.Add(Properties.Resources.DateAndTime, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.DateTime_DDMM);
            D_Value_DateTime_DDMM.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            // The call-variable source here and in the other eleven date-time editors is
            // CallVariable_TimeSpan passed through FilterAllowedVariables.
            NDOSelectValueOrEntity _Value_DateTime_DDMM = new NDOSelectValueOrEntity(
target, D_Value_DateTime_DDMM,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_DateTime_DDMM.
            R.Add(VCOverlayID.Value_DateTime_DDMM, _Value_DateTime_DDMM);

            // Day, month and two-digit year layout under the same DateAndTime label and TimeSpan
            // filter.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_DateTime_DDMMYY = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_DateTime_DDMMYY.Add(Properties.Resources.DateAndTime, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.DateTime_DDMMYY);
            D_Value_DateTime_DDMMYY.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_DateTime_DDMMYY = new NDOSelectValueOrEntity(
target, D_Value_DateTime_DDMMYY,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_DateTime_DDMMYY.
            R.Add(VCOverlayID.Value_DateTime_DDMMYY, _Value_DateTime_DDMMYY);

            // Day, month and four-digit year layout.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_DateTime_DDMMYYYY = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_DateTime_DDMMYYYY.Add(Properties.Resources.DateAndTime, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.DateTime_DDMMYYYY);
            D_Value_DateTime_DDMMYYYY.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_DateTime_DDMMYYYY = new NDOSelectValueOrEntity(
target, D_Value_DateTime_DDMMYYYY,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_DateTime_DDMMYYYY.
            R.Add(VCOverlayID.Value_DateTime_DDMMYYYY, _Value_DateTime_DDMMYYYY);

            // Month-first counterpart of the DDMM editor; only the mode and key change.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_DateTime_MMDD = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_DateTime_MMDD.Add(Properties.Resources.DateAndTime, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.DateTime_MMDD);
            D_Value_DateTime_MMDD.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_DateTime_MMDD = new NDOSelectValueOrEntity(
target, D_Value_DateTime_MMDD,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_DateTime_MMDD.
            R.Add(VCOverlayID.Value_DateTime_MMDD, _Value_DateTime_MMDD);

            // Month, day and two-digit year layout.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_DateTime_MMDDYY = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_DateTime_MMDDYY.Add(Properties.Resources.DateAndTime, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.DateTime_MMDDYY);
            D_Value_DateTime_MMDDYY.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_DateTime_MMDDYY = new NDOSelectValueOrEntity(
target, D_Value_DateTime_MMDDYY,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_DateTime_MMDDYY.
            R.Add(VCOverlayID.Value_DateTime_MMDDYY, _Value_DateTime_MMDDYY);

            // Month, day and four-digit year layout.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_DateTime_MMDDYYYY = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_DateTime_MMDDYYYY.Add(Properties.Resources.DateAndTime, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.DateTime_MMDDYYYY);
            D_Value_DateTime_MMDDYYYY.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_DateTime_MMDDYYYY = new NDOSelectValueOrEntity(
target, D_Value_DateTime_MMDDYYYY,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_DateTime_MMDDYYYY.
            R.Add(VCOverlayID.Value_DateTime_MMDDYYYY, _Value_DateTime_MMDDYYYY);

            // Start of the six Military date-time modes, which mirror the six above in the same
            // order.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_DateTime_DDMMMilitary = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_DateTime_DDMMMilitary.Add(Properties.Resources.DateAndTime, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.DateTime_DDMMMilitary);
            D_Value_DateTime_DDMMMilitary.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_DateTime_DDMMMilitary = new NDOSelectValueOrEntity(
target, D_Value_DateTime_DDMMMilitary,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_DateTime_DDMMMilitary.
            R.Add(VCOverlayID.Value_DateTime_DDMMMilitary, _Value_DateTime_DDMMMilitary);

            // Military form of DDMMYY.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_DateTime_DDMMYYMilitary = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_DateTime_DDMMYYMilitary.Add(Properties.Resources.DateAndTime, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.DateTime_DDMMYYMilitary);
            D_Value_DateTime_DDMMYYMilitary.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_DateTime_DDMMYYMilitary = new NDOSelectValueOrEntity(
target, D_Value_DateTime_DDMMYYMilitary,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_DateTime_DDMMYYMilitary.
            R.Add(VCOverlayID.Value_DateTime_DDMMYYMilitary, _Value_DateTime_DDMMYYMilitary);

            // Military form of DDMMYYYY.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_DateTime_DDMMYYYYMilitary = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_DateTime_DDMMYYYYMilitary.Add(Properties.Resources.DateAndTime, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.DateTime_DDMMYYYYMilitary);
            D_Value_DateTime_DDMMYYYYMilitary.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_DateTime_DDMMYYYYMilitary = new NDOSelectValueOrEntity(
target, D_Value_DateTime_DDMMYYYYMilitary,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_DateTime_DDMMYYYYMilitary.
            R.Add(VCOverlayID.Value_DateTime_DDMMYYYYMilitary, _Value_DateTime_DDMMYYYYMilitary);

            // Military form of MMDD.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_DateTime_MMDDMilitary = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_DateTime_MMDDMilitary.Add(Properties.Resources.DateAndTime, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.DateTime_MMDDMilitary);
            D_Value_DateTime_MMDDMilitary.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_DateTime_MMDDMilitary = new NDOSelectValueOrEntity(
target, D_Value_DateTime_MMDDMilitary,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_DateTime_MMDDMilitary.
            R.Add(VCOverlayID.Value_DateTime_MMDDMilitary, _Value_DateTime_MMDDMilitary);

            // Military form of MMDDYY.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_DateTime_MMDDYYMilitary = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_DateTime_MMDDYYMilitary.Add(Properties.Resources.DateAndTime, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.DateTime_MMDDYYMilitary);
            D_Value_DateTime_MMDDYYMilitary.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_DateTime_MMDDYYMilitary = new NDOSelectValueOrEntity(
target, D_Value_DateTime_MMDDYYMilitary,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_DateTime_MMDDYYMilitary.
            R.Add(VCOverlayID.Value_DateTime_MMDDYYMilitary, _Value_DateTime_MMDDYYMilitary);

            // Military form of MMDDYYYY, the last of the twelve date-time editors.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_DateTime_MMDDYYYYMilitary = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_DateTime_MMDDYYYYMilitary.Add(Properties.Resources.DateAndTime, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.DateTime_MMDDYYYYMilitary);
            D_Value_DateTime_MMDDYYYYMilitary.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_DateTime_MMDDYYYYMilitary = new NDOSelectValueOrEntity(
target, D_Value_DateTime_MMDDYYYYMilitary,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_DateTime_MMDDYYYYMilitary.
            R.Add(VCOverlayID.Value_DateTime_MMDDYYYYMilitary, _Value_DateTime_MMDDYYYYMilitary);

            // First of six date-only editors. They use the Date label instead of DateAndTime and
            // filter call variables with CallVariable_DateOnly. They cover the same DD/MM and
            // MM/DD layouts without a Military form.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_Date_DDMM = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_Date_DDMM.Add(Properties.Resources.Date, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.Date_DDMM);
            D_Value_Date_DDMM.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            // The source uses CallVariable_DateOnly through FilterAllowedVariables, shared by all
            // six date editors.
            NDOSelectValueOrEntity _Value_Date_DDMM = new NDOSelectValueOrEntity(
target, D_Value_Date_DDMM,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_Date_DDMM.
            R.Add(VCOverlayID.Value_Date_DDMM, _Value_Date_DDMM);

            // Day, month and two-digit year date.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_Date_DDMMYY = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_Date_DDMMYY.Add(Properties.Resources.Date, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.Date_DDMMYY);
            D_Value_Date_DDMMYY.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_Date_DDMMYY = new NDOSelectValueOrEntity(
target, D_Value_Date_DDMMYY,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_Date_DDMMYY.
            R.Add(VCOverlayID.Value_Date_DDMMYY, _Value_Date_DDMMYY);

            // Day, month and four-digit year date.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_Date_DDMMYYYY = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_Date_DDMMYYYY.Add(Properties.Resources.Date, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.Date_DDMMYYYY);
            D_Value_Date_DDMMYYYY.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_Date_DDMMYYYY = new NDOSelectValueOrEntity(
target, D_Value_Date_DDMMYYYY,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_Date_DDMMYYYY.
            R.Add(VCOverlayID.Value_Date_DDMMYYYY, _Value_Date_DDMMYYYY);

            // Month-first date without a year.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_Date_MMDD = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_Date_MMDD.Add(Properties.Resources.Date, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.Date_MMDD);
            D_Value_Date_MMDD.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_Date_MMDD = new NDOSelectValueOrEntity(
target, D_Value_Date_MMDD,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_Date_MMDD.
            R.Add(VCOverlayID.Value_Date_MMDD, _Value_Date_MMDD);

            // Month, day and two-digit year date.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_Date_MMDDYY = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_Date_MMDDYY.Add(Properties.Resources.Date, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.Date_MMDDYY);
            D_Value_Date_MMDDYY.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_Date_MMDDYY = new NDOSelectValueOrEntity(
target, D_Value_Date_MMDDYY,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_Date_MMDDYY.
            R.Add(VCOverlayID.Value_Date_MMDDYY, _Value_Date_MMDDYY);

            // Month, day and four-digit year date, the last date-only editor.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_Date_MMDDYYYY = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_Date_MMDDYYYY.Add(Properties.Resources.Date, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.Date_MMDDYYYY);
            D_Value_Date_MMDDYYYY.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_Date_MMDDYYYY = new NDOSelectValueOrEntity(
target, D_Value_Date_MMDDYYYY,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_DateOnly]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_Date_MMDDYYYY.
            R.Add(VCOverlayID.Value_Date_MMDDYYYY, _Value_Date_MMDDYYYY);

            // The two time-of-day editors use the Time label and the CallVariable_TimeOnly filter.
            // This one takes the TimeAMPM mode.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_Time_AMPM = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_Time_AMPM.Add(Properties.Resources.Time, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.TimeAMPM);
            D_Value_Time_AMPM.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            // The source uses CallVariable_TimeOnly through FilterAllowedVariables, shared with
            // the Military time editor.
            NDOSelectValueOrEntity _Value_Time_AMPM = new NDOSelectValueOrEntity(
target, D_Value_Time_AMPM,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_TimeOnly]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // The key is Value_TimeAMPM, without the underscore used in the local variable name.
            R.Add(VCOverlayID.Value_TimeAMPM, _Value_Time_AMPM);

            // Twenty-four-hour counterpart of the editor above; only the mode and key differ.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_Time_Military = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_Time_Military.Add(Properties.Resources.Time, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.TimeMilitary);
            D_Value_Time_Military.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            NDOSelectValueOrEntity _Value_Time_Military = new NDOSelectValueOrEntity(
target, D_Value_Time_Military,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_TimeOnly]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_TimeMilitary.
            R.Add(VCOverlayID.Value_TimeMilitary, _Value_Time_Military);

            // The duration editor reuses the Time label but has only the Duration mode and no
            // AdvancedText fallback. Its one literal entry is therefore duration input.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_Value_Duration = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_Value_Duration.Add(Properties.Resources.Time, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.Duration);
            // Call variables are filtered by CallVariable_Duration instead of the TimeOnly list
            // used by the time editors.
            NDOSelectValueOrEntity _Value_Duration = new NDOSelectValueOrEntity(
target, D_Value_Duration,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Duration]), CallVariable.Properties.DisplayName) }
        }, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.Value)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_Duration; this is the last NDOSelectValueOrEntity before the
            // entity pickers.
            R.Add(VCOverlayID.Value_Duration, _Value_Duration);

            // Both branches build the device picker and register it under
            // Value_GuidString_Extension. Only one branch runs, so the key is added exactly once.
            // With the license the picker offers agents and call variables; without it, extensions
            // are offered as well.
            if (YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForSIPCC)
            {
                // Each tuple holds a source collection, a where list and the columns to show. An
                // empty WhereInfo list leaves agents unfiltered, shown by Name and Reporting. Call
                // variables are narrowed by FilterAllowedVariables applied to
                // CallVariable_Extension.
                Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>> D_Agent =
new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>>() {
    { Properties.Resources.Agents, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.Agents], new List<WhereInfo>(), new List<IPropertyInfo>(){Agent.Properties.Name, Agent.Properties.Reporting}) },
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Extension]), new List<IPropertyInfo>(){ CallVariable.Properties.DisplayName}) }
};
                // With String as the stored type, both translators are identity functions, so the
                // selected key is stored as the same string it was read as. The title resource is
                // SelectDeviceTitle, whereas the unlicensed branch uses SelectExtensionTitle.
                YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectAnEntity<String> _Device_Guid_Extension =
new YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectAnEntity<String>(target,
D_Agent,
() => {
// A new list is built on each invocation, so any change a caller makes to it stays with that
// caller.
List<LookupValue> L = new List<LookupValue>();
// Call variables come first in the combined list and agents follow; the order matches the two
// AddRange calls.
L.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
                        L.AddRange(LookupManagerEx.GetLookupValueList<AgentCollection>().ToList());return L;                    },
X => X,
X => X,
Properties.Resources.SelectDeviceTitle)
                    {
                        // Same shared style and size as the value editors.
                        Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                        MinimumSize = new Size(210, 21)
                    };
                // The licensed picker stored under the device key.
                R.Add(VCOverlayID.Value_GuidString_Extension, _Device_Guid_Extension);
            }
            else 
            {

                // Without the license, extensions are listed first and agents second, both
                // unfiltered and shown by Name and Reporting. Call variables follow, under the
                // same CallVariable_Extension filter as in the licensed branch.
                Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>> D_Agent =
new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>>() {
    { Properties.Resources.Extensions, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.Extensions], new List<WhereInfo>(), new List<IPropertyInfo>(){Extension.Properties.Name, Extension.Properties.Reporting}) },
    { Properties.Resources.Agents, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.Agents], new List<WhereInfo>(), new List<IPropertyInfo>(){Agent.Properties.Name, Agent.Properties.Reporting}) },
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Extension]), new List<IPropertyInfo>(){CallVariable.Properties.DisplayName}) }
                };



                // Constructed the same way as the licensed picker, except for the three-source
                // table and the SelectExtensionTitle title.
                YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectAnEntity<String> _Device_Guid_Extension =
new YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectAnEntity<String>(target,
D_Agent,
() => {
// Builds a new list on each invocation, as in the licensed branch.
List<LookupValue> L = new List<LookupValue>();
// Call variables are added first.
L.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
                        // Agents follow the call variables.
                        L.AddRange(LookupManagerEx.GetLookupValueList<AgentCollection>().ToList());
// Extensions come last; this is the only place in this method that adds ExtensionCollection lookup
// values.
L.AddRange(LookupManagerEx.GetLookupValueList<ExtensionCollection>().ToList());
// Returns the combined list of call variables, agents and extensions.
return L;                    },
X => X,
X => X,
Properties.Resources.SelectExtensionTitle)
                    {
                        // Same shared style and 210 by 21 minimum size.
                        Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                        MinimumSize = new Size(210, 21)
                    };
                // The unlicensed picker stored under the same key as the licensed one.
                R.Add(VCOverlayID.Value_GuidString_Extension, _Device_Guid_Extension);
            }
            // Hunt groups are unfiltered and shown by Name and Dialable. Call variables are
            // filtered by CallVariable_HuntGroup through FilterAllowedVariables.
            Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>> D_HuntGroup =
new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>>() {
    { Properties.Resources.HuntGroups, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.HuntGroups], new List<WhereInfo>(), new List<IPropertyInfo>(){HuntGroup.Properties.Name, HuntGroup.Properties.Dialable}) },
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_HuntGroup]), new List<IPropertyInfo>(){CallVariable.Properties.DisplayName}) }
};
            // The HuntGroups resource serves as both the source label above and this picker's
            // title. Both translators are identity functions, as in the other string pickers.
            YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectAnEntity<String> _Device_Guid_HuntGroup =
new YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectAnEntity<String>(target,
D_HuntGroup,
() => {
// A new list per invocation holds call variables followed by hunt groups.
List<LookupValue> L = new List<LookupValue>();
// Call variables are added first.
L.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
                // Hunt groups are appended, and the combined list is returned.
                L.AddRange(LookupManagerEx.GetLookupValueList<HuntGroupCollection>().ToList());return L;            },
X => X,
X => X,
Properties.Resources.HuntGroups)
            {
                // Same shared style and size.
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_GuidString_HuntGroup.
            R.Add(VCOverlayID.Value_GuidString_HuntGroup, _Device_Guid_HuntGroup);


            // Prompts are unfiltered and shown by Name only. Call variables use the
            // CallVariable_Prompt where list through FilterAllowedVariables.
            Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>> D_Prompt =
new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>>() {
    { Properties.Resources.Prompts, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.Prompts], new List<WhereInfo>(), new List<IPropertyInfo>(){Prompt.Properties.Name}) },
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Prompt]), new List<IPropertyInfo>(){CallVariable.Properties.DisplayName}) }
};
            // String picker for a prompt or a variable, titled SelectPromptTitle, with identity
            // translators.
            YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectAnEntity<String> _Prompt_Guid_Prompt =
new YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectAnEntity<String>(target,
D_Prompt,
() => {
// Builds a new list on each invocation.
List<LookupValue> L = new List<LookupValue>();
// Call variables are added first.
L.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList());
// Prompts are appended after the call variables, and the list is returned.
L.AddRange(LookupManagerEx.GetLookupValueList<PromptCollection>().ToList());return L;            },
X => X,
X => X,
Properties.Resources.SelectPromptTitle)
            {
                // Same shared style and size.
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_GuidString_Prompts.
            R.Add(VCOverlayID.Value_GuidString_Prompts, _Prompt_Guid_Prompt);

            // Declared empty and assigned once at construction; the lambda defined below does not
            // refer to it.
            YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectAnEntity<String> _VQ_Guid_VoiceQueue = null;
            // Queues use a new list initialised from the Queue_VoiceOnly entry, so the tuple holds
            // its own list rather than the shared one. The copy is shallow, so the WhereInfo items
            // are shared. Queue groups are unfiltered, and call variables pass through
            // FilterAllowedVariables with CallVariable_Queue.
            Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>> D_VQ =
new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>>() {
    { Properties.Resources.Queues, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.Queue], new List<WhereInfo>(D_WhereInfo_Lookup[WhereID.Queue_VoiceOnly]), new List<IPropertyInfo>(){QueueBase.Properties.Name, QueueBase.Properties.Reporting}) },
    { Properties.Resources.QueueGroups, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.QueueGroup], new List<WhereInfo>(), new List<IPropertyInfo>(){QueueGroup.Properties.Name}) },
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Queue]), new List<IPropertyInfo>(){CallVariable.Properties.DisplayName}) }
};
            // Unlike the other pickers, this one draws its values from D_SourceLookupValues_Lookup
            // instead of calling LookupManagerEx. Because it is a lambda, it reads the three
            // entries each time the overlay calls it and not when the overlays are built.
            Func<List<LookupValue>> D_SourceLookupValues = () =>
            {
                // A new list on each invocation keeps the shared lookup lists from being changed
                // through the result.
                List<LookupValue> _R = new List<LookupValue>();
                // Call variables are added first, as in every combined lookup in this method.
                _R.AddRange(D_SourceLookupValues_Lookup[SourceID.CallVariable]);
                // Queues come second.
                _R.AddRange(D_SourceLookupValues_Lookup[SourceID.Queue]);
                // Queue groups are added last, matching the order of the sources in D_VQ.
                _R.AddRange(D_SourceLookupValues_Lookup[SourceID.QueueGroup]);
                // Returns call variables, queues and queue groups in that order.
                return _R;
            };
            _VQ_Guid_VoiceQueue = new YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectAnEntity<String>(target,
            D_VQ,
            D_SourceLookupValues,
            X => X,
            X => X,
            Properties.Resources.SelectQueueOrVariableTitle)
            {
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_GuidString_VoiceQueue, titled SelectQueueOrVariableTitle.
            R.Add(VCOverlayID.Value_GuidString_VoiceQueue, _VQ_Guid_VoiceQueue);

            // Subroutines are unfiltered and shown by Name. Call variables are narrowed by
            // CallVariable_Subroutine through FilterAllowedVariables.
            Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>> D_Subroutine =
new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>>() {
    { Properties.Resources.Subroutines, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.Subroutines], new List<WhereInfo>(), new List<IPropertyInfo>(){Subroutine.Properties.Name}) },
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(D_SourceData_Lookup[SourceID.CallVariable], FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Subroutine]), new List<IPropertyInfo>(){CallVariable.Properties.DisplayName}) }
        };
            // String picker for a subroutine or a variable, with identity translators and the
            // SelectSubroutineOrVariable title.
            YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectAnEntity<String> _Subroutine_Guid_Subroutine =
new YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectAnEntity<String>(target,
D_Subroutine,
() => {
// Builds a new list on each invocation.
List<LookupValue> L = new List<LookupValue>();
// Call variables are added first.
L.AddRange(LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList()); 
// Subroutines are appended, and the combined list is returned.
L.AddRange(LookupManagerEx.GetLookupValueList<SubroutineCollection>().ToList());return L;        },
X => X,
X => X,
Properties.Resources.SelectSubroutineOrVariable)
            {
                // Same shared style and size.
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_GuidString_Subroutine.
            R.Add(VCOverlayID.Value_GuidString_Subroutine, _Subroutine_Guid_Subroutine);

            // The boolean editor offers the Bool mode under the Value label and free text under
            // AdvancedText.
            Dictionary<String, YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType> D_V_Boolean = new Dictionary<string, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType>();
            D_V_Boolean.Add(Properties.Resources.Value, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.Bool);
            D_V_Boolean.Add(Properties.Resources.AdvancedText, Controls.NestedDesignerHost.NDOverlays.NDOSelectValueOrEntity.ValueType.String);
            // The CallVariable_Boolean where list goes straight into the tuple without
            // FilterAllowedVariables, unlike the other value editors. The title is ValueToEvaluate
            // rather than Value.
            NDOSelectValueOrEntity _V_B = new NDOSelectValueOrEntity(
target, D_V_Boolean,
new Dictionary<String, Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>>() {
    { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, PropertyInfo<String>>(D_SourceData_Lookup[SourceID.CallVariable], D_WhereInfo_Lookup[WhereID.CallVariable_Boolean], CallVariable.Properties.DisplayName) }
}, () => { return LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(); },
Properties.Resources.ValueToEvaluate)
            {
                // Same shared style and 210 by 21 minimum size.
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = new Size(210, 21)
            };
            // Registered under Value_Boolean.
            R.Add(VCOverlayID.Value_Boolean, _V_B);
            // A 90 by 21 minimum size, narrower than the 210 by 21 of every other overlay here,
            // used only by the operator selector.
            Size DropDownListSize = new Size(90, 21);
            // The identity translator stores the chosen eOperator as is. displayItems limits the
            // list to these seven operators (every other operator is excluded), including Between.
            NDOEnumSelector<eOperator, eOperator> _Operator = 
new NDOEnumSelector<eOperator, eOperator>(target,
X => X,
string.Empty,
Enum.GetValues(typeof(eOperator)).Cast<eOperator>().Except(new List<eOperator>() { eOperator.Equal, eOperator.NotEqual, eOperator.LessThan, eOperator.LessThanOrEqual, eOperator.GreaterThan, eOperator.GreaterThanOrEqual, eOperator.Between }).ToList())
            {
                // Except removes the seven listed operators from all the values of eOperator. The
                // list therefore holds every other eOperator value and none of the seven.
                // Enum.GetValues returns the values ordered by their underlying numbers, and
                // Except keeps that order.
                Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook,
                MinimumSize = DropDownListSize
            };
            // Registered under Operator_Boolean, the only key in this method that does not start
            // with Menu, Variable or Value.
            R.Add(VCOverlayID.Operator_Boolean, _Operator);

            // Returns the filled dictionary: the menu, the variable picker, the value editors, one
            // device picker chosen by license, and the hunt group, prompt, voice queue,
            // subroutine, boolean and operator overlays.
            return R;
        }
    }
}
