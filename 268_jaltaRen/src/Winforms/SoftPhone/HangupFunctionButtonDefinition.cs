/*
 * Defines the Hangup toolbar button, with a fixed caption, tooltip and images and no context menu.
 * In softphone mode it is available when the connector reports some line in Talking state.
 * Otherwise the device controller's CanHangup decides, and the button is false when there is no
 * device state. A click goes to the connector's PerformHangup in softphone mode, with any
 * exception logged and not rethrown, or to the controller's PerformHangup otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.SoftPhone
{
    public class HangupFunctionButtonDefinition : PhoneButtonDefinition
    {
        public HangupFunctionButtonDefinition( SoftPhoneState state, string strData )
            : base( state, strData )
        {
        }

        #region PhoneButtonDefinition Overrides
        public override string Caption
        {
            get { return MyResources.PhoneActionHangup; }
        }

        public override String ToolTip
        {
            get { return Caption; }
        }

        public override Image SmallButtonImage
        {
            get { return MyResources.hangupSmall; }
        }

        public override Image BigButtonImage
        {
            get { return MyResources.hangupBig; }
        }

        public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get
            {
                // Returns an empty enumerator rather than null.
                yield break;
            }
        }

        public override bool IsContextMenuVisible(string MenuKey)
        {
            return false;
        }

        public override bool IsAvailable
        {
            get 
            { 
                // Unlike the Answer button, the softphone branch returns directly and never falls
                // back to the device controller. A softphone with no talking line shows the button
                // unavailable whatever the controller reports.
                if ( this.SoftPhoneState.IsSoftphone )
                {
                    var available = (this.SoftPhoneState.SoftphoneConnector.findLineInState(eLampState.Talking) >= 0);
                    return available;
                }
                else
                    return this.SoftPhoneState.DeviceState != null 
                        && this.SoftPhoneState.DeviceState.Controller.CanHangup;
            }
        }

        internal override void handleButtonClick()
        {
            Logger.Log(Level.Verbose, "HangupFunctionButtonDefinition::handleButtonClick - User pressed Hangup button.");
            if ( this.SoftPhoneState.IsSoftphone )
            {
                try
                {
                    // No line index is passed here, unlike the answer path, which presses a
                    // specific line button.
                    this.SoftPhoneState.SoftphoneConnector.PerformHangup();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "HangupFunctionButtonDefinition::handleButtonClick {0} {1}", ex.Message, ex.StackTrace);
                }
                return;
            }
            else
                this.SoftPhoneState.DeviceState.Controller.PerformHangup();
        }
        #endregion
    }
}
