/*
 * Declares an empty internal class with no members at all.
 */
using System.Data.Common;

namespace DynamoDbConnector {
  internal class OperationRegistry {
  }
}
