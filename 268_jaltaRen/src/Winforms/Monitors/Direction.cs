/*
 * Up or down direction, stored as 0 and 1.
 */
namespace jaltaRen.WinForms.Monitors
{
	public enum Direction
	{
		UP = 0,
		DOWN = 1,
	}
}
