/*
 * Declares database and data-source kinds, the Dynamics CRM variant and the LDAP class kinds. The
 * first two are bound to a LocalizedEnumConverter, and LDAPClassType has no modifier, so it is
 * internal.
 */
using System;
using System.ComponentModel;
using Csla;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases
{
    [TypeConverter(typeof(LocalizedEnumConverter<DatabaseType>))]
    public enum DatabaseType
    {
        MSSQL = 0,
        /// <summary>
        /// Value 1 is unassigned, so (DatabaseType)1 is undefined and Enum.IsDefined returns false
        /// for it.
        /// </summary>
        ODBC = 2,
        Excel = 3,
        LDAP = 4,
        /// <summary>
        /// Implicit numbering resumes here at 5 and runs up to Xero at 40, Cassandra at 41 and
        /// EZPower at 42, so Amazon = 43 follows without overlap.
        /// </summary>
        Salesforce,
        Gmail,
        Twitter,
        Facebook,
        DynamicsCRM,
        SAP,
        SharePoint,
        Sage,
        GoogleAnalytics,
        AmazonSimpleDb,
        Apis,
        AzureTableStorage,
        DynamicsGp,
        DynamoDb,
        Eloqua,
        Email,
        ExactOnline,
        CDataExcel,
        ExcelServices,
        Freshbooks,
        GoogleApps,
        GoogleSpreadsheets,
        Hpcc,
        HubSpot,
        /// <summary>
        /// Ldap (29) is a separate value from LDAP (4); the two names differ only in case.
        /// </summary>
        Ldap,
        Marketo,
        NetSuite,
        OData,
        Ofx,
        PowerShell,
        QuickBooks,
        QuickBooksOnline,
        QuickBooksPos,
        Rss,
        SugarCrm,
        Xero,
        // data sources that test their own connection (192 DatabaseExtension, 045 QuerySettings)
        Cassandra, EZPower,
        Amazon = 43,
        Generic = 44,
        // the configuration Web API's data provider types (282 DataProviderController)
        Current = 45,
        ODBCWrite = 46,
        OLEDBConnection = 47,
        MySql = 48,
        PostgresSql = 49,
        SAPR3 = 50,
        DB2 = 51,
    }

    [TypeConverter(typeof(LocalizedEnumConverter<DynamicCrmVersion>))]
    public enum DynamicCrmVersion
    {
        /// <summary>
        /// Numbering starts at 1, so default(DynamicCrmVersion) is 0 and matches no member.
        /// </summary>
        CrmOnline = 1,
        Crm2013 = 2
    }

    [Serializable]
    enum LDAPClassType
    {
        STRUCTURAL,
        ABSTRACT,
        AUXILIARY
    }
}
