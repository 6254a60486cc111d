/*
 * Connects a GN8120 headset to the soft phone. Initialize opens the device, subscribes to its
 * button presses and to the line and microphone events of the shared SoftPhoneState, and sets the
 * button LEDs from the current state. A green or red press runs the first call action the device
 * controller currently allows. The white button toggles mute, and the volume keys change the soft
 * phone volume. Line changes redraw the green and red LEDs from all lines, and microphone events
 * switch the white LED. Dispose removes every subscription and disconnects the device, and
 * Initialize calls it first.
 */
using jaltaRen.WinForms.SoftPhone;
using System;

namespace jaltaRen.SoftPhone.Headsets.GN8120
{
  /// <summary>
  /// Summary description for GN8120Connector.
  /// </summary>
  public class GN8120Connector : IHeadsetAdapter
  {
    #region DATA

    /// <summary>
    /// Device handle, which is null before Initialize and after Dispose; Dispose checks it to
    /// decide whether there is a device to disconnect.
    /// </summary>
    private GN8120 m_connector;
    /// <summary>
    /// Shared soft phone state whose events this adapter listens to; it is null after Dispose,
    /// which guards the unsubscribe step.
    /// </summary>
    private SoftPhoneState m_state;

    #endregion

    #region CONSTRUCTOR

    public GN8120Connector()
    {
      m_connector = null;
    }

    #endregion

    #region METHODS

    public void Initialize(SoftPhoneState state)
    {
      // Releasing any earlier device and subscriptions first means a second Initialize leaves one
      // connection and one handler per event.
      Dispose();

      m_state = state;
      m_connector = new GN8120();
      m_connector.Connect();
      m_connector.ButtonPressed += new EventHandler<ButtonPressedEventArgs>(m_connector_ButtonPressed);

      // The LEDs are set once here from the current lines and mute state, because the events
      // subscribed below only report later changes.
      setGreenAndRedButtonLED();
      setWhiteButtonLED(m_state.SoftphoneConnector.IsMuted);
      m_state.DeviceState.LineStateChanged += new EventHandler<DeviceState.LineEventArgs>(DeviceState_LineStateChanged);
      m_state.SoftphoneConnector.SoftPhoneEvent += new EventHandler<SoftphoneEventArgs>(SoftphoneConnector_SoftPhoneEvent);
    }

    public void Dispose()
    {
      if (m_connector != null)
      {
        // Removing a new delegate for the same instance method detaches the one added in
        // Initialize, because delegates compare by target and method.
        m_connector.ButtonPressed -= new EventHandler<ButtonPressedEventArgs>(m_connector_ButtonPressed);
        m_connector.Disconnect();
        m_connector = null;
      }

      if (m_state != null)
      {
        m_state.DeviceState.LineStateChanged -= new EventHandler<DeviceState.LineEventArgs>(DeviceState_LineStateChanged);
        m_state.SoftphoneConnector.SoftPhoneEvent -= new EventHandler<SoftphoneEventArgs>(SoftphoneConnector_SoftPhoneEvent);
        m_state = null;
      }

    }


    #endregion

    #region HEADSET EVENTS

    /// <summary>
    /// Dispatches every key press from the handset
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void m_connector_ButtonPressed(object sender, ButtonPressedEventArgs e)
    {
      switch (e.Button)
      {
        case PF_GN8120_BUTTON.PF_GN8120_GREEN_BUTTON:
          // Only the first allowed action in this chain runs, so if the controller allows both
          // answer and hang up, a green press answers.
          if (m_state.DeviceState.Controller.CanAnswer)
          {
            m_state.DeviceState.Controller.PerformAnswer();
          }
          else if (m_state.DeviceState.Controller.CanSwap)
          {
            m_state.DeviceState.Controller.PerformSwap();
          }
          else if (m_state.DeviceState.Controller.CanHangup)
          {
            m_state.DeviceState.Controller.PerformHangup();
          }
          else
          {
            // this is a valid scenario where all buttons are off. Headset buttons should have no effect.
          }
          break;

        case PF_GN8120_BUTTON.PF_GN8120_WHITE_BUTTON:
          try
          {
            // Errors from the soft phone are swallowed, so a failed mute toggle does not propagate
            // out of the device's button event.
            m_state.SoftphoneConnector.ToggleMute();
          }
          catch (Exception)
          {
          }

          break;

        case PF_GN8120_BUTTON.PF_GN8120_RED_BUTTON:
          // The red button checks cancel, then retrieve, then hold, and runs only the first one
          // the controller allows.
          if (m_state.DeviceState.Controller.CanCancel)
          {
            m_state.DeviceState.Controller.PerformCancel();
          }
          else if (m_state.DeviceState.Controller.CanRetreive)
          {
            m_state.DeviceState.Controller.PerformRetreive();
          }
          else if (m_state.DeviceState.Controller.CanHold)
          {
            m_state.DeviceState.Controller.PerformHold();
          }
          else
          {
            // this is a valid scenario where all buttons are off. Headset buttons should have no effect.
          }
          break;

        case PF_GN8120_BUTTON.PF_GN8120_VOLDOWN_BUTTON:
          try
          {
            m_state.SoftphoneConnector.DecreaseVolume();
          }
          catch (Exception)
          {
          }

          break;

        case PF_GN8120_BUTTON.PF_GN8120_VOLUP_BUTTON:
          try
          {
            m_state.SoftphoneConnector.IncreaseVolume();
          }
          catch (Exception)
          {
          }

          break;
      }
    }

