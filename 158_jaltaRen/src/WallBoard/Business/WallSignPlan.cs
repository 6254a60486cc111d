/*
 * Holds one wall-sign plan record in memory and moves it between callers and a data-layer
 * WallSignPlan object. A plan has four numbered decision slots, an else message, links to a site,
 * sign group, business hours and outside-hours message, and three scheduled-message slots. Both
 * constructors bind a data object built from the same connection string. FillMe copies the first
 * row of a result table into the fields, turning database nulls in nullable key columns into
 * Guid.Empty or 0. AddNew and Update push every field back as one long positional argument list,
 * and AddNew records the returned key that Update later targets. The static CreateDefaultSignPlan
 * either returns a site's existing plan or builds one tied to the first schedule.
 */
using System;
using System.Text;
using jaltaRen.ResourceManagerNS;

namespace jaltaRen.WallBoard.Business
{
    /// <summary>
    /// Business-layer wrapper for a single plan. The connection string, the base data object and
    /// the record key _iPkey are inherited from BaseBusiness and are set or used by the members
    /// below.
    /// </summary>
    public class WallSignPlan : BaseBusiness
    {
        /// <summary>
        /// Typed reference to the data-layer object. The constructors also store this same instance
        /// in the inherited _BaseDataObject, so both refer to one object.
        /// </summary>
        jaltaRen.WallBoard.Data.WallSignPlan _WallSignDecisionTreeData;

        #region Class Variables

        string _Name;
        /// <summary>
        /// Each decision slot N (1 to 4) is spread across the matching entries of these parallel
        /// field lines: an active flag, a variable key, an evaluation code, a value to evaluate to,
        /// a message key and a beep-at-end flag.
        /// </summary>
        bool _Decision1Active, _Decision2Active, _Decision3Active, _Decision4Active;
        Guid _FKDecision1Variable, _FKDecision2Variable, _FKDecision3Variable, _FKDecision4Variabel;
        /// <summary>
        /// Evaluation codes are plain ints. When FillMe reads a null evaluation column it stores 0
        /// here.
        /// </summary>
        int _FKDecision1Evaluation, _FKDecision2Evaluation, _FKDecision3Evaluation, _FKDecision4Evaluation;
        /// <summary>
        /// Loaded from the DecisionNThreshold columns. These columns get no null check, so they
        /// must hold a value when FillMe runs.
        /// </summary>
        int _Decision1EvaluateTo, _Decision2EvaluateTo, _Decision3EvaluateTo, _Decision4EvaluateTo;
        Guid _FKDecision1MessageToPlay, _FKDecision2MessageToPlay, _FKDecision3MessageToPlay, _FKDecision4MessageToPlay;
        bool _Decision1BeepAtEnd, _Decision2BeepAtEnd, _Decision3BeepAtEnd, _Decision4BeepAtEnd;
        /// <summary>
        /// FillMe reads the key fields from this line down from nullable columns. A null column
        /// becomes Guid.Empty, so Guid.Empty here means "not set" after a load.
        /// </summary>
        Guid _FKElseMessage;
        bool _ElseMessageBeep;
        Guid _FKSite;
        Guid _FKOutBusHoursPlan;
        Guid _FKBusinessHours;
        /// <summary>
        /// Unlike the other keys, FillMe casts the FKSignGroup column directly with no null check,
        /// so a loaded row must carry a sign group.
        /// </summary>
        Guid _FKSignGroup;
        bool _ScheduledMessage1Active;
        bool _ScheduledMessage2Active;
        bool _ScheduledMessage3Active;
        /// <summary>
        /// Scheduled-message slots 1 to 3 each pair an active flag with two keys. These are loaded
        /// from the FKScheduledMessageNPkey and FKScheduledMessageNSchedule columns.
        /// </summary>
        Guid _ScheduleMessage1Pkey, _ScheduleMessage2Pkey, _ScheduleMessage3Pkey;
        Guid _ScheduleMessage1SchedulePkey, _ScheduleMessage2SchedulePkey, _ScheduleMessage3SchedulePkey;
        /// <summary>
        /// AddNew and Update send this flag to the data layer, but FillMe reads no column for it.
        /// After a load it keeps whatever value it held before.
        /// </summary>
        bool _ApplyBusHoursToAllPlansOnSite;

        /// <summary>
        /// Sits inside the Class Variables region but is an ordinary pass-through property like
        /// those in Get-Sets.
        /// </summary>
        public bool ApplyBusHoursToAllPlansOnSite
        {
            get { return _ApplyBusHoursToAllPlansOnSite; }
            set { _ApplyBusHoursToAllPlansOnSite = value; }
        }

