// Stand-in for the CData/RSSBus ADO.NET providers, one namespace a provider, as the data-provider
// factories of part 188 name them: each has a Connection, Command and DataAdapter (Facebook and
// Twitter also a Parameter) over the shared shells in Providers.cs. No cloud-data driver is rebuilt.

namespace System.Data.CData.SimpleDB
{
    public class SimpleDBConnection : ProviderConnection { public SimpleDBConnection(string connectionString) : base(connectionString) { } }
    public class SimpleDBCommand : ProviderCommand { public SimpleDBCommand() { } public SimpleDBCommand(string text, SimpleDBConnection connection) : base(text, connection) { } }
    public class SimpleDBDataAdapter : ProviderDataAdapter { public SimpleDBDataAdapter(SimpleDBCommand command) : base(command) { } }
}

namespace System.Data.CData.API
{
    public class APIConnection : ProviderConnection { public APIConnection(string connectionString) : base(connectionString) { } }
    public class APICommand : ProviderCommand { public APICommand() { } public APICommand(string text, APIConnection connection) : base(text, connection) { } }
    public class APIDataAdapter : ProviderDataAdapter { public APIDataAdapter(APICommand command) : base(command) { } }
}

namespace System.Data.CData.Azure
{
    public class AzureConnection : ProviderConnection { public AzureConnection(string connectionString) : base(connectionString) { } }
    public class AzureCommand : ProviderCommand { public AzureCommand() { } public AzureCommand(string text, AzureConnection connection) : base(text, connection) { } }
    public class AzureDataAdapter : ProviderDataAdapter { public AzureDataAdapter(AzureCommand command) : base(command) { } }
}

namespace System.Data.CData.DynamicsCRM
{
    public class DynamicsCRMConnection : ProviderConnection { public DynamicsCRMConnection(string connectionString) : base(connectionString) { } }
    public class DynamicsCRMCommand : ProviderCommand { public DynamicsCRMCommand() { } public DynamicsCRMCommand(string text, DynamicsCRMConnection connection) : base(text, connection) { } }
    public class DynamicsCRMDataAdapter : ProviderDataAdapter { public DynamicsCRMDataAdapter(DynamicsCRMCommand command) : base(command) { } }
}

namespace System.Data.CData.DynamicsGP
{
    public class DynamicsGPConnection : ProviderConnection { public DynamicsGPConnection(string connectionString) : base(connectionString) { } }
    public class DynamicsGPCommand : ProviderCommand { public DynamicsGPCommand() { } public DynamicsGPCommand(string text, DynamicsGPConnection connection) : base(text, connection) { } }
    public class DynamicsGPDataAdapter : ProviderDataAdapter { public DynamicsGPDataAdapter(DynamicsGPCommand command) : base(command) { } }
}

namespace System.Data.CData.DynamoDB
{
    public class DynamoDBConnection : ProviderConnection { public DynamoDBConnection(string connectionString) : base(connectionString) { } }
    public class DynamoDBCommand : ProviderCommand { public DynamoDBCommand() { } public DynamoDBCommand(string text, DynamoDBConnection connection) : base(text, connection) { } }
    public class DynamoDBDataAdapter : ProviderDataAdapter { public DynamoDBDataAdapter(DynamoDBCommand command) : base(command) { } }
}

namespace System.Data.CData.Eloqua
{
    public class EloquaConnection : ProviderConnection { public EloquaConnection(string connectionString) : base(connectionString) { } }
    public class EloquaCommand : ProviderCommand { public EloquaCommand() { } public EloquaCommand(string text, EloquaConnection connection) : base(text, connection) { } }
    public class EloquaDataAdapter : ProviderDataAdapter { public EloquaDataAdapter(EloquaCommand command) : base(command) { } }
}

namespace System.Data.CData.Email
{
    public class EmailConnection : ProviderConnection { public EmailConnection(string connectionString) : base(connectionString) { } }
    public class EmailCommand : ProviderCommand { public EmailCommand() { } public EmailCommand(string text, EmailConnection connection) : base(text, connection) { } }
    public class EmailDataAdapter : ProviderDataAdapter { public EmailDataAdapter(EmailCommand command) : base(command) { } }
}

namespace System.Data.CData.ExactOnline
{
    public class ExactOnlineConnection : ProviderConnection { public ExactOnlineConnection(string connectionString) : base(connectionString) { } }
    public class ExactOnlineCommand : ProviderCommand { public ExactOnlineCommand() { } public ExactOnlineCommand(string text, ExactOnlineConnection connection) : base(text, connection) { } }
    public class ExactOnlineDataAdapter : ProviderDataAdapter { public ExactOnlineDataAdapter(ExactOnlineCommand command) : base(command) { } }
}

