#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using jaltaRen.Alarms.Common;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.CCS.Client.TimebarView;
using jaltaRen.CCS.Data;
using static jaltaRen.CCS.Data.TimeEventData;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.WinForms.CustomControls;

#endregion

#nullable disable

namespace jaltaRen.WinForms.Monitors.CCSMonitors
{
   /// <summary>
   /// <para>Changes the color of a row.</para>
   /// </summary>
   /// <example>
   /// The following xml sets the color to red:
   /// <code>
   /// &lt;Property class="System.Drawing.Color"&gt;
   ///  &lt;GetObjectData value="System.Drawing.Color|255@0@0"/&gt;
   /// &lt;/Property&gt;
   /// </code>
   /// </example>
   [Serializable]
   internal class AdherenceColorAction : BaseAction, IColourAction
   {
      /// <value>Key used for setting the timebar view containing the timebar to change.</value>
      public const String ADHERENCE_TIMEBARS_TIMEBARVIEW = "AdherenceTimebarsTimebarViewActionTarget";
      /// <value>Key used for setting the adherence row to change color of.</value>
      public const String ADHERENCE_TIMEBARS_ROW = "AdherenceTimebarsRowActionTarget";
      /// <value>Key used for setting the event type ID that will trigger the change.</value>
      public const String ADHERENCE_EVENT_TYPE_ID = "AdherenceEventTypeID";

      /// <value>Key used for de-serialization of timebar back colour.</value>
      private const String TIMEBAR_BACKCOLOR = "TimebarBackColor";
      /// <value>The color to change.</value>
      private Color m_backColor;
      /// <value>The timebar view containing the timebar to change.</value>
      private TimebarView m_timebarView;
      /// <value>The staff employee adherence row to change.</value>
      private EmployeeAdherenceRow m_adherenceRow;
      /// <value>The timebars to change to the new back colour when the action is triggered.</value>
      private readonly Dictionary<Guid, Timebar> m_triggeredTimebars;
      /// <value>The event type ID that triggers this action when present.</value>
      private Guid m_eventTypeID;

      /// <summary>
      /// The event type id stays Guid.Empty until Initialize or EventTypeID sets it. With
      /// Guid.Empty, Perform fires only for events found in neither schedule table.
      /// </summary>
      public AdherenceColorAction(Color backColor, TimebarView timebarView,
                                  EmployeeAdherenceRow adherenceRow)
      {
         this.m_triggeredTimebars = new Dictionary<Guid, Timebar>();
         this.m_backColor = backColor;
         this.m_timebarView = timebarView;
         this.m_adherenceRow = adherenceRow;
      }

      /// <summary>
      /// Constructor used for deserialization of the action from XML.
      /// </summary>
      /// <param name="serializationInfo">The serializationInfo.</param>
      /// <param name="context">The context.</param>
      public AdherenceColorAction(SerializationInfo serializationInfo, StreamingContext context)
      {
         // Only the colour and event type come from the stream. The view and the row must be
         // supplied by Initialize before Perform or Unperform is used.
         m_triggeredTimebars = new Dictionary<Guid, Timebar>();
         m_backColor = (Color)serializationInfo.GetValue(TIMEBAR_BACKCOLOR, typeof (Color));
         m_eventTypeID = (Guid)serializationInfo.GetValue(ADHERENCE_EVENT_TYPE_ID, typeof (Guid));
      }

      /// <summary>
      /// Method to initialize the action before the rule set is executed.
      /// </summary>
      /// <param name="actionTargets">Collection containing the action targets. ActionKey must
      ///          match the setup when the rule set was loaded.</param>
      public override void Initialize(Hashtable actionTargets)
      {
         m_timebarView = actionTargets[ADHERENCE_TIMEBARS_TIMEBARVIEW] as TimebarView;
         m_adherenceRow = actionTargets[ADHERENCE_TIMEBARS_ROW] as EmployeeAdherenceRow;
         // This unboxing cast throws if the key is missing or holds something other than a Guid.
         m_eventTypeID = (Guid)actionTargets[ADHERENCE_EVENT_TYPE_ID];
      }