    private void DeviceState_LineStateChanged(object sender, DeviceState.LineEventArgs e)
    {
      // Every line change recomputes both LEDs from all lines, not just the line reported in e.
      setGreenAndRedButtonLED();
    }

    private void SoftphoneConnector_SoftPhoneEvent(object sender, SoftphoneEventArgs e)
    {
      switch (e.EventType)
      {
        case SoftphoneEventType.CONNECTED_MIC:
          // A connected microphone means unmuted, so the white LED goes off; a disconnected
          // microphone lights it.
          setWhiteButtonLED(false);
          break;

        case SoftphoneEventType.DISCONNECTED_MIC:
          setWhiteButtonLED(true);
          break;
      }
    }

    #endregion

    #region HEADSET METHODS

    /// <summary>
    /// Same on/off value pair as the green and red LEDs: 1000 on and 0 off keeps the blue LED lit
    /// while muted, and 0 and 0 turns it off.
    /// </summary>
    private void setWhiteButtonLED(bool isMuted)
    {
      try
      {
        if (isMuted)
        {
          m_connector.SetLEDState(PF_GN8120_COLOR.PF_GN8120_WHITE_BUTTON_BLUE_LED, 1000, 0);
        }
        else
        {
          m_connector.SetLEDState(PF_GN8120_COLOR.PF_GN8120_WHITE_BUTTON_BLUE_LED, 0, 0);
        }
      }
      catch (Exception)
      {
      }
    }

    private void setGreenAndRedButtonLED()
    {
      try
      {
        // All four values stay 0 (LED off) unless a non-idle line sets them. Ringing always sets
        // green to 100/100, while the talking-like and Held states set green only if it is still
        // 0. So with one line ringing and another talking, green blinks 100/100 whatever order the
        // lines come in.
        int greenOn = 0;
        int greenOff = 0;
        int redOn = 0;
        int redOff = 0;

        // An idle line is skipped and adds nothing to the LED values.
        foreach (LineState linestate in m_state.DeviceState.LineStates.Values)
        {
          if (linestate.State == StateOfLine.Idle)
          {
            continue;
          }

          switch (linestate.State)
          {
            case StateOfLine.Ringing:
              greenOn = 100;
              greenOff = 100;
              break;

            case StateOfLine.Talking:
            case StateOfLine.Dialing:
            case StateOfLine.Calling:
            case StateOfLine.Failed:
            case StateOfLine.CampedOn:
              if (greenOn == 0)
              {
                greenOn = 1000;
                greenOff = 0;
              }

              // A held party on an active line sets red to 250/250 without condition, overriding a
              // steady 1000/0 red set earlier by a Holding line.
              if (linestate.HeldParty != null)
              {
                redOn = 250;
                redOff = 250;
              }

              break;

            case StateOfLine.Holding:
              if (redOn == 0)
              {
                redOn = 1000;
                redOff = 0;
              }
              break;

            case StateOfLine.Held:
              if (greenOn == 0)
              {
                greenOn = 250;
                greenOff = 250;
              }
              break;
          }
        }

        // Both LEDs are written even when every value is 0, so an LED left on from an earlier
        // state is turned off.
        m_connector.SetLEDState(PF_GN8120_COLOR.PF_GN8120_GREEN_BUTTON_GREEN_LED, greenOn, greenOff);
        m_connector.SetLEDState(PF_GN8120_COLOR.PF_GN8120_RED_BUTTON_RED_LED, redOn, redOff);
      }
      catch (Exception)
      {
      }
    }

    #endregion
  }
}
