/*
 * Holds one named item of a statement, such as a procedure argument, with an optional alias, raw
 * text, a kind that starts as Column, and a value token. The shorter constructors chain down to
 * the four-argument one, filling in empty strings and SqlToken.Empty.
 */
namespace SqlFunctions
{
	internal class SqlArgument
	{
		public string Alias;

		public string Name;

		public string Text;

		public ItemKind Kind = ItemKind.Column;

		public SqlToken DefaultValue = SqlToken.Empty;

		public SqlToken Value;

		public SqlArgument(string name) : this(name, "")
		{
		}

		public SqlArgument(string name, string text) : this(name, text, SqlToken.Empty)
		{
		}

		public SqlArgument(string name, string text, SqlToken value) : this("", name, text, value)
		{
		}

		public SqlArgument(string alias, string name, string text, SqlToken value)
		{
			this.Kind = ItemKind.Column;
			this.Alias = alias;
			this.Name = name;
			this.Text = text;
			this.Value = value;
		}

		public virtual SqlArgument Clone()
		{
			// The Value reference is passed along, so the clone shares that token, and
			// DefaultValue starts again as SqlToken.Empty.
			SqlArgument copy = new SqlArgument(this.Alias, this.Name, this.Text, this.Value);
			copy.Kind = this.Kind;
			SqlArgument result = copy;
			return result;
		}
	}
}
