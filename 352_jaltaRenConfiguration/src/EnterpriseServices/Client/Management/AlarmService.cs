/*
 * Bridges a remote alarm event to a local .NET event. RaiseAlarmEvent fires an alarm to the shared
 * event URI. All subscribers to AlarmEventRaised share one remote subscription on that URI,
 * created only when first needed. Remote notifications pass through m_alarmEvent_EventReceived,
 * which fills in a missing sender, and then reach the local handlers.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
	using System;
	using jaltaRen.Framework.Common.Alarms;
	using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
	using jaltaRen.Configuration.EnterpriseServices.Communications.Types;

	public class AlarmService
	{
		private const string AlarmEventUri = "http://www.jaltaRen.com/Alarms/Alarm.evt";

		public void RaiseAlarmEvent(AlarmEventArgs e)
		{
			RemoteEvent.Fire<AlarmEventArgs>(AlarmEventUri, e);
		}	

		public event EventHandler<AlarmEventArgs> AlarmEventRaised
		{
			add
			{
				m_alarmEventRaised += value;

				// The remote subscription is created by the first add made while the client is
				// registered for remote messages. Handlers added before registration are kept, but
				// they receive nothing until a later add finds registration in place.
				if (m_alarmEvent == null && Authentication.Instance.IsRegisteredForRemoteMessages)
				{
					m_alarmEvent = new RemoteEventGeneric<AlarmEventArgs>(AlarmEventUri);
					m_alarmEvent.EventReceived +=
						new EventHandler<AlarmEventArgs>(m_alarmEvent_EventReceived);
					m_alarmEvent.Subscribe();
				}
			}
            remove
			{
				m_alarmEventRaised -= value;

				// Unsubscribes the shared remote event only once the last local handler is gone,
				// so a later add creates and subscribes it again.
				if (m_alarmEventRaised == null && m_alarmEvent != null)
				{
					m_alarmEvent.EventReceived -=
						new EventHandler<AlarmEventArgs>(m_alarmEvent_EventReceived);
					m_alarmEvent.UnSubscribe();
					m_alarmEvent = null;
				}
			}
		}

		private void m_alarmEvent_EventReceived(object sender, AlarmEventArgs e)
		{
			if (string.IsNullOrEmpty(e.Sender))
			{
				// Alarms that arrive without a sender take the identifier of the endpoint that
				// delivered them.
				e.Sender = (sender as EndPoint).Identifier.ToString();
			}
			OnAlarmEventRaised(e);
		}

		private RemoteEventGeneric<AlarmEventArgs> m_alarmEvent;
		private EventHandler<AlarmEventArgs> m_alarmEventRaised;


		protected void OnAlarmEventRaised(AlarmEventArgs args)
		{
			EventHandler<AlarmEventArgs> callback = m_alarmEventRaised;
			if (callback != null)
				callback(this, args);
		}
	}
}
