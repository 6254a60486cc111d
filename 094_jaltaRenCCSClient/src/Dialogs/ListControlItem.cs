namespace jaltaRen.CCS.Client.Dialogs
{
	/// <summary>
	/// One entry of a bound combo box (WinUtil.SetDataSource): the text shown and the number it
	/// stands for, read through the DisplayMember and ValueMember properties.
	/// </summary>
	public class ListControlItem
	{
		public ListControlItem(string displayMember, int valueMember)
		{
			DisplayMember = displayMember;
			ValueMember = valueMember;
		}

		public string DisplayMember { get; }

		public int ValueMember { get; }

		public override string ToString() => DisplayMember;
	}
}
