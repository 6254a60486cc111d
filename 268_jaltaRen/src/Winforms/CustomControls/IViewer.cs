/*
 * Reports a lookup Type and pulls the lookup value from an object.
 */
using System;

namespace jaltaRen.WinForms.CustomControls
{
	public interface IViewer
	{
		Type LookupType { get; }
		object GetLookupValue(object obj);
	}
}
