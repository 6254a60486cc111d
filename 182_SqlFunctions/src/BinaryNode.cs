/*
 * Applies a two-operand operator to the results of two child nodes built by ExpressionNode.Reduce.
 * Evaluate computes both children. When both results are numbers it calls CompareNumbers. When
 * either is text it calls CompareStrings in string mode and yields ERROR_VALUE otherwise. Both
 * helpers take the right value first.
 */
using System;
using System.Text.RegularExpressions;
namespace SqlFunctions
{
	internal sealed class BinaryNode : ExpressionNode
	{
		private int op;
		private ExpressionNode rightExpr;
		private ExpressionNode leftExpr;
		/// <summary>
		/// Operands arrive right first: Reduce passes the node it took first from its operand stack
		/// as _r.
		/// </summary>
		public BinaryNode(int _op, ExpressionNode _r, ExpressionNode _l, int _exprType) : base(_exprType)
		{
			rightExpr = _r;
			leftExpr = _l;
			this.op = _op;
		}

		protected internal override Object Evaluate(String[] _args)
		{
			Object r = rightExpr.Evaluate(_args);
			Object l = leftExpr.Evaluate(_args);
			Object ret;
			
			if(!ExpressionNode.IsNumber(l) || (!ExpressionNode.IsNumber(r)))
			{
				if(this.IsStringResult())
				{
					// In string mode a number on either side is turned into text through
					// DoubleToString, so the operator always works on two strings.
					ret = CompareStrings((ExpressionNode.IsNumber(r) ? CoreHelpers.DoubleToString(ExpressionNode.ToNumber(r)) : r.ToString()), (ExpressionNode.IsNumber(l) ? CoreHelpers.DoubleToString(ExpressionNode.ToNumber(l)) : l.ToString()));
				}
				else
				{
					ret = ExpressionNode.ERROR_VALUE;
				}
			}
			else
			{
				ret = CompareNumbers(ExpressionNode.ToNumber(r), ExpressionNode.ToNumber(l));
			}
			
			return ret;
		}

		private Object CompareStrings(String _rv, String _lv)
		{
			switch(this.op)
			{
				case ExpressionNode.TT_ADD:
					return _lv + _rv;
				case ExpressionNode.TT_LESSTHAN:
					return _lv.CompareTo(_rv)<0?1:0;
				case ExpressionNode.TT_LESSTHAN_EQUALS:
					return _lv.CompareTo(_rv)>0? 0:1;
				case ExpressionNode.TT_GREATERTHAN_EQUALS:
					return _lv.CompareTo(_rv) < 0? 0:1;
				case ExpressionNode.TT_GREATERTHAN:
					return _lv.CompareTo(_rv) > 0? 1:0;
				case ExpressionNode.TT_EQUALTO:
					return _lv.Equals(_rv)? 1:0;
				case ExpressionNode.TT_NOT_EQUALTO:
					return _lv.Equals(_rv)? 0:1;
				case ExpressionNode.TT_EQUALTO_WILDCARD:
                    return WildcardMatcher2.IsMatch(_lv, _rv) ? 1 : 0;
				case ExpressionNode.TT_EQUALTO_REGEX:
                    // The right value is the pattern and the left value is the input; a match
                    // anywhere in the left string counts.
                    return new Regex(_rv).Match(_lv).Success ? 1 : 0;
				case ExpressionNode.TT_LOGICAL_AND:
					// Both sides are read as booleans with false as the default; if that throws,
					// two non-empty strings count as true.
					try {
						return ((CoreHelpers.ParseBoolOrDefault(_lv, false))&&(CoreHelpers.ParseBoolOrDefault(_rv, false))) ? 1 : 0;
				    } catch (Exception) {
						return !(CoreHelpers.IsNullOrEmpty(_lv) || CoreHelpers.IsNullOrEmpty(_rv)) ? 1 : 0;
                    }
				case ExpressionNode.TT_LOGICAL_OR:
					try {
						return ((CoreHelpers.ParseBoolOrDefault(_lv, false))||(CoreHelpers.ParseBoolOrDefault(_rv, false))) ? 1 : 0;
				    } catch (Exception) {
						// For OR the fallback is true when either side is non-empty.
						return !(CoreHelpers.IsNullOrEmpty(_lv) && CoreHelpers.IsNullOrEmpty(_rv)) ? 1 : 0;
                    }
				default:
					return ExpressionNode.ERROR_VALUE;
			}
		}

		private Object CompareNumbers(double _rv, double _lv)
		{
			int _a, _b;
			switch(this.op)
			{
				case ExpressionNode.TT_EXPONENTIATE:
					return Math.Pow(_lv, _rv);
				case ExpressionNode.TT_MULTIPLY:
					return _lv * _rv;
				case ExpressionNode.TT_DIVIDE:
					return _lv / _rv;
				case ExpressionNode.TT_MODULUS:
					return _lv % _rv;
				case ExpressionNode.TT_FLOOR:
					// The int cast truncates toward zero: 7 \ 2 gives 3 and -7 \ 2 gives -3.
					return (int)(_lv / _rv);
				case ExpressionNode.TT_ADD:
					return _lv + _rv;
				case ExpressionNode.TT_SUBTRACT:
					return _lv - _rv;
				case ExpressionNode.TT_LESSTHAN:
					return _lv < _rv?1:0;
				case ExpressionNode.TT_LESSTHAN_EQUALS:
					return _lv <= _rv?1:0;
				case ExpressionNode.TT_GREATERTHAN_EQUALS:
					return _lv >= _rv?1:0;
				case ExpressionNode.TT_GREATERTHAN:
					return _lv > _rv?1:0;
				case ExpressionNode.TT_EQUALTO:
					return _lv == _rv?1:0;
				case ExpressionNode.TT_NOT_EQUALTO:
					return _lv == _rv?0:1;
				case ExpressionNode.TT_BITWISE_AND:
					// Operands are truncated to int first, so 6.9 & 3.2 becomes 6 & 3, which is 2.
					_a = (int)_rv;
					_b = (int)_lv;
					return _b & _a;
				case ExpressionNode.TT_BITWISE_XOR:
					_a = (int)_rv;
					_b = (int)_lv;
					return _b ^ _a;
				case ExpressionNode.TT_BITWISE_OR:
					_a = (int)_rv;
					_b = (int)_lv;
					return _b | _a;
				case ExpressionNode.TT_LOGICAL_AND:
					// Only values above zero count as true, so -1 && 1 gives 0.
					return (_lv>0 && _rv>0)?1:0;
				case ExpressionNode.TT_LOGICAL_OR:
					return (_lv>0 || _rv>0)?1:0;
			}
			
			return ExpressionNode.ERROR_VALUE;
		}

		public override int GetPosition()
		{
			// The left operand's position stands for the whole node in error messages.
			int ret = leftExpr.GetPosition();
			return ret;
		}
	}
}
