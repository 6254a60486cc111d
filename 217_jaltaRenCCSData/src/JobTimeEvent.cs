/*
 * A job event embedded in a shift. It always reports EventType Job, looks up its ACD flag and
 * display name by event type ID in the job-type table of the shared configuration, and counts its
 * whole Duration as paid time.
 */
using jaltaRen.CCS.Data.BusinessObjects;

namespace jaltaRen.CCS.Data
{
	public class JobTimeEvent : EmbeddedTimeEvent
	{
    public JobTimeEvent(TimeEventData.tblEmbeddedTimeEventRow embeddedTimeEventRow, ShiftTimeEvent parentTimeEvent)
      : base(embeddedTimeEventRow, parentTimeEvent) { }

    public bool IsACD
    {
      get
      {
        return SchedulingData.Instance.ConfigurationData.tblJobType.FindByJobTypeID(this.m_embeddedTimeEventRow.EventTypeID).IsACD;
      }
    }


    public override jaltaRen.CCS.Common.EventType EventType
		{
      get { return jaltaRen.CCS.Common.EventType.Job; }
		}

    public override string EventTypeName
    {
      get
      {
        return SchedulingData.Instance.ConfigurationData.tblJobType.FindByJobTypeID(EventTypeID).DisplayName;
      }
    }

    public override System.TimeSpan PaidDuration
    {
      get
      {
        return Duration;
      }
    }

	}
}
