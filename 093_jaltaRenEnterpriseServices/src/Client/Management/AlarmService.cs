/*
 * Sends and receives alarm events over a remote event channel identified by a fixed URI. The first
 * local handler opens and subscribes a shared channel object, if the user is registered for remote
 * messages. Incoming alarms are passed on to local handlers with this service as sender. Removing
 * the last handler closes the channel.
 */
using System;

using jaltaRen.Framework.Common.Alarms;
using jaltaRen.Business.ServiceLayerObjects;


namespace jaltaRen.EnterpriseServices.Client.Management
{
    public class AlarmService
    {
        /// <summary>
        /// Null whenever no remote subscription is active.
        /// </summary>
        Communications.RemoteEventGeneric<AlarmEventArgs> m_alarmEvent;

        public void RaiseAlarmEvent( AlarmEventArgs e )
        {
            Communications.RemoteEvent.Fire( "http://www.jaltaRen.com/Alarms/Alarm.evt", e );
        }

        EventHandler<AlarmEventArgs> m_alarmEventRaised;
        public event EventHandler<AlarmEventArgs> AlarmEventRaised
        {
            add
            {
                m_alarmEventRaised += value;
                // Registration is checked when the handler is added, so if the user is not
                // registered then, a later add can still create the subscription.
                if ( m_alarmEvent == null &&
                    Authentication.Instance.IsRegisteredForRemoteMessages )
                {
                    m_alarmEvent = new Communications.RemoteEventGeneric<AlarmEventArgs>( "http://www.jaltaRen.com/Alarms/Alarm.evt" );
                    m_alarmEvent.EventReceived += new EventHandler<AlarmEventArgs>( m_alarmEvent_EventReceived );
                    m_alarmEvent.Subscribe();
                }
            }
            remove
            {
                m_alarmEventRaised -= value;
                // The shared remote channel is unsubscribed and released only when the last handler
                // is removed, so a later add subscribes again.
                if ( m_alarmEvent != null && m_alarmEventRaised == null &&
                    Authentication.Instance.IsRegisteredForRemoteMessages )
                {
                    // A new delegate for the same method and instance compares equal, so this
                    // removes the handler attached in add.
                    m_alarmEvent.EventReceived -= new EventHandler<AlarmEventArgs>( m_alarmEvent_EventReceived );
                    m_alarmEvent.UnSubscribe();
                    m_alarmEvent = null;
                }                
            }
        }

        void m_alarmEvent_EventReceived( object sender, AlarmEventArgs e )
        {
            // Sender is filled from the delivering endpoint's identifier only when the alarm
            // arrives without one.
            if ( string.IsNullOrEmpty( e.Sender ) )
            {
                e.Sender = ( sender as EnterpriseServices.Communications.Types.EndPoint ).Identifier.ToString();
            }

            OnAlarmEventRaised( e );
        }

        protected void OnAlarmEventRaised( AlarmEventArgs args )
        {
            if ( m_alarmEventRaised != null )
            {
                m_alarmEventRaised( this, args );
            }
        }
    }
}
