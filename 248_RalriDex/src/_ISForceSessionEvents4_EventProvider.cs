using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using Microsoft.Win32;
using RalriDex;

namespace RalriDex
{
	// This class helps the event sink (implementation of the _ISForceSessionEvents4 interface) to connect
	// to the connection point and handles the "Advise" and "Unadvise" calls for each client sink
	// that is connecting to the connection point.
	internal sealed partial class _ISForceSessionEvents4_EventProvider : _ISForceSessionEvents4_Event, System.IDisposable
	{
		private WeakReference 		m_wkConnectionPointContainer = null;
		private ArrayList  			m_aEventSinkHelpers = null;
		private IConnectionPoint 	m_ConnectionPoint = null;

		public _ISForceSessionEvents4_EventProvider( Object objConnectionPointContainerIn )
		{
			// The container is held weakly so this provider does not keep the COM session alive.
			// The cast runs here, so an object without IConnectionPointContainer fails at
			// construction rather than on the first subscription.
			this.m_wkConnectionPointContainer = new WeakReference( (IConnectionPointContainer) objConnectionPointContainerIn );
		}

		public void Dispose()
		{
			// Finalize carries the teardown. SuppressFinalize then stops the garbage collector
			// from running it a second time.
			Finalize();
			System.GC.SuppressFinalize( this );
		}

