/*
 * Declares StF as an internal class that adds no members to ul.
 */
using System.Data.CData.SimpleDB;
using System.Transactions;

namespace lorviro150Y
{
	internal class StF: ul {}
}
