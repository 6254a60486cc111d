namespace jaltaRen.Application.Data.Configuration
{
	/// <summary>
	/// Names of ApplicationData's tables, as the monitor states name the tables they read
	/// (each member's name is the table's name).
	/// </summary>
	public enum ApplicationDataTableNames
	{
		AgentState,
		tblConfig_Agent
	}
}
