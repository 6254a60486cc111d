/*
 * Defines the Answer toolbar button, with a fixed caption, tooltip and images and no context menu.
 * Availability and clicks try the softphone connector first and fall back to the device
 * controller. When the state reports a softphone, both IsAvailable and handleButtonClick ask the
 * connector for a line in Ringing state. A non-negative index means that line can be answered by
 * pressing its line button. Otherwise the controller's CanAnswer decides availability, and a click
 * calls its PerformAnswer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.SoftPhone
{
    public class AnswerFunctionButtonDefinition : PhoneButtonDefinition
    {
        #region Constructors

        public AnswerFunctionButtonDefinition( SoftPhoneState state, string strData )
            : base( state, strData )
        {
        }

        #endregion

        #region PhoneButtonDefinition Overrides

        public override string Caption
        {
            get { return MyResources.PhoneActionAnswer; }
        }

        public override String ToolTip
        {
            get { return Caption; }
        }

        public override Image SmallButtonImage
        {
            get { return MyResources.answerSmall; }
        }

        public override Image BigButtonImage
        {
            get { return MyResources.answerBig; }
        }

        public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get
            {
                // yield break makes this an iterator that returns an empty enumerator, not null,
                // so callers can loop over it without a null check.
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
                bool   available = false;
                // A negative index from findLineInState means no line is ringing, and the
                // device-controller check below still gets its chance.
                if ( this.SoftPhoneState.IsSoftphone )
                {
                    int lineIndex    = this.SoftPhoneState.SoftphoneConnector.findLineInState(eLampState.Ringing);
                    available     = (lineIndex >= 0);
                    Logger.Log(Level.Verbose, "PhoneState MiAUDIOState - Answer Button LineState is [{0}] isAvailable [{1}]", lineIndex, available);
                }
                if ( !available )
                {
                    // The DeviceState null check short-circuits before Controller is read, so with
                    // no device state the button is unavailable.
                    available = this.SoftPhoneState.DeviceState != null
                                && this.SoftPhoneState.DeviceState.Controller.CanAnswer;
                    Logger.Log(Level.Verbose, "PhoneState MiTAIState - Answer Button isAvailable [{0}]", available);
                }

                return available; 
            }
        }

        internal override void handleButtonClick()
        {
            Logger.Log(Level.Verbose, "handleButtonClick - User pressed Answer button.");
            if ( this.SoftPhoneState.IsSoftphone )
            {
                // The ringing line is looked up again at click time; the result from IsAvailable
                // is not kept.
                int lineIndex = this.SoftPhoneState.SoftphoneConnector.findLineInState(eLampState.Ringing);
                if ( lineIndex >= 0 )
                {
                    // Connector exceptions are logged and swallowed. The return below means the
                    // device controller is not tried after a press, whether it failed or not.
                    try
                    {
                        this.SoftPhoneState.SoftphoneConnector.PressLineButton(lineIndex);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "AnswerFunctionButtonDefinition::handleButtonClick {0} {1}", ex.Message, ex.StackTrace);
                    }
                    return;
                }
                else
                {
                    Logger.Log(Level.Verbose, "Answer Button handleButtonClick lineIndex [{0}], did not work - answering using MiTAI.", lineIndex);
                    // Fallback when the softphone has no ringing line: the device controller
                    // answers instead.
                    this.SoftPhoneState.DeviceState.Controller.PerformAnswer();
                }
            }
            else
            {
                this.SoftPhoneState.DeviceState.Controller.PerformAnswer();
            }
        }

        #endregion
    }
}
