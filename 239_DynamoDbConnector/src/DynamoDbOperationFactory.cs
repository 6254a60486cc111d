/*
 * Produces a new OperationAdapter on every call; DynamoDbOperationRegistry registers one instance
 * of this factory.
 */
namespace DynamoDbConnector {
	sealed class DynamoDbOperationFactory : OperationFactoryBase {
		public override IOperation CreateOperation() {
			return new OperationAdapter();
		}
	}
}
