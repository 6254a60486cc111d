/*
 * A disposable headset adapter that is set up from a SoftPhoneState.
 */
using System;

namespace jaltaRen.WinForms.SoftPhone
{
	public interface IHeadsetAdapter : IDisposable
	{
		void Initialize(SoftPhoneState state);
	}
}
