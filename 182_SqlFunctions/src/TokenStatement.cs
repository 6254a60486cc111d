/*
 * Accepts a statement only when no tokens remain. Otherwise it throws an error with the code
 * 'QueryException' that names the first leftover token.
 */
namespace SqlFunctions
{
	internal class TokenStatement : ResolveContext
	{
		public TokenStatement()
		{
		}

		public TokenStatement(SqlTokenizer tokenizer)
		{
			SqlToken token = tokenizer.NextToken();
			bool isEmpty = token.IsEmpty();
			if (!isEmpty)
			{
				string errorCode = "QueryException";
				string message = "Unexpected token encountered: [{0}].";
				object[] args = new object[1];
				args[0] = token.Text;
				throw CacheErrors.l(errorCode, message, args);
			}
		}
	}
}
