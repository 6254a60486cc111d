/*
 * Softphone toolbar button that stops a pre-announcement. It is offered only while a
 * pre-announcement is playing on either the soft phone or the desk phone, and a click asks the
 * shared audio wrapper to stop playback.
 */
using System.Collections.Generic;
using System.Drawing;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.SoftPhone
{
	public class PreAnnounceStopButtonDefinition : PhoneButtonDefinition
	{
		public PreAnnounceStopButtonDefinition(SoftPhoneState state, string strData) :
			base(state, strData)
		{
		}

		#region BaseClass Overrides
		public override string Caption
		{
			get
			{
				return MyResources.PhoneActionStopPreAnnounce;
			}
		}
		public override string ToolTip
		{
			get
			{
				return MyResources.PhoneActionStopPreAnnounceToolTip;
			}
		}
		public override System.Drawing.Image SmallButtonImage
		{
			get
			{
				return MyResources.preAnnounceStopSmall;
			}
		}
		public override System.Drawing.Image BigButtonImage
		{
			get
			{
				return MyResources.preAnnounceStopBig;
			}
		}
		public override bool IsAvailable
		{
			get
			{
				// Either source playing is enough to enable the button.
				return (SoftPhoneState.AudioWrapper.IsSoftPhonePreAnnouncementPlaying ||
						SoftPhoneState.AudioWrapper.IsDeskPhonePreAnnouncementPlaying);
			}
		}
		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
		{
			get
			{
				return null;
			}
		}
		public override bool IsContextMenuVisible(string MenuKey)
		{
			return false;
		}

		/// <summary>
		/// An empty string is passed to StopPlay; the click is logged first.
		/// </summary>
		internal override void handleButtonClick()
		{
			Logger.Log(Level.Info, "PreAnnounceStopButtonDefinition::handleButtonClick - User pressed StopPreAnnounce button.");
			SoftPhoneState.AudioWrapper.StopPlay(string.Empty);
		}
		#endregion BaseClass Overrides
	}
}