      public Color BackColor
      {
         get { return m_backColor; }
         set { m_backColor = value; }
      }

      /// <summary>
      /// This action changes only the back colour. ForeColor always reads as Color.Empty and
      /// ignores assignments.
      /// </summary>
      public Color ForeColor
      {
         get { return Color.Empty; }
         set { }
      }

      public EmployeeAdherenceRow AdherenceRow
      {
         get { return m_adherenceRow; }
         set { m_adherenceRow = value; }
      }

      public Guid EventTypeID
      {
         get { return m_eventTypeID; }
         set { m_eventTypeID = value; }
      }
      /// <summary>
      /// The method called when this action should perform its tasks.
      /// </summary>
      public override void Perform()
      {
         Perform(m_adherenceRow);
      }

      /// <summary>
      /// The method called when this action should perform its task for the target.
      /// </summary>
      /// <param name="actionTarget">The agent row to change the color for.</param>
      public override void Perform(Object actionTarget)
      {
         // Color.Empty disables the action. The row's currently scheduled event must have the
         // configured event type; getEventTypeID returns Guid.Empty when the event is in neither
         // table.
         if (!m_backColor.Equals(Color.Empty) &&
             actionTarget is EmployeeAdherenceRow target &&
               getEventTypeID(target.CurrentlyScheduledTimeEventID) == m_eventTypeID)
         {
            Timebar timebar = m_timebarView.GetTimebar(target.Pkey,
                                                       target.CurrentlyScheduledTimeEventID);
            if (timebar != null)
            {
               timebar.BackColor = m_backColor;
               // The timebar is remembered per employee key so Unperform can restore it. A later
               // trigger for the same employee replaces the entry.
               m_triggeredTimebars[target.Pkey] = timebar;
            }
         }
      }

      /// <summary>
      /// The method called when this action should be undone.
      /// </summary>
      public override void Unperform()
      {
         Unperform(m_adherenceRow);
      }

