/*
 * Splits an expression string into tokens with a regex built from the operator set chosen by the
 * ExpressionType flags. Enumeration yields the pieces in the order the split produced them.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace jaltaRen.Math.Expression
{
	public class Token
	{
		public Token(String szValue)
		{
			m_szValue = szValue;
		}

		public String Value  {
            get
            {
                return m_szValue;
            }
        }
		private string m_szValue;
	}

	
	public class Tokenizer : IEnumerable
	{
		private ExpressionType		m_exType;
		private String				m_szExpression;
		private String[]			m_strarrTokens;
		private System.Text.RegularExpressions.Regex m_RegEx;

		public Tokenizer(String szExpression) : this (szExpression, ExpressionType.ET_ARITHMETIC | ExpressionType.ET_COMPARISON | ExpressionType.ET_LOGICAL){}

		public Tokenizer(String szExpression, ExpressionType exType)
		{
			m_szExpression	= szExpression;
			m_exType		= exType;
			m_RegEx			= new Regex(OperatorHelper.GetOperatorsRegEx(m_exType));
			m_strarrTokens	= SplitExpression();
		}

		public IEnumerator GetEnumerator()
		{
			return new TokenEnumerator(m_strarrTokens);
		}

		/// <summary>
		/// When the pattern captures the operators, Regex.Split keeps them between the operands.
		/// Expression trims each piece and skips empty ones.
		/// </summary>
		public String[] SplitExpression()
		{
			return m_RegEx.Split(m_szExpression);
		}
	}
}
