using System.Collections.Generic;

namespace jaltaRen.WFM.Controller.QuaneFen.Historical
{
	/// <summary>The rows the command returns, in the order the reader gave them.</summary>
	public class Cmd_proc_Reports_UK_Quanefen_IntegrationRowCollection : List<Cmd_proc_Reports_UK_Quanefen_IntegrationRow>
	{
	}
}
