/*
 * Pairs one connector's descriptive metadata with its list of operation script blocks.
 */
namespace SqlFunctions
{
	internal sealed class ConnectorEntry
	{
		public ConnectorInfo metadata = new ConnectorInfo();
		public ObjectList operations = new ObjectList();

		public ConnectorEntry()
		{
		}
	}
}
