using System.Data.SqlClient;
using jaltaRen.DataAccess;
using jaltaRen.DataAccess.DataAdapters;
using Xunit;

namespace jaltaRen.Tests.DataAccess
{
    // DataSetExecution fills and updates each table of a data set through the adapter that
    // Tables.Get_AdapterByTableName builds on its connection and transaction, and runs the
    // named tasks of its XML configuration around them.
    public class DataSetExecutionTests
    {
        [Fact]
        public void AdapterByTableNameIsBuiltOnTheCallersConnection()
        {
            var connection = new SqlConnection("Data Source=127.0.0.1;Initial Catalog=ZENVAFEN;Integrated Security=True");

            SqlDataAdapter adapter = Tables.Get_AdapterByTableName("tblConfig_Agent", connection, null);

            Assert.Same(connection, adapter.SelectCommand.Connection);
            Assert.Same(connection, adapter.UpdateCommand.Connection);
            Assert.Contains("tblConfig_Agent", adapter.SelectCommand.CommandText);
            Assert.True(adapter.InsertCommand.Parameters.Contains("@Pkey"));
            // A table with no adapter gives null, so Fill falls back to a plain select.
            Assert.Null(Tables.Get_AdapterByTableName("tblNoSuchTable", connection, null));
        }

        [Fact]
        public void ConfigReadFromXmlFindsItsTasksByName()
        {
            DataSetExecutionConfig config = DataSetExecutionConfig.FromXML(
                "<DataSetExecutionConfig><PreTasks><Task>off</Task></PreTasks>" +
                "<TableTasks><TableTask name=\"tblConfig_Agent\" whereClause=\"Active = 1\" /></TableTasks>" +
                "<Tasks><Task name=\"off\" mode=\"Update\"><CommandText>ALTER TABLE {0} NOCHECK CONSTRAINT ALL</CommandText></Task></Tasks>" +
                "</DataSetExecutionConfig>");

            Assert.Equal("Active = 1", config.TableTasks[0].WhereClause);
            Task task = config.GetTaskByTaskName(config.PreTasks[0]);
            Assert.Equal(Mode.Update, task.Mode);
            Assert.StartsWith("ALTER TABLE {0}", task.CommandText);
            Assert.Null(config.GetTaskByTaskName("missing"));
        }
    }
}
