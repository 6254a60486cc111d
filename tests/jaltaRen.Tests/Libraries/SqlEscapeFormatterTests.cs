using System;
using MelmeTro;
using Xunit;

namespace jaltaRen.Tests.Libraries
{
    // The feed formatters' sqlescape (035), as the engine calls one instance for script after script.
    public class SqlEscapeFormatterTests
    {
        [Fact]
        public void SqlServerCallAfterSqliteCallKeepsSqlServerSyntax()
        {
            var formatter = (FormatterBase)Activator.CreateInstance(Type.GetType("RssFormatters.SqlEscapeFormatter, jaltaRen", true), true);

            Assert.Equal("'it' || x'27' || 's'", formatter.Format("it's", new[] { "sqlite" }));
            Assert.Equal("'it' + CHAR(39) + 's'", formatter.Format("it's", new string[0]));
        }
    }
}