namespace System.Data.CData.Excel
{
    public class ExcelConnection : ProviderConnection { public ExcelConnection(string connectionString) : base(connectionString) { } }
    public class ExcelCommand : ProviderCommand { public ExcelCommand() { } public ExcelCommand(string text, ExcelConnection connection) : base(text, connection) { } }
    public class ExcelDataAdapter : ProviderDataAdapter { public ExcelDataAdapter(ExcelCommand command) : base(command) { } }
}

namespace System.Data.CData.ExcelServices
{
    public class ExcelServicesConnection : ProviderConnection { public ExcelServicesConnection(string connectionString) : base(connectionString) { } }
    public class ExcelServicesCommand : ProviderCommand { public ExcelServicesCommand() { } public ExcelServicesCommand(string text, ExcelServicesConnection connection) : base(text, connection) { } }
    public class ExcelServicesDataAdapter : ProviderDataAdapter { public ExcelServicesDataAdapter(ExcelServicesCommand command) : base(command) { } }
}

namespace System.Data.CData.Facebook
{
    public class FacebookConnection : ProviderConnection { public FacebookConnection(string connectionString) : base(connectionString) { } }
    public class FacebookCommand : ProviderCommand { public FacebookCommand() { } public FacebookCommand(string text, FacebookConnection connection) : base(text, connection) { } }
    public class FacebookDataAdapter : ProviderDataAdapter { public FacebookDataAdapter(FacebookCommand command) : base(command) { } }
    public class FacebookParameter : ProviderParameter { public FacebookParameter(string name, object value) : base(name, value) { } }
}

namespace System.Data.CData.FreshBooks
{
    public class FreshBooksConnection : ProviderConnection { public FreshBooksConnection(string connectionString) : base(connectionString) { } }
    public class FreshBooksCommand : ProviderCommand { public FreshBooksCommand() { } public FreshBooksCommand(string text, FreshBooksConnection connection) : base(text, connection) { } }
    public class FreshBooksDataAdapter : ProviderDataAdapter { public FreshBooksDataAdapter(FreshBooksCommand command) : base(command) { } }
}

namespace System.Data.CData.Gmail
{
    public class GmailConnection : ProviderConnection { public GmailConnection(string connectionString) : base(connectionString) { } }
    public class GmailCommand : ProviderCommand { public GmailCommand() { } public GmailCommand(string text, GmailConnection connection) : base(text, connection) { } }
    public class GmailDataAdapter : ProviderDataAdapter { public GmailDataAdapter(GmailCommand command) : base(command) { } }
}

namespace System.Data.CData.GoogleAnalytics
{
    public class GoogleAnalyticsConnection : ProviderConnection { public GoogleAnalyticsConnection(string connectionString) : base(connectionString) { } }
    public class GoogleAnalyticsCommand : ProviderCommand { public GoogleAnalyticsCommand() { } public GoogleAnalyticsCommand(string text, GoogleAnalyticsConnection connection) : base(text, connection) { } }
    public class GoogleAnalyticsDataAdapter : ProviderDataAdapter { public GoogleAnalyticsDataAdapter(GoogleAnalyticsCommand command) : base(command) { } }
}

namespace System.Data.CData.GoogleApps
{
    public class GoogleAppsConnection : ProviderConnection { public GoogleAppsConnection(string connectionString) : base(connectionString) { } }
    public class GoogleAppsCommand : ProviderCommand { public GoogleAppsCommand() { } public GoogleAppsCommand(string text, GoogleAppsConnection connection) : base(text, connection) { } }
    public class GoogleAppsDataAdapter : ProviderDataAdapter { public GoogleAppsDataAdapter(GoogleAppsCommand command) : base(command) { } }
}

namespace System.Data.CData.GoogleSheets
{
    public class GoogleSheetsConnection : ProviderConnection { public GoogleSheetsConnection(string connectionString) : base(connectionString) { } }
    public class GoogleSheetsCommand : ProviderCommand { public GoogleSheetsCommand() { } public GoogleSheetsCommand(string text, GoogleSheetsConnection connection) : base(text, connection) { } }
    public class GoogleSheetsDataAdapter : ProviderDataAdapter { public GoogleSheetsDataAdapter(GoogleSheetsCommand command) : base(command) { } }
}

