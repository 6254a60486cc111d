using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using jaltaRen.Realtime;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForm_Applications.ClientShell.Properties;
using Strings = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings;
// the namespace jaltaRen.WinForms.Monitors.Resources hides the shell's Resources class from this file
using ShellResources = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Serializable card layout for the extension monitor. It maps each state key to the list of
    /// card fields drawn for an extension in that state.
    /// </summary>
    [Serializable()]
    public class ExtensionStateCardLayoutProvider : AStateCardLayoutProvider<ExtensionStateCardLayoutProvider>
    {
        #region Private field declarations

        /// <summary>
        /// Built with the flag true. The reporting lookup below is built with false. Both are
        /// rebuilt on every SetCccData call.
        /// </summary>
        PathLookup mPathNameLookup;
        PathLookup mPathReportingLookup;

        #endregion

        #region Constructors

        public ExtensionStateCardLayoutProvider()
        {
            // The deserialization constructor does not run this one, so it sets the mask
            // calculator as well.
            this.MaskCalculator = new AgentDataRowMaskCalculator();
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected ExtensionStateCardLayoutProvider(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.MaskCalculator = new AgentDataRowMaskCalculator();
        }

        #endregion

        #region Virtual Method Overrides

        // Used by the new Grid control to know how big of a rectangle to repaint when 
        // the MaskProperty changes.
        public override Rectangle GetRepaintRectangle()
        {
            // Fixed area at x 1, y 32, 32 wide and 14 high. It does not follow the rectangles used
            // when the fields are built.
            return new Rectangle(1, 32, 32, 14);
        }

        /// <summary>
        /// Sets PaintImage on the shared field objects. IM state images paint only when showImState
        /// is set, isAuditorMode is clear, and either bGeneralBusiness is set or the state is
        /// outside the array below. For states in the array, reporting text always paints and the
        /// other fields follow bGeneralBusiness. Fields of states outside the array keep their
        /// current setting.
        /// </summary>
        public void SetBusinessViewType(bool bGeneralBusiness, bool showImState, bool isAuditorMode)
        {
            // when we can't administer the state, don't paint it (except in the case of unknown state,
            // in which case we need to know what state the agent was prior to the unknown state)
            sbyte[] UnadministrableStates = { (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_IDLE, //Extension_Idle (The extension terminal is idle. It is neither engaged on a call nor ringing.)
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_TALK_NONACD , //Extension_NonACDTalk; (The extension is engaged at least one non-ACD call, which may or may not be placed on hold.)
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_HOLD_NONACD ,  //Extension_NonACDHold (The extension is engaged at least one non-ACD call, which may or may not be placed on hold.)
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_TALK_OUT ,  //Extension_Outbound (The extension is engaged on an outbound call.)
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_HOLD_OUT ,  //Extension_OutHold (The extension is engaged on an outbound call.)
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_DND ,  //Extension_DND (The extension is in Do Not Disturb.)
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_UNKNOWN ,  //Extension_Unknown (The extension state is unknown, i.e. information is otherwise unavailable for this extension.)
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_OFF_HOOK,  //Extension_OffHook (The extension is off-hook but is neither engaged on a call nor ringing.)
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_CAMP_ON,  //Extension_CampOn (ACDManager considers the extension available and has presented a camp on call.)
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_FORWARDED_TO,  //Extension_forwardedTo (The agent has forwarded his extension number to another number or service. ACDManager must allocate a Login level 2 key for the agent.)
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_TALK_ACD, //Extension_ACD (The extension terminal is engaged on an ACD call (inbound, outbound, or a new routing point).)
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_RINGING,  //Extension_Ringing (The extension terminal is ringing with an incoming call.)
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_HOLD_ACD,  //Extension_HoldACD (he extension terminal currently has ACD calls on hold.)
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_IN_NOT_PRESENT,   //Extension_LoggedInNotPresent (The user is logged into ACD Manager but is not working a station.)
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_OUT,
                                              (sbyte)eAGENT_STATES.eAGENT_STATE_EXT_WORK_TIMER
                                            };

            // Several keys share one list. Every state that shares a list must be in the array
            // together or out of it together, or the key visited last decides for all of them.
            foreach (sbyte cState in mStateDependantFields.Keys)
            {
                // True when the state is in the array.
                bool bAdministrablestate = Array.IndexOf(UnadministrableStates, cState) >= 0;
                ArrayList fields = mStateDependantFields[cState];
                foreach (CardField cf in fields)
                {
                    if (cf is IMStateImageField)
                    {
                        IMStateImageField qcColumn = cf as IMStateImageField;
                        qcColumn.PaintImage = showImState && !isAuditorMode && (bGeneralBusiness || !bAdministrablestate);
                    }
                    else if (bAdministrablestate)
                    {
                        // This matches both reporting fields in a list, the right-hand one and the
                        // one in the reporting rectangle.
                        if (cf is StringField && (cf as StringField).FieldName == cReporting)
                        {
                            cf.PaintImage = true;
                        }
                        else
                        {
                            cf.PaintImage = bGeneralBusiness;
                        }
                    }//if bAdministrable
                }//foreach field
            }//foreach state
        }

        /// <summary>
        /// The make-busy and DND lookups come from the argument. The path lookups come from
        /// App.Configuration's application data. All lookups must exist before CreateCardFields,
        /// which passes mMakeBusyLookup into the make-busy field.
        /// </summary>
        public override void SetCccData(ApplicationData aCccData)
        {
            mMakeBusyLookup = new MakeBusyCodeLookup(aCccData);
            mDNDLookup = new DndCodeLookup(aCccData);
            ApplicationData appData = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
            mPathReportingLookup = new PathLookup(appData, false);
            mPathNameLookup = new PathLookup(appData, true);

            // The first call builds the fields. Later calls, including those after
            // deserialization, keep the existing fields and rewire them to the new lookups.
            if (mStateDependantFields == null)
            {
                CreateCardFields();
            }
            else
            {
                //have to set the lookup objects for the lookup fields...
                foreach (sbyte cState in mStateDependantFields.Keys)
                {
                    foreach (CardField cf in mStateDependantFields[cState])
                    {
                        if (cf is LookupField)
                        {
                            LookupField lf = (LookupField)cf;
                            // Any lookup field not named cPath or cDNDCode gets the make-busy
                            // lookup.
                            if (lf.FieldName == cPath)
                            {
                                lf.Lookup = mPathReportingLookup; 
                            }
                            else if (lf.FieldName == cDNDCode)
                            {
                                lf.Lookup = mDNDLookup;
                            }
                            else
                            {
                                lf.Lookup = mMakeBusyLookup;
                            }
                        }//if lookup field
                        else if (cf is PathLookupField)
                        {
                            // A path field needs both lookups, reporting and name.
                            PathLookupField pf = (PathLookupField)cf;
                            pf.ReportingLookup = mPathReportingLookup;
                            pf.NameLookup = mPathNameLookup;
                        }//if path
                    }//foreach cardfield
                }//foreach state
            }//if NOT first time
        }
        #endregion

        #region Properties

        public override EMonitorType MonitorType
        {
            get { return EMonitorType.Extension; }
        }

        public override string MaskProperty
        {
            get
            {
                return "OutOfService";
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Rebuilds the whole map. Dictionary.Add throws on a duplicate key, so each state value,
        /// and the literal keys -1, -2, 11 and 13, may appear only once. Two enum members with the
        /// same value would also throw.
        /// </summary>
        protected override void CreateCardFields()
        {
            mStateDependantFields = new Dictionary<sbyte, ArrayList>();

            ArrayList alBitMapArray = new ArrayList();
            // Key -1 maps to an empty list, so nothing is drawn for it.
            mStateDependantFields.Add(-1, alBitMapArray);

            alBitMapArray = new ArrayList
                {
                    new StringField(
                        cReporting,
                        RightRectangle(), 
                        mFont,
                        mTextColor)
                };
            // Key -2 shows only the right-hand reporting text.
            mStateDependantFields.Add(-2, alBitMapArray);

            // One list object serves all ten Ext_ states below. A change to a field here shows on
            // every one of them.
            alBitMapArray = new ArrayList
                {
                    new StateImageField(
                        cEventState, 
                        ImageRectangle()),
                    new IMStateImageField(
                        cIMState, 
                        IMRectangle()),
                    new StringField(
                        cReporting,
                        RightRectangle(), 
                        mFont,
                        mTextColor),
                    new TimeInStateDateTimeField(
                        cTimeInState, 
                        TimeRectangle(), 
                        mFont, 
                        mTextColor, 
                        ShowLeadingZeros, 
                        ShowDays),
                    new StringField(
                        cReporting, 
                        ReportingRectangle(), 
                        mFont,
                        mTextColor),
                    new StringField(
                        cFullName, 
                        FullNameRectangle(), 
                        mFont,
                        mTextColor)
                };
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.Ext_RecallDial), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.Ext_Talking), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.Ext_TransferConsultation), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.Ext_Ringback), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.Ext_Offhook), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.Ext_MemoryCard), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.Ext_Hold), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.Ext_IdleRemote), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.Ext_Conferencing), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.Ext_Dialing), alBitMapArray);

            // Unlike the other groups, this uses DateTimeField rather than
            // TimeInStateDateTimeField and shows the make-busy code at the right.
            alBitMapArray = new ArrayList
                {
                    new StateImageField(
                        cEventState, 
                        ImageRectangle()),
                    new IMStateImageField(
                        cIMState, 
                        IMRectangle()),
                    new DateTimeField(
                        cTimeInState, 
                        TimeRectangle(), 
                        mFont, 
                        mTextColor, 
                        ShowLeadingZeros, 
                        ShowDays),
                    new LookupField(
                        cMakeBusyCode, 
                        RightRectangle(), 
                        mFont,
                        mTextColor,
                        mMakeBusyLookup),
                    new StringField(
                        cReporting, 
                        ReportingRectangle(), 
                        mFont,
                        mTextColor),
                    new StringField(
                        cFullName, 
                        FullNameRectangle(), 
                        mFont,
                        mTextColor),

                };
            // Literal keys. Adding an enum state with value 11 or 13 elsewhere in this method
            // would make Add throw.
            mStateDependantFields.Add(11, alBitMapArray);
            mStateDependantFields.Add(13, alBitMapArray);

            // Same fields as the Ext_ list but a separate object. Every key below is in
            // SetBusinessViewType's array, so the group is treated alike.
            alBitMapArray = new ArrayList
                {
                    new StateImageField(
                        cEventState, 
                        ImageRectangle()),
                    new IMStateImageField(
                        cIMState, 
                        IMRectangle()),
                    new StringField(
                        cReporting,
                        RightRectangle(), 
                        mFont,
                        mTextColor),
                    new TimeInStateDateTimeField(
                        cTimeInState, 
                        TimeRectangle(), 
                        mFont, 
                        mTextColor, 
                        ShowLeadingZeros, 
                        ShowDays),
                    new StringField(
                        cReporting, 
                        ReportingRectangle(), 
                        mFont,
                        mTextColor),
                    new StringField(
                        cFullName, 
                        FullNameRectangle(), 
                        mFont,
                        mTextColor)
                };
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_OFF_HOOK), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_CAMP_ON), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_FORWARDED_TO), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_DND), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_HOLD_NONACD), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_HOLD_OUT), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_IDLE), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_RINGING), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_TALK_OUT), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_TALK_NONACD), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_WORK_TIMER), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_TALK_ACD), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_HOLD_ACD), alBitMapArray);
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_IN_NOT_PRESENT), alBitMapArray);

            // Logged-out and unknown cards show cName instead of cFullName and have no time field.
            alBitMapArray = new ArrayList
                {
                    new StateImageField(
                        cEventState, 
                        ImageRectangle()),
                    new IMStateImageField(
                        cIMState, 
                        IMRectangle()),
                    new StringField(
                        cReporting, 
                        RightRectangle(), 
                        mFont,
                        mTextColor),
                    new StringField(
                        cName, 
                        FullNameRectangle(), 
                        mFont,
                        mTextColor)
                };

            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_OUT), alBitMapArray);

            // Same content as the logged-out list but a separate object, so PaintImage changes on
            // one do not reach the other.
            alBitMapArray = new ArrayList
                {
                    new StateImageField(
                        cEventState, 
                        ImageRectangle()),
                    new IMStateImageField(
                        cIMState, 
                        IMRectangle()),
                    new StringField(
                        cReporting, 
                        RightRectangle(), 
                        mFont,
                        mTextColor),
                    new StringField(
                        cName, 
                        FullNameRectangle(), 
                        mFont,
                        mTextColor)
                };
            mStateDependantFields.Add(Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_UNKNOWN), alBitMapArray);
        }
        #endregion

        #region Protected Properties

        /// <summary>
        /// States offered to the user beyond the base set. Acw and the Ext_ states have layouts but
        /// are not offered here.
        /// </summary>
        protected override IEnumerable<StateItem> AdditionalStates()
        {
            return new List<StateItem>
                {
                    new StateItem(Strings.StateItem_ExtensionOffHook, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_OFF_HOOK)), //Extension_OffHook (The extension is off-hook but is neither engaged on a call nor ringing.)
                    new StateItem(Strings.StateItem_ExtensionCampOn, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_CAMP_ON)), //Extension_CampOn (ACDManager considers the extension available and has presented a camp on call.)
                    new StateItem(Strings.StateItem_ExtensionForwardedTo, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_FORWARDED_TO)), //Extension_forwardedTo (The agent has forwarded his extension number to another number or service. ACDManager must allocate a Login level 2 key for the agent.)
                    new StateItem(Strings.StateItem_ExtensionRinging, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_RINGING)), //Extension_Ringing (The extension terminal is ringing with an incoming call.)
                    new StateItem(Strings.StateItem_ExtensionIdle, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_IDLE)), //Extension_Idle (The extension terminal is idle. It is neither engaged on a call nor ringing.)
                    new StateItem(Strings.StateItem_ExtensionNonACDTalk, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_TALK_NONACD)), //Extension_NonACDTalk; (The extension is engaged at least one non-ACD call, which may or may not be placed on hold.)
                    new StateItem(Strings.StateItem_ExtensionNonACDHold, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_HOLD_NONACD)), //Extension_NonACDHold (The extension is engaged at least one non-ACD call, which may or may not be placed on hold.)
                    new StateItem(Strings.StateItem_ExtensionOutbound, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_TALK_OUT)), //Extension_Outbound (The extension is engaged on an outbound call.)
                    new StateItem(Strings.StateItem_ExtensionOutHold, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_HOLD_OUT)), //Extension_OutHold (The extension is engaged on an outbound call.)
                    new StateItem(Strings.StateItem_ExtensionDND, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_DND)), //Extension_DND (The extension is in Do Not Disturb.)
                    new StateItem(Strings.StateItem_ExtensionUnknown, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_UNKNOWN)), //Extension_Unknown (The extension state is unknown, i.e. information is otherwise unavailable for this extension.)
                    new StateItem(Strings.StateItem_ExtensionLoggedOut, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_OUT)), //Extension_LoggedOut (ACDManager has detected a login event for the extension terminal that has not yet been followed by a logout event.)
                    new StateItem(ShellResources.ExtensionAcd, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_TALK_ACD)), //Extension_ACD (The extension terminal is engaged on an ACD call (inbound, outbound, or a new routing point).)
                    new StateItem(ShellResources.ExtensionHoldAcd, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_HOLD_ACD)), //Extension_HoldACD (he extension terminal currently has ACD calls on hold.)
                    new StateItem(ShellResources.ExtensionLoggedInNotPresent,Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_IN_NOT_PRESENT))//Extension_LoggedInNotPresent (The user is logged into ACD Manager but is not working a station.)

                };
        }
        #endregion

    }
}
