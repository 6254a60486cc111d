/*
 * Runs SQL statements, connection tests and syntax checks against a configured database provider
 * through Csla's DataPortal. Each operation picks DatabaseRunOnServerDataCommand when the provider
 * says the query runs on the server, and DatabaseDataCommand otherwise. The call-record overload
 * of ExecuteQuery first substitutes call variable values into the statement, then hands the result
 * to the plain overload. The remaining helpers test SQL text for variable or parameter notation,
 * and rewrite variable notation into @-prefixed parameter names.
 */
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Framework.Common.Logging;
using System;
using System.ComponentModel;
using System.Data;
using System.Text.RegularExpressions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Common.WorkflowExtensions;
using jaltaRen.Configuration.BusinessObjects;
using Csla;
using DBActionType = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseDataCommand.DBActionType;

namespace Elderix.Routing.Common
{
    public class DatabaseExtension : IDatabaseExtension
    {
        public DataSet ExecuteQuery(string sqlStatement, DatabaseProvider dataProvider, IMediaRecord callRecord, BindingList<VariableColumnMapping> variableColumnMap, Token token)
        {

            // qr holds two forms of the substituted text: ActualValue, which is executed, and
            // MaskValue, which is only written to the log.
            var qr = ActivityHelper.ReplaceCallVariablesWithValues(sqlStatement, callRecord, variableColumnMap, dataProvider.SupportsLikeSyntax(), true);
                
            Logger.Log(Level.Debug, token, "ExecuteQuery - Conducting DB Query {0}  Raw Query:[{1}] Runtime Query:[{2}].", dataProvider.Name, sqlStatement,qr.MaskValue);


            return ExecuteQuery(qr.ActualValue, dataProvider);
           


        }
        public DataSet ExecuteQuery(string sqlStatement, DatabaseProvider dataProvider)
        {
            var cmd = DataPortal.Execute<DatabaseDataCommand>(dataProvider.RunQueryOnServer()
                ? new DatabaseRunOnServerDataCommand(dataProvider, DBActionType.Query, sqlStatement)
                : new DatabaseDataCommand(dataProvider, DBActionType.Query,
                    sqlStatement));
            return cmd.Result;
        }
        public bool TestCredentials(DatabaseProvider dataProvider)
        {
            if (dataProvider.RunQueryOnServer())
            {
                var cmd = DataPortal.Execute(new DatabaseRunOnServerDataCommand(dataProvider, DBActionType.TestConnection, string.Empty));
                return cmd.Success;
            }
            // This test runs only after the run-on-server branch, so a Cassandra provider that
            // runs on the server still uses the server command. Otherwise the provider tests its
            // own connection instead of going through DataPortal.
            if (dataProvider.DatabaseType == DatabaseType.Cassandra)
            {
                return dataProvider.TestDatabaseConnection();
            }
            return DataPortal.Execute(new DatabaseDataCommand(dataProvider, DBActionType.TestConnection, string.Empty)).Success;
        }
        public bool CheckSyntax(DatabaseProvider dataProvider, string sqlStatement)
        {
            DatabaseDataCommand cmd;
            if (dataProvider.RunQueryOnServer())
            {
                cmd = DataPortal.Execute(new DatabaseRunOnServerDataCommand(dataProvider, DBActionType.CheckSyntax, sqlStatement));
            }
            else
            {
                cmd = DataPortal.Execute(new DatabaseDataCommand(dataProvider, DBActionType.CheckSyntax, sqlStatement));
            }
            return cmd.Success;
        }

        public bool ContainsSQLVariablesParameters(string sqlText)
        {
            return ActivityHelper.GetSQLParameterRegEx().Match(sqlText).Success;
        }
        public bool ContainCallVariableParameterNotation(string sqlText)
        {
            return ActivityHelper.GetVariableRegex().Match(sqlText).Success;
        }
        public string ReplaceCallVariableNotationWithSqlVersion(string aRawString)
        {
            string newRawString = aRawString;
            // Each match loses its << and >> and gains an @ prefix, so a match of <<CallerId>>
            // becomes @CallerId. String.Replace swaps every occurrence, so a repeated variable is
            // already rewritten by the time its later matches come round.
            foreach(Match match in ActivityHelper.GetVariableRegex().Matches(aRawString))
            {
                var value = $"@{match.Value.Replace("<<","").Replace(">>","")}";
                newRawString = newRawString.Replace(match.Value, value);
            }
            return newRawString;
        }
    }
}
