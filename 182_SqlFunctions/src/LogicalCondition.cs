/*
 * Joins two conditions with AND or OR, renders them as a parenthesized pair, and simplifies the
 * pair when one side folds to a bool. Evaluate returns a bool when the result is decided, the
 * other side's result when one side is neutral, or a new LogicalCondition over both evaluated
 * sides.
 */
using System;

namespace SqlFunctions
{
	internal class LogicalCondition : SqlCondition
	{
		public ConnectorKind Operator;

		public SqlCondition Left;

		public SqlCondition Right;

		public LogicalCondition()
		{
		}

		public LogicalCondition(ConnectorKind op, SqlCondition left, SqlCondition right)
		{
			this.Operator = op;
			this.Left = left;
			this.Right = right;
		}

		/// <summary>
		/// Reports non-constant even when both sides would be constant.
		/// </summary>
		public override bool IsConstant()
		{
			bool result = false;
			return result;
		}

		public override SqlCondition Clone()
		{
			SqlCondition result = new LogicalCondition(this.Operator, this.Left.Clone(), this.Right.Clone());
			return result;
		}

		public override void AppendSql(TextBuilder builder, NameQuoter quoter)
		{
			builder.JY("(");
			this.Left.AppendSql(builder, quoter);
			builder.JY(" ");
			switch (this.Operator)
			{
			case ConnectorKind.And:
				builder.JY("AND ");
				break;
			case ConnectorKind.Or:
				builder.JY("OR ");
				break;
			}
			this.Right.AppendSql(builder, quoter);
			builder.JY(")");
		}

		public override object Evaluate(FunctionProviderBase provider)
		{
			object left = this.Left.Evaluate(provider);
			object right = null;
			switch (this.Operator)
			{
			case ConnectorKind.And:
				// AND stops on a false left side. A true left side yields just the right side's
				// result, so (TRUE AND c) becomes c's result.
				if (left.Equals(false))
				{
					return false;
				}
				if (left.Equals(true))
				{
					return this.Right.Evaluate(provider);
				}
				right = this.Right.Evaluate(provider);
				if (right.Equals(false))
				{
					return false;
				}
				if (right.Equals(true))
				{
					// A true right side leaves the left result to decide, so (c AND TRUE) becomes
					// c's result.
					return left;
				}
				break;
			case ConnectorKind.Or:
				if (left.Equals(true))
				{
					return true;
				}
				if (left.Equals(false))
				{
					return this.Right.Evaluate(provider);
				}
				right = this.Right.Evaluate(provider);
				if (right.Equals(true))
				{
					return true;
				}
				if (right.Equals(false))
				{
					return left;
				}
				break;
			default:
				right = this.Right.Evaluate(provider);
				break;
			}
			// Both sides are undecided here; they are the objects Evaluate returned, cast back to
			// SqlCondition, not clones.
			object result = new LogicalCondition(this.Operator, (SqlCondition)left, (SqlCondition)right);
			return result;
		}
	}
}
