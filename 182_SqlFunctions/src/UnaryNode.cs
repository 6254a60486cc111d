/*
 * Applies a prefix operator to one child result; a non-numeric result gives ERROR_VALUE.
 */
using System;
namespace SqlFunctions
{
	internal sealed class UnaryNode : ExpressionNode
	{
		private int op;
		private ExpressionNode exprRight;
		public UnaryNode(int _op, ExpressionNode _r, int _exprType) : base(_exprType)
		{
			this.op = _op;
			exprRight = _r;
		}

		protected internal override Object Evaluate(String[] _args)
		{
			Object r = exprRight.Evaluate(_args);
			if(ExpressionNode.IsNumber(r))
			{
				double b = ExpressionNode.ToNumber(r);
				switch (this.op)
				{
					case ExpressionNode.TT_UU_MINUS:
						return 0d - b;
					case ExpressionNode.TT_LOGNOT:
						// Only values above 0 count as true, so !-3 gives 1; ~ truncates to int
						// first, so ~5.7 gives -6.
						return b>0 ? 0 : 1;
					case ExpressionNode.TT_BITNOT:
						int a = (int)b;
						return ~a;
				}
			}
			return ExpressionNode.ERROR_VALUE;
		}

		public override int GetPosition()
		{
			int ret = exprRight.GetPosition();
			return ret;
		}
	}
}
