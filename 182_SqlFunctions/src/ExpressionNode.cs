/*
 * Base class for the expression tree, and the compiler that builds it. Compile reads tokens from
 * Tokenizer2 and turns operands into ParameterNode or LiteralNode. It combines them into UnaryNode
 * and BinaryNode with one ItemStack of nodes and one of operator codes, in a precedence-driven
 * reduce loop. Evaluate is then called on the root with an argument array, and EvaluateToString
 * formats the result. The type passed to Compile becomes every node's Flags and the tokenizer's
 * mode, and bit 1 turns on quoted strings and string operations.
 */
using System;
namespace SqlFunctions
{
	internal abstract class ExpressionNode
	{
		/// <summary>
		/// Sentinel result that nodes return when an operator cannot apply; EvaluateToString turns
		/// it into an exception.
		/// </summary>
		internal const String ERROR_VALUE = "#Error!";

		/// <summary>
		/// Operator codes double as precedence. The tens digit is the level and a lower level binds
		/// tighter, so 11 to 13 are prefix operators and 111 (||) binds loosest. The parentheses
		/// codes 1 and 2 sit below every operator.
		/// </summary>
		internal const int TC_LP = 1;
		internal const int TC_RP = 2;
		internal const int TT_UU_MINUS = 11;
		internal const int TT_LOGNOT = 12;
		internal const int TT_BITNOT = 13;
		internal const int TT_EXPONENTIATE = 21;
		internal const int TT_MULTIPLY = 31;
		internal const int TT_DIVIDE = 32;
		internal const int TT_MODULUS = 33;
		internal const int TT_FLOOR = 34;
		internal const int TT_ADD = 41;
		internal const int TT_SUBTRACT = 42;
		internal const int TT_LESSTHAN = 51;
		internal const int TT_LESSTHAN_EQUALS = 52;
		internal const int TT_GREATERTHAN_EQUALS = 53;
		internal const int TT_GREATERTHAN = 54;
		internal const int TT_EQUALTO = 61;
		internal const int TT_NOT_EQUALTO = 62;
		internal const int TT_EQUALTO_WILDCARD = 63;
		internal const int TT_EQUALTO_REGEX = 64;
		internal const int TT_BITWISE_AND = 71;
		internal const int TT_BITWISE_XOR = 81;
		internal const int TT_BITWISE_OR = 91;
		internal const int TT_LOGICAL_AND = 101;
		internal const int TT_LOGICAL_OR = 111;

		public abstract int GetPosition();
		protected internal abstract Object Evaluate(String[] _args);

		/// <summary>
		/// Set only on the root by Compile, to the last operator reduced in a ')' loop or the final
		/// drain loop; other nodes keep -1.
		/// </summary>
		internal int OpCode = -1;
		protected internal int Flags = 0;
		protected internal ExpressionNode(int _exprCode)
		{
			Flags = _exprCode;
		}

		public static ExpressionNode Parse(String _ins)
		{
			ExpressionNode _ret = Compile(_ins, 0);
			return _ret;
		}

		public static ExpressionNode Compile(String _ins, int _exprType)
		{
			int exprResultType = -1;
			ItemStack stack,exprs;
			Tokenizer2 st;
			String s;
			
			if( CoreHelpers.IsNullOrEmpty(_ins) )
				return null;
			stack = new ItemStack();
			exprs = new ItemStack();
			// 100000 goes to exprs first; the final drain loop stops at the first code that is not
			// below 100000.
			exprs.JY(100000);
			st = new Tokenizer2(_ins, _exprType);

			int nToken = 100000, last = -1; 
			
			try
			{
				while( !CoreHelpers.IsNullOrEmpty(s = st.NextToken()) )
				{
					switch(st.GetTokenKind())
					{
						// Numbers and bare names both become ParameterNode, since the tokenizer
						// gives letters TT_NUMBER; only quoted text becomes a LiteralNode.
						case Tokenizer2.TT_NUMBER:{												
							stack.JY(new ParameterNode(st.GetCursor(), s, _exprType));
							break;
							}    
						
						case Tokenizer2.TT_WORD:{												
							stack.JY(new LiteralNode(st.GetCursor(), s, _exprType));
							break;
							}
						case Tokenizer2.TT_OPERATOR:{							
							nToken = ParseOperator(s, last, nToken);
							int tmpint;
							if(nToken > 10)
							{
								// Codes taken from exprs are reduced while they sit at the same or
								// a tighter level. For + (41) limit is 50, so pending prefix, **,
								// *, /, %, \, + and - operators are reduced first, which gives
								// left associativity. For prefix operators limit becomes 10, the
								// loop body never runs, and the operator simply waits.
								int limit = (nToken / 10 + 1)*10;
								if( limit == 20)
								{
									limit = 10;
								}
								while((tmpint=Pop(exprs)) < limit && tmpint > 10)
								{
									Reduce(stack, tmpint, _exprType);
								}
								// tmpint, the code that ended the loop, is handed back to exprs.JY
								// ahead of nToken.
								exprs.JY(tmpint);
								exprs.JY(nToken);
							}
							else if(nToken == TC_LP)
							{
								exprs.JY(nToken);
							}
							else if(nToken == TC_RP)
							{
								// Reduction stops at the '(' code 1, which is not handed back and
								// so is dropped.
								while( (tmpint=Pop(exprs)) > 10 )
								{
									exprResultType = tmpint;
									Reduce(stack, tmpint, _exprType);
								}
							}
							break;
						}// case
						default:
							throw new ExpressionException(st.GetCursor(), "Unknown token: " + s + ".");
					}// switch
					last = st.GetTokenKind();
				}// while
				
				while( (nToken = Pop(exprs)) < 100000 )
				{
					exprResultType = nToken;
					Reduce(stack, nToken, _exprType);
				}
				
			}
			catch(ExpressionException e)
			{
				// Errors without a position get the tokenizer cursor at the point of failure;
				// other exceptions are wrapped with the same cursor.
				if(e.GetPosition() == -1)
					e.SetPosition(st.GetCursor());
				throw e;
			}
			catch(System.Exception e)
			{
				throw new ExpressionException(st.GetCursor(), CoreHelpers.GetExceptionMessage(e));
			}
			
			// Unless JX() reports exactly 1 operand node, the operators did not join every operand
			// and the expression is rejected.
			if(stack.JX() != 1)
			{
				throw new ExpressionException(-1, "Invalid expression");
			}

			ExpressionNode ret = (ExpressionNode)stack.JH();
			ret.OpCode = exprResultType;
			return ret;
		} // method compile