		/// <summary>
		/// Called only under the lock, and only when no connection point is held. The weakly held
		/// container must still be alive here; if Target is null, the FindConnectionPoint call
		/// throws.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tempConnectionPoint = null;
			// This is the interface ID of the event interface whose connection point is requested.
			// It must match the ID the session's type library declares, or FindConnectionPoint
			// fails.
			System.Guid eventsGuid = new System.Guid( new byte[] { 105, 245, 45, 3, 157, 125, 70, 73, 139, 58, 224, 31, 112, 82, 130, 112 } );
			((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint( ref eventsGuid , out tempConnectionPoint );
			// The field is set only after the lookup has returned. If FindConnectionPoint throws,
			// the provider stays uninitialised and the next add retries Init.
			this.m_ConnectionPoint = tempConnectionPoint;
			// A fresh list is created together with each new connection point. The last removal
			// nulls both, and add/remove rely on that pairing.
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each handler gets its own sink helper and its own Advise cookie, even though all events
		/// share one connection point. Adding the same handler twice gives two helpers, and
		/// removing it once drops only one of them.
		/// </summary>
		public void add_QueryFinished( _ISForceSessionEvents4_QueryFinishedEventHandler eventSink )
		{
			// Every add and remove in this class locks the same object. This keeps Init, the
			// helper list and the final release consistent across threads.
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				// Advise runs before the helper is listed. If Advise throws, nothing is added and
				// the list matches what the source really holds.
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_QueryFinishedDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Removes the first helper whose QueryFinished delegate equals the given one. An unknown
		/// handler, or null, leaves everything unchanged.
		/// </summary>
		public void remove_QueryFinished( _ISForceSessionEvents4_QueryFinishedEventHandler eventSink )
		{
			// This must be the same lock as the add methods, so a removal cannot interleave with
			// Init or Advise.
			lock( this )
			{
				// A null list means no handler of any event is connected, either never added or
				// all removed, so there is nothing to unadvise.
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				// iSinkCount is read once before the loop. This is valid because the loop stops
				// right after the single RemoveAt.
				for ( int i = 0; i < iSinkCount; i++ )
				{
					// The list holds helpers for every event kind. Only the field for this event
					// is set on each helper, so helpers for other events have null here and are
					// skipped by the null test.
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_QueryFinishedDelegate ) && ( sinkHelper.m_QueryFinishedDelegate.Equals( eventSink ) ) )
					{
						// The helper is taken out of the list before Unadvise. If Unadvise throws,
						// the helper is already gone and will not be matched again.
						this.m_aEventSinkHelpers.RemoveAt( i );
						// The cookie from Advise is the only key the connection point accepts to
						// detach this one helper.
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							// iSinkCount is the count before removal, so 1 means the list is now
							// empty for all event kinds. Only then is the shared connection point
							// released.
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							// Clearing this field makes the next add call Init again and obtain a
							// new connection point.
							this.m_ConnectionPoint = null;
							// The list is nulled along with the connection point, so every remove
							// returns early until the next add.
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished; this one stores the handler in the UpdateFinished
		/// slot of its own helper.
		/// </summary>
		public void add_UpdateFinished( _ISForceSessionEvents4_UpdateFinishedEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_UpdateFinishedDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on the UpdateFinished slot only. The
		/// connection point is released only when no helper of any event remains.
		/// </summary>
		public void remove_UpdateFinished( _ISForceSessionEvents4_UpdateFinishedEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_UpdateFinishedDelegate ) && ( sinkHelper.m_UpdateFinishedDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for CreateFinished.
		/// </summary>
		public void add_CreateFinished( _ISForceSessionEvents4_CreateFinishedEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_CreateFinishedDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on CreateFinished only.
		/// </summary>
		public void remove_CreateFinished( _ISForceSessionEvents4_CreateFinishedEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_CreateFinishedDelegate ) && ( sinkHelper.m_CreateFinishedDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for SearchFinished.
		/// </summary>
		public void add_SearchFinished( _ISForceSessionEvents4_SearchFinishedEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_SearchFinishedDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on SearchFinished only.
		/// </summary>
		public void remove_SearchFinished( _ISForceSessionEvents4_SearchFinishedEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_SearchFinishedDelegate ) && ( sinkHelper.m_SearchFinishedDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for RetrieveFinished.
		/// </summary>
		public void add_RetrieveFinished( _ISForceSessionEvents4_RetrieveFinishedEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_RetrieveFinishedDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on RetrieveFinished only.
		/// </summary>
		public void remove_RetrieveFinished( _ISForceSessionEvents4_RetrieveFinishedEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_RetrieveFinishedDelegate ) && ( sinkHelper.m_RetrieveFinishedDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for DeleteFinished.
		/// </summary>
		public void add_DeleteFinished( _ISForceSessionEvents4_DeleteFinishedEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_DeleteFinishedDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on DeleteFinished only.
		/// </summary>
		public void remove_DeleteFinished( _ISForceSessionEvents4_DeleteFinishedEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_DeleteFinishedDelegate ) && ( sinkHelper.m_DeleteFinishedDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for RefreshFinished.
		/// </summary>
		public void add_RefreshFinished( _ISForceSessionEvents4_RefreshFinishedEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_RefreshFinishedDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on RefreshFinished only.
		/// </summary>
		public void remove_RefreshFinished( _ISForceSessionEvents4_RefreshFinishedEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_RefreshFinishedDelegate ) && ( sinkHelper.m_RefreshFinishedDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for GetDeletedFinished.
		/// </summary>
		public void add_GetDeletedFinished( _ISForceSessionEvents4_GetDeletedFinishedEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_GetDeletedFinishedDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on GetDeletedFinished only.
		/// </summary>
		public void remove_GetDeletedFinished( _ISForceSessionEvents4_GetDeletedFinishedEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_GetDeletedFinishedDelegate ) && ( sinkHelper.m_GetDeletedFinishedDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for GetUpdatedFinished.
		/// </summary>
		public void add_GetUpdatedFinished( _ISForceSessionEvents4_GetUpdatedFinishedEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_GetUpdatedFinishedDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on GetUpdatedFinished only.
		/// </summary>
		public void remove_GetUpdatedFinished( _ISForceSessionEvents4_GetUpdatedFinishedEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_GetUpdatedFinishedDelegate ) && ( sinkHelper.m_GetUpdatedFinishedDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for DBSyncStatus.
		/// </summary>
		public void add_DBSyncStatus( _ISForceSessionEvents4_DBSyncStatusEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_DBSyncStatusDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on DBSyncStatus only.
		/// </summary>
		public void remove_DBSyncStatus( _ISForceSessionEvents4_DBSyncStatusEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_DBSyncStatusDelegate ) && ( sinkHelper.m_DBSyncStatusDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for DBSyncFinished.
		/// </summary>
		public void add_DBSyncFinished( _ISForceSessionEvents4_DBSyncFinishedEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_DBSyncFinishedDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on DBSyncFinished only.
		/// </summary>
		public void remove_DBSyncFinished( _ISForceSessionEvents4_DBSyncFinishedEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_DBSyncFinishedDelegate ) && ( sinkHelper.m_DBSyncFinishedDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for StartElement.
		/// </summary>
		public void add_StartElement( _ISForceSessionEvents4_StartElementEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_StartElementDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on StartElement only.
		/// </summary>
		public void remove_StartElement( _ISForceSessionEvents4_StartElementEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_StartElementDelegate ) && ( sinkHelper.m_StartElementDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for EndElement.
		/// </summary>
		public void add_EndElement( _ISForceSessionEvents4_EndElementEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_EndElementDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on EndElement only.
		/// </summary>
		public void remove_EndElement( _ISForceSessionEvents4_EndElementEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_EndElementDelegate ) && ( sinkHelper.m_EndElementDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for UndeleteFinished.
		/// </summary>
		public void add_UndeleteFinished( _ISForceSessionEvents4_UndeleteFinishedEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_UndeleteFinishedDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on UndeleteFinished only.
		/// </summary>
		public void remove_UndeleteFinished( _ISForceSessionEvents4_UndeleteFinishedEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_UndeleteFinishedDelegate ) && ( sinkHelper.m_UndeleteFinishedDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for MergeFinished.
		/// </summary>
		public void add_MergeFinished( _ISForceSessionEvents4_MergeFinishedEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_MergeFinishedDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on MergeFinished only.
		/// </summary>
		public void remove_MergeFinished( _ISForceSessionEvents4_MergeFinishedEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_MergeFinishedDelegate ) && ( sinkHelper.m_MergeFinishedDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for GetOfflineDataFinished.
		/// </summary>
		public void add_GetOfflineDataFinished( _ISForceSessionEvents4_GetOfflineDataFinishedEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_GetOfflineDataFinishedDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on GetOfflineDataFinished only.
		/// </summary>
		public void remove_GetOfflineDataFinished( _ISForceSessionEvents4_GetOfflineDataFinishedEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_GetOfflineDataFinishedDelegate ) && ( sinkHelper.m_GetOfflineDataFinishedDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_QueryFinished, for AckOfflineDataFinished.
		/// </summary>
		public void add_AckOfflineDataFinished( _ISForceSessionEvents4_AckOfflineDataFinishedEventHandler eventSink )
		{
			lock( this )
			{
				// If this is the first sink that is connecting set up the connection point.
				if ( null == this.m_ConnectionPoint )
					Init();

				// Add a new helper that will call the advise for this sink
				_ISForceSessionEvents4_SinkHelper sinkHelper = new _ISForceSessionEvents4_SinkHelper();
				int iCookie = 0;
				// call advise on the interface
				this.m_ConnectionPoint.Advise( sinkHelper, out iCookie );
				// set the cookie
				sinkHelper.m_dwCookie = iCookie;
				// set the dispatcher
				sinkHelper.m_AckOfflineDataFinishedDelegate = eventSink;
				// add the sinkHelper to the list
				this.m_aEventSinkHelpers.Add( sinkHelper );
			}
		}

		/// <summary>
		/// Same pattern as remove_QueryFinished, matching on AckOfflineDataFinished only.
		/// </summary>
		public void remove_AckOfflineDataFinished( _ISForceSessionEvents4_AckOfflineDataFinishedEventHandler eventSink )
		{
			lock( this )
			{
				if ( null == this.m_aEventSinkHelpers )
				{
					return;
				}
				// Find this sink in the helpers and remove the helper. If there are no more helpers in
				// the list then release our connection point and free the list.
				int iSinkCount = this.m_aEventSinkHelpers.Count;
				for ( int i = 0; i < iSinkCount; i++ )
				{
					_ISForceSessionEvents4_SinkHelper sinkHelper = ( (_ISForceSessionEvents4_SinkHelper) this.m_aEventSinkHelpers[i] );

					// compare delegates to determine if this is the sink
					if ( ( null != sinkHelper.m_AckOfflineDataFinishedDelegate ) && ( sinkHelper.m_AckOfflineDataFinishedDelegate.Equals( eventSink ) ) )
					{
						this.m_aEventSinkHelpers.RemoveAt( i );
						this.m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );

						// If this is the last sink then release our connection point and free our list
						if ( 1 == iSinkCount )
						{	
							Marshal.ReleaseComObject( this.m_ConnectionPoint );
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}
	}
}
