/*
 * Leaf node for numbers and names that evaluates to a double, either a parsed literal or an
 * argument selected by an "@p" name.
 */
using System;
namespace SqlFunctions
{
	internal sealed class ParameterNode : ExpressionNode
	{
		private String exprVal;
		internal int Position;
		public ParameterNode(int _pos, String _exp, int _exprType) : base(_exprType)
		{
			Position = _pos;
			exprVal = _exp;
		}


		protected internal override Object Evaluate(String[] _args)
		{
			try
			{
				if(exprVal.StartsWith("@p"))
				{
					String idxString = StringUtil.JY(exprVal, 2);
					// The index is parsed from StringUtil.JY(exprVal, 2) and counted from 1, so a
					// parsed 2 selects _args[1].
					int idx = CoreHelpers.ParseIntOrDefault(idxString,-1)-1;
					if(_args != null && _args.Length > 0 && idx > -1)
					{
						return CoreHelpers.ParseDoubleOrDefault(_args[idx], 0.0);
					}
				}
				else
				{
					return CoreHelpers.ParseDoubleOrDefault(exprVal, 0.0);
				}
			}
			catch(System.Exception)
			{
			}
			
			// A parsed index of 0, a missing argument array or an out-of-range index ends here,
			// with the token's position.
			throw new ExpressionException(Position, "Unable to convert the value [" + exprVal + "] to double.");
		}

		public override int GetPosition()
		{
			int ret = Position;
			return ret;
		}
	}
}
