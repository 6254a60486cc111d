/*
 * Adapts DynamoDbFilterBuilder to IOperation: GetColumns returns its supported operation names,
 * and Translate passes the name and context to it to build the value.
 */
namespace DynamoDbConnector {
    internal class OperationAdapter : IOperation {
		private DynamoDbFilterBuilder filterBuilder = new DynamoDbFilterBuilder();

	    public override ItemList<string> GetColumns() {
	    	ItemList<string> operations = filterBuilder.GetSupportedOperations();
		    return operations;
	    }

	    public override string Translate(string name, OperationContext operationContext) {
	    	string value = filterBuilder.BuildOperationValue(name, operationContext);
		    return value;
	    }
    }
}
