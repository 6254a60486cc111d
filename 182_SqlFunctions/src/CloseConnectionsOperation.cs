using System;

namespace SqlFunctions{
   /// <summary>
   /// This class defines the custom close activity for the alive http connections.
   /// </summary>
    internal class CloseConnectionsOperation: IReportOperation {
        
        /// <summary>
        /// Returns the information about the close activity.
        /// </summary>
        /// <returns><see cref="System.String"/> Returns the schema.</returns>
        public string GetDescription() { 
            string _schema = "<rsb:info desc='Close the alive http connections.'>" + 
                             "<input name='connectionid' desc='The connection id.' required='true' />" + 
                             "</rsb:info>";
            return _schema;
        }

        /// <summary>
        /// Closes the alive http connection.
        /// </summary>
        /// <param name="input"><see cref="CommandRequest"/> The request object.</param>
        public void Execute(CommandRequest input) {
            // Releases every kept-alive session whose key starts with the given connection id, so
            // all sessions under that prefix are closed together.
            HttpRequestClient.ReleaseSessionsByPrefix(input.lT("connectionid"));
        }
    }
}