        #endregion

        #region Get-Sets

        public Guid ScheduleMessage3SchedulePkey
        {
            get { return _ScheduleMessage3SchedulePkey; }
            set { _ScheduleMessage3SchedulePkey = value; }
        }

        public Guid ScheduleMessage2SchedulePkey
        {
            get { return _ScheduleMessage2SchedulePkey; }
            set { _ScheduleMessage2SchedulePkey = value; }
        }

        public Guid ScheduleMessage1SchedulePkey
        {
            get { return _ScheduleMessage1SchedulePkey; }
            set { _ScheduleMessage1SchedulePkey = value; }
        }

        public Guid ScheduleMessage3Pkey
        {
            get { return _ScheduleMessage3Pkey; }
            set { _ScheduleMessage3Pkey = value; }
        }

        public Guid ScheduleMessage2Pkey
        {
            get { return _ScheduleMessage2Pkey; }
            set { _ScheduleMessage2Pkey = value; }
        }

        public Guid ScheduleMessage1Pkey
        {
            get { return _ScheduleMessage1Pkey; }
            set { _ScheduleMessage1Pkey = value; }
        }

        public bool ScheduledMessage3Active
        {
            get { return _ScheduledMessage3Active; }
            set { _ScheduledMessage3Active = value; }
        }

        public bool ScheduledMessage2Active
        {
            get { return _ScheduledMessage2Active; }
            set { _ScheduledMessage2Active = value; }
        }

        public bool ScheduledMessage1Active
        {
            get { return _ScheduledMessage1Active; }
            set { _ScheduledMessage1Active = value; }
        }

        /// <summary>
        /// Backed by _FKSignGroup. CreateDefaultSignPlan sets it from the caller's sign group key.
        /// </summary>
        public Guid SignGroup
        {
            get { return _FKSignGroup; }
            set { _FKSignGroup = value; }
        }

        /// <summary>
        /// Backed by _FKBusinessHours. CreateDefaultSignPlan fills it with the key of the first
        /// schedule after sorting by Pkey.
        /// </summary>
        public Guid BusinessHours
        {
            get { return _FKBusinessHours; }
            set { _FKBusinessHours = value; }
        }

        /// <summary>
        /// Backed by _FKOutBusHoursPlan. FillMe loads it from the FKMessageOutsideBusinessHours
        /// column.
        /// </summary>
        public Guid OutsideBusinessHoursMessage
        {
            get { return _FKOutBusHoursPlan; }
            set { _FKOutBusHoursPlan = value; }
        }

        /// <summary>
        /// Backed by _FKSite. FillMe loads it from FKSite, and CreateDefaultSignPlan sets it to the
        /// site the default plan belongs to.
        /// </summary>
        public Guid SiteID
        {
            get { return _FKSite; }
            set { _FKSite = value; }
        }

        /// <summary>
        /// Message key for the else branch. CreateDefaultSignPlan sets it from the caller's message
        /// key when it builds a default plan.
        /// </summary>
        public Guid ElseMessage
        {
            get { return _FKElseMessage; }
            set { _FKElseMessage = value; }
        }

