/*
 * Abstract base for card layouts whose fields change with an agent's state. It keeps a dictionary
 * from a signed-byte state to an ArrayList of CardFields. The constructor sets default size and
 * time formatting, builds the state list and calls the abstract CreateCardFields. Derived classes
 * fill that dictionary there, through AddFieldsToState or SetFields. GetFields then picks the list
 * for a live state value, falling back to shared entries under keys -1 and -2. Size, fields, card
 * id and shared flag round-trip through ISerializable, and width and height setters raise change
 * events carrying the previous value.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell.Properties;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors.MonitorProperties;
using jaltaRen.WinForms.Monitors.Reusable;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using Serializer = jaltaRen.WinForms.Monitors.Reusable.Serializer;

namespace jaltaRen.WinForms.Monitors
{
    public abstract class AStateCardLayoutProvider<T>
        : IStateTriggeredLayoutProvider
        , ISerializable
        where T : class, IStateTriggeredLayoutProvider, new()
    {
        /// <summary>
        /// Goes through T's parameterless constructor, so the returned layout already has its
        /// states and the fields built by CreateCardFields.
        /// </summary>
        public static T Default()
        {
            return new T();
        }

        /// <summary>
        /// If the passed in cardlayout is a card which this monitor does not support, return default
        /// </summary>
        /// <param name="aCardLayout"></param>
        /// <returns></returns>
        public static T AllowedCard(T aCardLayout)
        {
            CardDesigns cardDesigns = new CardDesigns(aCardLayout.MonitorType);
            // A card whose CardId is Guid.Empty is kept unchanged, as is one whose id is among the
            // designs for its own MonitorType. Any other id is replaced by a layout deserialized
            // from the first listed design.
            if (cardDesigns.Contains(aCardLayout.CardId) || (aCardLayout.CardId == Guid.Empty))
            {
                return aCardLayout;
            }
            return Serializer.Deserialize<T>(cardDesigns.First().DesignData);
        }

        /// <summary>
        /// Deserializes first and then validates, so a stored card whose design is no longer listed
        /// comes back as the first listed design instead.
        /// </summary>
        public static T CreateFrom(string aDesignData)
        {
            return AllowedCard(Serializer.Deserialize<T>(aDesignData));
        }
        /// <summary>
        /// 140 by 46 pixels is the frame the out-of-the-box rectangles below fit into. For example,
        /// RightRectangle ends at x 74+64=138 and y 32+14=46.
        /// </summary>
        static readonly Size cDefaultSize = new Size(140, 46);

        /// <summary>
        /// Static in a generic class, so there is one mask per closed type T, built once by the
        /// static constructor and handed to every instance through GetCardMask.
        /// </summary>
        static readonly CardMask mCardMask;

        static AStateCardLayoutProvider()
        {

            // PatternType is read as an integer and cast straight to HatchStyle; a null or
            // non-numeric setting keeps SmallCheckerBoard. PatternColor goes through
            // Color.FromName, where an unrecognised name yields a color with all ARGB components
            // zero rather than LightGray.
            string patternType = Settings.Default.PatternType;
            string patternColor = Settings.Default.PatternColor;
            HatchStyle hatchStyle = HatchStyle.SmallCheckerBoard;
            Color patternColorToUse = Color.LightGray;
            if (patternType != null)
            {
                int intValue;
                if (int.TryParse(patternType, out intValue))
                {
                    hatchStyle = (HatchStyle)intValue;
                }
            }
            if (patternColor != null)
            {
                patternColorToUse = Color.FromName(patternColor);
            }
            mCardMask = new CardMask(hatchStyle, patternColorToUse);
        }

        #region StateField
        /// <summary>
        /// Field names and placeholder texts shared with derived layouts; cEventState is also the
        /// name StateProperty reports, and cTimeFormat is a month-day-year date pattern.
        /// </summary>
        protected const string cEventState = "EventState";
        protected const string cIMState = "IMState";
        protected const string cTimeInState = "TimeInState";
        protected const string cReporting = "Reporting";
        protected const string cFullName = "FullName";
        protected const string cEventStartedAt = "EventStartedAt";
        protected const string cExtension = "Extension";
        protected const string cMakeBusyCode = "MakeBusyCode";
        protected const string cDNDCode = "DNDCode";
        protected const string cPath = "Path";
        protected const string cName = "Name";
        protected const string cUnknownTime = "??:??";
        protected const string cUnknownReportingNumber = "???";
        protected const string cTimeFormat = "MMM d, yy";
        protected const string cSilentMonitorState = "SilentMonitorState";
        #endregion

        protected readonly Font mFont;
        protected readonly System.Drawing.Color mTextColor = System.Drawing.Color.Empty;
        /// <summary>
        /// Keyed by state as sbyte. Key -1 holds default fields that GetFields puts before every
        /// listed non-negative state, and key -2 holds fields used together with the defaults for
        /// states that have no entry. Nothing in this class creates the dictionary, yet GetFields,
        /// SetFields and AddFieldsToState index it, so it must be assigned before they run.
        /// </summary>
        protected IDictionary<sbyte, ArrayList> mStateDependantFields;
        /// <summary>
        /// Handed to every LookupField stored through SetFields.
        /// </summary>
        protected MakeBusyCodeLookup mMakeBusyLookup; //maps makebusycode to string description.
        protected DndCodeLookup mDNDLookup;//maps dnd code to string description.


        /// <summary>
        /// The abstract CreateCardFields call runs from the base constructor, so a derived override
        /// executes before the derived constructor's own body. It therefore cannot rely on anything
        /// that body sets.
        /// </summary>
        protected AStateCardLayoutProvider()
        {

            mIsShared = false;
            mCardId = Guid.Empty;
            mSize = cDefaultSize;

            // "t" is the .NET standard short-time format string; the three time settings are
            // pushed into DateTimeFields only through the properties further down, not here.
            mTimeFormat = "t";
            mShowLeadingZeros = false;
            mShowDays = false;
            mOldSize = cDefaultSize;
            this.IsSizeGridToFrame = false;
            SetupStates();
            CreateCardFields();

        }
        /// <summary>
        /// Chains to the parameterless constructor, so states and freshly created fields exist
        /// first and are then overwritten by the stored values. Writing mSize directly raises no
        /// size-changed events, and time formatting and old size are not stored, so they come back
        /// at their defaults.
        /// </summary>
        [SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected AStateCardLayoutProvider(SerializationInfo aInfo, StreamingContext aContext)
            :this()
        {
            SerializationInfoHelper helper = new SerializationInfoHelper(aInfo);
            mSize.Height = helper.GetObject<int>(cHeight);
            mSize.Width = helper.GetObject<int>(cWidth);
            mStateDependantFields = helper.GetObject<Dictionary<sbyte, ArrayList>>(cStateFields);
            mCardId = helper.GetObject<Guid>(cCardId);
            mIsShared = helper.GetObject<bool>(cIsShared);

        }


        #region ISerializable Members
        const string cHeight = "height";
        const string cWidth = "width";
        const string cStateFields = "stateFields";
        const string cCardId = "CardId";
        const string cIsShared = "IsShared";
        /// <summary>
        /// Writes exactly the five keys the deserialization constructor reads, so a key renamed
        /// here must be renamed there too.
        /// </summary>
        public void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {

            aInfo.AddValue(cHeight, CardHeight);
            aInfo.AddValue(cWidth, CardWidth);
            aInfo.AddValue(cStateFields, mStateDependantFields);
            aInfo.AddValue(cCardId, mCardId);
            aInfo.AddValue(cIsShared, mIsShared);
        }
        #endregion

        public abstract EMonitorType MonitorType { get; }

        /// <summary>
        /// Where relavent data will be passed through during initialisation
        /// </summary>
        /// <param name="aCccData"></param>
        public abstract void SetCccData(ApplicationData aCccData);

        #region IStateTriggeredLayout Members

        public string StateProperty
        {
            get { return cEventState; }
        }

        /// <summary>
        /// Virtual so a derived layout can report a different property name than IsSecondary.
        /// </summary>
        public virtual string MaskProperty
        {
            get { return "IsSecondary"; }
        }

        /// <summary>
        /// Becomes true only after a derived class assigns MaskCalculator, since its setter is
        /// protected.
        /// </summary>
        public bool IsMaskCalculated
        {
            get { return MaskCalculator != null; }
        }

        public IMaskCalculator<DataRow> MaskCalculator
        {
            get;
            protected set;
        }

        public StateItem[] GetStateValues()
        {
            // Returns a new array each time, so callers cannot reorder or extend the internal
            // state list.
            return mStates.ToArray();
        }

        /// <summary>
        /// Returns an empty array for a null state. Otherwise the value goes through
        /// Convert.ToSByte, which throws for numbers outside -128 to 127. Keys -1 and -2 are both
        /// read before the state is checked, so both must exist. Example: with entries -1, -2 and
        /// 5, state 5 gives fields[-1] then fields[5]; state 40 gives fields[-1] then fields[-2];
        /// state -2 gives only fields[-2].
        /// </summary>
        public CardField[] GetFields(object aStateValue)
        {

            List<CardField> lCardFields = new List<CardField>();
            if (aStateValue != null)
            {
                IEnumerable<CardField> defaultFields = LookupFields(-1);
                IEnumerable<CardField> alwaysShownFields = LookupFields(-2);
                
                sbyte lState = Convert.ToSByte(aStateValue);
                //treat ringingwitheventtype18 and ringing as the same
                if (lState == 17)
                    lState = 2;
                if (mStateDependantFields.ContainsKey(lState))
                {
                    if (lState >= 0)
                    {
                        lCardFields.AddRange(defaultFields);
                    }
                    lCardFields.AddRange(LookupFields(lState));
                }
                else
                {
                    lCardFields.AddRange(defaultFields);
                    lCardFields.AddRange(alwaysShownFields);
                }
            }

            return lCardFields.ToArray();
        }

        /// <summary>
        /// Only a boxed bool true returns the shared static mask; false, null, an integer 1 or the
        /// string "true" all return null.
        /// </summary>
        public CardMask GetCardMask(object state)
        {
            CardMask lMask = null;
            if (state is bool && (bool)state)
            {
                lMask = mCardMask;
            }

            return lMask;
        }

        /// <summary>
        /// Stores the fields for one state after moving every ImageField ahead of the others, each
        /// group keeping its input order. For example, text A, image B, text C is stored as B, A,
        /// C.
        /// </summary>
        public void SetFields(
            object aState,
            CardField[] aCardFields
            )
        {
            ArrayList lImageFields = new ArrayList();
            ArrayList lNormalFields = new ArrayList();
            foreach (CardField field in aCardFields)
            {
                if (field is ImageField)
                {
                    lImageFields.Add(field);
                }
                else
                {
                    lNormalFields.Add(field);
                }
            }
            ArrayList lOrderedFields = new ArrayList(lImageFields);
            lOrderedFields.AddRange(lNormalFields);

            //set lookups
            foreach (LookupField lLookupField in lOrderedFields.OfType<LookupField>())
            {
                lLookupField.Lookup = mMakeBusyLookup;
            }

            #region save fields.
            // Whatever the sign of the state, the new list replaces any earlier entry under that
            // sbyte key rather than merging with it.
            if (Convert.ToSByte(aState) >= 0)
                mStateDependantFields[Convert.ToSByte(aState)] = lOrderedFields;
            else
                mStateDependantFields[Convert.ToSByte(aState)] = lOrderedFields;
            #endregion

            // Raised only after the list is stored, so handlers that call GetFields see the new
            // fields.
            if (FieldsChanged != null)
            {
                FieldsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The state is ignored; every state repaints the rectangle the derived class returns.
        /// </summary>
        public Rectangle GetRepaintRectangle(object aStateValue)
        {
            return GetRepaintRectangle();
        }

        public event SizeChangedHandler CardWidthChanged;
        public event SizeChangedHandler CardHeightChanged;
        public event EventHandler FieldsChanged;

        #endregion
        #region ICardLayoutProvder Members

        public Guid CardId
        {
            get
            {
                return mCardId;
            }
            set
            {
                mCardId = value;
            }
        }
        public bool IsShared
        {
            get
            {
                return mIsShared;
            }
            set
            {
                mIsShared = value;
            }
        }

        /// <summary>
        /// The setter stores the previous width in OldCardWidth before changing it and raises
        /// CardWidthChanged only on a real change, passing new then old. Example: 140 to 200 raises
        /// (200, 140); setting 200 again raises nothing.
        /// </summary>
        public int CardWidth
        {
            get
            {
                return mSize.Width;
            }
            set
            {
                if (value != mSize.Width)
                {
                    OldCardWidth = mSize.Width;
                    mSize.Width = value;
                    if (CardWidthChanged != null)
                    {
                        CardWidthChanged(mSize.Width, OldCardWidth);
                    }
                }
            }

        }

        /// <summary>
        /// Mirrors CardWidth: OldCardHeight is updated first, then CardHeightChanged gets (new,
        /// old) only when the value differs.
        /// </summary>
        public int CardHeight
        {
            get
            {
                return mSize.Height;
            }
            set
            {
                if (value != mSize.Height)
                {
                    OldCardHeight = mSize.Height;
                    mSize.Height = value;
                    if (CardHeightChanged != null)
                    {
                        CardHeightChanged(mSize.Height, OldCardHeight);
                    }
                }
            }
        }

        public bool UseCardMask
        {
            get;
            set;
        }

        /// <summary>
        /// These state-less interface members keep no data; GetFields and GetCardMask return null
        /// and SetFields discards its argument. The fields live only in the state-taking overloads.
        /// </summary>
        public CardField[] GetFields()
        {
            return null;
        }

        public void SetFields(CardField[] fields)
        {
        }

        public CardMask GetCardMask()
        {
            return null;
        }

        /// <summary>
        /// Scales every field rectangle in every state. Convert.ToInt32 rounds to nearest with ties
        /// to even, so 74*1.5 gives 111, 64*0.75 gives 48, and 5*0.5=2.5 gives 2. Card size is not
        /// changed here, and a CardField object held in more than one state's list is scaled once
        /// for each list.
        /// </summary>
        public void RescaleFields(float aScaleFactor)
        {
            foreach (sbyte lState in mStateDependantFields.Keys)
            {
                foreach (CardField lField in mStateDependantFields[lState])
                {
                    Rectangle lPosition = lField.Position;
                    lField.Position = new Rectangle(
                        Convert.ToInt32(lPosition.X * aScaleFactor),
                        Convert.ToInt32(lPosition.Y * aScaleFactor),
                        Convert.ToInt32(lPosition.Width * aScaleFactor),
                        Convert.ToInt32(lPosition.Height * aScaleFactor));
                }
            }
        }

        #endregion

        /// <summary>
        /// Holds the width before the last change; the CardWidth setter writes it, and GetCardWidth
        /// returns it while IsSizeGridToFrame is set.
        /// </summary>
        public int OldCardWidth
        {
            get
            {
                return mOldSize.Width;
            }
            set
            {
                mOldSize.Width = value;
            }
        }
        public int OldCardHeight
        {
            get
            {
                return mOldSize.Height;
            }
            set
            {
                mOldSize.Height = value;
            }
        }
        /// <summary>
        /// IsSizeGridToFrame and GetCardWidth is used only by OverView
        /// 
        /// This flag will be set to true when OverView monitor in this case performs AutoFit of the Cards.
        /// In the next operation of getting the Card Width from the grid,
        /// GetCardWidth will ignore the value calculated my OverView and retain OldCardWidth
        /// and again Set the IsSizeGridToFrame variable to False
        /// Due to this mechanism two different CardWidth is calculated
        /// so that grid will have space to be scrolled and also frame will have excess space which will be utilised for AutoFit.
        /// 
        /// </summary>
        public bool IsSizeGridToFrame { get; set; }

        /// <summary>
        /// Reading has a side effect: when the flag is set it returns OldCardWidth and clears the
        /// flag, so the next read returns CardWidth.
        /// </summary>
        public float GetCardWidth
        {
            get
            {
                if (IsSizeGridToFrame)
                {
                    IsSizeGridToFrame = false;
                    return OldCardWidth;
                }
                else
                {
                    return CardWidth;
                }
            }
        }

        /// <summary>
        /// Passes the base class as the type argument, so the result holds what GetObjectData
        /// writes.
        /// </summary>
        public System.IO.MemoryStream Serialize()
        {
            return Serializer.Serialize<AStateCardLayoutProvider<T>>(this);
        }

        public string ToBase64String()
        {
            return Serializer.ToBase64String<AStateCardLayoutProvider<T>>(this);
        }

        /// <summary>
        /// Visits every state's fields. An IMStateImageField paints its image only when aNewValue
        /// is true and aIsAuditorMode is false; other field types are not touched.
        /// </summary>
        public void SetShowIMState(bool aNewValue, bool aIsAuditorMode)
        {
            foreach (sbyte lStateDependantFieldState in mStateDependantFields.Keys)
            {
                foreach (CardField lStateDependantField in mStateDependantFields[lStateDependantFieldState])
                {
                    if (lStateDependantField is IMStateImageField)
                        lStateDependantField.PaintImage = aNewValue && !aIsAuditorMode;
                }
            }
        }

        

        /// <summary>
        /// Width is integer division of the ideal width by the column count, for example 700 / 3
        /// gives 233. Zero columns throws DivideByZeroException, which is logged as a warning and
        /// leaves the width unchanged. The finally block clears IsSizeGridToFrame, so the flag is
        /// true only while CardWidth's setter and its CardWidthChanged handlers run. A handler that
        /// reads GetCardWidth then gets the previous width and clears the flag.
        /// </summary>
        public void SetIdealSize(Size aIdealSize, int aColumns, int aRows)
        {
            try
            {

                this.IsSizeGridToFrame = true;
                CardWidth = aIdealSize.Width / aColumns;
            }
            catch (DivideByZeroException lException)
            {
                Logger.Log(Level.Warn, lException.ToString());
            }
            finally
            {
                this.IsSizeGridToFrame = false;
            }
        }
        /// <summary>
        /// Called from the base constructor; this is where a derived layout is expected to populate
        /// mStateDependantFields.
        /// </summary>
        protected abstract void CreateCardFields();

        /// <summary>
        /// Appended by SetupStates after the built-in states; like CreateCardFields it runs during
        /// base construction.
        /// </summary>
        protected virtual IEnumerable<StateItem> AdditionalStates()
        {
            return new List<StateItem>();
        }

        #region Time Formating Properties
        /// <summary>
        /// This setter and the two after it act only when the value really changes, and each pushes
        /// all three time settings into every DateTimeField of every state.
        /// </summary>
        protected string TimeFormat
        {
            get
            {
                return this.mTimeFormat;
            }
            set
            {
                if (mTimeFormat != value)
                {
                    mTimeFormat = value;
                    AdjustDateTimeFields();
                }
            }
        }
        protected bool ShowDays
        {
            get
            {
                return this.mShowDays;
            }
            set
            {
                if (mShowDays != value)
                {
                    mShowDays = value;
                    AdjustDateTimeFields();
                }
            }
        }
        protected bool ShowLeadingZeros
        {
            get
            {
                return this.mShowLeadingZeros;
            }
            set
            {
                if (mShowLeadingZeros != value)
                {
                    mShowLeadingZeros = value;
                    AdjustDateTimeFields();
                }
            }
        }
        #endregion

        protected void AddFieldsToState(ArrayList aCardFields, eAGENT_STATES aVoiceState)
        {
            // These are the same fourteen voice states SetupStates lists besides All. A state
            // outside this list is ignored without error and stores nothing.
            var validFieldsStateTypes = new List<eAGENT_STATES>() { eAGENT_STATES.UNKNOWN, eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT, eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD, eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD, eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD, eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD, eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT, eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT, eAGENT_STATES.eAGENT_STATE_VOICE_DND, eAGENT_STATES.eAGENT_STATE_VOICE_IDLE, eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY, eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER, eAGENT_STATES.eAGENT_STATE_VOICE_RINGING, eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY };
            if (validFieldsStateTypes.Contains(aVoiceState))
                mStateDependantFields[(sbyte)aVoiceState] = aCardFields;
        }

        #region Out of the Box Card Properties

        /// <summary>
        /// The out-of-the-box rectangles place a 32 by 32 image at the top left. IM and
        /// silent-monitor icons sit to its right, with the reporting area below them. Time and
        /// right-hand text share the bottom 14-pixel band from y 32 to 46.
        /// </summary>
        protected static System.Drawing.Rectangle RightRectangle()
        {
            return new System.Drawing.Rectangle(74, 32, 64, 14);

        }
        protected static System.Drawing.Rectangle TimeRectangle()
        {
            return new System.Drawing.Rectangle(1, 32, 64, 14);

        }

        protected static System.Drawing.Rectangle ImageRectangle()
        {
            return new System.Drawing.Rectangle(0, 0, 32, 32);
        }
        protected static System.Drawing.Rectangle IMRectangle()
        {
            return new System.Drawing.Rectangle(34, 0, 16, 16);
        }
        protected static System.Drawing.Rectangle SilentMonitorRectangle()
        {
            return new System.Drawing.Rectangle(46, 0, 16, 16);
        }

        protected static System.Drawing.Rectangle ReportingRectangle()
        {
            return new System.Drawing.Rectangle(34, 16, 40, 16);
        }
        protected static System.Drawing.Rectangle FullNameRectangle()
        {
            return new System.Drawing.Rectangle(74, 2, 60, 32);
        }
        #endregion
        
        #region Private and Protected Methods

        /// <summary>
        /// The All item (-1) goes first with its own flags; the rest are keyed by their agent state
        /// converted to sbyte.
        /// </summary>
        private void SetupStates()
        {
            mStates = new List<StateItem>(
                new StateItem[]{
                    new StateItem(Strings.StateItem_All,(sbyte)(-1), false, true),
                    new StateItem(Strings.StateItem_ACDTalk, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD)),
                    new StateItem(Strings.StateItem_ACDHold, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD)),
                    new StateItem(Strings.StateItem_Ringing, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_VOICE_RINGING)),
                    new StateItem(Strings.StateItem_Idle, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_VOICE_IDLE)),
                    new StateItem(Strings.StateItem_NonACDTalk, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD)),
                    new StateItem(Strings.StateItem_NonACDHold, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD)),
                    new StateItem(Strings.StateItem_Outbound, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT)),
                    new StateItem(Strings.StateItem_OutHold, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT)),
                    new StateItem(Strings.StateItem_MKB, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY)),
                    new StateItem(Strings.StateItem_SysMKB, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY)),
                    new StateItem(Strings.StateItem_WorkTimer, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER)),
                    new StateItem(Strings.StateItem_DND, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_VOICE_DND)),
                    new StateItem(Strings.StateItem_Unknown, Convert.ToSByte(eAGENT_STATES.UNKNOWN)),
                    new StateItem(Strings.StateItem_LoggedOut, Convert.ToSByte(eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT)),
                }
                );
            mStates.AddRange(AdditionalStates());

        }

        /// <summary>
        /// Called by the three time-format setters, so changing one setting still rewrites all
        /// three on each DateTimeField.
        /// </summary>
        private void AdjustDateTimeFields()
        {
            foreach (ArrayList fields in mStateDependantFields.Values)
            {
                foreach (CardField cardFieldItem in fields)
                {
                    if (cardFieldItem is DateTimeField)
                    {
                        DateTimeField field = (DateTimeField)cardFieldItem;
                        field.TimeFormat = mTimeFormat;
                        field.ShowDays = mShowDays;
                        field.ShowLeadingZero = mShowLeadingZeros;
                    }
                }
            }
        }
        /// <summary>
        /// Copies the stored ArrayList into a new array, so callers that add to the result do not
        /// change the stored list. A state with no entry throws from the dictionary indexer.
        /// </summary>
        private IEnumerable<CardField> LookupFields(sbyte aState)
        {
            CardField[] lFields = new CardField[mStateDependantFields[aState].Count];
            mStateDependantFields[aState].CopyTo(lFields);
            return lFields;
        }

        #endregion

        #region variables
        
        /// <summary>
        /// Kept as a field because Size is a struct; assignments such as mSize.Width = value only
        /// work on a variable, not on a property.
        /// </summary>
        System.Drawing.Size mSize;
        /// <summary>
        /// determines if the date format should have the prepended days value.
        /// 
        /// </summary>
        private bool mShowDays;
        /// <summary>
        /// determines if leading zeros in date should be padded when time &lt; 10
        /// </summary>
        private bool mShowLeadingZeros;
        private List<StateItem> mStates;

        private string mTimeFormat;

        Guid mCardId;
        bool mIsShared;

        

        /// <summary>
        /// Previous width and height, written by the size setters before they change mSize.
        /// </summary>
        System.Drawing.Size mOldSize;
        #endregion

        #region Abstract

        /// <summary>
        /// Gets the rectangle size of the backdrop for a new state to update.
        /// </summary>
        /// <returns></returns>
        public abstract Rectangle GetRepaintRectangle();
        #endregion

    }

}