		public String EvaluateToString(String[] _args)
		{	
			Object val = this.Evaluate(_args);
			// A root result equal to ERROR_VALUE is reported as an exception at this node's
			// position.
			if( val.Equals(ERROR_VALUE))
				throw new ExpressionException(this.GetPosition(), "Unable to evaluate the expr. index: " + this.GetPosition()+".");
			String output;
			
			// In string mode text results are returned as they are. Numbers from a comparison or
			// logical root print as true or false, where any value above 0 is true; a root "<"
			// giving 1 prints "true". All other numbers go through DoubleToString.
			if(this.IsStringResult() && !ExpressionNode.IsNumber(val))
				output = val.ToString();
			else
			{
				double doubleVal = ExpressionNode.ToNumber(val);
				
				if(ExpressionNode.IsNumber(val) && (this.OpCode == TT_LESSTHAN || this.OpCode == TT_LESSTHAN_EQUALS || this.OpCode == TT_GREATERTHAN_EQUALS || 
				                                           this.OpCode == TT_GREATERTHAN || 
				                                           this.OpCode == TT_EQUALTO || this.OpCode == TT_NOT_EQUALTO || 
				                                           this.OpCode == TT_LOGICAL_AND || this.OpCode == TT_LOGICAL_OR || 
				                                           this.OpCode == TT_LOGNOT || 
				                                           this.OpCode == TT_EQUALTO_WILDCARD || this.OpCode == TT_EQUALTO_REGEX))
				{
					output = doubleVal>0.0 ? "true" : "false";
				}
				else
				{
					output = CoreHelpers.DoubleToString(doubleVal);
					
				}
			}
			return output;
		} // method eval

		protected internal bool IsStringResult()
		{
			// Bit 1 of Flags selects string mode; Tokenizer2 tests the same bit to allow quoted
			// strings.
			bool isT = (Flags & 1) == 1;
			return isT;
		} // method isStringResult
		

		private static int Pop(ItemStack _stack)
		{
			int val = (int)_stack.JH();
			return val;
		} // method pop

