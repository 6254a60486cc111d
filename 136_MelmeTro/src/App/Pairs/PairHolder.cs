/*
 * Sealed concrete pair whose constructor hands both objects, in order, to PairBase.
 */
namespace App.Pairs
{
	internal sealed class PairHolder : PairBase
	{
		public PairHolder(object first, object second) : base(first, second)
		{
		}
	}
}
