/*
 * Turns one wallboard plan row into a read-only ISignPlan. A plan holds four numbered threshold
 * decisions, each with an active flag, a beep flag, a threshold, a comparison type, a message key
 * and a variable key. It also holds an else message, an outside-business-hours message, three
 * scheduled messages with their schedules, and keys to its site and sign group. The constructor
 * maps each nullable foreign key to Guid.Empty, defaults a missing comparison type, and wraps any
 * related schedule rows in BusinessSchedule objects. The getters only return what it stored, with
 * Guid keys as text.
 */
namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    using System;
    using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSWallboard;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach the members only through ISignPlan. The
    /// explicit implementations below are not callable on a SignPlan reference without a cast to
    /// the interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("51d45905-58a4-4414-a672-0ad24517a151")]
    public class SignPlan : ISignPlan
    {
        /// <summary>
        /// Stays null when the plan has no business-hours key. In that case BusinessHours returns
        /// null while BusinessHoursSchedulePKey returns the empty Guid's text.
        /// </summary>
        private IBusinessSchedule m_businessHours;
        private Guid m_businessHoursSchedulePKey;
        private bool m_decision1Active;
        private bool m_decision1BeepAtEnd;
        /// <summary>
        /// The threshold for decision 1. This class only stores it next to the comparison type, and
        /// no comparison against a variable happens here.
        /// </summary>
        private int m_decision1EvaluateTo;
        private EvaluationType m_decision1Evaluation;
        private Guid m_decision1MessageToPlayPKey;
        private Guid m_decision1VariablePKey;
        private bool m_decision2Active;
        private bool m_decision2BeepAtEnd;
        private int m_decision2EvaluateTo;
        private EvaluationType m_decision2Evaluation;
        private Guid m_decision2MessageToPlayPKey;
        private Guid m_decision2VariablePKey;
        private bool m_decision3Active;
        private bool m_decision3BeepAtEnd;
        private int m_decision3EvaluateTo;
        private EvaluationType m_decision3Evaluation;
        private Guid m_decision3MessageToPlayPKey;
        private Guid m_decision3VariablePKey;
        private bool m_decision4Active;
        private bool m_decision4BeepAtEnd;
        private int m_decision4EvaluateTo;
        private EvaluationType m_decision4Evaluation;
        private Guid m_decision4MessageToPlayPKey;
        private Guid m_decision4VariablePKey;
        /// <summary>
        /// False when the row's else-beep column is null.
        /// </summary>
        private bool m_elseMessageBeep;
        private Guid m_elseMessagePKey;
        private string m_name;
        private Guid m_outsideBusinessHoursMessagePKey;
        private Guid m_parentSitePKey;
        private Guid m_pKey;
        private bool m_scheduledMessage1Active;
        private Guid m_scheduledMessage1MessagePkey;
        /// <summary>
        /// Built from the first related schedule row, or null when that relation is absent. In the
        /// null case the matching schedule key is Guid.Empty.
        /// </summary>
        private IBusinessSchedule m_scheduledMessage1Schedule;
        private Guid m_scheduledMessage1SchedulePkey;
        private bool m_scheduledMessage2Active;
        private Guid m_scheduledMessage2MessagePkey;
        private IBusinessSchedule m_scheduledMessage2Schedule;
        private Guid m_scheduledMessage2SchedulePkey;
        private bool m_scheduledMessage3Active;
        private Guid m_scheduledMessage3MessagePkey;
        private IBusinessSchedule m_scheduledMessage3Schedule;
        private Guid m_scheduledMessage3SchedulePkey;
        /// <summary>
        /// Read without a null test, so it always holds whatever key the row carries.
        /// </summary>
        private Guid m_signGroupPKey;

        public SignPlan(tblWallBoarder_PlanRow planRow)
        {
            // The key and the wrapped schedule are set together. A non-empty
            // BusinessHoursSchedulePKey therefore always comes with a BusinessSchedule built from
            // the related schedule row.
            if (planRow.IsFKBusinessHoursNull())
            {
                m_businessHoursSchedulePKey = Guid.Empty;
            }
            else
            {
                m_businessHoursSchedulePKey = planRow.FKBusinessHours;
                // The schedule object is built from the related schedule row, so that relation
                // must resolve whenever FKBusinessHours is set.
                m_businessHours = new BusinessSchedule(planRow.tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan);
            }

            m_decision1Active = planRow.Decision1Active;
            m_decision1BeepAtEnd = planRow.Decision1Beep;
            m_decision1EvaluateTo = planRow.Decision1Threshold;
            // A null evaluation key defaults to EvaluateGreaterThanEqual. Otherwise the lookup row's Pkey is cast to
            // EvaluationType, so any unmatched key gives an unnamed enum value.
            m_decision1Evaluation = planRow.IsFKDecision1EvaluationNull() ? EvaluationType.EvaluateGreaterThanEqual : (EvaluationType)planRow.tblLookup_WallSignEvaluationTypeRowBytblLookup_WallSignEvaluationType_tblWallBoarder_Plan.Pkey;
            // Message and variable keys fall back to Guid.Empty when null, independently of
            // Decision1Active. A decision can therefore be active yet name no message or variable,
            // so consumers should check the key as well as the flag.
            m_decision1MessageToPlayPKey = planRow.IsFKDecision1MessageNull() ? Guid.Empty : planRow.FKDecision1Message;
            m_decision1VariablePKey = planRow.IsFKDecision1VariableNull() ? Guid.Empty : planRow.FKDecision1Variable;

            // Decisions 2 to 4 repeat decision 1 column for column. Each reads its comparison type
            // through its own numbered lookup relation, suffixed 1, 2 or 3.
            m_decision2Active = planRow.Decision2Active;
            m_decision2BeepAtEnd = planRow.Decision2Beep;
            m_decision2EvaluateTo = planRow.Decision2Threshold;
            // For example, if FKDecision2Evaluation is null, Decision2Evaluation reports
            // EvaluateGreaterThanEqual whatever Decision2Threshold holds.
            m_decision2Evaluation = planRow.IsFKDecision2EvaluationNull() ? EvaluationType.EvaluateGreaterThanEqual : (EvaluationType)planRow.tblLookup_WallSignEvaluationTypeRowBytblLookup_WallSignEvaluationType_tblWallBoarder_Plan1.Pkey;
            m_decision2MessageToPlayPKey = planRow.IsFKDecision2MessageNull() ? Guid.Empty : planRow.FKDecision2Message;
            m_decision2VariablePKey = planRow.IsFKDecision2VariableNull() ? Guid.Empty : planRow.FKDecision2Variable;

            m_decision3Active = planRow.Decision3Active;
            m_decision3BeepAtEnd = planRow.Decision3Beep;
            m_decision3EvaluateTo = planRow.Decision3Threshold;
            m_decision3Evaluation = planRow.IsFKDecision3EvaluationNull() ? EvaluationType.EvaluateGreaterThanEqual : (EvaluationType)planRow.tblLookup_WallSignEvaluationTypeRowBytblLookup_WallSignEvaluationType_tblWallBoarder_Plan2.Pkey;
            m_decision3MessageToPlayPKey = planRow.IsFKDecision3MessageNull() ? Guid.Empty : planRow.FKDecision3Message;
            m_decision3VariablePKey = planRow.IsFKDecision3VariableNull() ? Guid.Empty : planRow.FKDecision3Variable;

            m_decision4Active = planRow.Decision4Active;
            m_decision4BeepAtEnd = planRow.Decision4Beep;
            m_decision4EvaluateTo = planRow.Decision4Threshold;
            m_decision4Evaluation = planRow.IsFKDecision4EvaluationNull() ? EvaluationType.EvaluateGreaterThanEqual : (EvaluationType)planRow.tblLookup_WallSignEvaluationTypeRowBytblLookup_WallSignEvaluationType_tblWallBoarder_Plan3.Pkey;
            m_decision4MessageToPlayPKey = planRow.IsFKDecision4MessageNull() ? Guid.Empty : planRow.FKDecision4Message;
            m_decision4VariablePKey = planRow.IsFKDecision4VariableNull() ? Guid.Empty : planRow.FKDecision4Variable;

            // The else-beep column is nullable and null maps to false. The four decision beep
            // columns are read directly with no null test.
            m_elseMessageBeep = planRow.IsElseMessageBeepNull() ? false : planRow.ElseMessageBeep;
            m_elseMessagePKey = planRow.IsFKElseMessageNull() ? Guid.Empty : planRow.FKElseMessage;

            m_name = planRow.Name;

            // Outside-hours message key, which is Guid.Empty when unset. It is read independently
            // of whether a business-hours schedule exists.
            m_outsideBusinessHoursMessagePKey = planRow.IsFKMessageOutsideBusinessHoursNull() ? Guid.Empty : planRow.FKMessageOutsideBusinessHours;

            // A plan with no site gets Guid.Empty as its parent site key.
            m_parentSitePKey = planRow.IsFKSiteNull() ? Guid.Empty : planRow.FKSite;
            m_pKey = planRow.Pkey;

            // The active flag is stored as-is, even when the message key or schedule for this slot
            // is missing. Nothing here cross-checks them.
            m_scheduledMessage1Active = planRow.ScheduledMessage1Active;
            m_scheduledMessage1MessagePkey = planRow.IsFKScheduledMessage1PkeyNull() ? Guid.Empty : planRow.FKScheduledMessage1Pkey;

            // Unlike business hours, the scheduled-message schedules are detected by testing the
            // related schedule row for null rather than a foreign-key null check. The stored key
            // is that related row's Pkey.
            if (planRow.tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan1 == null)
            {
                // Schedule and key are cleared together, so an empty key always pairs with a null
                // schedule.
                m_scheduledMessage1Schedule = null;
                m_scheduledMessage1SchedulePkey = Guid.Empty;
            }
            else
            {
                // The schedule and its key are set from the same related row, so
                // ScheduledMessage1Schedule and ScheduledMessage1SchedulePkey always describe one
                // schedule.
                m_scheduledMessage1Schedule = new BusinessSchedule(planRow.tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan1);
                m_scheduledMessage1SchedulePkey = planRow.tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan1.Pkey;
            }

            // Slot 2 repeats slot 1 using the second related schedule relation.
            m_scheduledMessage2Active = planRow.ScheduledMessage2Active;
            m_scheduledMessage2MessagePkey = planRow.IsFKScheduledMessage2PkeyNull() ? Guid.Empty : planRow.FKScheduledMessage2Pkey;

            if (planRow.tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan2 == null)
            {
                m_scheduledMessage2Schedule = null;
                m_scheduledMessage2SchedulePkey = Guid.Empty;
            }
            else
            {
                m_scheduledMessage2Schedule = new BusinessSchedule(planRow.tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan2);
                m_scheduledMessage2SchedulePkey = planRow.tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan2.Pkey;
            }

            // Slot 3 repeats slot 1 using the third related schedule relation.
            m_scheduledMessage3Active = planRow.ScheduledMessage3Active;
            m_scheduledMessage3MessagePkey = planRow.IsFKScheduledMessage3PkeyNull() ? Guid.Empty : planRow.FKScheduledMessage3Pkey;

            if (planRow.tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan3 == null)
            {
                m_scheduledMessage3Schedule = null;
                m_scheduledMessage3SchedulePkey = Guid.Empty;
            }
            else
            {
                m_scheduledMessage3Schedule = new BusinessSchedule(planRow.tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan3);
                m_scheduledMessage3SchedulePkey = planRow.tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan3.Pkey;
            }

            // FKSignGroup is read with no null test, so every plan row must name a sign group.
            m_signGroupPKey = planRow.FKSignGroup;
        }

        IBusinessSchedule ISignPlan.BusinessHours
        {
            get
            {
                // Null when the row had no business-hours key. Callers must test it before using
                // the schedule.
                return m_businessHours;
            }
        }

        string ISignPlan.BusinessHoursSchedulePKey
        {
            get
            {
                // Guid.ToString gives 36-character hyphenated text, which the collection Item
                // methods accept back through new Guid.
                return m_businessHoursSchedulePKey.ToString();
            }
        }

        bool ISignPlan.Decision1Active
        {
            get
            {
                return m_decision1Active;
            }
        }

        bool ISignPlan.Decision1BeepAtEnd
        {
            get
            {
                return m_decision1BeepAtEnd;
            }
        }

        int ISignPlan.Decision1EvaluateTo
        {
            get
            {
                return m_decision1EvaluateTo;
            }
        }

        EvaluationType ISignPlan.Decision1Evaluation
        {
            get
            {
                // Either the lookup Pkey cast to EvaluationType or the EvaluateGreaterThanEqual
                // default when the row had none.
                return m_decision1Evaluation;
            }
        }

        string ISignPlan.Decision1MessageToPlayPKey
        {
            get
            {
                // The empty Guid's text when decision 1 names no message.
                return m_decision1MessageToPlayPKey.ToString();
            }
        }

        string ISignPlan.Decision1VariablePKey
        {
            get
            {
                // The empty Guid's text when decision 1 names no variable.
                return m_decision1VariablePKey.ToString();
            }
        }

        bool ISignPlan.Decision2Active
        {
            get
            {
                return m_decision2Active;
            }
        }

        bool ISignPlan.Decision2BeepAtEnd
        {
            get
            {
                return m_decision2BeepAtEnd;
            }
        }

        int ISignPlan.Decision2EvaluateTo
        {
            get
            {
                return m_decision2EvaluateTo;
            }
        }

        EvaluationType ISignPlan.Decision2Evaluation
        {
            get
            {
                // Defaulted the same way as decision 1 when the row's comparison key is null.
                return m_decision2Evaluation;
            }
        }

        string ISignPlan.Decision2MessageToPlayPKey
        {
            get
            {
                return m_decision2MessageToPlayPKey.ToString();
            }
        }

        string ISignPlan.Decision2VariablePKey
        {
            get
            {
                return m_decision2VariablePKey.ToString();
            }
        }

        bool ISignPlan.Decision3Active
        {
            get
            {
                return m_decision3Active;
            }
        }

        bool ISignPlan.Decision3BeepAtEnd
        {
            get
            {
                return m_decision3BeepAtEnd;
            }
        }

        int ISignPlan.Decision3EvaluateTo
        {
            get
            {
                return m_decision3EvaluateTo;
            }
        }

        EvaluationType ISignPlan.Decision3Evaluation
        {
            get
            {
                // Read through the lookup relation suffixed 2, or defaulted when null.
                return m_decision3Evaluation;
            }
        }

        string ISignPlan.Decision3MessageToPlayPKey
        {
            get
            {
                return m_decision3MessageToPlayPKey.ToString();
            }
        }

        string ISignPlan.Decision3VariablePKey
        {
            get
            {
                return m_decision3VariablePKey.ToString();
            }
        }

        bool ISignPlan.Decision4Active
        {
            get
            {
                return m_decision4Active;
            }
        }

        bool ISignPlan.Decision4BeepAtEnd
        {
            get
            {
                return m_decision4BeepAtEnd;
            }
        }

        int ISignPlan.Decision4EvaluateTo
        {
            get
            {
                return m_decision4EvaluateTo;
            }
        }

        EvaluationType ISignPlan.Decision4Evaluation
        {
            get
            {
                // Read through the lookup relation suffixed 3, or defaulted when null.
                return m_decision4Evaluation;
            }
        }

        string ISignPlan.Decision4MessageToPlayPKey
        {
            get
            {
                return m_decision4MessageToPlayPKey.ToString();
            }
        }

        string ISignPlan.Decision4VariablePKey
        {
            get
            {
                return m_decision4VariablePKey.ToString();
            }
        }

        bool ISignPlan.ElseMessageBeep
        {
            get
            {
                // False either when the row says so or when its column was null, and the two cases
                // are not distinguishable here.
                return m_elseMessageBeep;
            }
        }

        string ISignPlan.ElseMessagePKey
        {
            get
            {
                // The empty Guid's text when no else message is set.
                return m_elseMessagePKey.ToString();
            }
        }

        string ISignPlan.OutsideBusinessHoursMessagePKey
        {
            get
            {
                // The empty Guid's text when the row has no outside-hours message.
                return m_outsideBusinessHoursMessagePKey.ToString();
            }
        }

        string ISignPlan.ParentSitePKey
        {
            get
            {
                // The empty Guid's text when the plan row has no site.
                return m_parentSitePKey.ToString();
            }
        }

        string ISignPlan.Pkey
        {
            get
            {
                // The plan's own key, which SignPlans also uses as its map key.
                return m_pKey.ToString();
            }
        }

        bool ISignPlan.ScheduledMessage1Active
        {
            get
            {
                return m_scheduledMessage1Active;
            }
        }

        string ISignPlan.ScheduledMessage1MessagePkey
        {
            get
            {
                return m_scheduledMessage1MessagePkey.ToString();
            }
        }

        IBusinessSchedule ISignPlan.ScheduledMessage1Schedule
        {
            get
            {
                // Null when the first scheduled message has no related schedule row.
                return m_scheduledMessage1Schedule;
            }
        }

        string ISignPlan.ScheduledMessage1SchedulePkey
        {
            get
            {
                // The key of the same related row the schedule was built from, or the empty Guid's
                // text.
                return m_scheduledMessage1SchedulePkey.ToString();
            }
        }

        bool ISignPlan.ScheduledMessage2Active
        {
            get
            {
                return m_scheduledMessage2Active;
            }
        }

        string ISignPlan.ScheduledMessage2MessagePkey
        {
            get
            {
                return m_scheduledMessage2MessagePkey.ToString();
            }
        }

        IBusinessSchedule ISignPlan.ScheduledMessage2Schedule
        {
            get
            {
                // Null when the second slot has no related schedule row.
                return m_scheduledMessage2Schedule;
            }
        }

        string ISignPlan.ScheduledMessage2SchedulePkey
        {
            get
            {
                return m_scheduledMessage2SchedulePkey.ToString();
            }
        }

        bool ISignPlan.ScheduledMessage3Active
        {
            get
            {
                return m_scheduledMessage3Active;
            }
        }

        string ISignPlan.ScheduledMessage3MessagePkey
        {
            get
            {
                return m_scheduledMessage3MessagePkey.ToString();
            }
        }

        IBusinessSchedule ISignPlan.ScheduledMessage3Schedule
        {
            get
            {
                // Null when the third slot has no related schedule row.
                return m_scheduledMessage3Schedule;
            }
        }

        string ISignPlan.ScheduledMessage3SchedulePkey
        {
            get
            {
                return m_scheduledMessage3SchedulePkey.ToString();
            }
        }

        string ISignPlan.SignGroupPKey
        {
            get
            {
                // Taken directly from the row's FKSignGroup, with no empty fallback.
                return m_signGroupPKey.ToString();
            }
        }

        string ISignPlan.GetName()
        {
            // The plan name exactly as read from the row.
            return m_name;
        }
    }
}