        /// <summary>
        /// AddNew, Update and FillMe go through this property rather than the field. Any logic
        /// added to the accessor would therefore run on load and on save.
        /// </summary>
        public bool ElseMessageBeep
        {
            get { return _ElseMessageBeep; }
            set { _ElseMessageBeep = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public bool Decision1Active
        {
            get { return _Decision1Active; }
            set { _Decision1Active = value; }
        }

        /// <summary>
        /// FillMe loads this from FKDecision1Variable. A null column gives Guid.Empty.
        /// </summary>
        public Guid Decision1Variable
        {
            get { return _FKDecision1Variable; }
            set { _FKDecision1Variable = value; }
        }

        public int Decision1Evaluation
        {
            get { return _FKDecision1Evaluation; }
            set { _FKDecision1Evaluation = value; }
        }

        /// <summary>
        /// FillMe loads this from Decision1Threshold, not from a column named after the property.
        /// </summary>
        public int Decision1EvaluateTo
        {
            get { return _Decision1EvaluateTo; }
            set { _Decision1EvaluateTo = value; }
        }

        /// <summary>
        /// FillMe loads this from FKDecision1Message. Slots 2 to 4 follow the same naming.
        /// </summary>
        public Guid Decision1MessageToPlay
        {
            get { return _FKDecision1MessageToPlay; }
            set { _FKDecision1MessageToPlay = value; }
        }

        public bool Decision1BeepAtEnd
        {
            get { return _Decision1BeepAtEnd; }
            set { _Decision1BeepAtEnd = value; }
        }

        public bool Decision2Active
        {
            get { return _Decision2Active; }
            set { _Decision2Active = value; }
        }

        public Guid Decision2Variable
        {
            get { return _FKDecision2Variable; }
            set { _FKDecision2Variable = value; }
        }

        public int Decision2Evaluation
        {
            get { return _FKDecision2Evaluation; }
            set { _FKDecision2Evaluation = value; }
        }

        public int Decision2EvaluateTo
        {
            get { return _Decision2EvaluateTo; }
            set { _Decision2EvaluateTo = value; }
        }

        public Guid Decision2MessageToPlay
        {
            get { return _FKDecision2MessageToPlay; }
            set { _FKDecision2MessageToPlay = value; }
        }

        public bool Decision2BeepAtEnd
        {
            get { return _Decision2BeepAtEnd; }
            set { _Decision2BeepAtEnd = value; }
        }

        public bool Decision3Active
        {
            get { return _Decision3Active; }
            set { _Decision3Active = value; }
        }

        public Guid Decision3Variable
        {
            get { return _FKDecision3Variable; }
            set { _FKDecision3Variable = value; }
        }

        public int Decision3Evaluation
        {
            get { return _FKDecision3Evaluation; }
            set { _FKDecision3Evaluation = value; }
        }

        public int Decision3EvaluateTo
        {
            get { return _Decision3EvaluateTo; }
            set { _Decision3EvaluateTo = value; }
        }

        public Guid Decision3MessageToPlay
        {
            get { return _FKDecision3MessageToPlay; }
            set { _FKDecision3MessageToPlay = value; }
        }

        public bool Decision3BeepAtEnd
        {
            get { return _Decision3BeepAtEnd; }
            set { _Decision3BeepAtEnd = value; }
        }

        public bool Decision4Active
        {
            get { return _Decision4Active; }
            set { _Decision4Active = value; }
        }

        /// <summary>
        /// Backed by the field _FKDecision4Variabel, which is spelled differently from the other
        /// slots' fields. Keep that name when editing FillMe, AddNew or Update.
        /// </summary>
        public Guid Decision4Variable
        {
            get { return _FKDecision4Variabel; }
            set { _FKDecision4Variabel = value; }
        }

        public int Decision4Evaluation
        {
            get { return _FKDecision4Evaluation; }
            set { _FKDecision4Evaluation = value; }
        }

        public int Decision4EvaluateTo
        {
            get { return _Decision4EvaluateTo; }
            set { _Decision4EvaluateTo = value; }
        }

        public Guid Decision4MessageToPlay
        {
            get { return _FKDecision4MessageToPlay; }
            set { _FKDecision4MessageToPlay = value; }
        }

        public bool Decision4BeepAtEnd
        {
            get { return _Decision4BeepAtEnd; }
            set { _Decision4BeepAtEnd = value; }
        }


        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// Builds the data object first, then passes vID to the inherited GetIndividual. The data
        /// object therefore exists before any inherited lookup runs.
        /// </summary>
        public WallSignPlan(string vConnectionString, System.Guid vID)
        {
            _ConnectionString = vConnectionString;

            _WallSignDecisionTreeData = new jaltaRen.WallBoard.Data.WallSignPlan(vConnectionString);
            // Shares the same data object with BaseBusiness, so inherited members and this class
            // work through one instance.
            _BaseDataObject = _WallSignDecisionTreeData;

            GetIndividual(vID);
        }

        /// <summary>
        /// Creates an empty plan with only the data object bound. Fields keep their defaults
        /// (false, 0, Guid.Empty, null name) until set, and it is used this way to build a new plan
        /// before calling AddNew.
        /// </summary>
        public WallSignPlan(string vConnectionString)
        {
            _ConnectionString = vConnectionString;

            _WallSignDecisionTreeData = new jaltaRen.WallBoard.Data.WallSignPlan(vConnectionString);
            _BaseDataObject = _WallSignDecisionTreeData;
        }

        #endregion


        #region BaseBusiness Overrides Functions

        /// <summary>
        /// Sends every field to the data layer positionally and stores the returned key in _iPkey,
        /// so a later Update on this instance targets the new row. Many neighbouring arguments
        /// share a type (bool, Guid, int), so swapping two would still compile. The order here must
        /// match the data layer's parameter list exactly.
        /// </summary>
        public override Guid AddNew()
        {
            _iPkey = _WallSignDecisionTreeData.AddNew(_Name,
                                                       _Decision1Active,
                                                       _FKDecision1Variable,
                                                       _FKDecision1Evaluation,
                                                       _Decision1EvaluateTo,
                                                       _FKDecision1MessageToPlay,
                                                       _Decision1BeepAtEnd,
                                                       _Decision2Active,
                                                       _FKDecision2Variable,
                                                       _FKDecision2Evaluation,
                                                       _Decision2EvaluateTo,
                                                       _FKDecision2MessageToPlay,
                                                       _Decision2BeepAtEnd,
                                                       _Decision3Active,
                                                       _FKDecision3Variable,
                                                       _FKDecision3Evaluation,
                                                       _Decision3EvaluateTo,
                                                       _FKDecision3MessageToPlay,
                                                       _Decision3BeepAtEnd,
                                                       _Decision4Active,
                                                       _FKDecision4Variabel,
                                                       _FKDecision4Evaluation,
                                                       _Decision4EvaluateTo,
                                                       _FKDecision4MessageToPlay,
                                                       _Decision4BeepAtEnd,
                                                       _FKElseMessage,
                                                       ElseMessageBeep,
                                                       _FKSite,
                                                       _FKOutBusHoursPlan,
                                                       _FKBusinessHours,
                                                       _FKSignGroup,
                                                       _ScheduledMessage1Active,
                                                       _ScheduledMessage2Active,
                                                       _ScheduledMessage3Active,
                                                       _ScheduleMessage1Pkey,
                                                       _ScheduleMessage2Pkey,
                                                       _ScheduleMessage3Pkey,
                                                       _ScheduleMessage1SchedulePkey,
                                                       _ScheduleMessage2SchedulePkey,
                                                       _ScheduleMessage3SchedulePkey,
                                                       _ApplyBusHoursToAllPlansOnSite);
            // Returns the same key just stored in _iPkey. CreateDefaultSignPlan passes this value
            // on to its caller.
            return _iPkey;
        }

        /// <summary>
        /// Writes all fields back under the current _iPkey, which FillMe or AddNew must have set
        /// first. The argument order after the key mirrors AddNew and must match the data layer's
        /// Update signature.
        /// </summary>
        public override void Update()
        {
            _WallSignDecisionTreeData.Update(_iPkey,
                                              _Name,
                                                       _Decision1Active,
                                                       _FKDecision1Variable,
                                                       _FKDecision1Evaluation,
                                                       _Decision1EvaluateTo,
                                                       _FKDecision1MessageToPlay,
                                                       _Decision1BeepAtEnd,
                                                       _Decision2Active,
                                                       _FKDecision2Variable,
                                                       _FKDecision2Evaluation,
                                                       _Decision2EvaluateTo,
                                                       _FKDecision2MessageToPlay,
                                                       _Decision2BeepAtEnd,
                                                       _Decision3Active,
                                                       _FKDecision3Variable,
                                                       _FKDecision3Evaluation,
                                                       _Decision3EvaluateTo,
                                                       _FKDecision3MessageToPlay,
                                                       _Decision3BeepAtEnd,
                                                       _Decision4Active,
                                                       _FKDecision4Variabel,
                                                       _FKDecision4Evaluation,
                                                       _Decision4EvaluateTo,
                                                       _FKDecision4MessageToPlay,
                                                       _Decision4BeepAtEnd,
                                                       _FKElseMessage,
                                                       ElseMessageBeep,
                                                       _FKSite,
                                                       _FKOutBusHoursPlan,
                                                       _FKBusinessHours,
                                                       _FKSignGroup,
                                                       _ScheduledMessage1Active,
                                                       _ScheduledMessage2Active,
                                                       _ScheduledMessage3Active,
                                                       _ScheduleMessage1Pkey,
                                                       _ScheduleMessage2Pkey,
                                                       _ScheduleMessage3Pkey,
                                                       _ScheduleMessage1SchedulePkey,
                                                       _ScheduleMessage2SchedulePkey,
                                                       _ScheduleMessage3SchedulePkey,
                                                       _ApplyBusHoursToAllPlansOnSite);
        }

        /// <summary>
        /// Copies the first row of vData into the fields. Any further rows are ignored, and an
        /// empty table leaves every field, including _iPkey, unchanged.
        /// </summary>
        public override void FillMe(System.Data.DataTable vData)
        {
            System.Data.DataRowCollection rc = vData.Rows;

            // Guards against an empty result so the rc[0] indexing below never runs on a table
            // with no rows.
            if (rc.Count > 0)
            {
                // The key column is cast directly, so it must be present and non-null in any row
                // this method reads.
                this._iPkey = (Guid)rc[0]["PKey"];
                _Name = Convert.ToString(rc[0]["Name"]);
                // Convert.ToBoolean throws on DBNull, so every active and beep flag column read
                // this way must be non-null.
                _Decision1Active = Convert.ToBoolean(rc[0]["Decision1Active"]);
                // IIf is an ordinary function that returns object, so both branches are evaluated
                // and the result is cast back to Guid. For example, a null FKDecision1Variable
                // yields Guid.Empty, while a stored key comes through unchanged.
                _FKDecision1Variable = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKDecision1Variable"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKDecision1Variable"]);
                // Same null mapping for an int column: a null evaluation code becomes 0 before
                // Convert.ToInt32, and a stored 3 stays 3.
                _FKDecision1Evaluation = Convert.ToInt32(Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKDecision1Evaluation"] == System.DBNull.Value, 0, rc[0]["FKDecision1Evaluation"]));
                // No null check here. A DBNull threshold would make Convert.ToInt32 throw, so the
                // column must always be populated.
                _Decision1EvaluateTo = Convert.ToInt32(rc[0]["Decision1Threshold"]);
                _FKDecision1MessageToPlay = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKDecision1Message"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKDecision1Message"]);
                _Decision1BeepAtEnd = Convert.ToBoolean(rc[0]["Decision1Beep"]);
                _Decision2Active = Convert.ToBoolean(rc[0]["Decision2Active"]);
                _FKDecision2Variable = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKDecision2Variable"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKDecision2Variable"]);
                _FKDecision2Evaluation = Convert.ToInt32(Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKDecision2Evaluation"] == System.DBNull.Value, 0, rc[0]["FKDecision2Evaluation"]));
                _Decision2EvaluateTo = Convert.ToInt32(rc[0]["Decision2Threshold"]);
                _FKDecision2MessageToPlay = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKDecision2Message"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKDecision2Message"]);
                _Decision2BeepAtEnd = Convert.ToBoolean(rc[0]["Decision2Beep"]);

                _Decision3Active = Convert.ToBoolean(rc[0]["Decision3Active"]);
                _FKDecision3Variable = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKDecision3Variable"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKDecision3Variable"]);
                _FKDecision3Evaluation = Convert.ToInt32(Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKDecision3Evaluation"] == System.DBNull.Value, 0, rc[0]["FKDecision3Evaluation"]));
                _Decision3EvaluateTo = Convert.ToInt32(rc[0]["Decision3Threshold"]);
                _FKDecision3MessageToPlay = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKDecision3Message"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKDecision3Message"]);
                _Decision3BeepAtEnd = Convert.ToBoolean(rc[0]["Decision3Beep"]);

                _Decision4Active = Convert.ToBoolean(rc[0]["Decision4Active"]);
                _FKDecision4Variabel = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKDecision4Variable"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKDecision4Variable"]);
                _FKDecision4Evaluation = Convert.ToInt32(Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKDecision4Evaluation"] == System.DBNull.Value, 0, rc[0]["FKDecision4Evaluation"]));
                _Decision4EvaluateTo = Convert.ToInt32(rc[0]["Decision4Threshold"]);
                _FKDecision4MessageToPlay = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKDecision4Message"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKDecision4Message"]);
                _Decision4BeepAtEnd = Convert.ToBoolean(rc[0]["Decision4Beep"]);
                // The outside-business-hours key comes from FKMessageOutsideBusinessHours and
                // lands in _FKOutBusHoursPlan, which the OutsideBusinessHoursMessage property
                // exposes.
                _FKOutBusHoursPlan = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKMessageOutsideBusinessHours"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKMessageOutsideBusinessHours"]);
                _FKBusinessHours = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKBusinessHours"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKBusinessHours"]);
                _FKSite = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKSite"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKSite"]);
                _FKElseMessage = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKElseMessage"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKElseMessage"]);
                // Assigned through the property rather than the field, matching AddNew and Update.
                ElseMessageBeep = Convert.ToBoolean(rc[0]["ElseMessageBeep"]);
                // Direct cast with no null mapping. A null FKSignGroup throws an
                // InvalidCastException here, which stops the fields after it from being filled.
                _FKSignGroup = (Guid)rc[0]["FKSignGroup"];
                _ScheduledMessage1Active = Convert.ToBoolean(rc[0]["ScheduledMessage1Active"]);
                _ScheduledMessage2Active = Convert.ToBoolean(rc[0]["ScheduledMessage2Active"]);
                _ScheduledMessage3Active = Convert.ToBoolean(rc[0]["ScheduledMessage3Active"]);
                // Each scheduled-message slot loads its message key and schedule key separately. A
                // null column becomes Guid.Empty, so a slot can be active with either key unset.
                _ScheduleMessage1Pkey = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKScheduledMessage1Pkey"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKScheduledMessage1Pkey"]);
                _ScheduleMessage2Pkey = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKScheduledMessage2Pkey"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKScheduledMessage2Pkey"]);
                _ScheduleMessage3Pkey = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKScheduledMessage3Pkey"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKScheduledMessage3Pkey"]);
                _ScheduleMessage1SchedulePkey = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKScheduledMessage1Schedule"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKScheduledMessage1Schedule"]);
                _ScheduleMessage2SchedulePkey = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKScheduledMessage2Schedule"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKScheduledMessage2Schedule"]);
                _ScheduleMessage3SchedulePkey = (Guid)Microsoft.VisualBasic.Interaction.IIf(rc[0]["FKScheduledMessage3Schedule"] == System.DBNull.Value, System.Guid.Empty, rc[0]["FKScheduledMessage3Schedule"]);
            }

            // Only clears the local reference. The caller's table and its rows are untouched.
            rc = null;
        }

        #endregion

        /// <summary>
        /// Returns the key of a plan for SiteKey. If the site already has any plan, the first row's
        /// Pkey is returned and nothing is created. Otherwise a new plan is added that links the
        /// site, sign group and else message to the first schedule found. If no schedule exists, it
        /// returns Guid.Empty and adds nothing.
        /// </summary>
        public static Guid CreateDefaultSignPlan(string ConnStr, Guid SiteKey, Guid SignGroupKey, Guid SignMessageKey)
        {
            System.Guid outGuid;

            jaltaRen.WallBoard.Data.WallSignPlan data = new jaltaRen.WallBoard.Data.WallSignPlan(ConnStr);

            // Existence is judged per site only. SignGroupKey and SignMessageKey play no part in
            // whether an existing plan is reused.
            System.Data.DataTable existing = data.GetAll(SiteKey);

            if (existing.Rows.Count == 0)
            {
                System.Data.DataTable scheduleTable;
                var objScheduleData = new jaltaRen.Configuration.Data.Schedule(ConnStr);
                // The try/finally releases the schedule data object even when getAll throws. In
                // that case the exception still propagates and no plan is created.
                try
                {
                    scheduleTable = objScheduleData.getAll();
                }
                finally
                {
                    objScheduleData.Dispose();
                }
                // Sorting the default view by Pkey ascending makes the choice of schedule
                // independent of the order the rows came back in.
                scheduleTable.DefaultView.Sort = "Pkey ASC";

                System.Guid scheduleKey;

                // With at least one schedule, the lowest Pkey in the sorted view becomes the new
                // plan's business hours.
                if (scheduleTable.DefaultView.Count > 0)
                {
                    scheduleKey = (System.Guid)scheduleTable.DefaultView[0]["PKey"];
                }
                else
                {
                    // No schedule to attach, so the method returns Guid.Empty as a "nothing
                    // created" result rather than adding a plan without business hours.
                    outGuid = System.Guid.Empty;
                    return outGuid;
                }

                // Uses the constructor that loads nothing, so every property not set below keeps
                // its default. All four decision slots and all scheduled messages start inactive,
                // with Guid.Empty keys and 0 codes.
                WallSignPlan sp = new WallSignPlan(ConnStr);
                sp.BusinessHours = scheduleKey;
                sp.SiteID = SiteKey;
                sp.SignGroup = SignGroupKey;
                sp.ElseMessage = SignMessageKey;

                // The plan name is read from the resource manager entry "12" rather than passed in
                // by the caller.
                var rm = new PFResourceManager();
                sp.Name = rm.GetString("12");
                
                // AddNew inserts the row and returns its new key, which becomes the method's
                // result.
                outGuid = sp.AddNew();
            }
            else
            {
                // Only the first row returned by GetAll is used, so with several plans on a site
                // the result depends on the order the data layer returns them.
                outGuid = (System.Guid)existing.Rows[0]["Pkey"];
            }

            return outGuid;
        }
    }
}
