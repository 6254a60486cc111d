/*
 * Extends IAction with read-write foreground and background colours, and requires implementers to
 * be serializable and cloneable.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using jaltaRen.Alarms.Common;

namespace jaltaRen.WinForms.Monitors
{
	public interface IColourAction : IAction , ISerializable, ICloneable
	{
		Color ForeColor{get;set;}

		
		Color BackColor {get;set;}
	}
}
