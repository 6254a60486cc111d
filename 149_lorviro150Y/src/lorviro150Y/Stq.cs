/*
 * Declares Stq as an internal class that adds no members to uD.
 */
using System.Data.CData.SimpleDB;
using System.Transactions;

namespace lorviro150Y
{
	internal class Stq: uD {}
}
