/*
 * An exception that carries a character position in the expression text; -1 means Compile should
 * fill in its cursor.
 */
using System;
namespace SqlFunctions
{
	internal class ExpressionException : System.Exception
	{
		private int contextPos;
		public ExpressionException(int _pos, String _msg) : base(_msg)
		{
			contextPos = _pos;
		}

		public int GetPosition()
		{
			int ret = contextPos;
			return ret;
		}

		public void SetPosition(int pos)
		{
			contextPos = pos;
		}
		
	}
}
