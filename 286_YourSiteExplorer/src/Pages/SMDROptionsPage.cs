/*
 * Shows the SMDROptions settings as a page of labelled rows, most of them a yes/no pair of
 * RadioButtonAdv controls, plus one enum ComboBox and one NumericUpDown. It also flags rows whose
 * property carries a warning-level broken rule. The constructor builds the controls and fills the
 * combo box. LoadState registers every input with the base page and clears each row's warning look
 * before handing over to base.LoadState. When the base page updates its information bar,
 * UpdateInformationBar marks each watched property as warned or not and repaints its row. Rows are
 * found by name: a control's Tag or a property FieldName is spliced into private field names and
 * read by reflection, so tags, FieldNames and field names must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;
using Syncfusion.Windows.Forms.Tools;
using System.Drawing;
using Csla.Core;
using Csla.Validation;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Page for the SMDROptions business object on top of DataPageBase; its designer fields double
    /// as a lookup table, because the warning code reaches them by name through reflection.
    /// </summary>
    public class SMDROptionsPage : DataPageBase
    {
        /// <summary>
        /// Builds the controls first so the combo box exists when its items are assigned; the bound
        /// object itself arrives later through the base DataSource.
        /// </summary>
        public SMDROptionsPage()
        {
            InitializeComponent();

            // The items are the boxed values from Enum.GetValues in declared order, so the list
            // holds every McdReportTransferOptions member and each entry shows that value's
            // ToString text.
            mMcdReportTransfersComboBox.DataSource = Enum.GetValues(typeof(jaltaRen.Configuration.BusinessObjects.SMDROptions.McdReportTransferOptions));
        }

        #region Public Properties
        /// <summary>
        /// While true, UpdateInformationBar leaves the row warnings as they are and only forwards
        /// to the base class; nothing in this file sets it.
        /// </summary>
        public bool IsPartiallyLoaded { get; set; }

        /// <summary>
        /// Typed view of the base DataSource; the as cast yields null when nothing is bound or the
        /// bound object is not an SMDROptions, and UpdateInformationBar checks for that null.
        /// </summary>
        public SMDROptions DataSource
        {
            get
            {
                return base.DataSource as SMDROptions;
            }
        }
        #endregion


        public override void LoadState()
        {
            // Raised before any AddBoundControl call so the controls are registered with binding
            // suspended; nothing in this class clears it again.
            BindingSuspended = true;

#pragma warning disable 618
            // CS0618 is the obsolete-member warning, suppressed only around this one assignment.
            HeaderVisible = false;
#pragma warning restore 618

            // Both buttons of a pair are registered, but only one is passed to SetWarningForTag:
            // they share a Tag, so either reaches the same row. For example, the Tag
            // ExtendedDigitLength leads to mExtendedDigitLengthPanel,
            // mExtendedDigitLengthPictureBox and mExtendedDigitLengthChoicePanel.
            AddBoundControl(new BindingInfo(mExtendedDigitLengthYes));     //#okay
            AddBoundControl(new BindingInfo(mExtendedDigitLengthNo));      //#okay
            SetWarningForTag(mExtendedDigitLengthYes, false);

            // The combo box row has no choice panel field, so only its panel background and
            // warning picture are reset.
            AddBoundControl(new BindingInfo(mMcdReportTransfersComboBox));     //#okay
            SetWarningForTag(mMcdReportTransfersComboBox, false);

            AddBoundControl(new BindingInfo(mNetworkFormatYes));     //#okay
            AddBoundControl(new BindingInfo(mNetworkFormatNo));      //#okay
            SetWarningForTag(mNetworkFormatYes, false);

            AddBoundControl(new BindingInfo(mReportAccountCodesYes));     //#okay
            AddBoundControl(new BindingInfo(mReportAccountCodesNo));      //#okay
            SetWarningForTag(mReportAccountCodesYes, false);

            AddBoundControl(new BindingInfo(mReportIncomingCallsYes));     //#okay
            AddBoundControl(new BindingInfo(mReportIncomingCallsNo));      //#okay
            SetWarningForTag(mReportIncomingCallsYes, false);

            AddBoundControl(new BindingInfo(mReportInternalCallsYes));     //#okay
            AddBoundControl(new BindingInfo(mReportInternalCallsNo));      //#okay
            SetWarningForTag(mReportInternalCallsYes, false);

            AddBoundControl(new BindingInfo(mReportMeterPulsesYes));     //#okay
            AddBoundControl(new BindingInfo(mReportMeterPulsesNo));      //#okay
            SetWarningForTag(mReportMeterPulsesYes, false);

            AddBoundControl(new BindingInfo(mReportOutgoingCallsYes));     //#okay
            AddBoundControl(new BindingInfo(mReportOutgoingCallsNo));      //#okay
            SetWarningForTag(mReportOutgoingCallsYes, false);

            AddBoundControl(new BindingInfo(mSmdrMeterUnitPerStationYesRadioButton));
            AddBoundControl(new BindingInfo(mSmdrMeterUnitPerStationNoRadioButton));
            // Here the No button carries the call; its Tag is the same SmdrMeterUnitPerStation
            // value as the Yes button's, so the result is identical.
            SetWarningForTag(mSmdrMeterUnitPerStationNoRadioButton, false);

            AddBoundControl(new BindingInfo(mSmdrRecordTransferYes));    //#okay
            AddBoundControl(new BindingInfo(mSmdrRecordTransferNo));     //#okay
            SetWarningForTag(mSmdrRecordTransferYes, false);

            // The NumericUpDown row, like the combo row, has a panel and a picture box but no
            // choice panel.
            AddBoundControl(new BindingInfo(mSystemIdentificationNumericUpDown));    //#okay
            SetWarningForTag(mSystemIdentificationNumericUpDown, false);

            AddBoundControl(new BindingInfo(mTimeChangeReportingYes));   //#okay
            AddBoundControl(new BindingInfo(mTimeChangeReportingNo));    //#okay
            SetWarningForTag(mTimeChangeReportingYes, false);

            AddBoundControl(new BindingInfo(mTwentyFourHourTimeReportingYes));   //#okay
            AddBoundControl(new BindingInfo(mTwentyFourHourTimeReportingNo));    //#okay
            SetWarningForTag(mTwentyFourHourTimeReportingYes, false);

            AddBoundControl(new BindingInfo(mNumberDeliveryReportingYes));   //#okay
            AddBoundControl(new BindingInfo(mNumberDeliveryReportingNo));    //#okay
            SetWarningForTag(mNumberDeliveryReportingYes, false);
            
            // No warning reset for this pair: there is no
            // mOliNodeIdFormatForIncomingTrunkCallsPictureBox field, so the reflected lookup would
            // give null and setting Visible on it would throw. The property is also absent from
            // WarningTagDictionary.
            AddBoundControl(new BindingInfo(mOliNodeIdFormatForIncomingTrunkCallsYes));  //#okay
            AddBoundControl(new BindingInfo(mOliNodeIdFormatForIncomingTrunkCallsNo));   //#okay

            AddBoundControl(new BindingInfo(mExtendedTimeToAnswerYes));  //#okay
            AddBoundControl(new BindingInfo(mExtendedTimeToAnswerNo));   //#okay
            SetWarningForTag(mExtendedTimeToAnswerYes, false);

            AddBoundControl(new BindingInfo(mStandardizedNetworkOliYes));    //#okay
            AddBoundControl(new BindingInfo(mStandardizedNetworkOliNo));     //#okay
            SetWarningForTag(mStandardizedNetworkOliYes, false);

            AddBoundControl(new BindingInfo(mStandardizedCallIdFormatYes));  //#okay
            AddBoundControl(new BindingInfo(mStandardizedCallIdFormatNo));   //#okay
            SetWarningForTag(mStandardizedCallIdFormatYes, false);

            AddBoundControl(new BindingInfo(mSuiteServicesReportingYes));    //#okay
            AddBoundControl(new BindingInfo(mSuiteServicesReportingNo));     //#okay
            SetWarningForTag(mSuiteServicesReportingYes, false);

            // As with the OLI node id pair, this row has no picture box field, so it is bound but
            // never given a warning look.
            AddBoundControl(new BindingInfo(mReportInternalUnansweredCallsYes));     //#okay
            AddBoundControl(new BindingInfo(mReportInternalUnansweredCallsNo));      //#okay

            AddBoundControl(new BindingInfo(mSmdrExtendedReportingLevel1Yes));   //#okay
            AddBoundControl(new BindingInfo(mSmdrExtendedReportingLevel1No));    //#okay
            SetWarningForTag(mSmdrExtendedReportingLevel1Yes, false);

            AddBoundControl(new BindingInfo(mSmdrExtendedReportingLevel2Yes));   //#okay
            AddBoundControl(new BindingInfo(mSmdrExtendedReportingLevel2No));    //#okay
            SetWarningForTag(mSmdrExtendedReportingLevel2Yes, false);

            AddBoundControl(new BindingInfo(mReportAttendantNameYes));   //#okay
            AddBoundControl(new BindingInfo(mReportAttendantNameNo));    //#okay
            SetWarningForTag(mReportAttendantNameYes, false);

            AddBoundControl(new BindingInfo(mAccountCodeReportingForInternalCallsYes));  //#okay
            AddBoundControl(new BindingInfo(mAccountCodeReportingForInternalCallsNo));   //#okay
            SetWarningForTag(mAccountCodeReportingForInternalCallsYes, false);

            AddBoundControl(new BindingInfo(mPathReportingForInternalAcd2CallsYes));       //#okay
            AddBoundControl(new BindingInfo(mPathReportingForInternalAcd2CallsNo));        //#okay
            SetWarningForTag(mPathReportingForInternalAcd2CallsYes, false);

            AddBoundControl(new BindingInfo(mExternalHotDeskUserReportingYes));              //#okay
            AddBoundControl(new BindingInfo(mExternalHotDeskUserReportingNo));               //#okay
            SetWarningForTag(mExternalHotDeskUserReportingYes, false);

            // The location information and 2B channel transfer rows are bound only; neither has a
            // picture box field, so neither takes part in the warning handling.
            AddBoundControl(new BindingInfo(mLocationInformationReportingYesButton));
            AddBoundControl(new BindingInfo(mLocationInformationReportingNoButton));

            AddBoundControl(new BindingInfo(mTwoBChannelTransferReportingYesButton));
            AddBoundControl(new BindingInfo(mTwoBChannelTransferReportingNoButton));

            // Runs after all registrations and warning resets, so the base class sees every bound
            // control.
            base.LoadState();
        }

        /// <summary>
        /// Resets through the base class first, then, when a data source container exists, calls
        /// its Dispose with this page as the argument.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();

            if (DataSourceContainer != null)
            {
                DataSourceContainer.Dispose(this);
            }
        }

        /// <summary>
        /// Recomputes every watched row from scratch on each call, so a resolved warning is cleared
        /// as well as a new one shown.
        /// </summary>
        protected override void UpdateInformationBar(BrokenRule aBrokenRule)
        {
            // Skipped when nothing usable is bound or IsPartiallyLoaded is set;
            // base.UpdateInformationBar still runs in both cases.
            if ((DataSource != null) && (!IsPartiallyLoaded))
            {
                // A fresh dictionary on each call, with every key starting at false.
                var warningTags = WarningTagDictionary();

                // ToList copies the broken rules first, so the loop walks a snapshot. Only Warning
                // severity counts: error and information rules leave a row unflagged, and a rule
                // whose Property is not a key is ignored. Several warnings on one property just
                // set the same key to true again.
                foreach (var brokenRule in DataSource.BrokenRulesCollection.ToList())
                {
                    if ((brokenRule.Severity == RuleSeverity.Warning) && (warningTags.ContainsKey(brokenRule.Property)))
                        warningTags[brokenRule.Property] = true;
                }

                // Each key is used directly as a tag name, so each FieldName must match the middle
                // part of its row's field names. Example: a single warning on NetworkFormat gives
                // mNetworkFormatPanel and mNetworkFormatChoicePanel the Info colour and shows
                // mNetworkFormatPictureBox, while the other 23 rows turn white with hidden
                // pictures.
                foreach (var warningTag in warningTags)
                    SetWarningForTag(warningTag.Key, warningTag.Value);
            }

            // Called after the rows are repainted; the broken rule passed in is handed on
            // unchanged, and this override does not inspect it.
            base.UpdateInformationBar(aBrokenRule);
        }

        /// <summary>
        /// Lists the properties whose rows can show a warning, each mapped to false. Only rows that
        /// have both a panel field and a picture box field belong here, since SetWarningForTag
        /// dereferences both without a null check.
        /// </summary>
        private static IDictionary<string, bool> WarningTagDictionary()
        {
            return new Dictionary<string, bool>
            {
                { SMDROptions.Properties.ExtendedDigitLength.FieldName, false },
                { SMDROptions.Properties.McdReportTransfers.FieldName, false },
                { SMDROptions.Properties.NetworkFormat.FieldName, false },
                { SMDROptions.Properties.ReportAccountCodes.FieldName, false },
                { SMDROptions.Properties.ReportIncomingCalls.FieldName, false },
                { SMDROptions.Properties.ReportInternalCalls.FieldName, false },
                { SMDROptions.Properties.ReportMeterPulses.FieldName, false },
                { SMDROptions.Properties.ReportOutgoingCalls.FieldName, false },
                { SMDROptions.Properties.SmdrMeterUnitPerStation.FieldName, false },
                { SMDROptions.Properties.SmdrRecordTransfer.FieldName, false },
                { SMDROptions.Properties.SystemIdentification.FieldName, false },
                { SMDROptions.Properties.TimeChangeReporting.FieldName, false },
                { SMDROptions.Properties.TwentyFourHourTimeReporting.FieldName, false },
                { SMDROptions.Properties.NumberDeliveryReporting.FieldName, false },
                { SMDROptions.Properties.ExtendedTimeToAnswer.FieldName, false },
                { SMDROptions.Properties.StandardizedNetworkOli.FieldName, false },
                { SMDROptions.Properties.StandardizedCallIdFormat.FieldName, false },
                { SMDROptions.Properties.SuiteServicesReporting.FieldName, false },
                { SMDROptions.Properties.SmdrExtendedReportingLevel1.FieldName, false },
                { SMDROptions.Properties.SmdrExtendedReportingLevel2.FieldName, false },
                { SMDROptions.Properties.ReportAttendantName.FieldName, false },
                { SMDROptions.Properties.AccountCodeReportingForInternalCalls.FieldName, false },
                { SMDROptions.Properties.PathReportingForInternalAcd2Calls.FieldName, false },
                { SMDROptions.Properties.ExternalHotDeskUserReporting.FieldName, false },
            };
        }

        /// <summary>
        /// Reads the control's Tag as the row name; the cast throws if the Tag is not a string, and
        /// a null Tag produces the field name mPanel, which does not exist here.
        /// </summary>
        private void SetWarningForTag(Control aTaggedControl, Boolean aMakeWarningVisible)
        {
            SetWarningForTag((string)aTaggedControl.Tag, aMakeWarningVisible);
        }

        /// <summary>
        /// Paints a row: SystemColors.Info background and a visible warning picture when flagged,
        /// white background and a hidden picture otherwise.
        /// </summary>
        private void SetWarningForTag(string aTagName, bool aMakeWarningVisible)
        {
            Color color = aMakeWarningVisible ? SystemColors.Info : Color.White;
            // The panel and picture box are required: a missing field makes GetReflectedField
            // return null, and the property assignment then throws NullReferenceException.
            GetReflectedField<Panel>(aTagName, "Panel").BackColor = color;
            GetReflectedField<PictureBox>(aTagName, "PictureBox").Visible = aMakeWarningVisible;

            // The choice panel is optional; for rows with no field named m plus tag plus
            // ChoicePanel, such as McdReportTransfers and SystemIdentification, the lookup gives
            // null and the choice area keeps its colour.
            var choicePanel = GetReflectedField<Panel>(aTagName, "ChoicePanel");
            if (choicePanel != null)
                choicePanel.BackColor = color;
        }

        /// <summary>
        /// Fetches a private instance field named m + tag + suffix; for example,
        /// ExtendedDigitLength and PictureBox give mExtendedDigitLengthPictureBox. Returns null,
        /// the default for a class type, when no such field exists; a field of another type makes
        /// the cast throw InvalidCastException.
        /// </summary>
        private T GetReflectedField<T>(string aTagName, string aSuffix) where T : class
        {
            // GetType() returns the runtime type, and Type.GetField does not return private fields
            // declared on a base type, so these fields are found only while the object is exactly
            // an SMDROptionsPage.
            var field = GetType().GetField(string.Format("m{0}{1}", aTagName, aSuffix), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (field != null)
                return (T)field.GetValue(this);
            else
                return default(T);
        }

        /// <summary>
        /// Moves the control down by half its height: Top becomes (Top + Bottom) / 2, which is Top
        /// + Height / 2 with integer division. For Top 3 and Height 17, Bottom is 20 and the new
        /// Top is 11.
        /// </summary>
        private void AllignCenterInControl(Control innerControl)
        {
            innerControl.Top = (innerControl.Top + innerControl.Bottom) / 2;
        }


        #region Designer Generated Code
        /// <summary>
        /// Each setting row is a panel holding a caption label, usually a recommended-value label
        /// and a warning PictureBox, and the input controls; positions, sizes and text come from
        /// the resource file through ApplyResources. Each radio button receives its row's Tag and
        /// is then passed to AllignCenterInControl, which shifts it by half of its resource-set
        /// height. The NumericUpDown upper bound is 999.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMDROptionsPage));
            this.mPathReportingForInternalAcd2CallsLabel = new System.Windows.Forms.Label();
            this.mAccountCodeReportingForInternalCallsLabel = new System.Windows.Forms.Label();
            this.mReportAttendantNameLabel = new System.Windows.Forms.Label();
            this.mSmdrExtendedReportingLevel2Label = new System.Windows.Forms.Label();
            this.mSmdrExtendedReportingLevel1Label = new System.Windows.Forms.Label();
            this.mReportInternalUnansweredCallsLabel = new System.Windows.Forms.Label();
            this.mSuiteServicesReportingLabel = new System.Windows.Forms.Label();
            this.mStandardizedCallIdFormatLabel = new System.Windows.Forms.Label();
            this.mStandardizedNetworkOliLabel = new System.Windows.Forms.Label();
            this.mExtendedTimeToAnswerLabel = new System.Windows.Forms.Label();
            this.mOliNodeIdFormatForIncomingTrunkCallsLabel = new System.Windows.Forms.Label();
            this.mNumberDeliveryReportingLabel = new System.Windows.Forms.Label();
            this.mTwentyFourHourTimeReportingLabel = new System.Windows.Forms.Label();
            this.mTimeChangeReportingLabel = new System.Windows.Forms.Label();
            this.mSystemIdentificationLabel = new System.Windows.Forms.Label();
            this.mSmdrRecordTransferLabel = new System.Windows.Forms.Label();
            this.mReportMeterPulsesLabel = new System.Windows.Forms.Label();
            this.mReportOutgoingCallsLabel = new System.Windows.Forms.Label();
            this.mReportInternalCallsLabel = new System.Windows.Forms.Label();
            this.mReportIncomingCallsLabel = new System.Windows.Forms.Label();
            this.mReportAccountCodesLabel = new System.Windows.Forms.Label();
            this.mNetworkFormatLabel = new System.Windows.Forms.Label();
            this.mMcdReportTransfersLabel = new System.Windows.Forms.Label();
            this.mExtendedDigitLengthLabel = new System.Windows.Forms.Label();
            this.mExtendedDigitLengthPanel = new System.Windows.Forms.Panel();
            this.mExtendedDigitLengthRecommendedLabel = new System.Windows.Forms.Label();
            this.mExtendedDigitLengthPictureBox = new System.Windows.Forms.PictureBox();
            this.mExtendedDigitLengthChoicePanel = new System.Windows.Forms.Panel();
            this.mExtendedDigitLengthNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mExtendedDigitLengthYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mMcdReportTransfersPanel = new System.Windows.Forms.Panel();
            this.mMcdReportTransfersComboBox = new System.Windows.Forms.ComboBox();
            this.mMcdReportTransfersRecommendedLabel = new System.Windows.Forms.Label();
            this.mMcdReportTransfersPictureBox = new System.Windows.Forms.PictureBox();
            this.mNetworkFormatPanel = new System.Windows.Forms.Panel();
            this.mNetworkFormatYesRecommendedLabel = new System.Windows.Forms.Label();
            this.mNetworkFormatPictureBox = new System.Windows.Forms.PictureBox();
            this.mNetworkFormatChoicePanel = new System.Windows.Forms.Panel();
            this.mNetworkFormatNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mNetworkFormatYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mReportAccountCodesPanel = new System.Windows.Forms.Panel();
            this.mReportAccountCodesRecommendedLabel = new System.Windows.Forms.Label();
            this.mReportAccountCodesPictureBox = new System.Windows.Forms.PictureBox();
            this.mReportAccountCodesChoicePanel = new System.Windows.Forms.Panel();
            this.mReportAccountCodesNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mReportAccountCodesYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mReportIncomingCallsPanel = new System.Windows.Forms.Panel();
            this.mReportIncomingCallsRecommendedLabel = new System.Windows.Forms.Label();
            this.mReportIncomingCallsPictureBox = new System.Windows.Forms.PictureBox();
            this.mReportIncomingCallsChoicePanel = new System.Windows.Forms.Panel();
            this.mReportIncomingCallsNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mReportIncomingCallsYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mReportInternalCallsPanel = new System.Windows.Forms.Panel();
            this.mReportInternalCallsRecommendedLabel = new System.Windows.Forms.Label();
            this.mReportInternalCallsPictureBox = new System.Windows.Forms.PictureBox();
            this.mReportInternalCallsChoicePanel = new System.Windows.Forms.Panel();
            this.mReportInternalCallsNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mReportInternalCallsYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mReportMeterPulsesPanel = new System.Windows.Forms.Panel();
            this.mReportMeterPulsesRecommendedLabel = new System.Windows.Forms.Label();
            this.mReportMeterPulsesPictureBox = new System.Windows.Forms.PictureBox();
            this.mReportMeterPulsesChoicePanel = new System.Windows.Forms.Panel();
            this.mReportMeterPulsesNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mReportMeterPulsesYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mReportOutgoingCallsPanel = new System.Windows.Forms.Panel();
            this.mReportOutgoingCallsRecommendedLabel = new System.Windows.Forms.Label();
            this.mReportOutgoingCallsPictureBox = new System.Windows.Forms.PictureBox();
            this.mReportOutgoingCallsChoicePanel = new System.Windows.Forms.Panel();
            this.mReportOutgoingCallsNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mReportOutgoingCallsYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mSmdrRecordTransferPanel = new System.Windows.Forms.Panel();
            this.mSmdrRecordTransferRecommendedLabel = new System.Windows.Forms.Label();
            this.mSmdrRecordTransferPictureBox = new System.Windows.Forms.PictureBox();
            this.mSmdrRecordTransferChoicePanel = new System.Windows.Forms.Panel();
            this.mSmdrRecordTransferNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mSmdrRecordTransferYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mSystemIdentificationPanel = new System.Windows.Forms.Panel();
            this.mSystemIdentificationPictureBox = new System.Windows.Forms.PictureBox();
            this.mSystemIdentificationNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.mTimeChangeReportingPanel = new System.Windows.Forms.Panel();
            this.mTimeChangeReportingRecommendedLabel = new System.Windows.Forms.Label();
            this.mTimeChangeReportingPictureBox = new System.Windows.Forms.PictureBox();
            this.mTimeChangeReportingChoicePanel = new System.Windows.Forms.Panel();
            this.mTimeChangeReportingNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mTimeChangeReportingYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mTwentyFourHourTimeReportingPanel = new System.Windows.Forms.Panel();
            this.mTwentyFourHourTimeReportingRecommendedLabel = new System.Windows.Forms.Label();
            this.mTwentyFourHourTimeReportingPictureBox = new System.Windows.Forms.PictureBox();
            this.mTwentyFourHourTimeReportingChoicePanel2 = new System.Windows.Forms.Panel();
            this.mTwentyFourHourTimeReportingNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mTwentyFourHourTimeReportingYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mNumberDeliveryReportingPanel = new System.Windows.Forms.Panel();
            this.mNumberDeliveryReportingRecommendedLabel = new System.Windows.Forms.Label();
            this.mNumberDeliveryReportingPictureBox = new System.Windows.Forms.PictureBox();
            this.mNumberDeliveryReportingChoicePanel = new System.Windows.Forms.Panel();
            this.mNumberDeliveryReportingNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mNumberDeliveryReportingYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mOliNodeIdFormatForIncomingTrunkCallsPanel = new System.Windows.Forms.Panel();
            this.mOliNodeIdFormatForIncomingTrunkCallsChoicePanel = new System.Windows.Forms.Panel();
            this.mOliNodeIdFormatForIncomingTrunkCallsNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mOliNodeIdFormatForIncomingTrunkCallsYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mExtendedTimeToAnswerPanel = new System.Windows.Forms.Panel();
            this.mExtendedTimeToAnswerRecommendedLabel = new System.Windows.Forms.Label();
            this.mExtendedTimeToAnswerPictureBox = new System.Windows.Forms.PictureBox();
            this.mExtendedTimeToAnswerChoicePanel = new System.Windows.Forms.Panel();
            this.mExtendedTimeToAnswerNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mExtendedTimeToAnswerYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mStandardizedNetworkOliPanel = new System.Windows.Forms.Panel();
            this.mStandardizedNetworkOliRecommendedLabel = new System.Windows.Forms.Label();
            this.mStandardizedNetworkOliPictureBox = new System.Windows.Forms.PictureBox();
            this.mStandardizedNetworkOliChoicePanel = new System.Windows.Forms.Panel();
            this.mStandardizedNetworkOliNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mStandardizedNetworkOliYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mStandardizedCallIdFormatPanel = new System.Windows.Forms.Panel();
            this.mStandardizedCallIdFormatRecommendedLabel = new System.Windows.Forms.Label();
            this.mStandardizedCallIdFormatPictureBox = new System.Windows.Forms.PictureBox();
            this.mStandardizedCallIdFormatChoicePanel = new System.Windows.Forms.Panel();
            this.mStandardizedCallIdFormatNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mStandardizedCallIdFormatYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mSuiteServicesReportingPanel = new System.Windows.Forms.Panel();
            this.mSuiteServicesReportingRecommendedLabel = new System.Windows.Forms.Label();
            this.mSuiteServicesReportingPictureBox = new System.Windows.Forms.PictureBox();
            this.mSuiteServicesReportingChoicePanel = new System.Windows.Forms.Panel();
            this.mSuiteServicesReportingNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mSuiteServicesReportingYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mReportInternalUnansweredCallsPanel = new System.Windows.Forms.Panel();
            this.mReportInternalUnansweredCallsChoicePanel = new System.Windows.Forms.Panel();
            this.mReportInternalUnansweredCallsNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mReportInternalUnansweredCallsYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mSmdrExtendedReportingLevel1Panel = new System.Windows.Forms.Panel();
            this.mSmdrExtendedReportingLevel1RecommendedLabel = new System.Windows.Forms.Label();
            this.mSmdrExtendedReportingLevel1PictureBox = new System.Windows.Forms.PictureBox();
            this.mSmdrExtendedReportingLevel1ChoicePanel = new System.Windows.Forms.Panel();
            this.mSmdrExtendedReportingLevel1No = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mSmdrExtendedReportingLevel1Yes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mSmdrExtendedReportingLevel2Panel = new System.Windows.Forms.Panel();
            this.mSmdrExtendedReportingLevel2RecommendedLabel = new System.Windows.Forms.Label();
            this.mSmdrExtendedReportingLevel2PictureBox = new System.Windows.Forms.PictureBox();
            this.mSmdrExtendedReportingLevel2ChoicePanel = new System.Windows.Forms.Panel();
            this.mSmdrExtendedReportingLevel2No = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mSmdrExtendedReportingLevel2Yes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mReportAttendantNamePanel = new System.Windows.Forms.Panel();
            this.mReportAttendantNameRecommendedLabel = new System.Windows.Forms.Label();
            this.mReportAttendantNamePictureBox = new System.Windows.Forms.PictureBox();
            this.mReportAttendantNameChoicePanel = new System.Windows.Forms.Panel();
            this.mReportAttendantNameNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mReportAttendantNameYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mAccountCodeReportingForInternalCallsPanel = new System.Windows.Forms.Panel();
            this.mAccountCodeReportingForInternalCallsRecommendedLabel = new System.Windows.Forms.Label();
            this.mAccountCodeReportingForInternalCallsPictureBox = new System.Windows.Forms.PictureBox();
            this.mAccountCodeReportingForInternalCallsChoicePanel = new System.Windows.Forms.Panel();
            this.mAccountCodeReportingForInternalCallsNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mAccountCodeReportingForInternalCallsYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mPathReportingForInternalAcd2CallsPanel = new System.Windows.Forms.Panel();
            this.mPathReportingForInternalAcd2CallsRecommendedLabel = new System.Windows.Forms.Label();
            this.mPathReportingForInternalAcd2CallsPictureBox = new System.Windows.Forms.PictureBox();
            this.mPathReportingForInternalAcd2CallsChoicePanel = new System.Windows.Forms.Panel();
            this.mPathReportingForInternalAcd2CallsNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mPathReportingForInternalAcd2CallsYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mSmdrMeterUnitPerStationPanel = new System.Windows.Forms.Panel();
            this.mSmdrMeterUnitPerStationRecommendValueLabel = new System.Windows.Forms.Label();
            this.mSmdrMeterUnitPerStationPictureBox = new System.Windows.Forms.PictureBox();
            this.SmdrMeterUnitPerStationYesNoPanel = new System.Windows.Forms.Panel();
            this.mSmdrMeterUnitPerStationNoRadioButton = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mSmdrMeterUnitPerStationYesRadioButton = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mSmdrMeterUnitPerStationLabel = new System.Windows.Forms.Label();
            this.mExternalHotDeskUserReportingPanel = new System.Windows.Forms.Panel();
            this.mExternalHotDeskUserRecommendedValueLabel = new System.Windows.Forms.Label();
            this.mExternalHotDeskUserReportingPictureBox = new System.Windows.Forms.PictureBox();
            this.mExternalHotDeskUserReportingYesNoPanel = new System.Windows.Forms.Panel();
            this.mExternalHotDeskUserReportingNo = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mExternalHotDeskUserReportingYes = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mExternalHotDeskUserReportingLabel = new System.Windows.Forms.Label();
            this.mLocationInformationReportingPanel = new System.Windows.Forms.Panel();
            this.mLocationInformationReportingYesNoPanel = new System.Windows.Forms.Panel();
            this.mLocationInformationReportingNoButton = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mLocationInformationReportingYesButton = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.label1 = new System.Windows.Forms.Label();
            this.mTwoBChannelTransferReportingPanel = new System.Windows.Forms.Panel();
            this.mTwoBChannelTransferReportingYesNoPanel = new System.Windows.Forms.Panel();
            this.mTwoBChannelTransferReportingNoButton = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mTwoBChannelTransferReportingYesButton = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.mTwoBChannelTransferReportingLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.mExtendedDigitLengthPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mExtendedDigitLengthPictureBox)).BeginInit();
            this.mExtendedDigitLengthChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mExtendedDigitLengthNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExtendedDigitLengthYes)).BeginInit();
            this.mMcdReportTransfersPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMcdReportTransfersPictureBox)).BeginInit();
            this.mNetworkFormatPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNetworkFormatPictureBox)).BeginInit();
            this.mNetworkFormatChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNetworkFormatNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNetworkFormatYes)).BeginInit();
            this.mReportAccountCodesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportAccountCodesPictureBox)).BeginInit();
            this.mReportAccountCodesChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportAccountCodesNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReportAccountCodesYes)).BeginInit();
            this.mReportIncomingCallsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportIncomingCallsPictureBox)).BeginInit();
            this.mReportIncomingCallsChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportIncomingCallsNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReportIncomingCallsYes)).BeginInit();
            this.mReportInternalCallsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportInternalCallsPictureBox)).BeginInit();
            this.mReportInternalCallsChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportInternalCallsNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReportInternalCallsYes)).BeginInit();
            this.mReportMeterPulsesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportMeterPulsesPictureBox)).BeginInit();
            this.mReportMeterPulsesChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportMeterPulsesNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReportMeterPulsesYes)).BeginInit();
            this.mReportOutgoingCallsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportOutgoingCallsPictureBox)).BeginInit();
            this.mReportOutgoingCallsChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportOutgoingCallsNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReportOutgoingCallsYes)).BeginInit();
            this.mSmdrRecordTransferPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrRecordTransferPictureBox)).BeginInit();
            this.mSmdrRecordTransferChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrRecordTransferNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrRecordTransferYes)).BeginInit();
            this.mSystemIdentificationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSystemIdentificationPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSystemIdentificationNumericUpDown)).BeginInit();
            this.mTimeChangeReportingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTimeChangeReportingPictureBox)).BeginInit();
            this.mTimeChangeReportingChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTimeChangeReportingNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTimeChangeReportingYes)).BeginInit();
            this.mTwentyFourHourTimeReportingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTwentyFourHourTimeReportingPictureBox)).BeginInit();
            this.mTwentyFourHourTimeReportingChoicePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTwentyFourHourTimeReportingNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTwentyFourHourTimeReportingYes)).BeginInit();
            this.mNumberDeliveryReportingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumberDeliveryReportingPictureBox)).BeginInit();
            this.mNumberDeliveryReportingChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumberDeliveryReportingNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumberDeliveryReportingYes)).BeginInit();
            this.mOliNodeIdFormatForIncomingTrunkCallsPanel.SuspendLayout();
            this.mOliNodeIdFormatForIncomingTrunkCallsChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mOliNodeIdFormatForIncomingTrunkCallsNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOliNodeIdFormatForIncomingTrunkCallsYes)).BeginInit();
            this.mExtendedTimeToAnswerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mExtendedTimeToAnswerPictureBox)).BeginInit();
            this.mExtendedTimeToAnswerChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mExtendedTimeToAnswerNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExtendedTimeToAnswerYes)).BeginInit();
            this.mStandardizedNetworkOliPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mStandardizedNetworkOliPictureBox)).BeginInit();
            this.mStandardizedNetworkOliChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mStandardizedNetworkOliNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStandardizedNetworkOliYes)).BeginInit();
            this.mStandardizedCallIdFormatPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mStandardizedCallIdFormatPictureBox)).BeginInit();
            this.mStandardizedCallIdFormatChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mStandardizedCallIdFormatNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStandardizedCallIdFormatYes)).BeginInit();
            this.mSuiteServicesReportingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSuiteServicesReportingPictureBox)).BeginInit();
            this.mSuiteServicesReportingChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSuiteServicesReportingNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSuiteServicesReportingYes)).BeginInit();
            this.mReportInternalUnansweredCallsPanel.SuspendLayout();
            this.mReportInternalUnansweredCallsChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportInternalUnansweredCallsNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReportInternalUnansweredCallsYes)).BeginInit();
            this.mSmdrExtendedReportingLevel1Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrExtendedReportingLevel1PictureBox)).BeginInit();
            this.mSmdrExtendedReportingLevel1ChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrExtendedReportingLevel1No)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrExtendedReportingLevel1Yes)).BeginInit();
            this.mSmdrExtendedReportingLevel2Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrExtendedReportingLevel2PictureBox)).BeginInit();
            this.mSmdrExtendedReportingLevel2ChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrExtendedReportingLevel2No)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrExtendedReportingLevel2Yes)).BeginInit();
            this.mReportAttendantNamePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportAttendantNamePictureBox)).BeginInit();
            this.mReportAttendantNameChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportAttendantNameNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReportAttendantNameYes)).BeginInit();
            this.mAccountCodeReportingForInternalCallsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mAccountCodeReportingForInternalCallsPictureBox)).BeginInit();
            this.mAccountCodeReportingForInternalCallsChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mAccountCodeReportingForInternalCallsNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAccountCodeReportingForInternalCallsYes)).BeginInit();
            this.mPathReportingForInternalAcd2CallsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPathReportingForInternalAcd2CallsPictureBox)).BeginInit();
            this.mPathReportingForInternalAcd2CallsChoicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPathReportingForInternalAcd2CallsNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPathReportingForInternalAcd2CallsYes)).BeginInit();
            this.mSmdrMeterUnitPerStationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrMeterUnitPerStationPictureBox)).BeginInit();
            this.SmdrMeterUnitPerStationYesNoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrMeterUnitPerStationNoRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrMeterUnitPerStationYesRadioButton)).BeginInit();
            this.mExternalHotDeskUserReportingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mExternalHotDeskUserReportingPictureBox)).BeginInit();
            this.mExternalHotDeskUserReportingYesNoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mExternalHotDeskUserReportingNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExternalHotDeskUserReportingYes)).BeginInit();
            this.mLocationInformationReportingPanel.SuspendLayout();
            this.mLocationInformationReportingYesNoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLocationInformationReportingNoButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLocationInformationReportingYesButton)).BeginInit();
            this.mTwoBChannelTransferReportingPanel.SuspendLayout();
            this.mTwoBChannelTransferReportingYesNoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTwoBChannelTransferReportingNoButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTwoBChannelTransferReportingYesButton)).BeginInit();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))),
                                                                                       ((int)(((byte)(180)))),
                                                                                       ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))),
                                                                                       ((int)(((byte)(180)))),
                                                                                       ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.mTwoBChannelTransferReportingPanel);
            this.panelContentContainer.Controls.Add(this.mLocationInformationReportingPanel);
            this.panelContentContainer.Controls.Add(this.mExternalHotDeskUserReportingPanel);
            this.panelContentContainer.Controls.Add(this.mSmdrMeterUnitPerStationPanel);
            this.panelContentContainer.Controls.Add(this.mPathReportingForInternalAcd2CallsPanel);
            this.panelContentContainer.Controls.Add(this.mAccountCodeReportingForInternalCallsPanel);
            this.panelContentContainer.Controls.Add(this.mReportAttendantNamePanel);
            this.panelContentContainer.Controls.Add(this.mSmdrExtendedReportingLevel2Panel);
            this.panelContentContainer.Controls.Add(this.mSmdrExtendedReportingLevel1Panel);
            this.panelContentContainer.Controls.Add(this.mReportInternalUnansweredCallsPanel);
            this.panelContentContainer.Controls.Add(this.mSuiteServicesReportingPanel);
            this.panelContentContainer.Controls.Add(this.mStandardizedCallIdFormatPanel);
            this.panelContentContainer.Controls.Add(this.mStandardizedNetworkOliPanel);
            this.panelContentContainer.Controls.Add(this.mExtendedTimeToAnswerPanel);
            this.panelContentContainer.Controls.Add(this.mOliNodeIdFormatForIncomingTrunkCallsPanel);
            this.panelContentContainer.Controls.Add(this.mNumberDeliveryReportingPanel);
            this.panelContentContainer.Controls.Add(this.mTwentyFourHourTimeReportingPanel);
            this.panelContentContainer.Controls.Add(this.mTimeChangeReportingPanel);
            this.panelContentContainer.Controls.Add(this.mSystemIdentificationPanel);
            this.panelContentContainer.Controls.Add(this.mSmdrRecordTransferPanel);
            this.panelContentContainer.Controls.Add(this.mReportOutgoingCallsPanel);
            this.panelContentContainer.Controls.Add(this.mReportMeterPulsesPanel);
            this.panelContentContainer.Controls.Add(this.mReportInternalCallsPanel);
            this.panelContentContainer.Controls.Add(this.mReportIncomingCallsPanel);
            this.panelContentContainer.Controls.Add(this.mReportAccountCodesPanel);
            this.panelContentContainer.Controls.Add(this.mNetworkFormatPanel);
            this.panelContentContainer.Controls.Add(this.mMcdReportTransfersPanel);
            this.panelContentContainer.Controls.Add(this.mExtendedDigitLengthPanel);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // mPathReportingForInternalAcd2CallsLabel
            // 
            resources.ApplyResources(this.mPathReportingForInternalAcd2CallsLabel, "mPathReportingForInternalAcd2CallsLabel");
            this.mPathReportingForInternalAcd2CallsLabel.Name = "mPathReportingForInternalAcd2CallsLabel";
            // 
            // mAccountCodeReportingForInternalCallsLabel
            // 
            resources.ApplyResources(this.mAccountCodeReportingForInternalCallsLabel, "mAccountCodeReportingForInternalCallsLabel");
            this.mAccountCodeReportingForInternalCallsLabel.Name = "mAccountCodeReportingForInternalCallsLabel";
            // 
            // mReportAttendantNameLabel
            // 
            resources.ApplyResources(this.mReportAttendantNameLabel, "mReportAttendantNameLabel");
            this.mReportAttendantNameLabel.Name = "mReportAttendantNameLabel";
            // 
            // mSmdrExtendedReportingLevel2Label
            // 
            resources.ApplyResources(this.mSmdrExtendedReportingLevel2Label, "mSmdrExtendedReportingLevel2Label");
            this.mSmdrExtendedReportingLevel2Label.Name = "mSmdrExtendedReportingLevel2Label";
            // 
            // mSmdrExtendedReportingLevel1Label
            // 
            resources.ApplyResources(this.mSmdrExtendedReportingLevel1Label, "mSmdrExtendedReportingLevel1Label");
            this.mSmdrExtendedReportingLevel1Label.Name = "mSmdrExtendedReportingLevel1Label";
            // 
            // mReportInternalUnansweredCallsLabel
            // 
            resources.ApplyResources(this.mReportInternalUnansweredCallsLabel, "mReportInternalUnansweredCallsLabel");
            this.mReportInternalUnansweredCallsLabel.Name = "mReportInternalUnansweredCallsLabel";
            // 
            // mSuiteServicesReportingLabel
            // 
            resources.ApplyResources(this.mSuiteServicesReportingLabel, "mSuiteServicesReportingLabel");
            this.mSuiteServicesReportingLabel.Name = "mSuiteServicesReportingLabel";
            // 
            // mStandardizedCallIdFormatLabel
            // 
            resources.ApplyResources(this.mStandardizedCallIdFormatLabel, "mStandardizedCallIdFormatLabel");
            this.mStandardizedCallIdFormatLabel.Name = "mStandardizedCallIdFormatLabel";
            // 
            // mStandardizedNetworkOliLabel
            // 
            resources.ApplyResources(this.mStandardizedNetworkOliLabel, "mStandardizedNetworkOliLabel");
            this.mStandardizedNetworkOliLabel.Name = "mStandardizedNetworkOliLabel";
            // 
            // mExtendedTimeToAnswerLabel
            // 
            resources.ApplyResources(this.mExtendedTimeToAnswerLabel, "mExtendedTimeToAnswerLabel");
            this.mExtendedTimeToAnswerLabel.Name = "mExtendedTimeToAnswerLabel";
            // 
            // mOliNodeIdFormatForIncomingTrunkCallsLabel
            // 
            resources.ApplyResources(this.mOliNodeIdFormatForIncomingTrunkCallsLabel, "mOliNodeIdFormatForIncomingTrunkCallsLabel");
            this.mOliNodeIdFormatForIncomingTrunkCallsLabel.Name = "mOliNodeIdFormatForIncomingTrunkCallsLabel";
            // 
            // mNumberDeliveryReportingLabel
            // 
            resources.ApplyResources(this.mNumberDeliveryReportingLabel, "mNumberDeliveryReportingLabel");
            this.mNumberDeliveryReportingLabel.Name = "mNumberDeliveryReportingLabel";
            // 
            // mTwentyFourHourTimeReportingLabel
            // 
            resources.ApplyResources(this.mTwentyFourHourTimeReportingLabel, "mTwentyFourHourTimeReportingLabel");
            this.mTwentyFourHourTimeReportingLabel.Name = "mTwentyFourHourTimeReportingLabel";
            // 
            // mTimeChangeReportingLabel
            // 
            resources.ApplyResources(this.mTimeChangeReportingLabel, "mTimeChangeReportingLabel");
            this.mTimeChangeReportingLabel.Name = "mTimeChangeReportingLabel";
            // 
            // mSystemIdentificationLabel
            // 
            resources.ApplyResources(this.mSystemIdentificationLabel, "mSystemIdentificationLabel");
            this.mSystemIdentificationLabel.Name = "mSystemIdentificationLabel";
            // 
            // mSmdrRecordTransferLabel
            // 
            resources.ApplyResources(this.mSmdrRecordTransferLabel, "mSmdrRecordTransferLabel");
            this.mSmdrRecordTransferLabel.Name = "mSmdrRecordTransferLabel";
            // 
            // mReportMeterPulsesLabel
            // 
            resources.ApplyResources(this.mReportMeterPulsesLabel, "mReportMeterPulsesLabel");
            this.mReportMeterPulsesLabel.Name = "mReportMeterPulsesLabel";
            // 
            // mReportOutgoingCallsLabel
            // 
            resources.ApplyResources(this.mReportOutgoingCallsLabel, "mReportOutgoingCallsLabel");
            this.mReportOutgoingCallsLabel.Name = "mReportOutgoingCallsLabel";
            // 
            // mReportInternalCallsLabel
            // 
            resources.ApplyResources(this.mReportInternalCallsLabel, "mReportInternalCallsLabel");
            this.mReportInternalCallsLabel.Name = "mReportInternalCallsLabel";
            // 
            // mReportIncomingCallsLabel
            // 
            resources.ApplyResources(this.mReportIncomingCallsLabel, "mReportIncomingCallsLabel");
            this.mReportIncomingCallsLabel.Name = "mReportIncomingCallsLabel";
            // 
            // mReportAccountCodesLabel
            // 
            resources.ApplyResources(this.mReportAccountCodesLabel, "mReportAccountCodesLabel");
            this.mReportAccountCodesLabel.Name = "mReportAccountCodesLabel";
            // 
            // mNetworkFormatLabel
            // 
            resources.ApplyResources(this.mNetworkFormatLabel, "mNetworkFormatLabel");
            this.mNetworkFormatLabel.Name = "mNetworkFormatLabel";
            // 
            // mMcdReportTransfersLabel
            // 
            resources.ApplyResources(this.mMcdReportTransfersLabel, "mMcdReportTransfersLabel");
            this.mMcdReportTransfersLabel.Name = "mMcdReportTransfersLabel";
            // 
            // mExtendedDigitLengthLabel
            // 
            resources.ApplyResources(this.mExtendedDigitLengthLabel, "mExtendedDigitLengthLabel");
            this.mExtendedDigitLengthLabel.Name = "mExtendedDigitLengthLabel";
            // 
            // mExtendedDigitLengthPanel
            // 
            resources.ApplyResources(this.mExtendedDigitLengthPanel, "mExtendedDigitLengthPanel");
            this.mExtendedDigitLengthPanel.Controls.Add(this.mExtendedDigitLengthRecommendedLabel);
            this.mExtendedDigitLengthPanel.Controls.Add(this.mExtendedDigitLengthPictureBox);
            this.mExtendedDigitLengthPanel.Controls.Add(this.mExtendedDigitLengthChoicePanel);
            this.mExtendedDigitLengthPanel.Controls.Add(this.mExtendedDigitLengthLabel);
            this.mExtendedDigitLengthPanel.Name = "mExtendedDigitLengthPanel";
            // 
            // mExtendedDigitLengthRecommendedLabel
            // 
            resources.ApplyResources(this.mExtendedDigitLengthRecommendedLabel, "mExtendedDigitLengthRecommendedLabel");
            this.mExtendedDigitLengthRecommendedLabel.Name = "mExtendedDigitLengthRecommendedLabel";
            // 
            // mExtendedDigitLengthPictureBox
            // 
            this.mExtendedDigitLengthPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mExtendedDigitLengthPictureBox, "mExtendedDigitLengthPictureBox");
            this.mExtendedDigitLengthPictureBox.Name = "mExtendedDigitLengthPictureBox";
            this.mExtendedDigitLengthPictureBox.TabStop = false;
            // 
            // mExtendedDigitLengthChoicePanel
            // 
            this.mExtendedDigitLengthChoicePanel.Controls.Add(this.mExtendedDigitLengthNo);
            this.mExtendedDigitLengthChoicePanel.Controls.Add(this.mExtendedDigitLengthYes);
            resources.ApplyResources(this.mExtendedDigitLengthChoicePanel, "mExtendedDigitLengthChoicePanel");
            this.mExtendedDigitLengthChoicePanel.Name = "mExtendedDigitLengthChoicePanel";
            // 
            // mExtendedDigitLengthNo
            // 
            this.mExtendedDigitLengthNo.BackColor = System.Drawing.Color.Transparent;
            this.mExtendedDigitLengthNo.CheckedInt = 0;
            resources.ApplyResources(this.mExtendedDigitLengthNo, "mExtendedDigitLengthNo");
            this.mExtendedDigitLengthNo.MetroColor = System.Drawing.Color.Empty;
            this.mExtendedDigitLengthNo.Name = "mExtendedDigitLengthNo";
            this.mExtendedDigitLengthNo.Tag = "ExtendedDigitLength";
            this.mExtendedDigitLengthNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mExtendedDigitLengthNo);
            // 
            // mExtendedDigitLengthYes
            // 
            this.mExtendedDigitLengthYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mExtendedDigitLengthYes, "mExtendedDigitLengthYes");
            this.mExtendedDigitLengthYes.MetroColor = System.Drawing.Color.Empty;
            this.mExtendedDigitLengthYes.Name = "mExtendedDigitLengthYes";
            this.mExtendedDigitLengthYes.Tag = "ExtendedDigitLength";
            this.mExtendedDigitLengthYes.ThemesEnabled = true;
            this.mExtendedDigitLengthYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mExtendedDigitLengthYes);
            // 
            // mMcdReportTransfersPanel
            // 
            resources.ApplyResources(this.mMcdReportTransfersPanel, "mMcdReportTransfersPanel");
            this.mMcdReportTransfersPanel.Controls.Add(this.mMcdReportTransfersComboBox);
            this.mMcdReportTransfersPanel.Controls.Add(this.mMcdReportTransfersRecommendedLabel);
            this.mMcdReportTransfersPanel.Controls.Add(this.mMcdReportTransfersPictureBox);
            this.mMcdReportTransfersPanel.Controls.Add(this.mMcdReportTransfersLabel);
            this.mMcdReportTransfersPanel.Name = "mMcdReportTransfersPanel";
            // 
            // mMcdReportTransfersComboBox
            // 
            this.mMcdReportTransfersComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mMcdReportTransfersComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.mMcdReportTransfersComboBox, "mMcdReportTransfersComboBox");
            this.mMcdReportTransfersComboBox.Name = "mMcdReportTransfersComboBox";
            this.mMcdReportTransfersComboBox.Tag = "McdReportTransfers";
            // 
            // mMcdReportTransfersRecommendedLabel
            // 
            resources.ApplyResources(this.mMcdReportTransfersRecommendedLabel, "mMcdReportTransfersRecommendedLabel");
            this.mMcdReportTransfersRecommendedLabel.Name = "mMcdReportTransfersRecommendedLabel";
            // 
            // mMcdReportTransfersPictureBox
            // 
            this.mMcdReportTransfersPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mMcdReportTransfersPictureBox, "mMcdReportTransfersPictureBox");
            this.mMcdReportTransfersPictureBox.Name = "mMcdReportTransfersPictureBox";
            this.mMcdReportTransfersPictureBox.TabStop = false;
            // 
            // mNetworkFormatPanel
            // 
            resources.ApplyResources(this.mNetworkFormatPanel, "mNetworkFormatPanel");
            this.mNetworkFormatPanel.Controls.Add(this.mNetworkFormatYesRecommendedLabel);
            this.mNetworkFormatPanel.Controls.Add(this.mNetworkFormatPictureBox);
            this.mNetworkFormatPanel.Controls.Add(this.mNetworkFormatChoicePanel);
            this.mNetworkFormatPanel.Controls.Add(this.mNetworkFormatLabel);
            this.mNetworkFormatPanel.Name = "mNetworkFormatPanel";
            // 
            // mNetworkFormatYesRecommendedLabel
            // 
            resources.ApplyResources(this.mNetworkFormatYesRecommendedLabel, "mNetworkFormatYesRecommendedLabel");
            this.mNetworkFormatYesRecommendedLabel.Name = "mNetworkFormatYesRecommendedLabel";
            // 
            // mNetworkFormatPictureBox
            // 
            this.mNetworkFormatPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mNetworkFormatPictureBox, "mNetworkFormatPictureBox");
            this.mNetworkFormatPictureBox.Name = "mNetworkFormatPictureBox";
            this.mNetworkFormatPictureBox.TabStop = false;
            // 
            // mNetworkFormatChoicePanel
            // 
            this.mNetworkFormatChoicePanel.Controls.Add(this.mNetworkFormatNo);
            this.mNetworkFormatChoicePanel.Controls.Add(this.mNetworkFormatYes);
            resources.ApplyResources(this.mNetworkFormatChoicePanel, "mNetworkFormatChoicePanel");
            this.mNetworkFormatChoicePanel.Name = "mNetworkFormatChoicePanel";
            // 
            // mNetworkFormatNo
            // 
            this.mNetworkFormatNo.BackColor = System.Drawing.Color.Transparent;
            this.mNetworkFormatNo.CheckedInt = 0;
            resources.ApplyResources(this.mNetworkFormatNo, "mNetworkFormatNo");
            this.mNetworkFormatNo.MetroColor = System.Drawing.Color.Empty;
            this.mNetworkFormatNo.Name = "mNetworkFormatNo";
            this.mNetworkFormatNo.Tag = "NetworkFormat";
            this.mNetworkFormatNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mNetworkFormatNo);
            // 
            // mNetworkFormatYes
            // 
            this.mNetworkFormatYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mNetworkFormatYes, "mNetworkFormatYes");
            this.mNetworkFormatYes.MetroColor = System.Drawing.Color.Empty;
            this.mNetworkFormatYes.Name = "mNetworkFormatYes";
            this.mNetworkFormatYes.Tag = "NetworkFormat";
            this.mNetworkFormatYes.ThemesEnabled = true;
            this.mNetworkFormatYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mNetworkFormatYes);
            // 
            // mReportAccountCodesPanel
            // 
            resources.ApplyResources(this.mReportAccountCodesPanel, "mReportAccountCodesPanel");
            this.mReportAccountCodesPanel.Controls.Add(this.mReportAccountCodesRecommendedLabel);
            this.mReportAccountCodesPanel.Controls.Add(this.mReportAccountCodesPictureBox);
            this.mReportAccountCodesPanel.Controls.Add(this.mReportAccountCodesChoicePanel);
            this.mReportAccountCodesPanel.Controls.Add(this.mReportAccountCodesLabel);
            this.mReportAccountCodesPanel.Name = "mReportAccountCodesPanel";
            // 
            // mReportAccountCodesRecommendedLabel
            // 
            resources.ApplyResources(this.mReportAccountCodesRecommendedLabel, "mReportAccountCodesRecommendedLabel");
            this.mReportAccountCodesRecommendedLabel.Name = "mReportAccountCodesRecommendedLabel";
            // 
            // mReportAccountCodesPictureBox
            // 
            this.mReportAccountCodesPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mReportAccountCodesPictureBox, "mReportAccountCodesPictureBox");
            this.mReportAccountCodesPictureBox.Name = "mReportAccountCodesPictureBox";
            this.mReportAccountCodesPictureBox.TabStop = false;
            // 
            // mReportAccountCodesChoicePanel
            // 
            this.mReportAccountCodesChoicePanel.Controls.Add(this.mReportAccountCodesNo);
            this.mReportAccountCodesChoicePanel.Controls.Add(this.mReportAccountCodesYes);
            resources.ApplyResources(this.mReportAccountCodesChoicePanel, "mReportAccountCodesChoicePanel");
            this.mReportAccountCodesChoicePanel.Name = "mReportAccountCodesChoicePanel";
            // 
            // mReportAccountCodesNo
            // 
            this.mReportAccountCodesNo.BackColor = System.Drawing.Color.Transparent;
            this.mReportAccountCodesNo.CheckedInt = 0;
            resources.ApplyResources(this.mReportAccountCodesNo, "mReportAccountCodesNo");
            this.mReportAccountCodesNo.MetroColor = System.Drawing.Color.Empty;
            this.mReportAccountCodesNo.Name = "mReportAccountCodesNo";
            this.mReportAccountCodesNo.Tag = "ReportAccountCodes";
            this.mReportAccountCodesNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mReportAccountCodesNo);
            // 
            // mReportAccountCodesYes
            // 
            this.mReportAccountCodesYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mReportAccountCodesYes, "mReportAccountCodesYes");
            this.mReportAccountCodesYes.MetroColor = System.Drawing.Color.Empty;
            this.mReportAccountCodesYes.Name = "mReportAccountCodesYes";
            this.mReportAccountCodesYes.Tag = "ReportAccountCodes";
            this.mReportAccountCodesYes.ThemesEnabled = true;
            this.mReportAccountCodesYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mReportAccountCodesYes);
            // 
            // mReportIncomingCallsPanel
            // 
            resources.ApplyResources(this.mReportIncomingCallsPanel, "mReportIncomingCallsPanel");
            this.mReportIncomingCallsPanel.Controls.Add(this.mReportIncomingCallsRecommendedLabel);
            this.mReportIncomingCallsPanel.Controls.Add(this.mReportIncomingCallsPictureBox);
            this.mReportIncomingCallsPanel.Controls.Add(this.mReportIncomingCallsChoicePanel);
            this.mReportIncomingCallsPanel.Controls.Add(this.mReportIncomingCallsLabel);
            this.mReportIncomingCallsPanel.Name = "mReportIncomingCallsPanel";
            // 
            // mReportIncomingCallsRecommendedLabel
            // 
            resources.ApplyResources(this.mReportIncomingCallsRecommendedLabel, "mReportIncomingCallsRecommendedLabel");
            this.mReportIncomingCallsRecommendedLabel.Name = "mReportIncomingCallsRecommendedLabel";
            // 
            // mReportIncomingCallsPictureBox
            // 
            this.mReportIncomingCallsPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mReportIncomingCallsPictureBox, "mReportIncomingCallsPictureBox");
            this.mReportIncomingCallsPictureBox.Name = "mReportIncomingCallsPictureBox";
            this.mReportIncomingCallsPictureBox.TabStop = false;
            // 
            // mReportIncomingCallsChoicePanel
            // 
            this.mReportIncomingCallsChoicePanel.Controls.Add(this.mReportIncomingCallsNo);
            this.mReportIncomingCallsChoicePanel.Controls.Add(this.mReportIncomingCallsYes);
            resources.ApplyResources(this.mReportIncomingCallsChoicePanel, "mReportIncomingCallsChoicePanel");
            this.mReportIncomingCallsChoicePanel.Name = "mReportIncomingCallsChoicePanel";
            // 
            // mReportIncomingCallsNo
            // 
            this.mReportIncomingCallsNo.BackColor = System.Drawing.Color.Transparent;
            this.mReportIncomingCallsNo.CheckedInt = 0;
            resources.ApplyResources(this.mReportIncomingCallsNo, "mReportIncomingCallsNo");
            this.mReportIncomingCallsNo.MetroColor = System.Drawing.Color.Empty;
            this.mReportIncomingCallsNo.Name = "mReportIncomingCallsNo";
            this.mReportIncomingCallsNo.Tag = "ReportIncomingCalls";
            this.mReportIncomingCallsNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mReportIncomingCallsNo);
            // 
            // mReportIncomingCallsYes
            // 
            this.mReportIncomingCallsYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mReportIncomingCallsYes, "mReportIncomingCallsYes");
            this.mReportIncomingCallsYes.MetroColor = System.Drawing.Color.Empty;
            this.mReportIncomingCallsYes.Name = "mReportIncomingCallsYes";
            this.mReportIncomingCallsYes.Tag = "ReportIncomingCalls";
            this.mReportIncomingCallsYes.ThemesEnabled = true;
            this.mReportIncomingCallsYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mReportIncomingCallsYes);
            // 
            // mReportInternalCallsPanel          
            // 
            resources.ApplyResources(this.mReportInternalCallsPanel, "mReportInternalCallsPanel");
            this.mReportInternalCallsPanel.Controls.Add(this.mReportInternalCallsRecommendedLabel);
            this.mReportInternalCallsPanel.Controls.Add(this.mReportInternalCallsPictureBox);
            this.mReportInternalCallsPanel.Controls.Add(this.mReportInternalCallsChoicePanel);
            this.mReportInternalCallsPanel.Controls.Add(this.mReportInternalCallsLabel);
            this.mReportInternalCallsPanel.Name = "mReportInternalCallsPanel";
            // 
            // mReportInternalCallsRecommendedLabel
            // 
            resources.ApplyResources(this.mReportInternalCallsRecommendedLabel, "mReportInternalCallsRecommendedLabel");
            this.mReportInternalCallsRecommendedLabel.Name = "mReportInternalCallsRecommendedLabel";
            // 
            // mReportInternalCallsPictureBox
            // 
            this.mReportInternalCallsPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mReportInternalCallsPictureBox, "mReportInternalCallsPictureBox");
            this.mReportInternalCallsPictureBox.Name = "mReportInternalCallsPictureBox";
            this.mReportInternalCallsPictureBox.TabStop = false;
            // 
            // mReportInternalCallsChoicePanel
            // 
            this.mReportInternalCallsChoicePanel.Controls.Add(this.mReportInternalCallsNo);
            this.mReportInternalCallsChoicePanel.Controls.Add(this.mReportInternalCallsYes);
            resources.ApplyResources(this.mReportInternalCallsChoicePanel, "mReportInternalCallsChoicePanel");
            this.mReportInternalCallsChoicePanel.Name = "mReportInternalCallsChoicePanel";
            // 
            // mReportInternalCallsNo
            // 
            this.mReportInternalCallsNo.BackColor = System.Drawing.Color.Transparent;
            this.mReportInternalCallsNo.CheckedInt = 0;
            resources.ApplyResources(this.mReportInternalCallsNo, "mReportInternalCallsNo");
            this.mReportInternalCallsNo.MetroColor = System.Drawing.Color.Empty;
            this.mReportInternalCallsNo.Name = "mReportInternalCallsNo";
            this.mReportInternalCallsNo.Tag = "ReportInternalCalls";
            this.mReportInternalCallsNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mReportInternalCallsNo);
            // 
            // mReportInternalCallsYes
            // 
            this.mReportInternalCallsYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mReportInternalCallsYes, "mReportInternalCallsYes");
            this.mReportInternalCallsYes.MetroColor = System.Drawing.Color.Empty;
            this.mReportInternalCallsYes.Name = "mReportInternalCallsYes";
            this.mReportInternalCallsYes.Tag = "ReportInternalCalls";
            this.mReportInternalCallsYes.ThemesEnabled = true;
            this.mReportInternalCallsYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mReportInternalCallsYes);
            // 
            // mReportMeterPulsesPanel
            // 
            resources.ApplyResources(this.mReportMeterPulsesPanel, "mReportMeterPulsesPanel");
            this.mReportMeterPulsesPanel.Controls.Add(this.mReportMeterPulsesRecommendedLabel);
            this.mReportMeterPulsesPanel.Controls.Add(this.mReportMeterPulsesPictureBox);
            this.mReportMeterPulsesPanel.Controls.Add(this.mReportMeterPulsesChoicePanel);
            this.mReportMeterPulsesPanel.Controls.Add(this.mReportMeterPulsesLabel);
            this.mReportMeterPulsesPanel.Name = "mReportMeterPulsesPanel";
            // 
            // mReportMeterPulsesRecommendedLabel
            // 
            resources.ApplyResources(this.mReportMeterPulsesRecommendedLabel, "mReportMeterPulsesRecommendedLabel");
            this.mReportMeterPulsesRecommendedLabel.Name = "mReportMeterPulsesRecommendedLabel";
            // 
            // mReportMeterPulsesPictureBox
            // 
            this.mReportMeterPulsesPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mReportMeterPulsesPictureBox, "mReportMeterPulsesPictureBox");
            this.mReportMeterPulsesPictureBox.Name = "mReportMeterPulsesPictureBox";
            this.mReportMeterPulsesPictureBox.TabStop = false;
            // 
            // mReportMeterPulsesChoicePanel
            // 
            this.mReportMeterPulsesChoicePanel.Controls.Add(this.mReportMeterPulsesNo);
            this.mReportMeterPulsesChoicePanel.Controls.Add(this.mReportMeterPulsesYes);
            resources.ApplyResources(this.mReportMeterPulsesChoicePanel, "mReportMeterPulsesChoicePanel");
            this.mReportMeterPulsesChoicePanel.Name = "mReportMeterPulsesChoicePanel";
            // 
            // mReportMeterPulsesNo
            // 
            this.mReportMeterPulsesNo.BackColor = System.Drawing.Color.Transparent;
            this.mReportMeterPulsesNo.CheckedInt = 0;
            resources.ApplyResources(this.mReportMeterPulsesNo, "mReportMeterPulsesNo");
            this.mReportMeterPulsesNo.MetroColor = System.Drawing.Color.Empty;
            this.mReportMeterPulsesNo.Name = "mReportMeterPulsesNo";
            this.mReportMeterPulsesNo.Tag = "ReportMeterPulses";
            this.mReportMeterPulsesNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mReportMeterPulsesNo);
            // 
            // mReportMeterPulsesYes
            // 
            this.mReportMeterPulsesYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mReportMeterPulsesYes, "mReportMeterPulsesYes");
            this.mReportMeterPulsesYes.MetroColor = System.Drawing.Color.Empty;
            this.mReportMeterPulsesYes.Name = "mReportMeterPulsesYes";
            this.mReportMeterPulsesYes.Tag = "ReportMeterPulses";
            this.mReportMeterPulsesYes.ThemesEnabled = true;
            this.mReportMeterPulsesYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mReportMeterPulsesYes);
            // 
            // mReportOutgoingCallsPanel
            // 
            resources.ApplyResources(this.mReportOutgoingCallsPanel, "mReportOutgoingCallsPanel");
            this.mReportOutgoingCallsPanel.Controls.Add(this.mReportOutgoingCallsRecommendedLabel);
            this.mReportOutgoingCallsPanel.Controls.Add(this.mReportOutgoingCallsPictureBox);
            this.mReportOutgoingCallsPanel.Controls.Add(this.mReportOutgoingCallsChoicePanel);
            this.mReportOutgoingCallsPanel.Controls.Add(this.mReportOutgoingCallsLabel);
            this.mReportOutgoingCallsPanel.Name = "mReportOutgoingCallsPanel";
            // 
            // mReportOutgoingCallsRecommendedLabel
            // 
            resources.ApplyResources(this.mReportOutgoingCallsRecommendedLabel, "mReportOutgoingCallsRecommendedLabel");
            this.mReportOutgoingCallsRecommendedLabel.Name = "mReportOutgoingCallsRecommendedLabel";
            // 
            // mReportOutgoingCallsPictureBox
            // 
            this.mReportOutgoingCallsPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mReportOutgoingCallsPictureBox, "mReportOutgoingCallsPictureBox");
            this.mReportOutgoingCallsPictureBox.Name = "mReportOutgoingCallsPictureBox";
            this.mReportOutgoingCallsPictureBox.TabStop = false;
            // 
            // mReportOutgoingCallsChoicePanel
            // 
            this.mReportOutgoingCallsChoicePanel.Controls.Add(this.mReportOutgoingCallsNo);
            this.mReportOutgoingCallsChoicePanel.Controls.Add(this.mReportOutgoingCallsYes);
            resources.ApplyResources(this.mReportOutgoingCallsChoicePanel, "mReportOutgoingCallsChoicePanel");
            this.mReportOutgoingCallsChoicePanel.Name = "mReportOutgoingCallsChoicePanel";
            // 
            // mReportOutgoingCallsNo
            // 
            this.mReportOutgoingCallsNo.BackColor = System.Drawing.Color.Transparent;
            this.mReportOutgoingCallsNo.CheckedInt = 0;
            resources.ApplyResources(this.mReportOutgoingCallsNo, "mReportOutgoingCallsNo");
            this.mReportOutgoingCallsNo.MetroColor = System.Drawing.Color.Empty;
            this.mReportOutgoingCallsNo.Name = "mReportOutgoingCallsNo";
            this.mReportOutgoingCallsNo.Tag = "ReportOutgoingCalls";
            this.mReportOutgoingCallsNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mReportOutgoingCallsNo);
            // 
            // mReportOutgoingCallsYes
            // 
            this.mReportOutgoingCallsYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mReportOutgoingCallsYes, "mReportOutgoingCallsYes");
            this.mReportOutgoingCallsYes.MetroColor = System.Drawing.Color.Empty;
            this.mReportOutgoingCallsYes.Name = "mReportOutgoingCallsYes";
            this.mReportOutgoingCallsYes.Tag = "ReportOutgoingCalls";
            this.mReportOutgoingCallsYes.ThemesEnabled = true;
            this.mReportOutgoingCallsYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mReportOutgoingCallsYes);
            // 
            // mSmdrRecordTransferPanel
            // 
            resources.ApplyResources(this.mSmdrRecordTransferPanel, "mSmdrRecordTransferPanel");
            this.mSmdrRecordTransferPanel.Controls.Add(this.mSmdrRecordTransferRecommendedLabel);
            this.mSmdrRecordTransferPanel.Controls.Add(this.mSmdrRecordTransferPictureBox);
            this.mSmdrRecordTransferPanel.Controls.Add(this.mSmdrRecordTransferChoicePanel);
            this.mSmdrRecordTransferPanel.Controls.Add(this.mSmdrRecordTransferLabel);
            this.mSmdrRecordTransferPanel.Name = "mSmdrRecordTransferPanel";
            // 
            // mSmdrRecordTransferRecommendedLabel
            // 
            resources.ApplyResources(this.mSmdrRecordTransferRecommendedLabel, "mSmdrRecordTransferRecommendedLabel");
            this.mSmdrRecordTransferRecommendedLabel.Name = "mSmdrRecordTransferRecommendedLabel";
            // 
            // mSmdrRecordTransferPictureBox
            // 
            this.mSmdrRecordTransferPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mSmdrRecordTransferPictureBox, "mSmdrRecordTransferPictureBox");
            this.mSmdrRecordTransferPictureBox.Name = "mSmdrRecordTransferPictureBox";
            this.mSmdrRecordTransferPictureBox.TabStop = false;
            // 
            // mSmdrRecordTransferChoicePanel
            // 
            this.mSmdrRecordTransferChoicePanel.Controls.Add(this.mSmdrRecordTransferNo);
            this.mSmdrRecordTransferChoicePanel.Controls.Add(this.mSmdrRecordTransferYes);
            resources.ApplyResources(this.mSmdrRecordTransferChoicePanel, "mSmdrRecordTransferChoicePanel");
            this.mSmdrRecordTransferChoicePanel.Name = "mSmdrRecordTransferChoicePanel";
            // 
            // mSmdrRecordTransferNo
            // 
            this.mSmdrRecordTransferNo.BackColor = System.Drawing.Color.Transparent;
            this.mSmdrRecordTransferNo.CheckedInt = 0;
            resources.ApplyResources(this.mSmdrRecordTransferNo, "mSmdrRecordTransferNo");
            this.mSmdrRecordTransferNo.MetroColor = System.Drawing.Color.Empty;
            this.mSmdrRecordTransferNo.Name = "mSmdrRecordTransferNo";
            this.mSmdrRecordTransferNo.Tag = "SmdrRecordTransfer";
            this.mSmdrRecordTransferNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mSmdrRecordTransferNo);
            // 
            // mSmdrRecordTransferYes
            // 
            this.mSmdrRecordTransferYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mSmdrRecordTransferYes, "mSmdrRecordTransferYes");
            this.mSmdrRecordTransferYes.MetroColor = System.Drawing.Color.Empty;
            this.mSmdrRecordTransferYes.Name = "mSmdrRecordTransferYes";
            this.mSmdrRecordTransferYes.Tag = "SmdrRecordTransfer";
            this.mSmdrRecordTransferYes.ThemesEnabled = true;
            this.mSmdrRecordTransferYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mSmdrRecordTransferYes);
            // 
            // mSystemIdentificationPanel
            // 
            resources.ApplyResources(this.mSystemIdentificationPanel, "mSystemIdentificationPanel");
            this.mSystemIdentificationPanel.Controls.Add(this.mSystemIdentificationPictureBox);
            this.mSystemIdentificationPanel.Controls.Add(this.mSystemIdentificationNumericUpDown);
            this.mSystemIdentificationPanel.Controls.Add(this.mSystemIdentificationLabel);
            this.mSystemIdentificationPanel.Name = "mSystemIdentificationPanel";
            // 
            // mSystemIdentificationPictureBox
            // 
            this.mSystemIdentificationPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mSystemIdentificationPictureBox, "mSystemIdentificationPictureBox");
            this.mSystemIdentificationPictureBox.Name = "mSystemIdentificationPictureBox";
            this.mSystemIdentificationPictureBox.TabStop = false;
            // 
            // mSystemIdentificationNumericUpDown
            // 
            resources.ApplyResources(this.mSystemIdentificationNumericUpDown, "mSystemIdentificationNumericUpDown");
            this.mSystemIdentificationNumericUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.mSystemIdentificationNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.mSystemIdentificationNumericUpDown.Name = "mSystemIdentificationNumericUpDown";
            this.mSystemIdentificationNumericUpDown.Tag = "SystemIdentification";
            // 
            // mTimeChangeReportingPanel
            // 
            resources.ApplyResources(this.mTimeChangeReportingPanel, "mTimeChangeReportingPanel");
            this.mTimeChangeReportingPanel.Controls.Add(this.mTimeChangeReportingRecommendedLabel);
            this.mTimeChangeReportingPanel.Controls.Add(this.mTimeChangeReportingPictureBox);
            this.mTimeChangeReportingPanel.Controls.Add(this.mTimeChangeReportingChoicePanel);
            this.mTimeChangeReportingPanel.Controls.Add(this.mTimeChangeReportingLabel);
            this.mTimeChangeReportingPanel.Name = "mTimeChangeReportingPanel";
            // 
            // mTimeChangeReportingRecommendedLabel
            // 
            resources.ApplyResources(this.mTimeChangeReportingRecommendedLabel, "mTimeChangeReportingRecommendedLabel");
            this.mTimeChangeReportingRecommendedLabel.Name = "mTimeChangeReportingRecommendedLabel";
            // 
            // mTimeChangeReportingPictureBox
            // 
            this.mTimeChangeReportingPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mTimeChangeReportingPictureBox, "mTimeChangeReportingPictureBox");
            this.mTimeChangeReportingPictureBox.Name = "mTimeChangeReportingPictureBox";
            this.mTimeChangeReportingPictureBox.TabStop = false;
            // 
            // mTimeChangeReportingChoicePanel
            // 
            this.mTimeChangeReportingChoicePanel.Controls.Add(this.mTimeChangeReportingNo);
            this.mTimeChangeReportingChoicePanel.Controls.Add(this.mTimeChangeReportingYes);
            resources.ApplyResources(this.mTimeChangeReportingChoicePanel, "mTimeChangeReportingChoicePanel");
            this.mTimeChangeReportingChoicePanel.Name = "mTimeChangeReportingChoicePanel";
            // 
            // mTimeChangeReportingNo
            // 
            this.mTimeChangeReportingNo.BackColor = System.Drawing.Color.Transparent;
            this.mTimeChangeReportingNo.CheckedInt = 0;
            resources.ApplyResources(this.mTimeChangeReportingNo, "mTimeChangeReportingNo");
            this.mTimeChangeReportingNo.MetroColor = System.Drawing.Color.Empty;
            this.mTimeChangeReportingNo.Name = "mTimeChangeReportingNo";
            this.mTimeChangeReportingNo.Tag = "TimeChangeReporting";
            this.mTimeChangeReportingNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mTimeChangeReportingNo);
            // 
            // mTimeChangeReportingYes
            // 
            this.mTimeChangeReportingYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mTimeChangeReportingYes, "mTimeChangeReportingYes");
            this.mTimeChangeReportingYes.MetroColor = System.Drawing.Color.Empty;
            this.mTimeChangeReportingYes.Name = "mTimeChangeReportingYes";
            this.mTimeChangeReportingYes.Tag = "TimeChangeReporting";
            this.mTimeChangeReportingYes.ThemesEnabled = true;
            this.mTimeChangeReportingYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mTimeChangeReportingYes);
            // 
            // mTwentyFourHourTimeReportingPanel
            // 
            resources.ApplyResources(this.mTwentyFourHourTimeReportingPanel, "mTwentyFourHourTimeReportingPanel");
            this.mTwentyFourHourTimeReportingPanel.Controls.Add(this.mTwentyFourHourTimeReportingRecommendedLabel);
            this.mTwentyFourHourTimeReportingPanel.Controls.Add(this.mTwentyFourHourTimeReportingPictureBox);
            this.mTwentyFourHourTimeReportingPanel.Controls.Add(this.mTwentyFourHourTimeReportingChoicePanel2);
            this.mTwentyFourHourTimeReportingPanel.Controls.Add(this.mTwentyFourHourTimeReportingLabel);
            this.mTwentyFourHourTimeReportingPanel.Name = "mTwentyFourHourTimeReportingPanel";
            // 
            // mTwentyFourHourTimeReportingRecommendedLabel
            // 
            resources.ApplyResources(this.mTwentyFourHourTimeReportingRecommendedLabel, "mTwentyFourHourTimeReportingRecommendedLabel");
            this.mTwentyFourHourTimeReportingRecommendedLabel.Name = "mTwentyFourHourTimeReportingRecommendedLabel";
            // 
            // mTwentyFourHourTimeReportingPictureBox
            // 
            this.mTwentyFourHourTimeReportingPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mTwentyFourHourTimeReportingPictureBox, "mTwentyFourHourTimeReportingPictureBox");
            this.mTwentyFourHourTimeReportingPictureBox.Name = "mTwentyFourHourTimeReportingPictureBox";
            this.mTwentyFourHourTimeReportingPictureBox.TabStop = false;
            // 
            // mTwentyFourHourTimeReportingChoicePanel2
            // 
            this.mTwentyFourHourTimeReportingChoicePanel2.Controls.Add(this.mTwentyFourHourTimeReportingNo);
            this.mTwentyFourHourTimeReportingChoicePanel2.Controls.Add(this.mTwentyFourHourTimeReportingYes);
            resources.ApplyResources(this.mTwentyFourHourTimeReportingChoicePanel2, "mTwentyFourHourTimeReportingChoicePanel2");
            this.mTwentyFourHourTimeReportingChoicePanel2.Name = "mTwentyFourHourTimeReportingChoicePanel2";
            // 
            // mTwentyFourHourTimeReportingNo
            // 
            this.mTwentyFourHourTimeReportingNo.BackColor = System.Drawing.Color.Transparent;
            this.mTwentyFourHourTimeReportingNo.CheckedInt = 0;
            resources.ApplyResources(this.mTwentyFourHourTimeReportingNo, "mTwentyFourHourTimeReportingNo");
            this.mTwentyFourHourTimeReportingNo.MetroColor = System.Drawing.Color.Empty;
            this.mTwentyFourHourTimeReportingNo.Name = "mTwentyFourHourTimeReportingNo";
            this.mTwentyFourHourTimeReportingNo.Tag = "TwentyFourHourTimeReporting";
            this.mTwentyFourHourTimeReportingNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mTwentyFourHourTimeReportingNo);
            // 
            // mTwentyFourHourTimeReportingYes
            // 
            this.mTwentyFourHourTimeReportingYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mTwentyFourHourTimeReportingYes, "mTwentyFourHourTimeReportingYes");
            this.mTwentyFourHourTimeReportingYes.MetroColor = System.Drawing.Color.Empty;
            this.mTwentyFourHourTimeReportingYes.Name = "mTwentyFourHourTimeReportingYes";
            this.mTwentyFourHourTimeReportingYes.Tag = "TwentyFourHourTimeReporting";
            this.mTwentyFourHourTimeReportingYes.ThemesEnabled = true;
            this.mTwentyFourHourTimeReportingYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mTwentyFourHourTimeReportingYes);
            // 
            // mNumberDeliveryReportingPanel
            // 
            resources.ApplyResources(this.mNumberDeliveryReportingPanel, "mNumberDeliveryReportingPanel");
            this.mNumberDeliveryReportingPanel.Controls.Add(this.mNumberDeliveryReportingRecommendedLabel);
            this.mNumberDeliveryReportingPanel.Controls.Add(this.mNumberDeliveryReportingPictureBox);
            this.mNumberDeliveryReportingPanel.Controls.Add(this.mNumberDeliveryReportingChoicePanel);
            this.mNumberDeliveryReportingPanel.Controls.Add(this.mNumberDeliveryReportingLabel);
            this.mNumberDeliveryReportingPanel.Name = "mNumberDeliveryReportingPanel";
            // 
            // mNumberDeliveryReportingRecommendedLabel
            // 
            resources.ApplyResources(this.mNumberDeliveryReportingRecommendedLabel, "mNumberDeliveryReportingRecommendedLabel");
            this.mNumberDeliveryReportingRecommendedLabel.Name = "mNumberDeliveryReportingRecommendedLabel";
            // 
            // mNumberDeliveryReportingPictureBox
            // 
            this.mNumberDeliveryReportingPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mNumberDeliveryReportingPictureBox, "mNumberDeliveryReportingPictureBox");
            this.mNumberDeliveryReportingPictureBox.Name = "mNumberDeliveryReportingPictureBox";
            this.mNumberDeliveryReportingPictureBox.TabStop = false;
            // 
            // mNumberDeliveryReportingChoicePanel
            // 
            this.mNumberDeliveryReportingChoicePanel.Controls.Add(this.mNumberDeliveryReportingNo);
            this.mNumberDeliveryReportingChoicePanel.Controls.Add(this.mNumberDeliveryReportingYes);
            resources.ApplyResources(this.mNumberDeliveryReportingChoicePanel, "mNumberDeliveryReportingChoicePanel");
            this.mNumberDeliveryReportingChoicePanel.Name = "mNumberDeliveryReportingChoicePanel";
            // 
            // mNumberDeliveryReportingNo
            // 
            this.mNumberDeliveryReportingNo.BackColor = System.Drawing.Color.Transparent;
            this.mNumberDeliveryReportingNo.CheckedInt = 0;
            resources.ApplyResources(this.mNumberDeliveryReportingNo, "mNumberDeliveryReportingNo");
            this.mNumberDeliveryReportingNo.MetroColor = System.Drawing.Color.Empty;
            this.mNumberDeliveryReportingNo.Name = "mNumberDeliveryReportingNo";
            this.mNumberDeliveryReportingNo.Tag = "NumberDeliveryReporting";
            this.mNumberDeliveryReportingNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mNumberDeliveryReportingNo);
            // 
            // mNumberDeliveryReportingYes
            // 
            this.mNumberDeliveryReportingYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mNumberDeliveryReportingYes, "mNumberDeliveryReportingYes");
            this.mNumberDeliveryReportingYes.MetroColor = System.Drawing.Color.Empty;
            this.mNumberDeliveryReportingYes.Name = "mNumberDeliveryReportingYes";
            this.mNumberDeliveryReportingYes.Tag = "NumberDeliveryReporting";
            this.mNumberDeliveryReportingYes.ThemesEnabled = true;
            this.mNumberDeliveryReportingYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mNumberDeliveryReportingYes);
            // 
            // mOliNodeIdFormatForIncomingTrunkCallsPanel
            // 
            resources.ApplyResources(this.mOliNodeIdFormatForIncomingTrunkCallsPanel, "mOliNodeIdFormatForIncomingTrunkCallsPanel");
            this.mOliNodeIdFormatForIncomingTrunkCallsPanel.Controls.Add(this.mOliNodeIdFormatForIncomingTrunkCallsChoicePanel);
            this.mOliNodeIdFormatForIncomingTrunkCallsPanel.Controls.Add(this.mOliNodeIdFormatForIncomingTrunkCallsLabel);
            this.mOliNodeIdFormatForIncomingTrunkCallsPanel.Name = "mOliNodeIdFormatForIncomingTrunkCallsPanel";
            // 
            // mOliNodeIdFormatForIncomingTrunkCallsChoicePanel
            // 
            this.mOliNodeIdFormatForIncomingTrunkCallsChoicePanel.Controls.Add(this.mOliNodeIdFormatForIncomingTrunkCallsNo);
            this.mOliNodeIdFormatForIncomingTrunkCallsChoicePanel.Controls.Add(this.mOliNodeIdFormatForIncomingTrunkCallsYes);
            resources.ApplyResources(this.mOliNodeIdFormatForIncomingTrunkCallsChoicePanel, "mOliNodeIdFormatForIncomingTrunkCallsChoicePanel");
            this.mOliNodeIdFormatForIncomingTrunkCallsChoicePanel.Name = "mOliNodeIdFormatForIncomingTrunkCallsChoicePanel";
            // 
            // mOliNodeIdFormatForIncomingTrunkCallsNo
            // 
            this.mOliNodeIdFormatForIncomingTrunkCallsNo.BackColor = System.Drawing.Color.Transparent;
            this.mOliNodeIdFormatForIncomingTrunkCallsNo.CheckedInt = 0;
            resources.ApplyResources(this.mOliNodeIdFormatForIncomingTrunkCallsNo, "mOliNodeIdFormatForIncomingTrunkCallsNo");
            this.mOliNodeIdFormatForIncomingTrunkCallsNo.MetroColor = System.Drawing.Color.Empty;
            this.mOliNodeIdFormatForIncomingTrunkCallsNo.Name = "mOliNodeIdFormatForIncomingTrunkCallsNo";
            this.mOliNodeIdFormatForIncomingTrunkCallsNo.Tag = "OliNodeIdFormatForIncomingTrunkCalls";
            this.mOliNodeIdFormatForIncomingTrunkCallsNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mOliNodeIdFormatForIncomingTrunkCallsNo);
            // 
            // mOliNodeIdFormatForIncomingTrunkCallsYes
            // 
            this.mOliNodeIdFormatForIncomingTrunkCallsYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mOliNodeIdFormatForIncomingTrunkCallsYes, "mOliNodeIdFormatForIncomingTrunkCallsYes");
            this.mOliNodeIdFormatForIncomingTrunkCallsYes.MetroColor = System.Drawing.Color.Empty;
            this.mOliNodeIdFormatForIncomingTrunkCallsYes.Name = "mOliNodeIdFormatForIncomingTrunkCallsYes";
            this.mOliNodeIdFormatForIncomingTrunkCallsYes.Tag = "OliNodeIdFormatForIncomingTrunkCalls";
            this.mOliNodeIdFormatForIncomingTrunkCallsYes.ThemesEnabled = true;
            this.mOliNodeIdFormatForIncomingTrunkCallsYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mOliNodeIdFormatForIncomingTrunkCallsYes);
            // 
            // mExtendedTimeToAnswerPanel
            // 
            resources.ApplyResources(this.mExtendedTimeToAnswerPanel, "mExtendedTimeToAnswerPanel");
            this.mExtendedTimeToAnswerPanel.Controls.Add(this.mExtendedTimeToAnswerRecommendedLabel);
            this.mExtendedTimeToAnswerPanel.Controls.Add(this.mExtendedTimeToAnswerPictureBox);
            this.mExtendedTimeToAnswerPanel.Controls.Add(this.mExtendedTimeToAnswerChoicePanel);
            this.mExtendedTimeToAnswerPanel.Controls.Add(this.mExtendedTimeToAnswerLabel);
            this.mExtendedTimeToAnswerPanel.Name = "mExtendedTimeToAnswerPanel";
            // 
            // mExtendedTimeToAnswerRecommendedLabel
            // 
            resources.ApplyResources(this.mExtendedTimeToAnswerRecommendedLabel, "mExtendedTimeToAnswerRecommendedLabel");
            this.mExtendedTimeToAnswerRecommendedLabel.Name = "mExtendedTimeToAnswerRecommendedLabel";
            // 
            // mExtendedTimeToAnswerPictureBox
            // 
            this.mExtendedTimeToAnswerPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mExtendedTimeToAnswerPictureBox, "mExtendedTimeToAnswerPictureBox");
            this.mExtendedTimeToAnswerPictureBox.Name = "mExtendedTimeToAnswerPictureBox";
            this.mExtendedTimeToAnswerPictureBox.TabStop = false;
            // 
            // mExtendedTimeToAnswerChoicePanel
            // 
            this.mExtendedTimeToAnswerChoicePanel.Controls.Add(this.mExtendedTimeToAnswerNo);
            this.mExtendedTimeToAnswerChoicePanel.Controls.Add(this.mExtendedTimeToAnswerYes);
            resources.ApplyResources(this.mExtendedTimeToAnswerChoicePanel, "mExtendedTimeToAnswerChoicePanel");
            this.mExtendedTimeToAnswerChoicePanel.Name = "mExtendedTimeToAnswerChoicePanel";
            // 
            // mExtendedTimeToAnswerNo
            // 
            this.mExtendedTimeToAnswerNo.BackColor = System.Drawing.Color.Transparent;
            this.mExtendedTimeToAnswerNo.CheckedInt = 0;
            resources.ApplyResources(this.mExtendedTimeToAnswerNo, "mExtendedTimeToAnswerNo");
            this.mExtendedTimeToAnswerNo.MetroColor = System.Drawing.Color.Empty;
            this.mExtendedTimeToAnswerNo.Name = "mExtendedTimeToAnswerNo";
            this.mExtendedTimeToAnswerNo.Tag = "ExtendedTimeToAnswer";
            this.mExtendedTimeToAnswerNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mExtendedTimeToAnswerNo);
            // 
            // mExtendedTimeToAnswerYes
            // 
            this.mExtendedTimeToAnswerYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mExtendedTimeToAnswerYes, "mExtendedTimeToAnswerYes");
            this.mExtendedTimeToAnswerYes.MetroColor = System.Drawing.Color.Empty;
            this.mExtendedTimeToAnswerYes.Name = "mExtendedTimeToAnswerYes";
            this.mExtendedTimeToAnswerYes.Tag = "ExtendedTimeToAnswer";
            this.mExtendedTimeToAnswerYes.ThemesEnabled = true;
            this.mExtendedTimeToAnswerYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mExtendedTimeToAnswerYes);
            // 
            // mStandardizedNetworkOliPanel
            // 
            resources.ApplyResources(this.mStandardizedNetworkOliPanel, "mStandardizedNetworkOliPanel");
            this.mStandardizedNetworkOliPanel.Controls.Add(this.mStandardizedNetworkOliRecommendedLabel);
            this.mStandardizedNetworkOliPanel.Controls.Add(this.mStandardizedNetworkOliPictureBox);
            this.mStandardizedNetworkOliPanel.Controls.Add(this.mStandardizedNetworkOliChoicePanel);
            this.mStandardizedNetworkOliPanel.Controls.Add(this.mStandardizedNetworkOliLabel);
            this.mStandardizedNetworkOliPanel.Name = "mStandardizedNetworkOliPanel";
            // 
            // mStandardizedNetworkOliRecommendedLabel
            // 
            resources.ApplyResources(this.mStandardizedNetworkOliRecommendedLabel, "mStandardizedNetworkOliRecommendedLabel");
            this.mStandardizedNetworkOliRecommendedLabel.Name = "mStandardizedNetworkOliRecommendedLabel";
            // 
            // mStandardizedNetworkOliPictureBox
            // 
            this.mStandardizedNetworkOliPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mStandardizedNetworkOliPictureBox, "mStandardizedNetworkOliPictureBox");
            this.mStandardizedNetworkOliPictureBox.Name = "mStandardizedNetworkOliPictureBox";
            this.mStandardizedNetworkOliPictureBox.TabStop = false;
            // 
            // mStandardizedNetworkOliChoicePanel
            // 
            this.mStandardizedNetworkOliChoicePanel.Controls.Add(this.mStandardizedNetworkOliNo);
            this.mStandardizedNetworkOliChoicePanel.Controls.Add(this.mStandardizedNetworkOliYes);
            resources.ApplyResources(this.mStandardizedNetworkOliChoicePanel, "mStandardizedNetworkOliChoicePanel");
            this.mStandardizedNetworkOliChoicePanel.Name = "mStandardizedNetworkOliChoicePanel";
            // 
            // mStandardizedNetworkOliNo
            // 
            this.mStandardizedNetworkOliNo.BackColor = System.Drawing.Color.Transparent;
            this.mStandardizedNetworkOliNo.CheckedInt = 0;
            resources.ApplyResources(this.mStandardizedNetworkOliNo, "mStandardizedNetworkOliNo");
            this.mStandardizedNetworkOliNo.MetroColor = System.Drawing.Color.Empty;
            this.mStandardizedNetworkOliNo.Name = "mStandardizedNetworkOliNo";
            this.mStandardizedNetworkOliNo.Tag = "StandardizedNetworkOli";
            this.mStandardizedNetworkOliNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mStandardizedNetworkOliNo);
            // 
            // mStandardizedNetworkOliYes
            // 
            this.mStandardizedNetworkOliYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mStandardizedNetworkOliYes, "mStandardizedNetworkOliYes");
            this.mStandardizedNetworkOliYes.MetroColor = System.Drawing.Color.Empty;
            this.mStandardizedNetworkOliYes.Name = "mStandardizedNetworkOliYes";
            this.mStandardizedNetworkOliYes.Tag = "StandardizedNetworkOli";
            this.mStandardizedNetworkOliYes.ThemesEnabled = true;
            this.mStandardizedNetworkOliYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mStandardizedNetworkOliYes);
            // 
            // mStandardizedCallIdFormatPanel
            // 
            resources.ApplyResources(this.mStandardizedCallIdFormatPanel, "mStandardizedCallIdFormatPanel");
            this.mStandardizedCallIdFormatPanel.Controls.Add(this.mStandardizedCallIdFormatRecommendedLabel);
            this.mStandardizedCallIdFormatPanel.Controls.Add(this.mStandardizedCallIdFormatPictureBox);
            this.mStandardizedCallIdFormatPanel.Controls.Add(this.mStandardizedCallIdFormatChoicePanel);
            this.mStandardizedCallIdFormatPanel.Controls.Add(this.mStandardizedCallIdFormatLabel);
            this.mStandardizedCallIdFormatPanel.Name = "mStandardizedCallIdFormatPanel";
            // 
            // mStandardizedCallIdFormatRecommendedLabel
            // 
            resources.ApplyResources(this.mStandardizedCallIdFormatRecommendedLabel, "mStandardizedCallIdFormatRecommendedLabel");
            this.mStandardizedCallIdFormatRecommendedLabel.Name = "mStandardizedCallIdFormatRecommendedLabel";
            // 
            // mStandardizedCallIdFormatPictureBox
            // 
            this.mStandardizedCallIdFormatPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mStandardizedCallIdFormatPictureBox, "mStandardizedCallIdFormatPictureBox");
            this.mStandardizedCallIdFormatPictureBox.Name = "mStandardizedCallIdFormatPictureBox";
            this.mStandardizedCallIdFormatPictureBox.TabStop = false;
            // 
            // mStandardizedCallIdFormatChoicePanel
            // 
            this.mStandardizedCallIdFormatChoicePanel.Controls.Add(this.mStandardizedCallIdFormatNo);
            this.mStandardizedCallIdFormatChoicePanel.Controls.Add(this.mStandardizedCallIdFormatYes);
            resources.ApplyResources(this.mStandardizedCallIdFormatChoicePanel, "mStandardizedCallIdFormatChoicePanel");
            this.mStandardizedCallIdFormatChoicePanel.Name = "mStandardizedCallIdFormatChoicePanel";
            // 
            // mStandardizedCallIdFormatNo
            // 
            this.mStandardizedCallIdFormatNo.BackColor = System.Drawing.Color.Transparent;
            this.mStandardizedCallIdFormatNo.CheckedInt = 0;
            resources.ApplyResources(this.mStandardizedCallIdFormatNo, "mStandardizedCallIdFormatNo");
            this.mStandardizedCallIdFormatNo.MetroColor = System.Drawing.Color.Empty;
            this.mStandardizedCallIdFormatNo.Name = "mStandardizedCallIdFormatNo";
            this.mStandardizedCallIdFormatNo.Tag = "StandardizedCallIdFormat";
            this.mStandardizedCallIdFormatNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mStandardizedCallIdFormatNo);
            // 
            // mStandardizedCallIdFormatYes
            // 
            this.mStandardizedCallIdFormatYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mStandardizedCallIdFormatYes, "mStandardizedCallIdFormatYes");
            this.mStandardizedCallIdFormatYes.MetroColor = System.Drawing.Color.Empty;
            this.mStandardizedCallIdFormatYes.Name = "mStandardizedCallIdFormatYes";
            this.mStandardizedCallIdFormatYes.Tag = "StandardizedCallIdFormat";
            this.mStandardizedCallIdFormatYes.ThemesEnabled = true;
            this.mStandardizedCallIdFormatYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mStandardizedCallIdFormatYes);
            // 
            // mSuiteServicesReportingPanel
            // 
            resources.ApplyResources(this.mSuiteServicesReportingPanel, "mSuiteServicesReportingPanel");
            this.mSuiteServicesReportingPanel.Controls.Add(this.mSuiteServicesReportingRecommendedLabel);
            this.mSuiteServicesReportingPanel.Controls.Add(this.mSuiteServicesReportingPictureBox);
            this.mSuiteServicesReportingPanel.Controls.Add(this.mSuiteServicesReportingChoicePanel);
            this.mSuiteServicesReportingPanel.Controls.Add(this.mSuiteServicesReportingLabel);
            this.mSuiteServicesReportingPanel.Name = "mSuiteServicesReportingPanel";
            // 
            // mSuiteServicesReportingRecommendedLabel
            // 
            resources.ApplyResources(this.mSuiteServicesReportingRecommendedLabel, "mSuiteServicesReportingRecommendedLabel");
            this.mSuiteServicesReportingRecommendedLabel.Name = "mSuiteServicesReportingRecommendedLabel";
            // 
            // mSuiteServicesReportingPictureBox
            // 
            this.mSuiteServicesReportingPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mSuiteServicesReportingPictureBox, "mSuiteServicesReportingPictureBox");
            this.mSuiteServicesReportingPictureBox.Name = "mSuiteServicesReportingPictureBox";
            this.mSuiteServicesReportingPictureBox.TabStop = false;
            // 
            // mSuiteServicesReportingChoicePanel
            // 
            this.mSuiteServicesReportingChoicePanel.Controls.Add(this.mSuiteServicesReportingNo);
            this.mSuiteServicesReportingChoicePanel.Controls.Add(this.mSuiteServicesReportingYes);
            resources.ApplyResources(this.mSuiteServicesReportingChoicePanel, "mSuiteServicesReportingChoicePanel");
            this.mSuiteServicesReportingChoicePanel.Name = "mSuiteServicesReportingChoicePanel";
            // 
            // mSuiteServicesReportingNo
            // 
            this.mSuiteServicesReportingNo.BackColor = System.Drawing.Color.Transparent;
            this.mSuiteServicesReportingNo.CheckedInt = 0;
            resources.ApplyResources(this.mSuiteServicesReportingNo, "mSuiteServicesReportingNo");
            this.mSuiteServicesReportingNo.MetroColor = System.Drawing.Color.Empty;
            this.mSuiteServicesReportingNo.Name = "mSuiteServicesReportingNo";
            this.mSuiteServicesReportingNo.Tag = "SuiteServicesReporting";
            this.mSuiteServicesReportingNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mSuiteServicesReportingNo);
            // 
            // mSuiteServicesReportingYes
            // 
            this.mSuiteServicesReportingYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mSuiteServicesReportingYes, "mSuiteServicesReportingYes");
            this.mSuiteServicesReportingYes.MetroColor = System.Drawing.Color.Empty;
            this.mSuiteServicesReportingYes.Name = "mSuiteServicesReportingYes";
            this.mSuiteServicesReportingYes.Tag = "SuiteServicesReporting";
            this.mSuiteServicesReportingYes.ThemesEnabled = true;
            this.mSuiteServicesReportingYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mSuiteServicesReportingYes);
            // 
            // mReportInternalUnansweredCallsPanel
            // 
            resources.ApplyResources(this.mReportInternalUnansweredCallsPanel, "mReportInternalUnansweredCallsPanel");
            this.mReportInternalUnansweredCallsPanel.Controls.Add(this.mReportInternalUnansweredCallsChoicePanel);
            this.mReportInternalUnansweredCallsPanel.Controls.Add(this.mReportInternalUnansweredCallsLabel);
            this.mReportInternalUnansweredCallsPanel.Name = "mReportInternalUnansweredCallsPanel";
            // 
            // mReportInternalUnansweredCallsChoicePanel
            // 
            this.mReportInternalUnansweredCallsChoicePanel.Controls.Add(this.mReportInternalUnansweredCallsNo);
            this.mReportInternalUnansweredCallsChoicePanel.Controls.Add(this.mReportInternalUnansweredCallsYes);
            resources.ApplyResources(this.mReportInternalUnansweredCallsChoicePanel, "mReportInternalUnansweredCallsChoicePanel");
            this.mReportInternalUnansweredCallsChoicePanel.Name = "mReportInternalUnansweredCallsChoicePanel";
            // 
            // mReportInternalUnansweredCallsNo
            // 
            this.mReportInternalUnansweredCallsNo.BackColor = System.Drawing.Color.Transparent;
            this.mReportInternalUnansweredCallsNo.CheckedInt = 0;
            resources.ApplyResources(this.mReportInternalUnansweredCallsNo, "mReportInternalUnansweredCallsNo");
            this.mReportInternalUnansweredCallsNo.MetroColor = System.Drawing.Color.Empty;
            this.mReportInternalUnansweredCallsNo.Name = "mReportInternalUnansweredCallsNo";
            this.mReportInternalUnansweredCallsNo.Tag = "ReportInternalUnansweredCalls";
            this.mReportInternalUnansweredCallsNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mReportInternalUnansweredCallsNo);
            // 
            // mReportInternalUnansweredCallsYes
            // 
            this.mReportInternalUnansweredCallsYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mReportInternalUnansweredCallsYes, "mReportInternalUnansweredCallsYes");
            this.mReportInternalUnansweredCallsYes.MetroColor = System.Drawing.Color.Empty;
            this.mReportInternalUnansweredCallsYes.Name = "mReportInternalUnansweredCallsYes";
            this.mReportInternalUnansweredCallsYes.Tag = "ReportInternalUnansweredCalls";
            this.mReportInternalUnansweredCallsYes.ThemesEnabled = true;
            this.mReportInternalUnansweredCallsYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mReportInternalUnansweredCallsYes);
            // 
            // mSmdrExtendedReportingLevel1Panel
            // 
            resources.ApplyResources(this.mSmdrExtendedReportingLevel1Panel, "mSmdrExtendedReportingLevel1Panel");
            this.mSmdrExtendedReportingLevel1Panel.Controls.Add(this.mSmdrExtendedReportingLevel1RecommendedLabel);
            this.mSmdrExtendedReportingLevel1Panel.Controls.Add(this.mSmdrExtendedReportingLevel1PictureBox);
            this.mSmdrExtendedReportingLevel1Panel.Controls.Add(this.mSmdrExtendedReportingLevel1ChoicePanel);
            this.mSmdrExtendedReportingLevel1Panel.Controls.Add(this.mSmdrExtendedReportingLevel1Label);
            this.mSmdrExtendedReportingLevel1Panel.Name = "mSmdrExtendedReportingLevel1Panel";
            // 
            // mSmdrExtendedReportingLevel1RecommendedLabel
            // 
            resources.ApplyResources(this.mSmdrExtendedReportingLevel1RecommendedLabel, "mSmdrExtendedReportingLevel1RecommendedLabel");
            this.mSmdrExtendedReportingLevel1RecommendedLabel.Name = "mSmdrExtendedReportingLevel1RecommendedLabel";
            // 
            // mSmdrExtendedReportingLevel1PictureBox
            // 
            this.mSmdrExtendedReportingLevel1PictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mSmdrExtendedReportingLevel1PictureBox, "mSmdrExtendedReportingLevel1PictureBox");
            this.mSmdrExtendedReportingLevel1PictureBox.Name = "mSmdrExtendedReportingLevel1PictureBox";
            this.mSmdrExtendedReportingLevel1PictureBox.TabStop = false;
            // 
            // mSmdrExtendedReportingLevel1ChoicePanel
            // 
            this.mSmdrExtendedReportingLevel1ChoicePanel.Controls.Add(this.mSmdrExtendedReportingLevel1No);
            this.mSmdrExtendedReportingLevel1ChoicePanel.Controls.Add(this.mSmdrExtendedReportingLevel1Yes);
            resources.ApplyResources(this.mSmdrExtendedReportingLevel1ChoicePanel, "mSmdrExtendedReportingLevel1ChoicePanel");
            this.mSmdrExtendedReportingLevel1ChoicePanel.Name = "mSmdrExtendedReportingLevel1ChoicePanel";
            // 
            // mSmdrExtendedReportingLevel1No
            // 
            this.mSmdrExtendedReportingLevel1No.BackColor = System.Drawing.Color.Transparent;
            this.mSmdrExtendedReportingLevel1No.CheckedInt = 0;
            resources.ApplyResources(this.mSmdrExtendedReportingLevel1No, "mSmdrExtendedReportingLevel1No");
            this.mSmdrExtendedReportingLevel1No.MetroColor = System.Drawing.Color.Empty;
            this.mSmdrExtendedReportingLevel1No.Name = "mSmdrExtendedReportingLevel1No";
            this.mSmdrExtendedReportingLevel1No.Tag = "SmdrExtendedReportingLevel1";
            this.mSmdrExtendedReportingLevel1No.ThemesEnabled = true;
            this.AllignCenterInControl(this.mSmdrExtendedReportingLevel1No);
            // 
            // mSmdrExtendedReportingLevel1Yes
            // 
            this.mSmdrExtendedReportingLevel1Yes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mSmdrExtendedReportingLevel1Yes, "mSmdrExtendedReportingLevel1Yes");
            this.mSmdrExtendedReportingLevel1Yes.MetroColor = System.Drawing.Color.Empty;
            this.mSmdrExtendedReportingLevel1Yes.Name = "mSmdrExtendedReportingLevel1Yes";
            this.mSmdrExtendedReportingLevel1Yes.Tag = "SmdrExtendedReportingLevel1";
            this.mSmdrExtendedReportingLevel1Yes.ThemesEnabled = true;
            this.mSmdrExtendedReportingLevel1Yes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mSmdrExtendedReportingLevel1Yes);
            // 
            // mSmdrExtendedReportingLevel2Panel
            // 
            resources.ApplyResources(this.mSmdrExtendedReportingLevel2Panel, "mSmdrExtendedReportingLevel2Panel");
            this.mSmdrExtendedReportingLevel2Panel.Controls.Add(this.mSmdrExtendedReportingLevel2RecommendedLabel);
            this.mSmdrExtendedReportingLevel2Panel.Controls.Add(this.mSmdrExtendedReportingLevel2PictureBox);
            this.mSmdrExtendedReportingLevel2Panel.Controls.Add(this.mSmdrExtendedReportingLevel2ChoicePanel);
            this.mSmdrExtendedReportingLevel2Panel.Controls.Add(this.mSmdrExtendedReportingLevel2Label);
            this.mSmdrExtendedReportingLevel2Panel.Name = "mSmdrExtendedReportingLevel2Panel";
            // 
            // mSmdrExtendedReportingLevel2RecommendedLabel
            // 
            resources.ApplyResources(this.mSmdrExtendedReportingLevel2RecommendedLabel, "mSmdrExtendedReportingLevel2RecommendedLabel");
            this.mSmdrExtendedReportingLevel2RecommendedLabel.Name = "mSmdrExtendedReportingLevel2RecommendedLabel";
            // 
            // mSmdrExtendedReportingLevel2PictureBox
            // 
            this.mSmdrExtendedReportingLevel2PictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mSmdrExtendedReportingLevel2PictureBox, "mSmdrExtendedReportingLevel2PictureBox");
            this.mSmdrExtendedReportingLevel2PictureBox.Name = "mSmdrExtendedReportingLevel2PictureBox";
            this.mSmdrExtendedReportingLevel2PictureBox.TabStop = false;
            // 
            // mSmdrExtendedReportingLevel2ChoicePanel
            // 
            this.mSmdrExtendedReportingLevel2ChoicePanel.Controls.Add(this.mSmdrExtendedReportingLevel2No);
            this.mSmdrExtendedReportingLevel2ChoicePanel.Controls.Add(this.mSmdrExtendedReportingLevel2Yes);
            resources.ApplyResources(this.mSmdrExtendedReportingLevel2ChoicePanel, "mSmdrExtendedReportingLevel2ChoicePanel");
            this.mSmdrExtendedReportingLevel2ChoicePanel.Name = "mSmdrExtendedReportingLevel2ChoicePanel";
            // 
            // mSmdrExtendedReportingLevel2No
            // 
            this.mSmdrExtendedReportingLevel2No.BackColor = System.Drawing.Color.Transparent;
            this.mSmdrExtendedReportingLevel2No.CheckedInt = 0;
            resources.ApplyResources(this.mSmdrExtendedReportingLevel2No, "mSmdrExtendedReportingLevel2No");
            this.mSmdrExtendedReportingLevel2No.MetroColor = System.Drawing.Color.Empty;
            this.mSmdrExtendedReportingLevel2No.Name = "mSmdrExtendedReportingLevel2No";
            this.mSmdrExtendedReportingLevel2No.Tag = "SmdrExtendedReportingLevel2";
            this.mSmdrExtendedReportingLevel2No.ThemesEnabled = true;
            this.AllignCenterInControl(this.mSmdrExtendedReportingLevel2No);
            // 
            // mSmdrExtendedReportingLevel2Yes
            // 
            this.mSmdrExtendedReportingLevel2Yes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mSmdrExtendedReportingLevel2Yes, "mSmdrExtendedReportingLevel2Yes");
            this.mSmdrExtendedReportingLevel2Yes.MetroColor = System.Drawing.Color.Empty;
            this.mSmdrExtendedReportingLevel2Yes.Name = "mSmdrExtendedReportingLevel2Yes";
            this.mSmdrExtendedReportingLevel2Yes.Tag = "SmdrExtendedReportingLevel2";
            this.mSmdrExtendedReportingLevel2Yes.ThemesEnabled = true;
            this.mSmdrExtendedReportingLevel2Yes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mSmdrExtendedReportingLevel2Yes);
            // 
            // mReportAttendantNamePanel
            // 
            resources.ApplyResources(this.mReportAttendantNamePanel, "mReportAttendantNamePanel");
            this.mReportAttendantNamePanel.Controls.Add(this.mReportAttendantNameRecommendedLabel);
            this.mReportAttendantNamePanel.Controls.Add(this.mReportAttendantNamePictureBox);
            this.mReportAttendantNamePanel.Controls.Add(this.mReportAttendantNameChoicePanel);
            this.mReportAttendantNamePanel.Controls.Add(this.mReportAttendantNameLabel);
            this.mReportAttendantNamePanel.Name = "mReportAttendantNamePanel";
            // 
            // mReportAttendantNameRecommendedLabel
            // 
            resources.ApplyResources(this.mReportAttendantNameRecommendedLabel, "mReportAttendantNameRecommendedLabel");
            this.mReportAttendantNameRecommendedLabel.Name = "mReportAttendantNameRecommendedLabel";
            // 
            // mReportAttendantNamePictureBox
            // 
            this.mReportAttendantNamePictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mReportAttendantNamePictureBox, "mReportAttendantNamePictureBox");
            this.mReportAttendantNamePictureBox.Name = "mReportAttendantNamePictureBox";
            this.mReportAttendantNamePictureBox.TabStop = false;
            // 
            // mReportAttendantNameChoicePanel
            // 
            this.mReportAttendantNameChoicePanel.Controls.Add(this.mReportAttendantNameNo);
            this.mReportAttendantNameChoicePanel.Controls.Add(this.mReportAttendantNameYes);
            resources.ApplyResources(this.mReportAttendantNameChoicePanel, "mReportAttendantNameChoicePanel");
            this.mReportAttendantNameChoicePanel.Name = "mReportAttendantNameChoicePanel";
            // 
            // mReportAttendantNameNo
            // 
            this.mReportAttendantNameNo.BackColor = System.Drawing.Color.Transparent;
            this.mReportAttendantNameNo.CheckedInt = 0;
            resources.ApplyResources(this.mReportAttendantNameNo, "mReportAttendantNameNo");
            this.mReportAttendantNameNo.MetroColor = System.Drawing.Color.Empty;
            this.mReportAttendantNameNo.Name = "mReportAttendantNameNo";
            this.mReportAttendantNameNo.Tag = "ReportAttendantName";
            this.mReportAttendantNameNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mReportAttendantNameNo);
            // 
            // mReportAttendantNameYes
            // 
            this.mReportAttendantNameYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mReportAttendantNameYes, "mReportAttendantNameYes");
            this.mReportAttendantNameYes.MetroColor = System.Drawing.Color.Empty;
            this.mReportAttendantNameYes.Name = "mReportAttendantNameYes";
            this.mReportAttendantNameYes.Tag = "ReportAttendantName";
            this.mReportAttendantNameYes.ThemesEnabled = true;
            this.mReportAttendantNameYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mReportAttendantNameYes);
            // 
            // mAccountCodeReportingForInternalCallsPanel
            // 
            resources.ApplyResources(this.mAccountCodeReportingForInternalCallsPanel, "mAccountCodeReportingForInternalCallsPanel");
            this.mAccountCodeReportingForInternalCallsPanel.Controls.Add(this.mAccountCodeReportingForInternalCallsRecommendedLabel);
            this.mAccountCodeReportingForInternalCallsPanel.Controls.Add(this.mAccountCodeReportingForInternalCallsPictureBox);
            this.mAccountCodeReportingForInternalCallsPanel.Controls.Add(this.mAccountCodeReportingForInternalCallsChoicePanel);
            this.mAccountCodeReportingForInternalCallsPanel.Controls.Add(this.mAccountCodeReportingForInternalCallsLabel);
            this.mAccountCodeReportingForInternalCallsPanel.Name = "mAccountCodeReportingForInternalCallsPanel";
            // 
            // mAccountCodeReportingForInternalCallsRecommendedLabel
            // 
            resources.ApplyResources(this.mAccountCodeReportingForInternalCallsRecommendedLabel, "mAccountCodeReportingForInternalCallsRecommendedLabel");
            this.mAccountCodeReportingForInternalCallsRecommendedLabel.Name = "mAccountCodeReportingForInternalCallsRecommendedLabel";
            // 
            // mAccountCodeReportingForInternalCallsPictureBox
            // 
            this.mAccountCodeReportingForInternalCallsPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mAccountCodeReportingForInternalCallsPictureBox, "mAccountCodeReportingForInternalCallsPictureBox");
            this.mAccountCodeReportingForInternalCallsPictureBox.Name = "mAccountCodeReportingForInternalCallsPictureBox";
            this.mAccountCodeReportingForInternalCallsPictureBox.TabStop = false;
            // 
            // mAccountCodeReportingForInternalCallsChoicePanel
            // 
            this.mAccountCodeReportingForInternalCallsChoicePanel.Controls.Add(this.mAccountCodeReportingForInternalCallsNo);
            this.mAccountCodeReportingForInternalCallsChoicePanel.Controls.Add(this.mAccountCodeReportingForInternalCallsYes);
            resources.ApplyResources(this.mAccountCodeReportingForInternalCallsChoicePanel, "mAccountCodeReportingForInternalCallsChoicePanel");
            this.mAccountCodeReportingForInternalCallsChoicePanel.Name = "mAccountCodeReportingForInternalCallsChoicePanel";
            // 
            // mAccountCodeReportingForInternalCallsNo
            // 
            this.mAccountCodeReportingForInternalCallsNo.BackColor = System.Drawing.Color.Transparent;
            this.mAccountCodeReportingForInternalCallsNo.CheckedInt = 0;
            resources.ApplyResources(this.mAccountCodeReportingForInternalCallsNo, "mAccountCodeReportingForInternalCallsNo");
            this.mAccountCodeReportingForInternalCallsNo.MetroColor = System.Drawing.Color.Empty;
            this.mAccountCodeReportingForInternalCallsNo.Name = "mAccountCodeReportingForInternalCallsNo";
            this.mAccountCodeReportingForInternalCallsNo.Tag = "AccountCodeReportingForInternalCalls";
            this.mAccountCodeReportingForInternalCallsNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mAccountCodeReportingForInternalCallsNo);
            // 
            // mAccountCodeReportingForInternalCallsYes
            // 
            this.mAccountCodeReportingForInternalCallsYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mAccountCodeReportingForInternalCallsYes, "mAccountCodeReportingForInternalCallsYes");
            this.mAccountCodeReportingForInternalCallsYes.MetroColor = System.Drawing.Color.Empty;
            this.mAccountCodeReportingForInternalCallsYes.Name = "mAccountCodeReportingForInternalCallsYes";
            this.mAccountCodeReportingForInternalCallsYes.Tag = "AccountCodeReportingForInternalCalls";
            this.mAccountCodeReportingForInternalCallsYes.ThemesEnabled = true;
            this.mAccountCodeReportingForInternalCallsYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mAccountCodeReportingForInternalCallsYes);
            // 
            // mPathReportingForInternalAcd2CallsPanel
            // 
            resources.ApplyResources(this.mPathReportingForInternalAcd2CallsPanel, "mPathReportingForInternalAcd2CallsPanel");
            this.mPathReportingForInternalAcd2CallsPanel.Controls.Add(this.mPathReportingForInternalAcd2CallsRecommendedLabel);
            this.mPathReportingForInternalAcd2CallsPanel.Controls.Add(this.mPathReportingForInternalAcd2CallsPictureBox);
            this.mPathReportingForInternalAcd2CallsPanel.Controls.Add(this.mPathReportingForInternalAcd2CallsChoicePanel);
            this.mPathReportingForInternalAcd2CallsPanel.Controls.Add(this.mPathReportingForInternalAcd2CallsLabel);
            this.mPathReportingForInternalAcd2CallsPanel.Name = "mPathReportingForInternalAcd2CallsPanel";
            // 
            // mPathReportingForInternalAcd2CallsRecommendedLabel
            // 
            resources.ApplyResources(this.mPathReportingForInternalAcd2CallsRecommendedLabel, "mPathReportingForInternalAcd2CallsRecommendedLabel");
            this.mPathReportingForInternalAcd2CallsRecommendedLabel.Name = "mPathReportingForInternalAcd2CallsRecommendedLabel";
            // 
            // mPathReportingForInternalAcd2CallsPictureBox
            // 
            this.mPathReportingForInternalAcd2CallsPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mPathReportingForInternalAcd2CallsPictureBox, "mPathReportingForInternalAcd2CallsPictureBox");
            this.mPathReportingForInternalAcd2CallsPictureBox.Name = "mPathReportingForInternalAcd2CallsPictureBox";
            this.mPathReportingForInternalAcd2CallsPictureBox.TabStop = false;
            // 
            // mPathReportingForInternalAcd2CallsChoicePanel
            // 
            this.mPathReportingForInternalAcd2CallsChoicePanel.Controls.Add(this.mPathReportingForInternalAcd2CallsNo);
            this.mPathReportingForInternalAcd2CallsChoicePanel.Controls.Add(this.mPathReportingForInternalAcd2CallsYes);
            resources.ApplyResources(this.mPathReportingForInternalAcd2CallsChoicePanel, "mPathReportingForInternalAcd2CallsChoicePanel");
            this.mPathReportingForInternalAcd2CallsChoicePanel.Name = "mPathReportingForInternalAcd2CallsChoicePanel";
            // 
            // mPathReportingForInternalAcd2CallsNo
            // 
            this.mPathReportingForInternalAcd2CallsNo.BackColor = System.Drawing.Color.Transparent;
            this.mPathReportingForInternalAcd2CallsNo.CheckedInt = 0;
            resources.ApplyResources(this.mPathReportingForInternalAcd2CallsNo, "mPathReportingForInternalAcd2CallsNo");
            this.mPathReportingForInternalAcd2CallsNo.MetroColor = System.Drawing.Color.Empty;
            this.mPathReportingForInternalAcd2CallsNo.Name = "mPathReportingForInternalAcd2CallsNo";
            this.mPathReportingForInternalAcd2CallsNo.Tag = "PathReportingForInternalAcd2Calls";
            this.mPathReportingForInternalAcd2CallsNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mPathReportingForInternalAcd2CallsNo);
            // 
            // mPathReportingForInternalAcd2CallsYes
            // 
            this.mPathReportingForInternalAcd2CallsYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mPathReportingForInternalAcd2CallsYes, "mPathReportingForInternalAcd2CallsYes");
            this.mPathReportingForInternalAcd2CallsYes.MetroColor = System.Drawing.Color.Empty;
            this.mPathReportingForInternalAcd2CallsYes.Name = "mPathReportingForInternalAcd2CallsYes";
            this.mPathReportingForInternalAcd2CallsYes.Tag = "PathReportingForInternalAcd2Calls";
            this.mPathReportingForInternalAcd2CallsYes.ThemesEnabled = true;
            this.mPathReportingForInternalAcd2CallsYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mPathReportingForInternalAcd2CallsYes);
            // 
            // mSmdrMeterUnitPerStationPanel
            // 
            resources.ApplyResources(this.mSmdrMeterUnitPerStationPanel, "mSmdrMeterUnitPerStationPanel");
            this.mSmdrMeterUnitPerStationPanel.Controls.Add(this.mSmdrMeterUnitPerStationRecommendValueLabel);
            this.mSmdrMeterUnitPerStationPanel.Controls.Add(this.mSmdrMeterUnitPerStationPictureBox);
            this.mSmdrMeterUnitPerStationPanel.Controls.Add(this.SmdrMeterUnitPerStationYesNoPanel);
            this.mSmdrMeterUnitPerStationPanel.Controls.Add(this.mSmdrMeterUnitPerStationLabel);
            this.mSmdrMeterUnitPerStationPanel.Name = "mSmdrMeterUnitPerStationPanel";
            // 
            // mSmdrMeterUnitPerStationRecommendValueLabel
            // 
            resources.ApplyResources(this.mSmdrMeterUnitPerStationRecommendValueLabel, "mSmdrMeterUnitPerStationRecommendValueLabel");
            this.mSmdrMeterUnitPerStationRecommendValueLabel.Name = "mSmdrMeterUnitPerStationRecommendValueLabel";
            // 
            // mSmdrMeterUnitPerStationPictureBox
            // 
            this.mSmdrMeterUnitPerStationPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mSmdrMeterUnitPerStationPictureBox, "mSmdrMeterUnitPerStationPictureBox");
            this.mSmdrMeterUnitPerStationPictureBox.Name = "mSmdrMeterUnitPerStationPictureBox";
            this.mSmdrMeterUnitPerStationPictureBox.TabStop = false;
            // 
            // SmdrMeterUnitPerStationYesNoPanel
            // 
            this.SmdrMeterUnitPerStationYesNoPanel.Controls.Add(this.mSmdrMeterUnitPerStationNoRadioButton);
            this.SmdrMeterUnitPerStationYesNoPanel.Controls.Add(this.mSmdrMeterUnitPerStationYesRadioButton);
            resources.ApplyResources(this.SmdrMeterUnitPerStationYesNoPanel, "SmdrMeterUnitPerStationYesNoPanel");
            this.SmdrMeterUnitPerStationYesNoPanel.Name = "SmdrMeterUnitPerStationYesNoPanel";
            // 
            // mSmdrMeterUnitPerStationNoRadioButton
            // 
            this.mSmdrMeterUnitPerStationNoRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.mSmdrMeterUnitPerStationNoRadioButton.CheckedInt = 0;
            resources.ApplyResources(this.mSmdrMeterUnitPerStationNoRadioButton, "mSmdrMeterUnitPerStationNoRadioButton");
            this.mSmdrMeterUnitPerStationNoRadioButton.MetroColor = System.Drawing.Color.Empty;
            this.mSmdrMeterUnitPerStationNoRadioButton.Name = "mSmdrMeterUnitPerStationNoRadioButton";
            this.mSmdrMeterUnitPerStationNoRadioButton.Tag = "SmdrMeterUnitPerStation";
            this.mSmdrMeterUnitPerStationNoRadioButton.ThemesEnabled = true;
            this.AllignCenterInControl(this.mSmdrMeterUnitPerStationNoRadioButton);
            // 
            // mSmdrMeterUnitPerStationYesRadioButton
            // 
            this.mSmdrMeterUnitPerStationYesRadioButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mSmdrMeterUnitPerStationYesRadioButton, "mSmdrMeterUnitPerStationYesRadioButton");
            this.mSmdrMeterUnitPerStationYesRadioButton.MetroColor = System.Drawing.Color.Empty;
            this.mSmdrMeterUnitPerStationYesRadioButton.Name = "mSmdrMeterUnitPerStationYesRadioButton";
            this.mSmdrMeterUnitPerStationYesRadioButton.Tag = "SmdrMeterUnitPerStation";
            this.mSmdrMeterUnitPerStationYesRadioButton.ThemesEnabled = true;
            this.mSmdrMeterUnitPerStationYesRadioButton.UncheckedInt = 1;
            this.AllignCenterInControl(this.mSmdrMeterUnitPerStationYesRadioButton);
            // 
            // mSmdrMeterUnitPerStationLabel
            // 
            resources.ApplyResources(this.mSmdrMeterUnitPerStationLabel, "mSmdrMeterUnitPerStationLabel");
            this.mSmdrMeterUnitPerStationLabel.Name = "mSmdrMeterUnitPerStationLabel";
            // 
            // mExternalHotDeskUserReportingPanel
            // 
            resources.ApplyResources(this.mExternalHotDeskUserReportingPanel, "mExternalHotDeskUserReportingPanel");
            this.mExternalHotDeskUserReportingPanel.Controls.Add(this.mExternalHotDeskUserRecommendedValueLabel);
            this.mExternalHotDeskUserReportingPanel.Controls.Add(this.mExternalHotDeskUserReportingPictureBox);
            this.mExternalHotDeskUserReportingPanel.Controls.Add(this.mExternalHotDeskUserReportingYesNoPanel);
            this.mExternalHotDeskUserReportingPanel.Controls.Add(this.mExternalHotDeskUserReportingLabel);
            this.mExternalHotDeskUserReportingPanel.Name = "mExternalHotDeskUserReportingPanel";
            // 
            // mExternalHotDeskUserRecommendedValueLabel
            // 
            resources.ApplyResources(this.mExternalHotDeskUserRecommendedValueLabel, "mExternalHotDeskUserRecommendedValueLabel");
            this.mExternalHotDeskUserRecommendedValueLabel.Name = "mExternalHotDeskUserRecommendedValueLabel";
            // 
            // mExternalHotDeskUserReportingPictureBox
            // 
            this.mExternalHotDeskUserReportingPictureBox.Image = YourSiteExplorer.Properties.Resources.warning;
            resources.ApplyResources(this.mExternalHotDeskUserReportingPictureBox, "mExternalHotDeskUserReportingPictureBox");
            this.mExternalHotDeskUserReportingPictureBox.Name = "mExternalHotDeskUserReportingPictureBox";
            this.mExternalHotDeskUserReportingPictureBox.TabStop = false;
            // 
            // mExternalHotDeskUserReportingYesNoPanel
            // 
            this.mExternalHotDeskUserReportingYesNoPanel.Controls.Add(this.mExternalHotDeskUserReportingNo);
            this.mExternalHotDeskUserReportingYesNoPanel.Controls.Add(this.mExternalHotDeskUserReportingYes);
            resources.ApplyResources(this.mExternalHotDeskUserReportingYesNoPanel, "mExternalHotDeskUserReportingYesNoPanel");
            this.mExternalHotDeskUserReportingYesNoPanel.Name = "mExternalHotDeskUserReportingYesNoPanel";
            // 
            // mExternalHotDeskUserReportingNo
            // 
            this.mExternalHotDeskUserReportingNo.BackColor = System.Drawing.Color.Transparent;
            this.mExternalHotDeskUserReportingNo.CheckedInt = 0;
            resources.ApplyResources(this.mExternalHotDeskUserReportingNo, "mExternalHotDeskUserReportingNo");
            this.mExternalHotDeskUserReportingNo.MetroColor = System.Drawing.Color.Empty;
            this.mExternalHotDeskUserReportingNo.Name = "mExternalHotDeskUserReportingNo";
            this.mExternalHotDeskUserReportingNo.Tag = "ExternalHotDeskUserReporting";
            this.mExternalHotDeskUserReportingNo.ThemesEnabled = true;
            this.AllignCenterInControl(this.mExternalHotDeskUserReportingNo);
            // 
            // mExternalHotDeskUserReportingYes
            // 
            this.mExternalHotDeskUserReportingYes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mExternalHotDeskUserReportingYes, "mExternalHotDeskUserReportingYes");
            this.mExternalHotDeskUserReportingYes.MetroColor = System.Drawing.Color.Empty;
            this.mExternalHotDeskUserReportingYes.Name = "mExternalHotDeskUserReportingYes";
            this.mExternalHotDeskUserReportingYes.Tag = "ExternalHotDeskUserReporting";
            this.mExternalHotDeskUserReportingYes.ThemesEnabled = true;
            this.mExternalHotDeskUserReportingYes.UncheckedInt = 1;
            this.AllignCenterInControl(this.mExternalHotDeskUserReportingYes);
            // 
            // mExternalHotDeskUserReportingLabel
            // 
            resources.ApplyResources(this.mExternalHotDeskUserReportingLabel, "mExternalHotDeskUserReportingLabel");
            this.mExternalHotDeskUserReportingLabel.Name = "mExternalHotDeskUserReportingLabel";
            // 
            // mLocationInformationReportingPanel
            // 
            resources.ApplyResources(this.mLocationInformationReportingPanel, "mLocationInformationReportingPanel");
            this.mLocationInformationReportingPanel.Controls.Add(this.mLocationInformationReportingYesNoPanel);
            this.mLocationInformationReportingPanel.Controls.Add(this.label1);
            this.mLocationInformationReportingPanel.Name = "mLocationInformationReportingPanel";
            // 
            // mLocationInformationReportingYesNoPanel
            // 
            this.mLocationInformationReportingYesNoPanel.Controls.Add(this.mLocationInformationReportingNoButton);
            this.mLocationInformationReportingYesNoPanel.Controls.Add(this.mLocationInformationReportingYesButton);
            resources.ApplyResources(this.mLocationInformationReportingYesNoPanel, "mLocationInformationReportingYesNoPanel");
            this.mLocationInformationReportingYesNoPanel.Name = "mLocationInformationReportingYesNoPanel";
            // 
            // mLocationInformationReportingNoButton
            // 
            this.mLocationInformationReportingNoButton.BackColor = System.Drawing.Color.Transparent;
            this.mLocationInformationReportingNoButton.CheckedInt = 0;
            resources.ApplyResources(this.mLocationInformationReportingNoButton, "mLocationInformationReportingNoButton");
            this.mLocationInformationReportingNoButton.MetroColor = System.Drawing.Color.Empty;
            this.mLocationInformationReportingNoButton.Name = "mLocationInformationReportingNoButton";
            this.mLocationInformationReportingNoButton.Tag = "LocationInformationReporting";
            this.mLocationInformationReportingNoButton.ThemesEnabled = true;
            this.AllignCenterInControl(this.mLocationInformationReportingNoButton);
            // 
            // mLocationInformationReportingYesButton
            // 
            this.mLocationInformationReportingYesButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mLocationInformationReportingYesButton, "mLocationInformationReportingYesButton");
            this.mLocationInformationReportingYesButton.MetroColor = System.Drawing.Color.Empty;
            this.mLocationInformationReportingYesButton.Name = "mLocationInformationReportingYesButton";
            this.mLocationInformationReportingYesButton.Tag = "LocationInformationReporting";
            this.mLocationInformationReportingYesButton.ThemesEnabled = true;
            this.mLocationInformationReportingYesButton.UncheckedInt = 1;
            this.AllignCenterInControl(this.mLocationInformationReportingYesButton);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mTwoBChannelTransferReportingPanel
            // 
            resources.ApplyResources(this.mTwoBChannelTransferReportingPanel, "mTwoBChannelTransferReportingPanel");
            this.mTwoBChannelTransferReportingPanel.Controls.Add(this.mTwoBChannelTransferReportingYesNoPanel);
            this.mTwoBChannelTransferReportingPanel.Controls.Add(this.mTwoBChannelTransferReportingLabel);
            this.mTwoBChannelTransferReportingPanel.Name = "mTwoBChannelTransferReportingPanel";
            // 
            // mTwoBChannelTransferReportingYesNoPanel
            // 
            this.mTwoBChannelTransferReportingYesNoPanel.Controls.Add(this.mTwoBChannelTransferReportingNoButton);
            this.mTwoBChannelTransferReportingYesNoPanel.Controls.Add(this.mTwoBChannelTransferReportingYesButton);
            resources.ApplyResources(this.mTwoBChannelTransferReportingYesNoPanel, "mTwoBChannelTransferReportingYesNoPanel");
            this.mTwoBChannelTransferReportingYesNoPanel.Name = "mTwoBChannelTransferReportingYesNoPanel";
            // 
            // mTwoBChannelTransferReportingNoButton
            // 
            this.mTwoBChannelTransferReportingNoButton.BackColor = System.Drawing.Color.Transparent;
            this.mTwoBChannelTransferReportingNoButton.CheckedInt = 0;
            resources.ApplyResources(this.mTwoBChannelTransferReportingNoButton, "mTwoBChannelTransferReportingNoButton");
            this.mTwoBChannelTransferReportingNoButton.MetroColor = System.Drawing.Color.Empty;
            this.mTwoBChannelTransferReportingNoButton.Name = "mTwoBChannelTransferReportingNoButton";
            this.mTwoBChannelTransferReportingNoButton.Tag = "TwoBChannelTransferReporting";
            this.mTwoBChannelTransferReportingNoButton.ThemesEnabled = true;
            this.AllignCenterInControl(this.mTwoBChannelTransferReportingNoButton);
            // 
            // mTwoBChannelTransferReportingYesButton
            // 
            this.mTwoBChannelTransferReportingYesButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mTwoBChannelTransferReportingYesButton, "mTwoBChannelTransferReportingYesButton");
            this.mTwoBChannelTransferReportingYesButton.MetroColor = System.Drawing.Color.Empty;
            this.mTwoBChannelTransferReportingYesButton.Name = "mTwoBChannelTransferReportingYesButton";
            this.mTwoBChannelTransferReportingYesButton.Tag = "TwoBChannelTransferReporting";
            this.mTwoBChannelTransferReportingYesButton.ThemesEnabled = true;
            this.mTwoBChannelTransferReportingYesButton.UncheckedInt = 1;
            this.AllignCenterInControl(this.mTwoBChannelTransferReportingYesButton);
            // 
            // mTwoBChannelTransferReportingLabel
            // 
            resources.ApplyResources(this.mTwoBChannelTransferReportingLabel, "mTwoBChannelTransferReportingLabel");
            this.mTwoBChannelTransferReportingLabel.Name = "mTwoBChannelTransferReportingLabel";
            // 
            // SMDROptionsPage
            //             
            resources.ApplyResources(this, "$this");
#pragma warning disable 618
            this.HeaderVisible = false;
#pragma warning restore 618
            this.Name = "SMDROptionsPage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.mExtendedDigitLengthPanel.ResumeLayout(false);
            this.mExtendedDigitLengthPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mExtendedDigitLengthPictureBox)).EndInit();
            this.mExtendedDigitLengthChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mExtendedDigitLengthNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExtendedDigitLengthYes)).EndInit();
            this.mMcdReportTransfersPanel.ResumeLayout(false);
            this.mMcdReportTransfersPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMcdReportTransfersPictureBox)).EndInit();
            this.mNetworkFormatPanel.ResumeLayout(false);
            this.mNetworkFormatPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNetworkFormatPictureBox)).EndInit();
            this.mNetworkFormatChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mNetworkFormatNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNetworkFormatYes)).EndInit();
            this.mReportAccountCodesPanel.ResumeLayout(false);
            this.mReportAccountCodesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportAccountCodesPictureBox)).EndInit();
            this.mReportAccountCodesChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mReportAccountCodesNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReportAccountCodesYes)).EndInit();
            this.mReportIncomingCallsPanel.ResumeLayout(false);
            this.mReportIncomingCallsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportIncomingCallsPictureBox)).EndInit();
            this.mReportIncomingCallsChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mReportIncomingCallsNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReportIncomingCallsYes)).EndInit();
            this.mReportInternalCallsPanel.ResumeLayout(false);
            this.mReportInternalCallsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportInternalCallsPictureBox)).EndInit();
            this.mReportInternalCallsChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mReportInternalCallsNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReportInternalCallsYes)).EndInit();
            this.mReportMeterPulsesPanel.ResumeLayout(false);
            this.mReportMeterPulsesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportMeterPulsesPictureBox)).EndInit();
            this.mReportMeterPulsesChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mReportMeterPulsesNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReportMeterPulsesYes)).EndInit();
            this.mReportOutgoingCallsPanel.ResumeLayout(false);
            this.mReportOutgoingCallsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportOutgoingCallsPictureBox)).EndInit();
            this.mReportOutgoingCallsChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mReportOutgoingCallsNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReportOutgoingCallsYes)).EndInit();
            this.mSmdrRecordTransferPanel.ResumeLayout(false);
            this.mSmdrRecordTransferPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrRecordTransferPictureBox)).EndInit();
            this.mSmdrRecordTransferChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrRecordTransferNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrRecordTransferYes)).EndInit();
            this.mSystemIdentificationPanel.ResumeLayout(false);
            this.mSystemIdentificationPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSystemIdentificationPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSystemIdentificationNumericUpDown)).EndInit();
            this.mTimeChangeReportingPanel.ResumeLayout(false);
            this.mTimeChangeReportingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTimeChangeReportingPictureBox)).EndInit();
            this.mTimeChangeReportingChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mTimeChangeReportingNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTimeChangeReportingYes)).EndInit();
            this.mTwentyFourHourTimeReportingPanel.ResumeLayout(false);
            this.mTwentyFourHourTimeReportingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTwentyFourHourTimeReportingPictureBox)).EndInit();
            this.mTwentyFourHourTimeReportingChoicePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mTwentyFourHourTimeReportingNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTwentyFourHourTimeReportingYes)).EndInit();
            this.mNumberDeliveryReportingPanel.ResumeLayout(false);
            this.mNumberDeliveryReportingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumberDeliveryReportingPictureBox)).EndInit();
            this.mNumberDeliveryReportingChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mNumberDeliveryReportingNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumberDeliveryReportingYes)).EndInit();
            this.mOliNodeIdFormatForIncomingTrunkCallsPanel.ResumeLayout(false);
            this.mOliNodeIdFormatForIncomingTrunkCallsPanel.PerformLayout();
            this.mOliNodeIdFormatForIncomingTrunkCallsChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mOliNodeIdFormatForIncomingTrunkCallsNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOliNodeIdFormatForIncomingTrunkCallsYes)).EndInit();
            this.mExtendedTimeToAnswerPanel.ResumeLayout(false);
            this.mExtendedTimeToAnswerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mExtendedTimeToAnswerPictureBox)).EndInit();
            this.mExtendedTimeToAnswerChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mExtendedTimeToAnswerNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExtendedTimeToAnswerYes)).EndInit();
            this.mStandardizedNetworkOliPanel.ResumeLayout(false);
            this.mStandardizedNetworkOliPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mStandardizedNetworkOliPictureBox)).EndInit();
            this.mStandardizedNetworkOliChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mStandardizedNetworkOliNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStandardizedNetworkOliYes)).EndInit();
            this.mStandardizedCallIdFormatPanel.ResumeLayout(false);
            this.mStandardizedCallIdFormatPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mStandardizedCallIdFormatPictureBox)).EndInit();
            this.mStandardizedCallIdFormatChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mStandardizedCallIdFormatNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStandardizedCallIdFormatYes)).EndInit();
            this.mSuiteServicesReportingPanel.ResumeLayout(false);
            this.mSuiteServicesReportingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSuiteServicesReportingPictureBox)).EndInit();
            this.mSuiteServicesReportingChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSuiteServicesReportingNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSuiteServicesReportingYes)).EndInit();
            this.mReportInternalUnansweredCallsPanel.ResumeLayout(false);
            this.mReportInternalUnansweredCallsPanel.PerformLayout();
            this.mReportInternalUnansweredCallsChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mReportInternalUnansweredCallsNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReportInternalUnansweredCallsYes)).EndInit();
            this.mSmdrExtendedReportingLevel1Panel.ResumeLayout(false);
            this.mSmdrExtendedReportingLevel1Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrExtendedReportingLevel1PictureBox)).EndInit();
            this.mSmdrExtendedReportingLevel1ChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrExtendedReportingLevel1No)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrExtendedReportingLevel1Yes)).EndInit();
            this.mSmdrExtendedReportingLevel2Panel.ResumeLayout(false);
            this.mSmdrExtendedReportingLevel2Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrExtendedReportingLevel2PictureBox)).EndInit();
            this.mSmdrExtendedReportingLevel2ChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrExtendedReportingLevel2No)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrExtendedReportingLevel2Yes)).EndInit();
            this.mReportAttendantNamePanel.ResumeLayout(false);
            this.mReportAttendantNamePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mReportAttendantNamePictureBox)).EndInit();
            this.mReportAttendantNameChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mReportAttendantNameNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mReportAttendantNameYes)).EndInit();
            this.mAccountCodeReportingForInternalCallsPanel.ResumeLayout(false);
            this.mAccountCodeReportingForInternalCallsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mAccountCodeReportingForInternalCallsPictureBox)).EndInit();
            this.mAccountCodeReportingForInternalCallsChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mAccountCodeReportingForInternalCallsNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAccountCodeReportingForInternalCallsYes)).EndInit();
            this.mPathReportingForInternalAcd2CallsPanel.ResumeLayout(false);
            this.mPathReportingForInternalAcd2CallsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPathReportingForInternalAcd2CallsPictureBox)).EndInit();
            this.mPathReportingForInternalAcd2CallsChoicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mPathReportingForInternalAcd2CallsNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPathReportingForInternalAcd2CallsYes)).EndInit();
            this.mSmdrMeterUnitPerStationPanel.ResumeLayout(false);
            this.mSmdrMeterUnitPerStationPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrMeterUnitPerStationPictureBox)).EndInit();
            this.SmdrMeterUnitPerStationYesNoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrMeterUnitPerStationNoRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSmdrMeterUnitPerStationYesRadioButton)).EndInit();
            this.mExternalHotDeskUserReportingPanel.ResumeLayout(false);
            this.mExternalHotDeskUserReportingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mExternalHotDeskUserReportingPictureBox)).EndInit();
            this.mExternalHotDeskUserReportingYesNoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mExternalHotDeskUserReportingNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExternalHotDeskUserReportingYes)).EndInit();
            this.mLocationInformationReportingPanel.ResumeLayout(false);
            this.mLocationInformationReportingPanel.PerformLayout();
            this.mLocationInformationReportingYesNoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mLocationInformationReportingNoButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLocationInformationReportingYesButton)).EndInit();
            this.mTwoBChannelTransferReportingPanel.ResumeLayout(false);
            this.mTwoBChannelTransferReportingPanel.PerformLayout();
            this.mTwoBChannelTransferReportingYesNoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mTwoBChannelTransferReportingNoButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTwoBChannelTransferReportingYesButton)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Designer Generated Fields
        private Label mPathReportingForInternalAcd2CallsLabel;
        private Label mAccountCodeReportingForInternalCallsLabel;
        private Label mReportAttendantNameLabel;
        private Label mSmdrExtendedReportingLevel2Label;
        private Label mSmdrExtendedReportingLevel1Label;
        private Label mReportInternalUnansweredCallsLabel;
        private Label mSuiteServicesReportingLabel;
        private Label mStandardizedCallIdFormatLabel;
        private Label mStandardizedNetworkOliLabel;
        private Label mExtendedTimeToAnswerLabel;
        private Label mOliNodeIdFormatForIncomingTrunkCallsLabel;
        private Label mNumberDeliveryReportingLabel;
        private Label mTwentyFourHourTimeReportingLabel;
        private Label mTimeChangeReportingLabel;
        private Label mSystemIdentificationLabel;
        private Label mSmdrRecordTransferLabel;
        private Label mReportMeterPulsesLabel;
        private Label mReportOutgoingCallsLabel;
        private Label mReportInternalCallsLabel;
        private Label mReportIncomingCallsLabel;
        private Label mReportAccountCodesLabel;
        private Label mNetworkFormatLabel;
        private Label mMcdReportTransfersLabel;
        /// <summary>
        /// Panel, PictureBox and ChoicePanel fields like this one are looked up by name in
        /// SetWarningForTag; renaming one stops its row from being painted, and for a panel or
        /// picture box field it makes the repaint throw.
        /// </summary>
        private Panel mExtendedDigitLengthPanel;
        private Label mExtendedDigitLengthRecommendedLabel;
        private PictureBox mExtendedDigitLengthPictureBox;
        private Panel mExtendedDigitLengthChoicePanel;
        private RadioButtonAdv mExtendedDigitLengthNo;
        private RadioButtonAdv mExtendedDigitLengthYes;
        private Panel mMcdReportTransfersPanel;
        private Label mMcdReportTransfersRecommendedLabel;
        private PictureBox mMcdReportTransfersPictureBox;
        private Panel mNetworkFormatPanel;
        private Label mNetworkFormatYesRecommendedLabel;
        private PictureBox mNetworkFormatPictureBox;
        private Panel mNetworkFormatChoicePanel;
        private RadioButtonAdv mNetworkFormatNo;
        private RadioButtonAdv mNetworkFormatYes;
        private Panel mReportIncomingCallsPanel;
        private Label mReportIncomingCallsRecommendedLabel;
        private PictureBox mReportIncomingCallsPictureBox;
        private Panel mReportIncomingCallsChoicePanel;
        private RadioButtonAdv mReportIncomingCallsNo;
        private RadioButtonAdv mReportIncomingCallsYes;
        private Panel mReportAccountCodesPanel;
        private Label mReportAccountCodesRecommendedLabel;
        private PictureBox mReportAccountCodesPictureBox;
        private Panel mReportAccountCodesChoicePanel;
        private RadioButtonAdv mReportAccountCodesNo;
        private RadioButtonAdv mReportAccountCodesYes;
        private Panel mReportOutgoingCallsPanel;
        private Label mReportOutgoingCallsRecommendedLabel;
        private PictureBox mReportOutgoingCallsPictureBox;
        private Panel mReportOutgoingCallsChoicePanel;
        private RadioButtonAdv mReportOutgoingCallsNo;
        private RadioButtonAdv mReportOutgoingCallsYes;
        private Panel mReportMeterPulsesPanel;
        private Label mReportMeterPulsesRecommendedLabel;
        private PictureBox mReportMeterPulsesPictureBox;
        private Panel mReportMeterPulsesChoicePanel;
        private RadioButtonAdv mReportMeterPulsesNo;
        private RadioButtonAdv mReportMeterPulsesYes;
        private Panel mReportInternalCallsPanel;
        private Label mReportInternalCallsRecommendedLabel;
        private PictureBox mReportInternalCallsPictureBox;
        private Panel mReportInternalCallsChoicePanel;
        private RadioButtonAdv mReportInternalCallsNo;
        private RadioButtonAdv mReportInternalCallsYes;
        private Panel mTimeChangeReportingPanel;
        private Label mTimeChangeReportingRecommendedLabel;
        private PictureBox mTimeChangeReportingPictureBox;
        private Panel mTimeChangeReportingChoicePanel;
        private RadioButtonAdv mTimeChangeReportingNo;
        private RadioButtonAdv mTimeChangeReportingYes;
        private Panel mSystemIdentificationPanel;
        private Panel mSmdrRecordTransferPanel;
        private Panel mSmdrRecordTransferChoicePanel;
        private RadioButtonAdv mSmdrRecordTransferNo;
        private RadioButtonAdv mSmdrRecordTransferYes;
        private Panel mOliNodeIdFormatForIncomingTrunkCallsPanel;
        private Panel mOliNodeIdFormatForIncomingTrunkCallsChoicePanel;
        private RadioButtonAdv mOliNodeIdFormatForIncomingTrunkCallsNo;
        private RadioButtonAdv mOliNodeIdFormatForIncomingTrunkCallsYes;
        private Panel mNumberDeliveryReportingPanel;
        private Label mNumberDeliveryReportingRecommendedLabel;
        private PictureBox mNumberDeliveryReportingPictureBox;
        private Panel mNumberDeliveryReportingChoicePanel;
        private RadioButtonAdv mNumberDeliveryReportingNo;
        private RadioButtonAdv mNumberDeliveryReportingYes;
        private Panel mTwentyFourHourTimeReportingPanel;
        private Label mTwentyFourHourTimeReportingRecommendedLabel;
        private PictureBox mTwentyFourHourTimeReportingPictureBox;
        /// <summary>
        /// Named ChoicePanel2, so the ChoicePanel lookup for TwentyFourHourTimeReporting finds
        /// nothing and this panel keeps its colour when the row is flagged.
        /// </summary>
        private Panel mTwentyFourHourTimeReportingChoicePanel2;
        private RadioButtonAdv mTwentyFourHourTimeReportingNo;
        private RadioButtonAdv mTwentyFourHourTimeReportingYes;
        private Panel mExtendedTimeToAnswerPanel;
        private Label mExtendedTimeToAnswerRecommendedLabel;
        private PictureBox mExtendedTimeToAnswerPictureBox;
        private Panel mExtendedTimeToAnswerChoicePanel;
        private RadioButtonAdv mExtendedTimeToAnswerNo;
        private RadioButtonAdv mExtendedTimeToAnswerYes;
        private Panel mSuiteServicesReportingPanel;
        private Label mSuiteServicesReportingRecommendedLabel;
        private PictureBox mSuiteServicesReportingPictureBox;
        private Panel mSuiteServicesReportingChoicePanel;
        private RadioButtonAdv mSuiteServicesReportingNo;
        private RadioButtonAdv mSuiteServicesReportingYes;
        private Panel mStandardizedCallIdFormatPanel;
        private Label mStandardizedCallIdFormatRecommendedLabel;
        private PictureBox mStandardizedCallIdFormatPictureBox;
        private Panel mStandardizedCallIdFormatChoicePanel;
        private RadioButtonAdv mStandardizedCallIdFormatNo;
        private RadioButtonAdv mStandardizedCallIdFormatYes;
        private Panel mStandardizedNetworkOliPanel;
        private Label mStandardizedNetworkOliRecommendedLabel;
        private PictureBox mStandardizedNetworkOliPictureBox;
        private Panel mStandardizedNetworkOliChoicePanel;
        private RadioButtonAdv mStandardizedNetworkOliNo;
        private RadioButtonAdv mStandardizedNetworkOliYes;
        private Panel mSmdrExtendedReportingLevel2Panel;
        private Label mSmdrExtendedReportingLevel2RecommendedLabel;
        private PictureBox mSmdrExtendedReportingLevel2PictureBox;
        private Panel mSmdrExtendedReportingLevel2ChoicePanel;
        private RadioButtonAdv mSmdrExtendedReportingLevel2No;
        private RadioButtonAdv mSmdrExtendedReportingLevel2Yes;
        private Panel mSmdrExtendedReportingLevel1Panel;
        private Label mSmdrExtendedReportingLevel1RecommendedLabel;
        private PictureBox mSmdrExtendedReportingLevel1PictureBox;
        private Panel mSmdrExtendedReportingLevel1ChoicePanel;
        private RadioButtonAdv mSmdrExtendedReportingLevel1No;
        private RadioButtonAdv mSmdrExtendedReportingLevel1Yes;
        private Panel mReportInternalUnansweredCallsPanel;
        private Panel mReportInternalUnansweredCallsChoicePanel;
        private RadioButtonAdv mReportInternalUnansweredCallsNo;
        private RadioButtonAdv mReportInternalUnansweredCallsYes;
        private Panel mPathReportingForInternalAcd2CallsPanel;
        private Label mPathReportingForInternalAcd2CallsRecommendedLabel;
        private PictureBox mPathReportingForInternalAcd2CallsPictureBox;
        private Panel mPathReportingForInternalAcd2CallsChoicePanel;
        private RadioButtonAdv mPathReportingForInternalAcd2CallsNo;
        private RadioButtonAdv mPathReportingForInternalAcd2CallsYes;
        private Panel mAccountCodeReportingForInternalCallsPanel;
        private Label mAccountCodeReportingForInternalCallsRecommendedLabel;
        private PictureBox mAccountCodeReportingForInternalCallsPictureBox;
        private Panel mAccountCodeReportingForInternalCallsChoicePanel;
        private RadioButtonAdv mAccountCodeReportingForInternalCallsNo;
        private RadioButtonAdv mAccountCodeReportingForInternalCallsYes;
        private Panel mReportAttendantNamePanel;
        private Label mReportAttendantNameRecommendedLabel;
        private PictureBox mReportAttendantNamePictureBox;
        private Panel mReportAttendantNameChoicePanel;
        private RadioButtonAdv mReportAttendantNameNo;
        private RadioButtonAdv mReportAttendantNameYes;
        /// <summary>
        /// Its Tag is SystemIdentification, and the row is repainted through
        /// mSystemIdentificationPanel and mSystemIdentificationPictureBox.
        /// </summary>
        private NumericUpDown mSystemIdentificationNumericUpDown;
        /// <summary>
        /// Filled with the enum values in the constructor rather than in InitializeComponent.
        /// </summary>
        private ComboBox mMcdReportTransfersComboBox;
        private Label mSmdrRecordTransferRecommendedLabel;
        private PictureBox mSmdrRecordTransferPictureBox;
        private PictureBox mSystemIdentificationPictureBox;
        private Panel mSmdrMeterUnitPerStationPanel;
        private Label mSmdrMeterUnitPerStationRecommendValueLabel;
        private PictureBox mSmdrMeterUnitPerStationPictureBox;
        /// <summary>
        /// Lacks both the m prefix and the ChoicePanel suffix, so reflection never reaches it; only
        /// the row panel and picture box change when this row is flagged.
        /// </summary>
        private Panel SmdrMeterUnitPerStationYesNoPanel;
        private RadioButtonAdv mSmdrMeterUnitPerStationNoRadioButton;
        private RadioButtonAdv mSmdrMeterUnitPerStationYesRadioButton;
        private Label mSmdrMeterUnitPerStationLabel;
        private Panel mExternalHotDeskUserReportingPanel;
        private PictureBox mExternalHotDeskUserReportingPictureBox;
        /// <summary>
        /// Named YesNoPanel rather than ChoicePanel, so the warning code leaves it unpainted.
        /// </summary>
        private Panel mExternalHotDeskUserReportingYesNoPanel;
        private RadioButtonAdv mExternalHotDeskUserReportingNo;
        private RadioButtonAdv mExternalHotDeskUserReportingYes;
        private Label mExternalHotDeskUserReportingLabel;
        private Panel mTwoBChannelTransferReportingPanel;
        private Panel mTwoBChannelTransferReportingYesNoPanel;
        private RadioButtonAdv mTwoBChannelTransferReportingNoButton;
        private RadioButtonAdv mTwoBChannelTransferReportingYesButton;
        private Label mTwoBChannelTransferReportingLabel;
        private Panel mLocationInformationReportingPanel;
        private Panel mLocationInformationReportingYesNoPanel;
        private RadioButtonAdv mLocationInformationReportingNoButton;
        private RadioButtonAdv mLocationInformationReportingYesButton;
        /// <summary>
        /// Caption of the location information row, and the only row caption not named after its
        /// setting.
        /// </summary>
        private Label label1;
        private Label mExternalHotDeskUserRecommendedValueLabel;
        private Label mExtendedDigitLengthLabel;
        #endregion
    }
}
