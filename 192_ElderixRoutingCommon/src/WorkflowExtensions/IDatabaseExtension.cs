namespace Elderix.Routing.Common.WorkflowExtensions
{
    using global::System.Data;
    using global::System.Text.RegularExpressions;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;

    /// <summary>
    /// Common interface for querying databases from router.
    /// </summary>
    public interface IDatabaseExtension
    {
        /// <summary>
        /// Checks the syntax.
        /// </summary>
        /// <param name="dataProvider">The data provider.</param>
        /// <param name="sqlStatement">The SQL statement.</param>
        /// <returns>Valid SQL statement.</returns>
        bool CheckSyntax(DatabaseProvider dataProvider, string sqlStatement);
		
        /// <summary>
        /// Contains the call variable parameter notation.
        /// </summary>
        /// <param name="sqlText">The SQL text.</param>
        /// <returns></returns>
        bool ContainCallVariableParameterNotation(string sqlText);

        /// <summary>
        /// Contains the SQL variables parameters.
        /// </summary>
        /// <param name="sqlText">The SQL text.</param>
        /// <returns>
        /// 	<c>true</c> if [contains SQL variables parameters] [the specified text]; otherwise, <c>false</c>.
        /// </returns>
        bool ContainsSQLVariablesParameters(string sqlText);

        /// <summary>
        /// Executes the query.
        /// </summary>
        /// <param name="sqlStatement">The SQL statement.</param>
        /// <param name="dataProvider">The data provider.</param>
        /// <returns></returns>
        DataSet ExecuteQuery(string sqlStatement, DatabaseProvider dataProvider);

        /// <summary>
        /// This overload also takes the media record, a variable-to-column mapping and a logging
        /// token, so query results can be tied to call variables.
        /// </summary>
        DataSet ExecuteQuery(string sqlStatement, DatabaseProvider dataProvider, Workflow.Common.Media.IMediaRecord callRecord, System.ComponentModel.BindingList<Workflow.Common.VariableColumnMapping> variableColumnMap, jaltaRen.Framework.Common.Logging.Token token);

        /// <summary>
        /// Replaces the call variable notation with SQL version.
        /// </summary>
        /// <param name="aRawString">A raw string.</param>
        /// <returns></returns>
        string ReplaceCallVariableNotationWithSqlVersion(string aRawString);

        /// <summary>
        /// Tests the credentials.
        /// </summary>
        /// <param name="dataProvider">The data provider.</param>
        /// <returns></returns>
        bool TestCredentials(DatabaseProvider dataProvider);
    }
}