      /// <summary>
      /// The method called when this action should be undone for the target.
      /// </summary>
      /// <param name="actionTarget">The agent row to undo the color change for.</param>
      public override void Unperform(Object actionTarget)
      {
         if (!m_backColor.Equals(Color.Empty) &&
            actionTarget is EmployeeAdherenceRow adherenceRow &&
            m_triggeredTimebars.ContainsKey(adherenceRow.Pkey))
         {
            Timebar timebar = m_triggeredTimebars[adherenceRow.Pkey];
            // The colour is restored only while the event still exists and keeps the same type.
            // Otherwise the entry stays, and the timebar keeps the alarm colour.
            if (timebar != null &&
                  timebar.TimeEvent.RowState != System.Data.DataRowState.Deleted &&
                  timebar.TimeEvent.RowState != System.Data.DataRowState.Detached &&
                  timebar.TimeEvent.EventTypeID == m_eventTypeID)
            {
               // The colour stays Color.Empty when the event is in neither table, or when an
               // embedded event is neither a break nor a job.
               Color color = Color.Empty;

               if (SchedulingData.Instance.TimeEventData.tblShiftTimeEvent
                              .FindByTimeEventID(timebar.TimeEvent.TimeEventID) != null)
               {
                  tblShiftTimeEventRow shiftTimeEvent;
                  shiftTimeEvent = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent
                        .FindByTimeEventID(timebar.TimeEvent.TimeEventID);

                  jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeRow shiftType =
                        SchedulingData.Instance.ConfigurationData.tblShiftType
                              .FindByShiftTypeID(shiftTimeEvent.ShiftTypeID);
                  if (shiftType.IsColorNull())
                  {
                     // Get the default color if the shift doesn't have a color associated to it
                     jaltaRen.CCS.Data.ConfigurationData.tblPreferenceRow colorPreference =
                           SchedulingData.Instance.ConfigurationData.tblPreference
                                 .FindByPreferenceID((short)jaltaRen.CCS.Common.Preference.Display_DefaultColor_Shift);
                     // The preference holds an ARGB integer as text. int.Parse throws if it is not
                     // numeric.
                     color = Color.FromArgb(int.Parse(colorPreference.Value));
                  }
                  else
                  {
                     color = Color.FromArgb(shiftType.Color);
                  }
               }
               else if (SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent
                              .FindByTimeEventID(timebar.TimeEvent.TimeEventID) != null)
               {
                  tblEmbeddedTimeEventRow embeddedTimeEvent;
                  embeddedTimeEvent = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent
                        .FindByTimeEventID(timebar.TimeEvent.TimeEventID);

                  if (embeddedTimeEvent.EventType == (int)jaltaRen.CCS.Common.EventType.Break)
                  {
                     jaltaRen.CCS.Data.ConfigurationData.tblBreakTypeRow breakType =
                           SchedulingData.Instance.ConfigurationData.tblBreakType
                                 .FindByBreakTypeID(embeddedTimeEvent.EventTypeID);
                     if (breakType.IsColorNull())
                     {
                        // Get the default color if the break doesn't have a color associated to it
                        jaltaRen.CCS.Data.ConfigurationData.tblPreferenceRow colorPreference =
                              SchedulingData.Instance.ConfigurationData.tblPreference
                                    .FindByPreferenceID((short)jaltaRen.CCS.Common.Preference.Display_DefaultColor_Break);
                        color = Color.FromArgb(int.Parse(colorPreference.Value));
                     }
                     else
                     {
                        color = Color.FromArgb(breakType.Color);
                     }
                  }
                  else if (embeddedTimeEvent.EventType == (int)jaltaRen.CCS.Common.EventType.Job)
                  {
                     jaltaRen.CCS.Data.ConfigurationData.tblJobTypeRow jobType =
                           SchedulingData.Instance.ConfigurationData.tblJobType
                                 .FindByJobTypeID(embeddedTimeEvent.EventTypeID);
                     if (jobType.IsColorNull())
                     {
                        // Get the default color if the job doesn't have a color associated to it
                        jaltaRen.CCS.Data.ConfigurationData.tblPreferenceRow colorPreference =
                              SchedulingData.Instance.ConfigurationData.tblPreference
                                    .FindByPreferenceID((short)jaltaRen.CCS.Common.Preference.Display_DefaultColor_Job);
                        color = Color.FromArgb(int.Parse(colorPreference.Value));
                     }
                     else
                     {
                        color = Color.FromArgb(jobType.Color);
                     }
                  }
               }
               timebar.BackColor = color;
               // The entry is removed, so a second Unperform for the same row does nothing.
               m_triggeredTimebars.Remove(adherenceRow.Pkey);
            }
         }
      }

      /// <summary>
      /// Gets the current time event type ID of an employee from its time event.
      /// </summary>
      /// <param name="timeEventID">The employee's current time event.</param>
      /// <returns>The event type ID.</returns>
      private static Guid getEventTypeID(Guid timeEventID)
      {
         var eventTypeID = Guid.Empty;
         // The shift table is checked before the embedded table, so an id present in both resolves
         // to the shift type.
         if (SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(timeEventID) != null)
         {
            eventTypeID = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(
               timeEventID).ShiftTypeID;
         }
         else if (SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(timeEventID) != null)
         {
            eventTypeID = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(
               timeEventID).EventTypeID;
         }

         return eventTypeID;
      }

      /// <summary>
      /// Serializes the object.
      /// </summary>
      /// <param name="info">Serialization info.</param>
      /// <param name="context">Serialization context.</param>
      public override void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         // Only the colour and event type are persisted. The view, the row and the triggered
         // timebars exist only at runtime.
         info.AddValue(TIMEBAR_BACKCOLOR, m_backColor);
         info.AddValue(ADHERENCE_EVENT_TYPE_ID, m_eventTypeID);
      }

      /// <summary>
      /// Method to clone this instance.
      /// </summary>
      /// <returns>A cloned instance of this action.</returns>
      public override Object Clone()
      {
         return new AdherenceColorAction(m_backColor, m_timebarView, m_adherenceRow)
                { EventTypeID = m_eventTypeID };
      }
   }
}
