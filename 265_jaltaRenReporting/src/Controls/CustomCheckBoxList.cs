using System.Windows.Forms;

namespace jaltaRen.Reporting.Controls
{
	/// <summary>
	/// Standard picklist with check boxes representing days of week. 
	/// </summary>
	public partial class CustomCheckBoxList : UserControl
	{
		/// <summary>
		/// Indexes run Monday = 0 to Sunday = 6, whatever the Sunday-first layout of the grid.
		/// </summary>
		public enum eDays
		{
			Monday,
			Tuesday,
			Wednesday,
			Thursday,
			Friday,
			Saturday,
			Sunday
		};

		public CustomCheckBoxList()
		{
			InitializeComponent();

			// This runs after InitializeComponent, so it replaces the Saturday position applied
			// from resources.
			this.chkSat.Location = new System.Drawing.Point(155, 19); 
		}

		/// <summary>
		/// Get the count of checkboxes used.
		/// </summary>
		public int Count()
		{
			return 6;
		}

		/// <summary>
		/// Manually set a checkbox's check state.
		/// </summary>
		/// <param name="index">index of item (checkbox) effected</param>
		/// <param name="state">checked state being set</param>
		public void SetItemCheckState(int index, CheckState state)
		{
			// An index outside 0–6 changes nothing.
			switch (index)
			{
				case (int)eDays.Sunday: this.chkSun.CheckState = state; break;
				case (int)eDays.Monday: this.chkMon.CheckState = state; break;
				case (int)eDays.Tuesday: this.chkTue.CheckState = state; break;
				case (int)eDays.Wednesday: this.chkWed.CheckState = state; break;
				case (int)eDays.Thursday: this.chkThurs.CheckState = state; break;
				case (int)eDays.Friday: this.chkFri.CheckState = state; break;
				case (int)eDays.Saturday: this.chkSat.CheckState = state; break;
				default: break;
			}
		}

		/// <summary>
		/// Get the current check state of an item (checkbox)
		/// </summary>
		/// <param name="index">index of item to get check state from</param>
		public CheckState GetItemCheckState(int index)
		{
			// An index outside 0–6 reads as Unchecked instead of throwing.
			switch (index)
			{
				case (int)eDays.Sunday: return this.chkSun.CheckState; 
				case (int)eDays.Monday: return this.chkMon.CheckState; 
				case (int)eDays.Tuesday: return this.chkTue.CheckState; 
				case (int)eDays.Wednesday: return this.chkWed.CheckState; 
				case (int)eDays.Thursday: return this.chkThurs.CheckState; 
				case (int)eDays.Friday: return this.chkFri.CheckState; 
				case (int)eDays.Saturday: return this.chkSat.CheckState; 
				default: return CheckState.Unchecked;
			}
		}
	}
}
