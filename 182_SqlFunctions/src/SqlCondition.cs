/*
 * Base for condition trees: every node reports whether it is constant, clones itself, writes its
 * SQL into a builder and evaluates with a provider.
 */
namespace SqlFunctions
{
	internal abstract class SqlCondition
	{
		public abstract bool IsConstant();

		public abstract SqlCondition Clone();

		public abstract void AppendSql(TextBuilder builder, NameQuoter quoter);

		public abstract object Evaluate(FunctionProviderBase provider);
	}
}