namespace System.Data.CData.HPCC
{
    public class HPCCConnection : ProviderConnection { public HPCCConnection(string connectionString) : base(connectionString) { } }
    public class HPCCCommand : ProviderCommand { public HPCCCommand() { } public HPCCCommand(string text, HPCCConnection connection) : base(text, connection) { } }
    public class HPCCDataAdapter : ProviderDataAdapter { public HPCCDataAdapter(HPCCCommand command) : base(command) { } }
}

namespace System.Data.CData.HubSpot
{
    public class HubSpotConnection : ProviderConnection { public HubSpotConnection(string connectionString) : base(connectionString) { } }
    public class HubSpotCommand : ProviderCommand { public HubSpotCommand() { } public HubSpotCommand(string text, HubSpotConnection connection) : base(text, connection) { } }
    public class HubSpotDataAdapter : ProviderDataAdapter { public HubSpotDataAdapter(HubSpotCommand command) : base(command) { } }
}

namespace System.Data.CData.LDAP
{
    public class LDAPConnection : ProviderConnection { public LDAPConnection(string connectionString) : base(connectionString) { } }
    public class LDAPCommand : ProviderCommand { public LDAPCommand() { } public LDAPCommand(string text, LDAPConnection connection) : base(text, connection) { } }
    public class LDAPDataAdapter : ProviderDataAdapter { public LDAPDataAdapter(LDAPCommand command) : base(command) { } }
}

namespace System.Data.CData.Marketo
{
    public class MarketoConnection : ProviderConnection { public MarketoConnection(string connectionString) : base(connectionString) { } }
    public class MarketoCommand : ProviderCommand { public MarketoCommand() { } public MarketoCommand(string text, MarketoConnection connection) : base(text, connection) { } }
    public class MarketoDataAdapter : ProviderDataAdapter { public MarketoDataAdapter(MarketoCommand command) : base(command) { } }
}

namespace System.Data.CData.NetSuite
{
    public class NetSuiteConnection : ProviderConnection { public NetSuiteConnection(string connectionString) : base(connectionString) { } }
    public class NetSuiteCommand : ProviderCommand { public NetSuiteCommand() { } public NetSuiteCommand(string text, NetSuiteConnection connection) : base(text, connection) { } }
    public class NetSuiteDataAdapter : ProviderDataAdapter { public NetSuiteDataAdapter(NetSuiteCommand command) : base(command) { } }
}

namespace System.Data.CData.OData
{
    public class ODataConnection : ProviderConnection { public ODataConnection(string connectionString) : base(connectionString) { } }
    public class ODataCommand : ProviderCommand { public ODataCommand() { } public ODataCommand(string text, ODataConnection connection) : base(text, connection) { } }
    public class ODataDataAdapter : ProviderDataAdapter { public ODataDataAdapter(ODataCommand command) : base(command) { } }
}

namespace System.Data.CData.OFX
{
    public class OFXConnection : ProviderConnection { public OFXConnection(string connectionString) : base(connectionString) { } }
    public class OFXCommand : ProviderCommand { public OFXCommand() { } public OFXCommand(string text, OFXConnection connection) : base(text, connection) { } }
    public class OFXDataAdapter : ProviderDataAdapter { public OFXDataAdapter(OFXCommand command) : base(command) { } }
}

namespace System.Data.CData.PowerShell
{
    public class PowerShellConnection : ProviderConnection { public PowerShellConnection(string connectionString) : base(connectionString) { } }
    public class PowerShellCommand : ProviderCommand { public PowerShellCommand() { } public PowerShellCommand(string text, PowerShellConnection connection) : base(text, connection) { } }
    public class PowerShellDataAdapter : ProviderDataAdapter { public PowerShellDataAdapter(PowerShellCommand command) : base(command) { } }
}

namespace System.Data.CData.QuickBooks
{
    public class QuickBooksConnection : ProviderConnection { public QuickBooksConnection(string connectionString) : base(connectionString) { } }
    public class QuickBooksCommand : ProviderCommand { public QuickBooksCommand() { } public QuickBooksCommand(string text, QuickBooksConnection connection) : base(text, connection) { } }
    public class QuickBooksDataAdapter : ProviderDataAdapter { public QuickBooksDataAdapter(QuickBooksCommand command) : base(command) { } }
}

namespace System.Data.CData.QuickBooksOnline
{
    public class QuickBooksOnlineConnection : ProviderConnection { public QuickBooksOnlineConnection(string connectionString) : base(connectionString) { } }
    public class QuickBooksOnlineCommand : ProviderCommand { public QuickBooksOnlineCommand() { } public QuickBooksOnlineCommand(string text, QuickBooksOnlineConnection connection) : base(text, connection) { } }
    public class QuickBooksOnlineDataAdapter : ProviderDataAdapter { public QuickBooksOnlineDataAdapter(QuickBooksOnlineCommand command) : base(command) { } }
}

