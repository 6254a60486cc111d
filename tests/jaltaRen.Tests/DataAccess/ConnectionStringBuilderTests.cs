using jaltaRen.DataAccess;
using Xunit;

namespace jaltaRen.Tests.DataAccess
{
    // The installer's SQL tasks parse the server's connection string, point it at the product
    // database and rebuild it (043 ExecuteSqlCreateScriptsTask.UpdateAuthenticationMode).
    public class ConnectionStringBuilderTests
    {
        [Fact]
        public void SqlLoginWithoutCatalogKeepsItsCredentialsWhenRebuilt()
        {
            var builder = new ConnectionStringBuilder("Data Source=db1;User ID=sa;Password=secret");
            builder.InitialCatalog = "ZENVAFEN";

            Assert.False(builder.IntegratedSecurity);
            Assert.Contains("User ID=sa;Password=secret;", builder.ConnectionString);
            Assert.True(new ConnectionStringBuilder("Data Source=db1").IntegratedSecurity);
        }
    }
}
