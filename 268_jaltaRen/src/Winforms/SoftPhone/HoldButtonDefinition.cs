/*
 * Defines the Hold toolbar button, with red images and no context menu. It is always reported
 * available. A click sends PressHold to the softphone connector in softphone mode, where errors
 * are logged and not rethrown, or PerformHold to the device controller otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.SoftPhone
{
    public class HoldButtonDefinition : PhoneButtonDefinition
    {
        public HoldButtonDefinition(SoftPhoneState state, string strData)
            : base(state, strData)
        {
        }

        #region PhoneButtonDefinition Overrides
        public override String Caption
        {
            get { return MyResources.ContextMenuHold; }
        }

        public override String ToolTip
        {
            get { return Caption; }
        }

        public override Image SmallButtonImage
        {
            get { return MyResources.buttonRed; }
        }

        public override Image BigButtonImage
        {
            get { return MyResources.buttonRedLarge; }
        }

        public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get
            {
                yield break;
            }
        }

        public override bool IsAvailable
        {
            // Always true, so the button stays enabled even when there is no call to hold.
            get { return true; }
        }

        public override bool IsContextMenuVisible(string MenuKey)
        {
            return false;
        }

        internal override void handleButtonClick()
        {
            if ( this.SoftPhoneState.IsSoftphone )
            {
                // A failed press is logged and swallowed, and the return below keeps the
                // device-controller path from running afterwards.
                try
                {
                    this.SoftPhoneState.SoftphoneConnector.PressHold();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "HoldButtonDefinition::handleButtonClick {0} {1}", ex.Message, ex.StackTrace);
                }
                return;
            }
            else
                this.SoftPhoneState.DeviceState.Controller.PerformHold();
        }
        #endregion
    }
}
