namespace CertificateValidation
{
	/// <summary>
	/// Represents a generic SQL statement.
	/// </summary>
	public class RawStatement : Statement
	{
		/// <summary>
		/// Creates a new instance of the GenericCommand class.
		/// </summary>
		/// <param name="strText">The text from which to build this statement.</param>
		public RawStatement(string strText) {
			this.statementText = strText;
		}

		/// <summary>
		/// Gets the SQL text represented by this object.
		/// </summary>
		/// <returns>The SQL text represented by this object.</returns>
		public string GetText() {
			return this.statementText;
		}

		public override string Format(SqlDialect cf)
		{
			// Returns the stored text for every dialect, with no identifier quoting or parameter
			// renaming.
			return this.statementText;
		}

		internal string statementText;
	}
}
