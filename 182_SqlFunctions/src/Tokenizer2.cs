/*
 * Splits expression text into tokens one call at a time, recording each token's kind and leaving
 * the cursor just past it. Digits, '.', '@' and letters form TT_NUMBER tokens. Punctuation forms
 * TT_OPERATOR tokens of one or two characters. When mode bit 1 is set, quoted text forms TT_WORD
 * tokens. An empty string marks the end of input.
 */
using System;
namespace SqlFunctions
{
	internal sealed class Tokenizer2
	{
		internal const int TT_OPERATOR = 1;
		internal const int TT_NUMBER = 2;
		internal const int TT_WORD = 3;

		private String toParse;
		private int didx;
		private int nextTokenType;
		private int mode = 0;
		public Tokenizer2(String _toParse, int _mode)
		{
			toParse = _toParse;
			didx = 0;
			nextTokenType = -1;
			this.mode = _mode;
		}

		public String NextToken()
		{
			if(CoreHelpers.IsNullOrEmpty(toParse))
				return toParse;
			
			nextTokenType = -1;
			TextBuilder token = new TextBuilder();
			// cMode is 0 outside quotes, 1 in single quotes and 2 in double quotes; 3 and 4 mean
			// just after a backslash inside single or double quotes.
			int cMode = 0;
			
			while(didx < toParse.Length)
			{
				char c = toParse[didx];
				
				if ((mode & 1) != 0)
				{
					if(cMode == 0)
					{
						if(c == SQUOTE)
						{
							cMode = 1;
						}
						else if(c == DQUOTE)
						{
							cMode = 2;
						}
						
						if(cMode != 0)
						{
							didx++;
							continue;
						}
					}
					else
					{
						// we are in quote
						if( c == BACKSLASH && cMode != 3 && cMode != 4 ) // escape character
						{
							// The backslash is not passed to the token. In mode 3 or 4 the next
							// character, even a closing quote, takes the else branch and does not
							// end the string.
							cMode = cMode == 1 ? 3 : 4;
						}
						else if ( ( cMode == 1 && c == SQUOTE ) || ( cMode == 2 && c == DQUOTE ) )
						{
							didx++;
							if(nextTokenType == -1)
							{
								nextTokenType = TT_WORD;
							}
							cMode = 0;
							return token.ToString();
						}
						else
						{
							if(cMode == 3) // escape char
							{
								cMode = 1;
							}
							if(cMode == 4)
							{
								cMode = 2;
							}
							token.JY(c);
						}
						didx++;
						continue;
					}
				}

				if(!char.IsWhiteSpace(c))
				{			
					if ((char.IsDigit(c) || c == PERIOD || c == AT ) ) 
					{
						if(nextTokenType == -1)
						{
							nextTokenType = TT_NUMBER;
						}
						if(nextTokenType == TT_NUMBER)
						{
							
							// support for .15 as well as 0.15
							if(c == PERIOD && token.JH() == 0)
							{
								token.JY(ZERO);
							}
							
							token.JY(c);
						}
						else if(nextTokenType == TT_OPERATOR)
						{
							return token.ToString();
						}
					}
					else if( char.IsLetter(c) )
					{
						if(nextTokenType == -1)
						{
							nextTokenType = TT_NUMBER;
						}
						if(token.JH() > 0)
						{
							token.JY(c);
						}
						else
						{
							// Otherwise true and false are checked case-insensitively at the
							// cursor and returned as "1" and "0" with kind TT_NUMBER.
							if(IsKeyword("true"))
							{
								return "1";
							}
							else if(IsKeyword("false"))
							{
								return "0";
							}
							else
							{
								token.JY(c);
							}
						}
					}
					else
					{
						// i.e. not a digit or letter i.e. operator
						if(nextTokenType == -1)
						{
							nextTokenType = TT_OPERATOR;
						}
						if(nextTokenType == TT_OPERATOR)
						{
							
							token.JY(c);
							
							switch( c )
							{
								case '*':
									CheckNext(token, '*');
									break;	
								case '<':
									CheckNext(token, '=');
									break;
								case '>':
									CheckNext(token, '=');
									break;
								case '=':
									// A lone '=' is not an operator; it must be followed by '=',
									// '~' or '#'.
									if(!(CheckNext(token, '=') || CheckNext(token, '~') || CheckNext(token, '#')))
									{
										throw new ExpressionException(didx+1, "Unknown operator.");
									}
									break;
								case '!':
									CheckNext(token, '=');
									break;
								case '&':
									CheckNext(token, '&');
									break;
								case '|':
									CheckNext(token, '|');
									break;
							}
							
							didx++;
							return token.ToString();
						}
						else
						{
							if(nextTokenType == TT_NUMBER)
							{
								// A number or name ends at the first operator character without
								// consuming it, so the next call returns that operator.
								return token.ToString();
							}
						}
					}
				}
				didx++;
			} // while
			
			return token.ToString();
		}
		
		public int GetCursor()
		{
			int ret = didx;
			return ret;
		}

		public int GetTokenKind()
		{
			int ret = nextTokenType;
			return ret;
		}
		
	
		private bool IsKeyword(String _s)
		{
			int len = _s.Length;
			
			if(toParse.Length < didx + len)
			{
				return false;
			}
			
			if( StringUtil.H(toParse, didx, didx+len).ToLower().Equals(_s.ToLower()) )
			{
				// On a match the cursor moves past the keyword.
				didx = didx + len;
				return true;
			}
			
			return false;
			
		}  // isKeyword method
		
		private bool CheckNext(TextBuilder _sb, char _c)
		{
			// On a match with the next character, the cursor moves past it so the two form one
			// operator, such as "<=".
			if( didx + 1 < toParse.Length && toParse[didx+1] == _c)
			{
				_sb.JY(_c);
				didx++;
				return true;
			}
			return false;
		} // checkNext method
	
		private const char PERIOD = '.';
		private const char SQUOTE = '\'';
		private const char DQUOTE = '"';
		private const char BACKSLASH = '\\';
		private const char ZERO = '0';
		private const char AT = '@';
		
	}
}
