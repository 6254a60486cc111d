/*
 * Subclasses HWO, adding only a constructor that forwards both arguments unchanged to the base
 * constructor.
 */
using System.Data.Common;
using System.Transactions;
using cdata.util;

namespace rzo150m
{
	internal class HwoDerived : HWO
	{
		public HwoDerived(object first, object second) : base(first, second)
		{
		}
	}
}
