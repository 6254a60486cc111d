/*
 * Leaf node for quoted text from the tokenizer; it returns that text unchanged, ignoring the
 * arguments, and reports its cursor position.
 */
using System;
namespace SqlFunctions
{
	internal sealed class LiteralNode : ExpressionNode
	{
		private String exprVal;
		internal int Position;
		public LiteralNode(int _pos, String _exp, int _exprType) : base(_exprType)
		{
			Position = _pos;
			exprVal = _exp;
		}


		protected internal override Object Evaluate(String[] _args)
		{
			Object val = exprVal;
			return val;
		}

		public override int GetPosition()
		{
			int ret = Position;
			return ret;
		}
	}
}
