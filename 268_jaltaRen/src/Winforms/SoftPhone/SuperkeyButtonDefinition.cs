/*
 * Defines the Superkey button, which is available only in softphone mode and has blue images and a
 * fixed caption and tooltip. A click sends PressSuperKey to the softphone connector and logs any
 * exception instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.SoftPhone
{
    public class SuperkeyButtonDefinition : PhoneButtonDefinition
    {
        public SuperkeyButtonDefinition(SoftPhoneState state, string strData)
            : base(state, strData)
        {
        }

        #region PhoneButtonDefinition Overrides
        public override Image BigButtonImage
        {
            get { return MyResources.buttonBlueLarge; }
        }

        public override string Caption
        {
            get { return "Superkey"; }
        }

        public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            // Returns null, not an empty enumerator as the other button definitions do, so any
            // code reading ContextMenus must cope with null for this button.
            get { return null; }
        }

        internal override void handleButtonClick()
        {
            // There is no device-controller path and no IsSoftphone check here; only the connector
            // is called.
            try
            {
                this.SoftPhoneState.SoftphoneConnector.PressSuperKey();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "SuperkeyButtonDefinition::handleButtonClick {0} {1}", ex.Message, ex.StackTrace);
            }
        }

        public override bool IsAvailable
        {
            get { return this.SoftPhoneState.IsSoftphone; }
        }

        public override bool IsContextMenuVisible(string MenuKey)
        {
            return false;
        }

        public override Image SmallButtonImage
        {
            get { return MyResources.buttonBlue; }
        }

        public override string ToolTip
        {
            get { return "Superkey"; }
        }
        #endregion
    }
}
