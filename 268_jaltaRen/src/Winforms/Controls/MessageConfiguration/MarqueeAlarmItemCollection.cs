/*
 * Typed indexer over the base collection's inner list: it yields items as `MarqueeAlarmItem`, or
 * null for any other stored type, and calls `refilterList` after each assignment.
 */
using jaltaRen.Alarms.Common;
using jaltaRen.Alarms.Client;


namespace jaltaRen.WinForms.Controls.MessageConfiguration
{
	public class MarqueeAlarmItemCollection : AlarmItemCollection
	{
		//business logic
		public new MarqueeAlarmItem this[int index]
		{
			get
			{
				return this.InnerList[index] as MarqueeAlarmItem;
			}
			set
			{
				this.InnerList[index] = value;
				this.refilterList();
			}
		}
	}
}