namespace System.Data.CData.QuickBooksPOS
{
    public class QuickBooksPOSConnection : ProviderConnection { public QuickBooksPOSConnection(string connectionString) : base(connectionString) { } }
    public class QuickBooksPOSCommand : ProviderCommand { public QuickBooksPOSCommand() { } public QuickBooksPOSCommand(string text, QuickBooksPOSConnection connection) : base(text, connection) { } }
    public class QuickBooksPOSDataAdapter : ProviderDataAdapter { public QuickBooksPOSDataAdapter(QuickBooksPOSCommand command) : base(command) { } }
}

namespace System.Data.CData.RSS
{
    public class RSSConnection : ProviderConnection { public RSSConnection(string connectionString) : base(connectionString) { } }
    public class RSSCommand : ProviderCommand { public RSSCommand() { } public RSSCommand(string text, RSSConnection connection) : base(text, connection) { } }
    public class RSSDataAdapter : ProviderDataAdapter { public RSSDataAdapter(RSSCommand command) : base(command) { } }
}

namespace System.Data.RSSBus.Sage
{
    using System.Data.CData;
    public class SageConnection : ProviderConnection { public SageConnection(string connectionString) : base(connectionString) { } }
    public class SageCommand : ProviderCommand { public SageCommand() { } public SageCommand(string text, SageConnection connection) : base(text, connection) { } }
    public class SageDataAdapter : ProviderDataAdapter { public SageDataAdapter(SageCommand command) : base(command) { } }
}

namespace System.Data.CData.Salesforce
{
    public class SalesforceConnection : ProviderConnection { public SalesforceConnection(string connectionString) : base(connectionString) { } }
    public class SalesforceCommand : ProviderCommand { public SalesforceCommand() { } public SalesforceCommand(string text, SalesforceConnection connection) : base(text, connection) { } }
    public class SalesforceDataAdapter : ProviderDataAdapter { public SalesforceDataAdapter(SalesforceCommand command) : base(command) { } }
}

namespace System.Data.CData.SAP
{
    public class SAPConnection : ProviderConnection { public SAPConnection(string connectionString) : base(connectionString) { } }
    public class SAPCommand : ProviderCommand { public SAPCommand() { } public SAPCommand(string text, SAPConnection connection) : base(text, connection) { } }
    public class SAPDataAdapter : ProviderDataAdapter { public SAPDataAdapter(SAPCommand command) : base(command) { } }
}

namespace System.Data.CData.SharePoint
{
    public class SharePointConnection : ProviderConnection { public SharePointConnection(string connectionString) : base(connectionString) { } }
    public class SharePointCommand : ProviderCommand { public SharePointCommand() { } public SharePointCommand(string text, SharePointConnection connection) : base(text, connection) { } }
    public class SharePointDataAdapter : ProviderDataAdapter { public SharePointDataAdapter(SharePointCommand command) : base(command) { } }
}

namespace System.Data.CData.SugarCRM
{
    public class SugarCRMConnection : ProviderConnection { public SugarCRMConnection(string connectionString) : base(connectionString) { } }
    public class SugarCRMCommand : ProviderCommand { public SugarCRMCommand() { } public SugarCRMCommand(string text, SugarCRMConnection connection) : base(text, connection) { } }
    public class SugarCRMDataAdapter : ProviderDataAdapter { public SugarCRMDataAdapter(SugarCRMCommand command) : base(command) { } }
}

namespace System.Data.CData.Twitter
{
    public class TwitterConnection : ProviderConnection { public TwitterConnection(string connectionString) : base(connectionString) { } }
    public class TwitterCommand : ProviderCommand { public TwitterCommand() { } public TwitterCommand(string text, TwitterConnection connection) : base(text, connection) { } }
    public class TwitterDataAdapter : ProviderDataAdapter { public TwitterDataAdapter(TwitterCommand command) : base(command) { } }
    public class TwitterParameter : ProviderParameter { public TwitterParameter(string name, object value) : base(name, value) { } }
}

namespace System.Data.CData.Xero
{
    public class XeroConnection : ProviderConnection { public XeroConnection(string connectionString) : base(connectionString) { } }
    public class XeroCommand : ProviderCommand { public XeroCommand() { } public XeroCommand(string text, XeroConnection connection) : base(text, connection) { } }
    public class XeroDataAdapter : ProviderDataAdapter { public XeroDataAdapter(XeroCommand command) : base(command) { } }
}
