/*
 * Evaluates an infix expression string. The text is lower-cased and tokenized, then converted to
 * postfix order with an operator stack. The postfix list is then evaluated with an operand stack.
 * Evaluate rebuilds the token list on every call, so a changed ExpressionStr takes effect the next
 * time it runs.
 */
using System;
using System.Collections;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Math.Expression
{
	/// <summary>
	/// Overall flow of expression transformation:
	/// 
	/// 1) Some expression
	///		(6 + 5 < 8) || (5 * 5 > 2 * 10 && 2 < 3)
	///		
	/// 2) Perform tokenization of expression
	///
	///		6 | + | 5 | < | 8 | || | ( | 5 | * | 5 | > | 2 | * | 10 | && | 2 | < | 3 | )
	/// 
	/// 3) Transform into post fix notation (RPN)
	/// 
	///		6 5 + 8 < 5 5 * 2 10 * > 2 3 < && ||
	/// 
	/// 4) Create operators and operands
	/// 
	///		O(+) O(<) O(*) O(>) O(<) O(&&) O(||)
	///		OP(6) OP(5) OP(8) OP(5) OP(2) OP(10) OP(2) OP(3)
	/// 
	/// 5) Evaluate expression
	/// </summary>
	[Serializable]
	public class Expression
	{
		private string		m_Expression;
		protected ArrayList	m_ExpressionTokens;
	
		public virtual string ExpressionStr { 
            get
            {
                return m_Expression;
            }
            set
            {
                m_Expression = value;
            }
        }

        public Expression(string expression)
        {
            m_Expression = expression;
        }

        
        /// <summary>
        /// Parse and evaluation failures come back as an ArgumentException that carries only the
        /// original message.
        /// </summary>
        public virtual object Evaluate()
		{
			try
			{
				GetPostFixNotation();
				return EvaluateRPN();
			}
			catch(ArgumentException ex)
			{
				throw new ArgumentException(ex.Message);
			}
		}

		public override string ToString()
		{
			return m_Expression;
		}
	
		protected void GetPostFixNotation(ExpressionType exType)
		{
			// Lower-casing lets operands and operator words match regardless of the case they were
			// written in.
			String szExpressionToParse = m_Expression.ToLower();
			Stack opStack = new System.Collections.Stack();
			
			// A new list is made on each parse, so tokens from an earlier expression never carry
			// over.
			m_ExpressionTokens = new ArrayList();

			Tokenizer tokenizer = new Tokenizer(szExpressionToParse, exType);

			foreach (Token token in tokenizer)
			{								
				String tokenVal = token.Value.Trim();
				IOperator op;
				if (tokenVal.Length > 0)
				{
					// Operands go straight to the output list. Only operators and parentheses pass
					// through the stack.
					if (!OperatorHelper.IsOperator(tokenVal)) // If an operand...
					{
						try
						{
							Operand operand = OperandHelper.CreateOperand(tokenVal);
							m_ExpressionTokens.Add(operand);
							continue;
						}
						catch(ArgumentException argEx)
						{
							throw new ArgumentException(argEx.Message);
						}
					}

					switch(tokenVal)
					{
						case "(":
							opStack.Push(tokenVal);
							break;
						// Pops operators to the output until the matching "(" is reached. That "("
						// is discarded, and a stack that empties first means the parentheses are
						// unbalanced.
						case ")":
							while(true)
							{
								String op2 = (String) opStack.Pop();
								if (op2 == "(")
									break;
						
								op = OperatorHelper.CreateOperator(op2);
								m_ExpressionTokens.Add(op);

								if (opStack.Count == 0)
									throw new ArgumentException("Unmatched braces!");
							}
							break;
						default:
							// The incoming operator is pushed directly when the stack is empty,
							// when an open parenthesis is on top, or when it binds tighter than
							// the top operator.
							if (opStack.Count == 0 || 
								(String)opStack.Peek() == "(" ||
								OperatorHelper.IsHigherPrecOperator(tokenVal, (String) opStack.Peek()))
							{
								opStack.Push(tokenVal);
							}
							else
							{
								// Pops operators of higher or equal precedence before pushing the
								// incoming one. In "5 * 5 > 2", reaching ">" pops "*", which gives
								// "5 5 * 2 >".
								while((OperatorHelper.IsLowerPrecOperator(tokenVal, (String)opStack.Peek()) ||
									OperatorHelper.IsEqualPrecOperator(tokenVal, (String)opStack.Peek())) &&
									(String)opStack.Peek() != "(")
								{
									String op2 = (String) opStack.Pop();
								
									op = OperatorHelper.CreateOperator(op2);
									m_ExpressionTokens.Add(op);
									if (opStack.Count == 0)
										break;
								}
								opStack.Push(tokenVal);
							}

							break;
					}
                }
			}
			
			// Any "(" still left on the stack at the end has no closing brace.
			while(opStack.Count != 0)
			{
				string szOperator = (String) opStack.Pop();
				if (szOperator == "(")
					throw new ArgumentException("Unmatched braces");
				
				IOperator op = OperatorHelper.CreateOperator(szOperator);
				m_ExpressionTokens.Add(op);
			}
		}

		protected void GetPostFixNotation()
		{
			// By default only comparison and logical operators are passed to the tokenizer. The
			// Tokenizer's own default also includes arithmetic operators.
			GetPostFixNotation(ExpressionType.ET_COMPARISON|ExpressionType.ET_LOGICAL);
		}
	
		/// <summary>
		/// For "6 5 + 8 &lt;", 6 and 5 are pushed; "+" pops b=5 then a=6 and pushes 11; 8 is
		/// pushed; "&lt;" compares 11 with 8. The first value popped is always the right-hand
		/// operand. An empty token list returns null.
		/// </summary>
		protected virtual object EvaluateRPN()
		{
			Logger.Log(Level.Verbose, String.Format("[{0}] - Evaluating expression: {1}", this, m_Expression));

			Stack operands = new Stack();

			foreach (Object obj in m_ExpressionTokens)
			{
				Operand a = null;
				Operand b = null;

				IOperator op = null;

				try
				{
					if (obj is IOperand)
					{
						operands.Push(obj);
					}
					else if (obj is IOperator)
					{
						if (operands.Count > 0)
						{
							b = (Operand) operands.Pop();
						}

						if (operands.Count > 0)
						{
							a = (Operand) operands.Pop();
						}

						if (a == null || b == null)
						{
							throw new ArgumentException("Invalid Expression");
						}

						op = (IOperator) obj;
						IOperand c = op.Eval(a,b);
						operands.Push(c);
					}
				}
				catch(Exception ex)
				{
					throw new ArgumentException(ex.Message);
				}
			}
	
			if (operands.Count == 0)
			{
				return null;
			}			
			
			return ((Operand)operands.Pop()).Value;
		}
	}
}
