/*
 * Relays agent inbox change events from the real-time monitor client to a callback supplied by the
 * owner. Add and remove requests map a device key onto the agent inbox monitor calls.
 * OnAcdConversationChanged passes each AgentInboxChangedEventArgs to the stored callback
 * unchanged, once ReInitializeRealTimeClientEvents has attached it.
 */
using jaltaRen.RTClient;
using System;
using System.Diagnostics.CodeAnalysis;

namespace jaltaRen.Application.Data.RealTime.StateProviders
{
   internal class AcdConversationProvider : StateProviderBase, IDisposable
   {
      #region Fields

      /// <summary>
      /// Receives every inbox change event's arguments; it is invoked without a null check, so it
      /// must be supplied.
      /// </summary>
      private readonly Action<AgentInboxChangedEventArgs> mEventInvoker;

      #endregion Fields



      #region Constructors

      public AcdConversationProvider( RealTimeClientWrapper realTimeClientWrapper, Action<AgentInboxChangedEventArgs> eventInvoker )
         : base( realTimeClientWrapper )
      {
         mEventInvoker = eventInvoker;
      }

      #endregion Constructors

      #region Public Methods

      public override void RefreshMonitor( Guid devicePKey )
      {
      }

      #endregion Public Methods

      #region IDisposable methods

      [SuppressMessage( "Microsoft.Design", "CA1063:ImplementIDisposableCorrectly" )]
      public void Dispose()
      {
         // Only detaches the handler: no remove request is sent for devices still monitored, and
         // MonitorClient itself is not disposed here.
         MonitorClient.AgentInboxChanged -= OnAcdConversationChanged;
      }

      #endregion IDisposable methods

      #region Private Methods

      protected override void SendAddMonitorRequest( Guid devicePKey )
      {
         MonitorClient.AddAgentInboxMonitor( devicePKey );
      }

      protected override void SendRemoveMonitorRequest( Guid devicePKey )
      {
         MonitorClient.RemoveAgentInboxMonitor( devicePKey );
      }

      protected override void ReInitializeRealTimeClientEvents()
      {
         // Removing before adding leaves exactly one subscription, even when this runs more than
         // once, so each event reaches the callback once.
         MonitorClient.AgentInboxChanged -= OnAcdConversationChanged;
         MonitorClient.AgentInboxChanged += OnAcdConversationChanged;
      }

      private void OnAcdConversationChanged( object sender, AgentInboxChangedEventArgs args )
      {
         mEventInvoker.Invoke( args );
      }

      #endregion Private Methods
   }
}
