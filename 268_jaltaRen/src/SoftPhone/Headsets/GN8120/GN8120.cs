using System;
using System.Runtime.InteropServices;
using System.Threading;
using jaltaRen.SoftPhone.Headsets.GN8120;

namespace jaltaRen.SoftPhone.Headsets.GN8120
{
	#region Helper Classes

	public class ButtonPressedEventArgs : EventArgs
	{
		private PF_GN8120_BUTTON m_button;
		
		// constructors
		public ButtonPressedEventArgs(PF_GN8120_BUTTON button)
		{
			m_button = button;
		}

		public PF_GN8120_BUTTON Button
		{
			get {return m_button;}
		}
	}
	#endregion
	public class GN8120
	{
		#region Private Enums and Structures

		/// <summary>
		/// Return codes of the native connector; -2 means the native queue has nothing more to
		/// read.
		/// </summary>
		private enum PFGN8120Errors : int 
		{
			PF_GN8120_NO_EVENTS = -2, 
			PF_GN8120_ERROR_FAILED  =-1, 
			PF_GN8120_OK = 0 
		};


		/// <summary>
		/// Layout must match the native event struct, since it is filled by reference through
		/// GetEvent.
		/// </summary>
		private struct PF_GN8120_EVENT
		{	
			public PF_GN8120_BUTTON eButtonDown;
		}


		#endregion
		#region Imported methods
		/// <summary>
		/// Entry points are bound by ordinal, so the native export order must stay the same.
		/// </summary>
		[DllImport("PF_GN8120_Connector", EntryPoint="#100", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		private static extern PFGN8120Errors Open(int iNewEventHandle);

		[DllImport("PF_GN8120_Connector", EntryPoint= "#101", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		private static extern PFGN8120Errors Close();

		[DllImport("PF_GN8120_Connector", EntryPoint= "#102", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		private static extern PFGN8120Errors GetEvent(ref PF_GN8120_EVENT EVT);

		[DllImport("PF_GN8120_Connector", EntryPoint= "#103", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		private static extern PFGN8120Errors SetFlashRate(PF_GN8120_COLOR eCOLOR, 
			int iMilliSecondsOn, int iMilliSecondsOFF); 

		[DllImport("PF_GN8120_Connector", EntryPoint= "#104", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
		private static extern PFGN8120Errors SetFlashRate(PF_GN8120_COLOR_STATE eState); 


		#endregion
		#region Instance variables
		EventWaitHandle m_handle					=	null;
		Thread			m_eventPump					=	null;
		bool			m_bIsConnected				=	false;
		#endregion
		#region c'tor
		public GN8120()
		{
			m_bIsConnected	=	 false;
			m_handle		=	null;
			m_eventPump		=	null;
		}

		#endregion

		#region Public Events
		public event EventHandler<ButtonPressedEventArgs> ButtonPressed;

		#endregion

		#region Public methods
		/// <summary>
		/// Connects to the headset
		/// </summary>
		public void	Connect()
		{
			if(m_bIsConnected == false)
			{
				// A handle left from an earlier session is released before a new one is made, so
				// reconnecting does not leak it.
				if(m_handle != null)
				{
					m_handle.Close();
					m_handle	=	null;
				}
				// create the event handle used to signal the event pump thread
				m_handle				=	new EventWaitHandle(false,EventResetMode.AutoReset);
				// open a connection with the headset
				PFGN8120Errors result	=	Open(m_handle.SafeWaitHandle.DangerousGetHandle().ToInt32());

				if(result == PFGN8120Errors.PF_GN8120_OK)
				{
					m_eventPump				=	new Thread(new ThreadStart(processEvents));
					// Background, so an undisconnected pump does not keep the process alive at
					// exit.
					m_eventPump.IsBackground		=	true;
					m_eventPump.Start();
					m_bIsConnected			=	true;
				}
				else
				{
					// On failure nothing stays open and no pump thread is started, so Connect can
					// simply be retried.
					m_handle.Close();
					m_handle				=	null;
					throw new InvalidOperationException("Open method returned " + result.ToString());
				}
			}
			else
			{
				throw new InvalidOperationException("Connection already open");
			}
		}

		/// <summary>
		/// Disconnects from the Gn8120
		/// </summary>
		public void	Disconnect()
		{
			if(m_bIsConnected)
			{
				//stop the event pump
				m_eventPump.Interrupt();
				m_eventPump.Join();
				// close the connection with the headset
				PFGN8120Errors result	=	Close();
				m_handle.Close();
				m_handle	=	null;
				// Set whatever Close returned, so a later Connect is always allowed.
				m_bIsConnected	=	false;
				
			}
		}

		public void		SetLEDState(PF_GN8120_COLOR_STATE colorState)
		{
			if(m_bIsConnected)
			{
				PFGN8120Errors result	=	SetFlashRate(colorState);
				if(result != PFGN8120Errors.PF_GN8120_OK)
				{
					throw	new InvalidOperationException("SetFlashRate returned invalid return code: " + result.ToString());
				}
			}
			else
			{
				throw	new InvalidOperationException("Not connected to GN8120 headset");
			}
		}
		public void		SetLEDState(PF_GN8120_COLOR color,int timeOn,int timeOff)
		{
			if(m_bIsConnected)
			{
				PFGN8120Errors result	=	SetFlashRate(color,timeOn,timeOff);
				if(result != PFGN8120Errors.PF_GN8120_OK)
				{
					throw	new InvalidOperationException("SetFlashRate returned invalid return code: " + result.ToString());
				}
			}
			else
			{
				throw	new InvalidOperationException("Not connected to GN8120 headset");
			}
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// This method asynchronously signals the client that a button was registered on the device
		/// </summary>
		/// <param name="e"></param>
		protected void OnButtonPressed(ButtonPressedEventArgs e)
		{
			// Copying to a local avoids a race with an unsubscribe between the test and the
			// call.
			EventHandler<ButtonPressedEventArgs> handler	=	ButtonPressed;
			if(handler != null)
			{
				// the assumption is that the client will only 
				// do GUI updates at the end of the handler for this event
				handler.BeginInvoke(this,e,new AsyncCallback(buttonPressedCallBack),null);
			}
		}
		/// <summary>
		///  Calls the EndInvoke method for any asynchronous calls made from within BeginInvoke
		/// </summary>
		/// <param name="result"></param>
		private void buttonPressedCallBack(IAsyncResult result)
		{
			try
			{
				// EndInvoke must be called for each BeginInvoke to release its resources and
				// rethrow handler exceptions here.
				ButtonPressed.EndInvoke(result);
			}
			catch(Exception)
			{
				// swallow any unhandled exception including PCE thrown by UI
			}
		}

		private void processEvents()
		{


			try
			{	
				while(true)
				{
					// AutoReset: one signal wakes one wait, so the inner loop drains every queued
					// event before waiting again, otherwise events raised together would be lost.
					m_handle.WaitOne();

					PF_GN8120_EVENT evt					=	new PF_GN8120_EVENT();
					PFGN8120Errors	result				=	GetEvent(ref evt);
					// Stops on NO_EVENTS or FAILED alike; either way the pump goes back to waiting
					// for the next signal.
					while(result == PFGN8120Errors.PF_GN8120_OK)
					{
						// fire the GN8120 Button press event
						OnButtonPressed(new ButtonPressedEventArgs(evt.eButtonDown));
						result	=	GetEvent(ref evt);
					}
				}
			}
			catch(ThreadInterruptedException)//exception to swallow silently, will occur when we disconnect
			{//indicates a request to terminate the thread
			}
		}

		#endregion





		}
	}
