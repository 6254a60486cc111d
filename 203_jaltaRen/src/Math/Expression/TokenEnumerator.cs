using System.Collections;

namespace jaltaRen.Math.Expression
{
	/// <summary>
	/// TokenEnumerator lass
	/// </summary>
	public class TokenEnumerator : IEnumerator
	{
		/// <summary>
		/// Holds the token built by the last successful MoveNext; it stays null until the first
		/// call.
		/// </summary>
		Token   m_Token;
		int     m_nIdx;
		string[]    m_strarrTokens;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strarrTokens">The tokens to enumerate</param>
		public TokenEnumerator(string[] strarrTokens)
		{
			m_strarrTokens  = strarrTokens;
			Reset();
		}

		#region IEnumerator Members

		/// <summary>
		/// Returns the 'Tokens'
		/// </summary>
		public object Current
		{
			get
			{
				return m_Token;
			}
		}

		/// <summary>
		/// Move to the next token
		/// </summary>
		/// <returns>boolean on succes</returns>
		public bool MoveNext()
		{
			// Returns false once every string has been read; a null array throws here rather than
			// in the constructor.
			if(m_nIdx>=m_strarrTokens.Length)
			{
				return false;
			}
				
			// Every step builds a new Token, so the Current values seen on different steps are
			// never the same object.
			m_Token=new Token(m_strarrTokens[m_nIdx]);
			m_nIdx++;
			return true;
		}

		/// <summary>
		/// Resets the Enumeration to the start
		/// </summary>
		public void Reset()
		{
			// Only rewinds the index; Current keeps the last token until MoveNext runs again.
			m_nIdx=0;
		}

		#endregion
	}
}
