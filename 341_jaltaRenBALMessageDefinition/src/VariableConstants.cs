/*
 * Holds the number of effect flags each message definition tracks.
 */
namespace jaltaRen.BAL.MessageDefinition
{
	public class VariableConstants
	{
		public VariableConstants()
		{
		}

		public const int NUM_OF_EFFECTS = 11;

}
}
