using System;
using System.Data;
using Csla;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// The intelligent queue's cloud databases (352 RSSBusDatabase) and the data-provider factories it picks by
    /// DatabaseType (188): each type gets its own provider's connection, command and adapter, and the factories build
    /// each provider's connection string from the database's fields.
    /// </summary>
    public class DataProviderFactoryTests
    {
        private static RSSBusDatabase Database(DatabaseType type)
        {
            var database = DataPortal.Create<RSSBusDatabase>(Guid.NewGuid());
            database.DatabaseType = type;
            return database;
        }

        public static TheoryData<DatabaseType, string> Providers => new TheoryData<DatabaseType, string>
        {
            { DatabaseType.AmazonSimpleDb, "System.Data.CData.SimpleDB.SimpleDBConnection" },
            { DatabaseType.Apis, "System.Data.CData.API.APIConnection" },
            { DatabaseType.AzureTableStorage, "System.Data.CData.Azure.AzureConnection" },
            { DatabaseType.DynamicsCRM, "System.Data.CData.DynamicsCRM.DynamicsCRMConnection" },
            { DatabaseType.DynamicsGp, "System.Data.CData.DynamicsGP.DynamicsGPConnection" },
            { DatabaseType.DynamoDb, "System.Data.CData.DynamoDB.DynamoDBConnection" },
            { DatabaseType.Eloqua, "System.Data.CData.Eloqua.EloquaConnection" },
            { DatabaseType.Email, "System.Data.CData.Email.EmailConnection" },
            { DatabaseType.ExactOnline, "System.Data.CData.ExactOnline.ExactOnlineConnection" },
            { DatabaseType.CDataExcel, "System.Data.CData.Excel.ExcelConnection" },
            { DatabaseType.ExcelServices, "System.Data.CData.ExcelServices.ExcelServicesConnection" },
            { DatabaseType.Facebook, "System.Data.CData.Facebook.FacebookConnection" },
            { DatabaseType.Freshbooks, "System.Data.CData.FreshBooks.FreshBooksConnection" },
            { DatabaseType.Gmail, "System.Data.CData.Gmail.GmailConnection" },
            { DatabaseType.GoogleAnalytics, "System.Data.CData.GoogleAnalytics.GoogleAnalyticsConnection" },
            { DatabaseType.GoogleApps, "System.Data.CData.GoogleApps.GoogleAppsConnection" },
            { DatabaseType.GoogleSpreadsheets, "System.Data.CData.GoogleSheets.GoogleSheetsConnection" },
            { DatabaseType.Hpcc, "System.Data.CData.HPCC.HPCCConnection" },
            { DatabaseType.HubSpot, "System.Data.CData.HubSpot.HubSpotConnection" },
            { DatabaseType.LDAP, "System.Data.CData.LDAP.LDAPConnection" },
            { DatabaseType.Marketo, "System.Data.CData.Marketo.MarketoConnection" },
            { DatabaseType.NetSuite, "System.Data.CData.NetSuite.NetSuiteConnection" },
            { DatabaseType.OData, "System.Data.CData.OData.ODataConnection" },
            { DatabaseType.Ofx, "System.Data.CData.OFX.OFXConnection" },
            { DatabaseType.PowerShell, "System.Data.CData.PowerShell.PowerShellConnection" },
            { DatabaseType.QuickBooks, "System.Data.CData.QuickBooks.QuickBooksConnection" },
            { DatabaseType.QuickBooksOnline, "System.Data.CData.QuickBooksOnline.QuickBooksOnlineConnection" },
            { DatabaseType.QuickBooksPos, "System.Data.CData.QuickBooksPOS.QuickBooksPOSConnection" },
            { DatabaseType.Rss, "System.Data.CData.RSS.RSSConnection" },
            { DatabaseType.Salesforce, "System.Data.CData.Salesforce.SalesforceConnection" },
            { DatabaseType.SAP, "System.Data.CData.SAP.SAPConnection" },
            { DatabaseType.SharePoint, "System.Data.CData.SharePoint.SharePointConnection" },
            { DatabaseType.SugarCrm, "System.Data.CData.SugarCRM.SugarCRMConnection" },
            { DatabaseType.Twitter, "System.Data.CData.Twitter.TwitterConnection" },
            { DatabaseType.Xero, "System.Data.CData.Xero.XeroConnection" },
        };

        [Theory]
        [MemberData(nameof(Providers))]
        public void Each_database_type_works_through_its_own_provider(DatabaseType type, string connectionType)
        {
            var database = Database(type);
            database.Url = "https://test.salesforce.com";
            // With a tenant, Dynamics CRM's provider signs in itself instead of the database fetching a token.
            database.IsTenantIDRequired = true;
            IDbConnection connection = database.CreateConnection();
            Assert.Equal(connectionType, connection.GetType().FullName);
            Assert.Equal(database.ConnectionString, connection.ConnectionString);

            IDbCommand command = database.CreateCommand("select Id from Account", connection);
            Assert.Equal(connectionType.Replace("Connection", "Command"), command.GetType().FullName);
            Assert.Same(connection, command.Connection);
            Assert.Equal("select Id from Account", command.CommandText);
            Assert.Equal(connectionType.Replace("Connection", "DataAdapter"), database.CreateDataAdapter(command).GetType().FullName);
        }

        [Fact]
        public void Salesforce_uses_the_sandbox_only_for_a_test_login_url()
        {
            var database = Database(DatabaseType.Salesforce);
            database.Username = "ann@example.com";
            database.Password = "secret";
            database.SecurityToken = "token";
            database.Url = "https://TEST.salesforce.com/";
            Assert.Equal(@"User=ann@example.com;Password=secret;Security Token=token;Offline=false;Logfile='C:\Users\Public\SFLog.txt';UseSandbox=True",
                database.ConnectionString);
            database.Url = "https://login.salesforce.com/";
            Assert.EndsWith("UseSandbox=False", database.ConnectionString);
        }

        [Fact]
        public void A_salesforce_password_with_a_semicolon_stays_in_its_own_key()
        {
            var database = Database(DatabaseType.Salesforce);
            database.Username = "ann@example.com";
            database.Password = "se;cret";
            database.SecurityToken = "token";
            database.Url = "https://login.salesforce.com/";
            var parsed = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = database.ConnectionString };
            Assert.Equal("se;cret", parsed["Password"]);
            Assert.Equal("token", parsed["Security Token"]);
        }

        [Fact]
        public void Sap_takes_client_system_number_and_connection_type_from_the_security_token()
        {
            var database = Database(DatabaseType.SAP);
            database.Username = "ann";
            database.Password = "secret";
            database.Url = "sap.example.com";
            database.SecurityToken = " 800 ;; 00 ";
            Assert.StartsWith("RFCUrl=sap.example.com;User=ann;Password=secret;Client=800;System Number=00;ConnectionType=;",
                database.ConnectionString);
        }

        [Fact]
        public void NetSuite_signs_in_by_token_under_OAuth_and_by_password_otherwise()
        {
            var database = Database(DatabaseType.NetSuite);
            database.Username = "ann";
            database.Password = "secret";
            database.SecurityToken = "ACCT42";
            database.ClientId = "client";
            database.ClientSecret = "client-secret";
            database.AccessTokenId = "token";
            database.AccessTokenSecret = "token-secret";
            database.AuthType = DynamicAuthenticationType.OAuth;
            Assert.Equal("AccountId=ACCT42;OAuthClientId=client;OAuthClientSecret=client-secret;OAuthAccessToken=token;OAuthAccessTokenSecret=token-secret",
                database.ConnectionString);
            database.AuthType = DynamicAuthenticationType.None;
            Assert.Equal("User=ann;Password=secret;AccountId=ACCT42;Version=2020_1;AuthScheme=Basic", database.ConnectionString);
        }

        [Fact]
        public void Dynamics_crm_online_with_a_tenant_signs_in_as_the_client()
        {
            var database = Database(DatabaseType.DynamicsCRM);
            database.IsTenantIDRequired = true;
            database.CrmVersion = "CrmOnline";
            database.TenantId = "tenant";
            database.ClientId = "client";
            database.ClientSecret = "client-secret";
            database.Url = "https://org.crm.dynamics.com";
            Assert.Equal("AuthScheme=OAuth;InitiateOAuth=GETANDREFRESH;OAuthGrantType=CLIENT;AzureTenant=tenant;OAuthClientId=client;"
                + "OAuthClientSecret=client-secret;URL=https://org.crm.dynamics.com;CRM Version=CrmOnline", database.ConnectionString);
        }

        [Fact]
        public void A_source_that_cannot_be_reached_fails_the_connection_test()
        {
            var database = Database(DatabaseType.Gmail);
            database.Username = "ann@example.com";
            database.Password = "secret";
            Assert.False(database.TestDatabaseConnection());
        }
    }
}
