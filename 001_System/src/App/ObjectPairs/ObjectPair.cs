/*
 * Defines a sealed, concrete pair type that adds no members of its own and passes both of its
 * objects straight to ObjectPairBase.
 */
using System.Collections.Concurrent;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Transactions;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace App.ObjectPairs
{
	internal sealed class ObjectPair : ObjectPairBase
	{
		public ObjectPair(object first, object second) : base(first, second)
		{
		}
	}
}
