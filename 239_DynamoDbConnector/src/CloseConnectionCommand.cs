/*
 * Reads the connectionid input from the context and passes it to ConnectionRegistry.S, and
 * GetDescription advertises that single required input.
 */
namespace DynamoDbConnector
{
    class CloseConnectionCommand : IConnector
    {

        #region IConnector Members

        public string GetDescription()
        {
            string info = "<rsb:info desc='Close the alive http connections.'><input name='connectionid' desc='The connection id.' required='true' /></rsb:info>";

            return info;
        }

        public void Execute(ConnectorContext context)
        {
            string connid = context.Qc("connectionid");
            ConnectionRegistry.S(connid);
        }

        #endregion
    }
}
