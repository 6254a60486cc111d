namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// The agent state card layout's keys of its shared field lists (written from
	/// AgentStateCardLayoutProvider): AStateCardLayoutProvider.GetFields draws the fields
	/// under -1 on every card and those under -2 on a card whose state has no list of its own.
	/// </summary>
	public enum ECardState : sbyte
	{
		NULL_STATE = -1,
		UNKNOWN_STATE = -2,
	}

	/// <summary>
	/// The employee state card layout's keys of the same two shared field lists (written from
	/// EmployeeStateCardLayoutProvider).
	/// </summary>
	public enum StateID : sbyte
	{
		Dummy = -1,
		Dummy2 = -2,
	}
}