		private static int ParseOperator(String _op, int _lastTokenType, int _lastOp)
		{
			int opNum;
			
			
			if( _op.Equals("(") )
			{
				opNum = TC_LP;
			}
			else if( _op.Equals(")") )
			{
				opNum = TC_RP;
			}
			else if( _op.Equals("-") )
			{
				// '-' is a subtraction after a number, after ')', or after an operand that follows
				// '('; otherwise it is unary minus.
				if( _lastTokenType == Tokenizer2.TT_NUMBER || _lastOp == TC_RP || (_lastOp == TC_LP && _lastTokenType != Tokenizer2.TT_OPERATOR) )
				{
					opNum = TT_SUBTRACT;
				}
				else
				{
					// In "3 - -2" the first '-' follows a number and subtracts; the second follows
					// an operator and becomes unary minus, as does a '-' after quoted text.
					opNum = TT_UU_MINUS;
				}
			}
			else if( _op.Equals("!"))
			{
				opNum = TT_LOGNOT;
			}
			else if( _op.Equals("~"))
			{
				opNum = TT_BITNOT;
			}
			else if( _op.Equals("**") )
			{
				opNum = TT_EXPONENTIATE;
			}
			else if( _op.Equals("*") )
			{
				opNum = TT_MULTIPLY;
			}
			else if( _op.Equals("/") )
			{
				opNum = TT_DIVIDE;
			}
			else if( _op.Equals("%") )
			{
				opNum = TT_MODULUS;
			}
			else if( _op.Equals("\\") )
			{
				opNum = TT_FLOOR;
			}
			else if( _op.Equals("+") )
			{
				opNum = TT_ADD;
			}
			else if( _op.Equals("<") )
			{
				opNum = TT_LESSTHAN;
			}
			else if( _op.Equals("<="))
			{
				opNum = TT_LESSTHAN_EQUALS;
			}
			else if( _op.Equals(">="))
			{
				opNum = TT_GREATERTHAN_EQUALS;
			}
			else if( _op.Equals(">"))
			{
				opNum = TT_GREATERTHAN;
			}
			else if( _op.Equals("==") )
			{
				opNum = TT_EQUALTO;
			}
			else if( _op.Equals("!=") )
			{
				opNum = TT_NOT_EQUALTO;
			}
			else if( _op.Equals("=~") )
			{
				opNum = TT_EQUALTO_WILDCARD;
			}
			else if( _op.Equals("=#") )
			{
				opNum = TT_EQUALTO_REGEX;
			}
			else if( _op.Equals("&") )
			{
				opNum = TT_BITWISE_AND;
			}
			else if( _op.Equals("^") )
			{
				opNum = TT_BITWISE_XOR;
			}
			else if( _op.Equals("|") )
			{
				opNum = TT_BITWISE_OR;
			}
			else if( _op.Equals("&&") )
			{
				opNum = TT_LOGICAL_AND;
			}
			else if( _op.Equals("||") )
			{
				opNum = TT_LOGICAL_OR;
			}
			else
				throw new ExpressionException(-1, "Cannot parse operator: " + _op+".");
			return opNum;
		} // method parseOperator

		private static String OperatorName(int _op)
		{
			string ret;
			switch(_op)
			{
				case TC_LP:
					ret = "(";
					break;
				case TC_RP:
					ret = ")";
					break;
				case TT_UU_MINUS:
					ret = "-";
					break;
				case TT_LOGNOT:
					ret = "!";
					break;
				case TT_BITNOT:
					ret = "~";
					break;
				case TT_EXPONENTIATE:
					ret = "**";
					break;
				case TT_MULTIPLY:
					ret = "*";
					break;
				case TT_DIVIDE:
					ret = "/";
					break;
				case TT_MODULUS:
					ret = "%";
					break;
				case TT_FLOOR:
					ret = "\\";
					break;
				case TT_ADD:
					ret = "+";
					break;
				case TT_SUBTRACT:
					ret = "-";
					break;
				case TT_LESSTHAN:
					ret = "<";
					break;
				case TT_LESSTHAN_EQUALS:
					ret = "<=";
					break;
				case TT_GREATERTHAN_EQUALS:
					ret = ">=";
					break;
				case TT_GREATERTHAN:
					ret = ">";
					break;
				case TT_EQUALTO:
					ret = "==";
					break;
				case TT_NOT_EQUALTO:
					ret = "!=";
					break;
				case TT_EQUALTO_WILDCARD:
					ret = "=~";
					break;
				case TT_EQUALTO_REGEX:
					ret = "=#";
					break;
				case TT_BITWISE_AND:
					ret = "&";
					break;
				case TT_BITWISE_XOR:
					ret = "^";
					break;
				case TT_BITWISE_OR:
					ret = "|";
					break;
				case TT_LOGICAL_AND:
					ret = "&&";
					break;
				case TT_LOGICAL_OR:
					ret = "||";
					break;
				default:
					throw new ExpressionException(-1, "Unknown operator index.");
			}
			return ret;
		} // method operatorName
		
		private static void Reduce(ItemStack _stack, int _op, int _type)
		{
			
			if(_stack.JX() < 1)
				throw new ExpressionException(-1, "Missing operands for " + OperatorName(_op) + ".");
			
			// The node JH returns first is the right operand. For "5-2" that is 2, and the next
			// one, 5, becomes the left operand.
			ExpressionNode exprX = (ExpressionNode)_stack.JH();
			if( _op == TT_UU_MINUS || _op == TT_LOGNOT || _op == TT_BITNOT )
			{
				_stack.JY(new UnaryNode(_op, exprX, _type));
			}
			else
			{
				if(_stack.JX() < 1)
					throw new ExpressionException(-1, "Missing operands for " + OperatorName(_op) + ".");
				
				ExpressionNode exprY = (ExpressionNode)_stack.JH();
				_stack.JY(new BinaryNode(_op, exprX, exprY, _type));
			}	
		}// method reduce
		
		protected internal static bool IsNumber(Object _op)
		{
			// Only boxed double and int count as numbers; text such as "3" from a LiteralNode does
			// not.
			bool isD = _op is double || _op is int;
			return isD;
		} // method isNumber

		protected internal static double ToNumber(Object _op)
		{
			double val;
			if( _op is double )
			{
				val = (double)_op;
			}
			else if ( _op is int )
			{
				val = System.Convert.ToDouble(_op);
			}
			else
			{
				// Any other value maps to NaN instead of throwing.
				val = Double.NaN;
			}
			return val;
		} // method toNumber
	}
}
