using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
	//********************************************************************* 
    // WallboardCommandTypes
	//********************************************************************* 
    /// <summary>
	/// Types of commands that can be sent to a wallboard sign.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The following table shows sample values contained in these elements.
	/// <list type="table">
	/// <listheader><term>Element</term><description>Value</description></listheader>
	/// <item><term>WallboardCommandType</term><description>Unknown</description></item>
	/// <item><term>WallboardCommandType</term><description>GetStatus</description></item>
	/// <item><term>WallboardCommandType</term><description>ResetSign</description></item>
	/// <item><term>WallboardCommandType</term><description>ResetSignGrp</description></item>
	/// <item><term>WallboardCommandType</term><description>DisplayMsg</description></item>
	/// <item><term>WallboardCommandType</term><description>QueryAllSigns</description></item>
	/// <item><term>WallboardCommandType</term><description>SetCurrentTime</description></item>
	/// <item><term>WallboardCommandType</term><description>ReloadDB</description></item>
	/// </list>
	/// </para>
	/// </remarks>
	[XmlTypeAttribute (Namespace="http://www.jaltaren.com/es/2005/07/configuration/types/")]
	public enum WallboardCommandTypes
	{
		/// <summary>
		/// Command is unknown.
		/// </summary>
		Unknown,

		/// <summary>
		/// Get the status of the wallboard sign.
		/// </summary>
		GetStatus,

		/// <summary>
		/// Reset a wallboard sign.
		/// </summary>
		ResetSign,

		/// <summary>
		/// Reset a wallboard sign group.
		/// </summary>
		ResetSignGrp,

		/// <summary>
		/// Display a message on the wallboard sign.
		/// </summary>
		DisplayMsg,

		/// <summary>
		/// Query status of all wallboard signs.
		/// </summary>
		QueryAllSigns,
		
		/// <summary>
		/// Set the current time on the wallboard sign.
		/// </summary>
		SetCurrentTime,

		/// <summary>
		/// Reload the database on the wallboard sign.
		/// </summary>
		ReloadDB,
		// the commands that the site's wall sign pages send
		WALLBOARD_MESSAGE = 8,
		TEST_MESSAGE = 9,
		WB_UPDATE_ALL = 10,
		WB_RESET = 11,
		WB_SETTIME = 12,
		Reload = 13,
		ACDVariable = 14,
		WallBoardDataUpdate = 15,
	}
}
