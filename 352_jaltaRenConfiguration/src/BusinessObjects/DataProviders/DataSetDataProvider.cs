using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;

using NodeTypes = jaltaRen.Lookup.NodeTypes;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using DeviceTypes = jaltaRen.Lookup.DeviceTypes;
#if MOCKED_UT
#else
using jaltaRen.BAL;
using jaltaRen.Configuration.BusinessObjects.Security;
#endif

namespace jaltaRen.Configuration.BusinessObjects.DataProviders
{
  public class DataSetDataProvider : IDataProvider, IDisposable
  {
    #region Fields

    private readonly List< DataSet > mDataSources;
    private readonly IDictionary< string, Func< DataTable > > mTableConstructorMap;
    private readonly IDictionary< string, DataTable > mDynamicTableCache;
    private readonly IDictionary< string, IList< string > > mDynamicTableClearingMap;

    #endregion Fields

    #region Initialization

    public DataSetDataProvider()
    {
      mTableConstructorMap = new Dictionary< string, Func< DataTable > >( StringComparer.InvariantCultureIgnoreCase ) {
                                                                                                                             {
                                                                                                                               "vw_DnisGetAll",
                                                                                                                               BuildDnisView
                                                                                                                               },
                                                                                                                             {
                                                                                                                               "vw_PhoneNumbers",
                                                                                                                               BuildPhoneNumberView
                                                                                                                               },
                                                                                                                             {
                                                                                                                               "vw_ICP3300MediaServer",
                                                                                                                               Build3300MediaServerView
                                                                                                                               },
                                                                                                                             {
                                                                                                                               "vw_Callator5000MediaServer",
                                                                                                                               BuildCallator5000MediaServerView
                                                                                                                               },
                                                                                                                             {
                                                                                                                               "vw_ExchangeMediaServer",
                                                                                                                               BuildExchangeMediaServerView
                                                                                                                               },
                                                                                                                             {
                                                                                                                               "vw_Employee",
                                                                                                                               BuildEmployeeView
                                                                                                                               },
                                                                                                                             {
                                                                                                                               "vw_MCC_EmailMediaServer",
                                                                                                                               BuildMailMediaServerView
                                                                                                                               },
                                                                                                                             {
                                                                                                                               "vw_MCC_OpenMediaMediaServer",
                                                                                                                               BuildOpenMediaMediaServerView
                                                                                                                               },
                                                                                                                             {
                                                                                                                               "vw_MCC_SmsMediaServer",
                                                                                                                               BuildSMSMediaServerView
                                                                                                                               },
                                                                                                                             {
                                                                                                                               "vw_MCC_ChatMediaServer",
                                                                                                                               BuildChatMediaServerView
                                                                                                                               },
                                                                                                                             { 
                                                                                                                               "vw_QueueMembers",
                                                                                                                               BuildQueueMembersView
                                                                                                                             }
      };
      mDataSources = new List< DataSet >();
      mDynamicTableCache = new Dictionary< string, DataTable >();
      mDynamicTableClearingMap = new Dictionary< string, IList< string > >();

      AddDynamicClearingOfConstructedViews< DNIS, DNISCollection >( "vw_DnisGetAll", new[]
                                                                                       {
                                                                                         "tblConfig_DNIS",
                                                                                         "tblConfig_CA_CarrierPlanDNISRates"
                                                                                       } );
      AddDynamicClearingOfConstructedViews< PhoneNumber, PhoneNumberCollection >( "vw_PhoneNumbers", new[]
                                                                                                     {
                                                                                                       "tblConfig_AreaCityCode",
                                                                                                       "tblConfig_CityExchange",
                                                                                                       "tblConfig_Country"
                                                                                                     } );
      AddDynamicClearingOfConstructedViews< ICP3300MediaServer, MediaServerCollection >( "vw_ICP3300MediaServer", new[]
                                                                                                                   {
                                                                                                                     "tblEnterpriseConfig_Node",
                                                                                                                     "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI",
                                                                                                                     "tblLookup_NodeType"
                                                                                                                   } );
      AddDynamicClearingOfConstructedViews< Callator5000MediaServer, MediaServerCollection >( "vw_Callator5000MediaServer", new[]
                                                                                                                           {
                                                                                                                             "tblEnterpriseConfig_Node",
                                                                                                                             "tblEnterpriseConfig_Node_Attributes_Callator5000"
                                                                                                                           } );
      AddDynamicClearingOfConstructedViews< MCCMediaServer, MediaServerCollection >( "vw_ExchangeMediaServer", new[]
                                                                                                                {
                                                                                                                  "tblEnterpriseConfig_Node",
                                                                                                                  "tblEnterpriseConfig_Node_Attributes_Exchange"
                                                                                                                } );

      var queueChildren = new[]
                          {
                            "tblConfig_Queue",
                            "tblConfig_QueueAgentGroupMembers",
                            "tblEnterpriseConfig_Node",
                            "tblConfig_AgentGroup",
                            "tblConfig_Extension"
                          };
      AddDynamicClearingOfConstructedViews< QueueMember, QueueMemberCollection >( "vw_QueueMembers", queueChildren );
      AddDynamicClearingOfConstructedViews< QueueBase, QueueCollection >( "vw_QueueMembers", queueChildren );
      AddDynamicClearingOfConstructedViews< RingGroup, QueueCollection >( "vw_QueueMembers", queueChildren );
      AddDynamicClearingOfConstructedViews< VoiceQueue, QueueCollection >( "vw_QueueMembers", queueChildren );
      AddDynamicClearingOfConstructedViews< SIPQueue, QueueCollection >( "vw_QueueMembers", queueChildren );
      AddDynamicClearingOfConstructedViews< MultimediaQueueBase, QueueCollection >( "vw_QueueMembers", queueChildren );
      AddDynamicClearingOfConstructedViews< ChatQueue, QueueCollection >( "vw_QueueMembers", queueChildren );
      AddDynamicClearingOfConstructedViews< SMSQueue, QueueCollection >( "vw_QueueMembers", queueChildren );
      AddDynamicClearingOfConstructedViews< EmailQueue, QueueCollection >( "vw_QueueMembers", queueChildren );
      AddDynamicClearingOfConstructedViews< OpenMediaQueue, QueueCollection >( "vw_QueueMembers", queueChildren );

      AddDynamicClearingOfConstructedViews< Employee, EmployeeCollection >( "vw_Employee", new[]
                                                                                           {
                                                                                             "tblConfig_Employee",
                                                                                             "tblConfig_Attributes_6150_Employee",
                                                                                             "tblCCS_EmployeeSchedulingProfile",
                                                                                             "tblCCS_EmployeePayroll",
                                                                                             "tblConfig_Attributes_User_Employee",
                                                                                             "tblConfig_Attributes_User_Preferences"
                                                                                           } );
      AddDynamicClearingOfConstructedViews< EmailMediaServer, MediaServerCollection >( "vw_MCC_EmailMediaServer", new[]
                                                                                                                 {
                                                                                                                   "tblEnterpriseConfig_Node",
                                                                                                                   "tblEnterpriseConfig_Node_Attributes_Exchange",
                                                                                                                   "tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer"
                                                                                                                 } );
      AddDynamicClearingOfConstructedViews< OpenMediaMediaServer, MediaServerCollection >( "vw_MCC_OpenMediaMediaServer", new[]
                                                                                                                           {
                                                                                                                             "tblEnterpriseConfig_Node",
                                                                                                                             "tblEnterpriseConfig_Node_Attributes_Exchange",
                                                                                                                             "tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer"
                                                                                                                           } );
      AddDynamicClearingOfConstructedViews< SmsMediaServer, MediaServerCollection >( "vw_MCC_SmsMediaServer", new[]
                                                                                                               {
                                                                                                                 "tblEnterpriseConfig_Node",
                                                                                                                 "tblEnterpriseConfig_Node_Attributes_Exchange",
                                                                                                                 "tblEnterpriseConfig_Node_MCCMediaServer_SmsMediaServer"
                                                                                                               } );
      AddDynamicClearingOfConstructedViews< ChatMediaServer, MediaServerCollection >( "vw_MCC_ChatMediaServer", new[]
                                                                                                                 {
                                                                                                                   "tblEnterpriseConfig_Node",
                                                                                                                   "tblEnterpriseConfig_Node_Attributes_Exchange",
                                                                                                                   "tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer"
                                                                                                                 } );
    }

    public DataSetDataProvider( List< DataSet > dataSources )
      : this()
    {
      mDataSources = dataSources;
      mDataSources.ForEach( ListenToChanges );
      Logger.Log( this, Level.Debug, "DataSetDataProvider has the following datasources:  {0}", string.Join( ",", mDataSources.Select( GetDataSetIdentifier ).ToList() ) );
    }

    public DataSetDataProvider( params DataSet[] dataSources )
      : this( new List< DataSet >( dataSources ) )
    {
    }

    #endregion Initialization

    #region Methods

    #region IDataProvider Members

    public void Dispose()
    {
      mDataSources.ForEach( StopListening );
    }

    /// <summary>
    /// Initializes the provider by loading the dataset (and its optional schema) named in the parameters
    /// </summary>
    /// <param name="parameters">Holds the "dataSet" file and an optional "schema" file</param>
    public void Initialize( NameValueCollection parameters )
    {
      var dataSet = new DataSet();
      if ( parameters[ "schema" ] != null )
      {
        dataSet.ReadXmlSchema( parameters[ "schema" ] );
      }
      dataSet.ReadXml( parameters[ "dataSet" ] );
      mDataSources.Add( dataSet );
    }

    public IQueryResult GetResultFor( DataProviderCriteria criteria )
    {
      return new QueryResult( new DataTableReader( GetFilteredSortedTable( criteria ) ) );
    }

    public int GetResultCountFor( DataProviderCriteria criteria )
    {
      return GetFilteredSortedTable( criteria ).Rows.Count;
    }

    #endregion

    public void AddDataSet( DataSet dataSet )
    {
      if ( dataSet != null && mDataSources != null )
      {
        mDataSources.Add( dataSet );
        ListenToChanges( dataSet );
        Logger.Log( this, Level.Info, "Added dataset {0} to dataset sources.", GetDataSetIdentifier( dataSet ) );
      }
    }

    internal static DataTable FillDataTable( DataTable dataTable, IEnumerable< BaseViewData > query )
    {
      foreach ( var viewData in query )
      {
        dataTable.Rows.Add( viewData.Values );
      }
      return dataTable;
    }

    private void AddDynamicClearingOfConstructedViews< E, EC >( string viewName, params string[] childTables )
      where E : IEntity
      where EC : IEntityCollection
    {
      var entityDynamicKey = GetDynamicKeyFor( typeof( E ), viewName );
      var collectionDynamicKey = GetDynamicKeyFor( typeof( EC ), viewName );
      childTables.ForEach( tableName =>
                           {
                             var tableNames = GetDynamicTableNamesFor( tableName );
                             tableNames.AddUnique( entityDynamicKey );
                             tableNames.AddUnique( collectionDynamicKey );
                           } );
    }

    private DataTable GetFilteredSortedTable( DataProviderCriteria criteria )
    {
      DataTable returnDataTable = null;
      string sourceTable = criteria.Source;
      var dynamicKey = GetDynamicKeyFor( criteria.Type, sourceTable );

      // This is to ensure that a thread isn't trying to build a dynamic table while that same table is being cleared.
      lock ( mDynamicTableCache )
      {
        if ( mDynamicTableCache.ContainsKey( dynamicKey ) )
        {
          returnDataTable = mDynamicTableCache[ dynamicKey ];
        }

        if ( returnDataTable == null )
        {
          if ( mTableConstructorMap.ContainsKey( sourceTable ) )
          {
            returnDataTable = mTableConstructorMap[ sourceTable ]();
          }
          else
          {
            returnDataTable = BuildTable( sourceTable, criteria.Properties );
            var relatedTables = GetRelatedTables( criteria, sourceTable );
            relatedTables.ForEach( relatedTable => GetDynamicTableNamesFor( relatedTable ).AddUnique( dynamicKey ) );
          }
          mDynamicTableCache[ dynamicKey ] = returnDataTable;
        }

        return new DataView( returnDataTable, CreateSelectClause( criteria ), CreateSortClause( criteria ), DataViewRowState.CurrentRows ).ToTable();
      }
    }

    private static string GetDynamicKeyFor( Type entityType, string sourceTable )
    {
      return entityType + " - " + sourceTable;
    }

    private static IEnumerable< string > GetRelatedTables( DataProviderCriteria criteria, string sourceTable )
    {
      var relatedTables = new List< string > { sourceTable };

      if ( criteria.Properties != null )
      foreach ( IPropertyInfo propertyInfo in criteria.Properties.Values )
      {
        relatedTables.Add( propertyInfo.SecondaryTableName );

        for ( var possibleLinkInfo = propertyInfo.LinkedProperty; possibleLinkInfo != null; possibleLinkInfo = possibleLinkInfo.LinkedProperty )
        {
          relatedTables.Add( possibleLinkInfo.SecondaryTableName );
        }
      }

      return relatedTables.Where( tableName => tableName != null ).Distinct().ToList();
    }

    private static string CreateSortClause( DataProviderCriteria criteria )
    {
      var sortClause = new StringBuilder();
      criteria.OrderByInfos.ForEach( aInfo => sortClause.AppendFormat( "{0} {1},", aInfo.PropertyInfo.FieldName, aInfo.SortDirection == ListSortDirection.Ascending ? "ASC" : "DESC" ) );
      sortClause.RemoveLast();
      return sortClause.ToString();
    }

    private void ListenToChanges( DataSet source )
    {
      foreach ( DataTable table in source.Tables )
      {
        table.RowChanged += TableChanged;
        table.RowDeleted += TableChanged;
        table.TableCleared += TableCleared;
      }

      source.Tables.CollectionChanged += OnTableCollectionChanged;
    }

    private void OnTableCollectionChanged( object sender, CollectionChangeEventArgs args )
    {
      var dataSet = ( DataSet ) ( ( DataTableCollection ) sender ).GetFieldValue( "dataSet" );
      var dataTable = ( DataTable ) args.Element;
      switch ( args.Action )
      {
        case CollectionChangeAction.Add:
          Logger.Log( this, Level.Info, "Table {0} was added to datasource {1}", GetTableIdentifier( dataTable ), GetDataSetIdentifier( dataSet ) );
          break;
        case CollectionChangeAction.Remove:
          Logger.Log( this, Level.Info, "Table {0} was removed to datasource {1}", GetTableIdentifier( dataTable ), GetDataSetIdentifier( dataSet ) );
          break;
        case CollectionChangeAction.Refresh:
          Logger.Log( this, Level.Info, "Datasource {0} had a table refresh occur", GetDataSetIdentifier( dataSet ) );
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    private static string GetTableIdentifier( DataTable table )
    {
      return table != null ? string.Format( "'{0}'", table.TableName ) : "Unknown table";
    }

    private static string GetDataSetIdentifier( DataSet dataSet )
    {
      return dataSet != null ? string.Format( "'{0} - {1}'", dataSet.DataSetName, dataSet ) : "Unknown dataset";
    }

    private void StopListening( DataSet source )
    {
      foreach ( DataTable table in source.Tables )
      {
        table.RowChanged -= TableChanged;
        table.RowDeleted -= TableChanged;
        table.TableCleared -= TableCleared;
      }

      source.Tables.CollectionChanged -= OnTableCollectionChanged;
    }

    private void TableCleared( object sender, DataTableClearEventArgs args )
    {
      ClearCacheFor( args.TableName );
    }

    private void TableChanged( object sender, DataRowChangeEventArgs args )
    {
      if ( args.Action != DataRowAction.Commit && args.Action != DataRowAction.Nothing && args.Row.RowState != DataRowState.Unchanged )
      {
        var tableName = args.Row.Table.TableName.ToLower();
        if ( !tableName.EndsWith( "state" ) && !tableName.EndsWith( "now" ) && !tableName.EndsWith( "byperiod" ) && !tableName.EndsWith( "shift" ) &&
             !tableName.EndsWith( "adherence" ) && !tableName.Equals( "acdconversation" ) )
        {
          ClearCacheFor( args.Row.Table.TableName );
        }
      }
    }

    private void ClearCacheFor( string tableName )
    {
      lock ( mDynamicTableCache )
      {
        Logger.Log( this, Level.Debug, "Clearing cache for table:  [{0}]", tableName );
        GetDynamicTableNamesFor( tableName ).ForEach( dynamicTableName => mDynamicTableCache.Remove( dynamicTableName ) );
      }
    }

    private IList< string > GetDynamicTableNamesFor( string tableName )
    {
      IList< string > dynamicTableNames;

      if ( !mDynamicTableClearingMap.TryGetValue( tableName, out dynamicTableNames ) )
      {
        dynamicTableNames = new List< string >();
        mDynamicTableClearingMap.Add( tableName, dynamicTableNames );
      }
      return dynamicTableNames;
    }

    private DataTable GetSourceTable( string tableName, bool checkConstructorMap )
    {
      DataSet dataSource = mDataSources.Find( aDataSet => aDataSet.Tables.Contains( tableName ) );

      if ( checkConstructorMap && mTableConstructorMap.ContainsKey( tableName ) )
      {
        return mTableConstructorMap[ tableName ]();
      }
      if ( dataSource != null )
      {
        return dataSource.Tables[ tableName ];
      }
      throw new ArgumentException( string.Format( "Table with name {0} does not exist in DataSet", tableName ) );
    }

    private DataTable BuildTable( string primaryTable, IDictionary< string, IPropertyInfo > properties )
    {
      if ( properties == null )
      {
        return GetSourceTable( primaryTable, true );
      }

      var dynamicTable = new DataTable( "Dynamic" );
      dynamicTable.BeginLoadData();

      var properties2 = properties.Values.Where( property => !string.IsNullOrEmpty( property.FieldName ) ).ToDictionary( property => property.FieldName );

      foreach ( IPropertyInfo property in properties2.Values )
      {
        dynamicTable.Columns.Add( property.FieldName, property.FieldType ).DefaultValue = TypeUtil.Default( property.FieldType );
      }

      var atomicProperties = properties2.Values.Where( aInfo => aInfo.LinkedProperty == null );
      var linkedProperties = properties2.Values.Where( aInfo => aInfo.LinkedProperty != null );

      foreach ( var sourceRow in GetSourceTable( primaryTable, true ).AsEnumerable().Where( DataSetUtil.IsAccessible ) )
      {
        var dynamicRow = dynamicTable.NewRow();
        foreach ( var atomicProperty in atomicProperties )
        {
          dynamicRow[ atomicProperty.FieldName ] = GetSourceData( sourceRow, atomicProperty.FieldName, dynamicTable.Columns[ atomicProperty.FieldName ] );
        }

        var subRows = new List< DataRow >( new[] { dynamicRow } );
        foreach ( var linkedProperty in linkedProperties )
        {
          var linkEndPoints = GetLinkEndpoints( linkedProperty, sourceRow, dynamicTable.Columns[ linkedProperty.FieldName ] );
          while ( linkEndPoints.Count > subRows.Count )
          {
            subRows.Add( dynamicRow.Clone() );
          }

          for ( var i = 0; i < linkEndPoints.Count; i++ )
          {
            subRows[ i ][ linkedProperty.FieldName ] = linkEndPoints[ i ];
          }
        }

        subRows.ForEach( aRow => dynamicTable.Rows.Add( aRow ) );
      }

      dynamicTable.EndLoadData();
      return dynamicTable;
    }

    private List< object > GetLinkEndpoints( IPropertyInfo linkInfo, DataRow sourceRow, DataColumn targetColumn )
    {
      var endpoints = new List< object >();
      var nextLink = linkInfo.LinkedProperty;

      if ( nextLink == null )
      {
        endpoints.Add( GetSourceData( sourceRow, linkInfo.FieldName, targetColumn ) );
      }
      else
      {
        GetSourceTable( nextLink.SecondaryTableName, true ).SelectByColumn( nextLink.SecondaryJoinFieldName, sourceRow[ nextLink.PrimaryJoinFieldName ] ).ForEach( aRow => endpoints.AddRange( GetLinkEndpoints( nextLink, aRow, targetColumn ) ) );
      }

      return endpoints;
    }

    private static object GetSourceData( DataRow sourceRow, string fieldName, DataColumn targetColumn )
    {
      var fieldNames = fieldName.Split( ',' );

      if ( fieldNames.Length == 1 )
      {
        return GetDataRowField( sourceRow, fieldName, targetColumn );
      }
      var builder = new StringBuilder();
      fieldNames.ForEach( aField => builder.AppendFormat( "{0} ", GetDataRowField( sourceRow, aField, targetColumn ) ) );
      builder.Remove( builder.Length - 1, 1 );
      return builder.ToString();
    }

    private static object GetDataRowField( DataRow sourceRow, string fieldName, DataColumn targetColumn )
    {
      return sourceRow == null || !sourceRow.Table.Columns.Contains( fieldName ) ? targetColumn.DataType.Default() : sourceRow[ fieldName ];
    }

    private static string CreateSelectClause( DataProviderCriteria criteria )
    {
      return DataProviderUtil.CreateFilterExpressionFrom( criteria.WhereInfos, ExpressionType.DataSet );
    }

    #region View Construction

    private DataTable BuildDnisView()
    {
      var dnisTable = GetSourceTable( "tblConfig_DNIS", false ).FilterTable( "ISNULL(Pkey, -1) <> '-1'" ).Copy();
      dnisTable.Columns.Add( "FKRate", typeof( Guid ) );
      dnisTable.Columns.Add( "FKCallType", typeof( Guid ) );
      dnisTable.Columns.Add( "FKCarrier", typeof( Guid ) );
      dnisTable.Columns.Add( "CallTypeName" );
      dnisTable.Columns.Add( "RateName" );
      dnisTable.Columns.Add( "MediaServerName" );
      dnisTable.Columns.Add( "CarrierPlanName" );

      var carrierPlanRates = GetSourceTable( "tblConfig_CA_CarrierPlanDNISRates", false );
      foreach ( DataRow dnisRow in dnisTable.Rows )
      {
        foreach ( var carrierPlanRate in carrierPlanRates.Select( string.Format( "FKDNIS = '{0}'", ( Guid ) dnisRow[ "Pkey" ] ) ) )
        {
          dnisRow[ "FKRate" ] = carrierPlanRate[ "FKRate" ];
          dnisRow[ "FKCallType" ] = carrierPlanRate[ "FKCallType" ];
          dnisRow[ "FKCarrier" ] = carrierPlanRate[ "FKCarrier" ];
        }
      }

      return dnisTable;
    }

    private DataTable BuildPhoneNumberView()
    {
      var cityExchanges = GetSourceTable( "tblConfig_AreaCityCode", false ).AsEnumerableAccessible( )
                                   .Join( GetSourceTable( "tblConfig_CityExchange", false ).AsEnumerableAccessible( ), 
                                          areaCityCode => areaCityCode.Field< Guid >( "Pkey" ), cityExchange => cityExchange.Field< Guid >( "FKAreaCode" ), ( areaCityCode, cityExchange ) => new
                                                                                                                                                                                       {
                                                                                                                                                                                         areaCityCode,
                                                                                                                                                                                         cityExchange
                                                                                                                                                                                       } )
                                   .Join( GetSourceTable( "tblConfig_Country", false ).AsEnumerableAccessible( ), a => a.areaCityCode.Field< Guid >( "FKCountry" ), country => country.Field< Guid >( "Pkey" ), ( a, country ) => new
                                                                                                                                                                                                                                                                                   {
                                                                                                                                                                                                                                                                                     a,
                                                                                                                                                                                                                                                                                     country
                                                                                                                                                                                                                                                                                   } )
                                   .Select( a => new
                                                 {
                                                   a,
                                                   countryCode = a.country[ "CountryCode" ]
                                                 } )
                                   .Select( a => new
                                                 {
                                                   a,
                                                   areaCityCodeCode = a.a.a.areaCityCode[ "AreaCityCode" ]
                                                 } )
                                   .Select( a => new
                                                 {
                                                   a,
                                                   cityExchangeCode = a.a.a.a.cityExchange[ "CityExchangeCode" ]
                                                 } )
                                   .Select( a => new
                                                 {
                                                   Pkey = a.a.a.a.a.cityExchange.Field< Guid >( "Pkey" ),
                                                   FKCountry = a.a.a.a.country.Field< Guid >( "Pkey" ),
                                                   CountryName = a.a.a.a.country.Field< string >( "Name" ),
                                                   FKAreaCityCode = a.a.a.a.a.areaCityCode.Field< Guid >( "Pkey" ),
                                                   AreaCityCodeName = a.a.a.a.a.areaCityCode.Field< string >( "Name" ),
                                                   AreaCityCode = a.a.a.a.a.areaCityCode.Field< string >( "AreaCityCode" ),
                                                   FKCityExchangeCode = a.a.a.a.a.cityExchange.Field< Guid >( "Pkey" ),
                                                   CityExchangeCode = a.a.a.a.a.cityExchange.Field< string >( "CityExchangeCode" ),
                                                   CityExchangeCodeName = a.a.a.a.a.cityExchange.Field< string >( "Name" ),
                                                   PhoneNumberOwner = a.a.a.a.a.cityExchange.Field< string >( "ContactName" ),
                                                   UserDefined = a.a.a.a.a.cityExchange.Field< bool >( "UserDefined" ) ? 1 : 0,
                                                   UsageCount = 0,
                                                   SearchString = ( IsNotNull( a.a.a.countryCode ) ? ( string ) a.a.a.countryCode : string.Empty ) +
                                                                  ( IsNotNull( a.a.areaCityCodeCode ) ? ( string ) a.a.areaCityCodeCode : string.Empty ) +
                                                                  ( IsNotNull( a.cityExchangeCode ) ? ( string ) a.cityExchangeCode : string.Empty ),
                                                   CreatedOn = a.a.a.a.a.cityExchange.Field< DateTime >( "CreatedOn" ),
                                                   CreatedBy = a.a.a.a.a.cityExchange.Field< string >( "CreatedBy" ),
                                                   ModifiedOn = a.a.a.a.a.cityExchange.Field< DateTime >( "ModifiedOn" ),
                                                   ModifiedBy = a.a.a.a.a.cityExchange.Field< string >( "ModifiedBy" ),
                                                   HideInReports = a.a.a.a.a.cityExchange.Field< bool >( "HideInReports" ), 
                                                   TimeZoneRegion = a.a.a.a.a.areaCityCode.Field< TimeZoneRegion >( "TimeZoneId" ),
                                                 } ).AsEnumerable( );

      var areaCityCodesWithNoChildren = GetSourceTable( "tblConfig_AreaCityCode", false ).AsEnumerableAccessible( ).SelectMany( areaCityCode => GetSourceTable( "tblConfig_Country", false ).AsEnumerableAccessible( ), ( areaCityCode, country ) => new
                                                                                                                                                                                                                                       {
                                                                                                                                                                                                                                         areaCityCode,
                                                                                                                                                                                                                                         country
                                                                                                                                                                                                                                       } )
                                                 .Select( a => new
                                                               {
                                                                 a,
                                                                 countryCode = a.country[ "CountryCode" ]
                                                               } )
                                                 .Select( a => new
                                                               {
                                                                 a,
                                                                 areaCityCodeCode = a.a.areaCityCode[ "AreaCityCode" ]
                                                               } )
                                                 .Where( a => a.a.a.areaCityCode.Field< Guid >( "FKCountry" ) == a.a.a.country.Field< Guid >( "Pkey" ) )
                                                 .Select( a => new
                                                 {
                                                   Pkey = a.a.a.areaCityCode.Field< Guid >( "Pkey" ),
                                                   FKCountry = a.a.a.areaCityCode.Field< Guid >( "FKCountry" ),
                                                   CountryName = a.a.a.country.Field< string >( "Name" ),
                                                   FKAreaCityCode = a.a.a.areaCityCode.Field< Guid >( "Pkey" ),
                                                   AreaCityCodeName = a.a.a.areaCityCode.Field< string >( "Name" ),
                                                   AreaCityCode = a.a.a.areaCityCode.Field< string >( "AreaCityCode" ),
                                                   FKCityExchangeCode = Guid.Empty,
                                                   CityExchangeCode = (String)null,
                                                   CityExchangeCodeName = (String)null,
                                                   PhoneNumberOwner = (String)null,
                                                   UserDefined = a.a.a.areaCityCode.Field< bool >( "UserDefined" ) ? 1 : 0,
                                                   UsageCount = 0,
                                                   SearchString = ( IsNotNull( a.a.countryCode ) ? ( string ) a.a.countryCode : string.Empty ) +
                                                                  ( IsNotNull( a.areaCityCodeCode ) ? ( string ) a.areaCityCodeCode : string.Empty ),
                                                   CreatedOn = a.a.a.areaCityCode.Field< DateTime >( "CreatedOn" ),
                                                   CreatedBy = a.a.a.areaCityCode.Field< string >( "CreatedBy" ),
                                                   ModifiedOn = a.a.a.areaCityCode.Field< DateTime >( "ModifiedOn" ),
                                                   ModifiedBy = a.a.a.areaCityCode.Field< string >( "ModifiedBy" ),
                                                   HideInReports = false,
                                                   TimeZoneRegion = a.a.a.areaCityCode.Field< TimeZoneRegion >( "TimeZoneId" ),
                                                 } ).AsEnumerable( );

      return cityExchanges.Union( areaCityCodesWithNoChildren ).ToDataTable( );
    }

    private DataTable BuildQueueMembersView( )
    {
      var concatenatedView = GetSourceTable( "tblConfig_QueueAgentGroupMembers", false ).AsEnumerableAccessible( ).Join( GetSourceTable( "tblConfig_Queue", false ).AsEnumerableAccessible( ), 
                                                                                               qagm => qagm.Field< Guid >( "FKQueue" ), queue => queue.Field< Guid >( "Pkey" ),
                                                                                               ( qagm, queue ) => new
                                                                                                {
                                                                                                  qagm,
                                                                                                  queue,
                                                                                                }
                                                                             ).Join( GetSourceTable("tblEnterpriseConfig_Node", false).AsEnumerableAccessible( ), 
                                                                                     a => a.queue.Field< Guid >( "FKNode" ), ecn => ecn.Field< Guid >( "Pkey" ),
                                                                                     ( a, ecn ) => new 
                                                                                                    { 
                                                                                                      a.qagm, 
                                                                                                      a.queue,
                                                                                                      ecn,
                                                                                                    }
                                                                             ).Select( a => new QueueMembersViewData(
                                                                                                                      a.qagm.IsNull( "FKAgentGroup" ) ? 
                                                                                                                        a.qagm.GetFieldOrDefault< Guid >( "FKExtension" ) :
                                                                                                                        a.qagm.GetFieldOrDefault< Guid >( "FKAgentGroup" ), 
                                                                                                                      a.qagm.Field< Guid >( "FKQueue" ),
                                                                                                                      a.queue.IsNull( "Name" ) ? String.Empty :
                                                                                                                        a.queue.Field< string >( "Name" ), 
                                                                                                                      a.qagm.IsNull( "FKAgentGroup" ) ? 
                                                                                                                        a.qagm.GetFieldOrDefault< Guid >( "FKExtension" ) :
                                                                                                                        a.qagm.GetFieldOrDefault< Guid >( "FKAgentGroup" ), 
                                                                                                                      a.qagm.IsNull( "FKAgentGroup" ) ?  DeviceTypes.VoiceExtension : DeviceTypes.AgentGroup, 
                                                                                                                      null,
                                                                                                                      a.queue.Field< Guid >( "FKNode" ),
                                                                                                                      a.queue.IsNull( "Reporting" ) ? String.Empty :
                                                                                                                        a.queue.Field< String >( "Reporting" ), 
                                                                                                                      a.qagm.IsNull( "AnswerByPosition" ) ? 0 :
                                                                                                                        a.qagm.Field< int >( "AnswerByPosition" ), 
                                                                                                                      a.qagm.IsNull( "OverflowTimeSeconds" ) ? 0 :
                                                                                                                        a.qagm.Field< int >( "OverflowTimeSeconds" ), 
                                                                                                                      a.qagm.IsNull( "PredictiveOverflowAverageCallSeconds" ) ? 0 :
                                                                                                                        a.qagm.Field< int >( "PredictiveOverflowAverageCallSeconds" ), 
                                                                                                                      a.qagm.IsNull( "SkillPriority" ) ? 0 :
                                                                                                                        a.qagm.Field< int >( "SkillPriority" ), 
                                                                                                                      a.qagm.IsNull( "ExistsOnMediaServer" ) || a.qagm.Field< bool >("ExistsOnMediaServer"),
                                                                                                                      a.queue.IsNull( "ExistsOnPBX" ) || a.queue.Field<bool>( "ExistsOnPBX" ), 
                                                                                                                      Guid.Empty,
                                                                                                                      null,
                                                                                                                      a.ecn.IsNull( "FKNodeType" ) ? 0 :
                                                                                                                        a.ecn.Field< int >( "FKNodeType" ),
                                                                                                                      a.qagm.IsNull( "CreatedOn" ) ? DateTime.MinValue :
                                                                                                                        a.qagm.Field<DateTime>( "CreatedOn" ),
                                                                                                                      a.qagm.IsNull( "ModifiedOn" ) ? DateTime.MinValue :
                                                                                                                        a.qagm.Field<DateTime>( "ModifiedOn" ),
                                                                                                                      a.qagm.IsNull( "CreatedBy" ) ? String.Empty :
                                                                                                                        a.qagm.Field<string>( "CreatedBy" ),
                                                                                                                      a.qagm.IsNull( "ModifiedBy" ) ? String.Empty :
                                                                                                                        a.qagm.Field<string>( "ModifiedBy" ),
                                                                                                                        a.ecn.GetFieldOrDefault< Guid >( "FKSite" ) ) );

      return FillDataTable( QueueMembersViewData.GetDataTableTemplate(), concatenatedView );
    }

    private static bool IsNotNull( object dataRowValue )
    {
      return dataRowValue != null && !( dataRowValue is DBNull );
    }

    private DataTable Build3300MediaServerView()
    {
      var mediaVision3300 = GetSourceTable( "tblEnterpriseConfig_Node", false ).AsEnumerableAccessible( ).Join( GetSourceTable( "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI", false ).AsEnumerableAccessible( ),
                                                                 mediaServer => mediaServer.Field< Guid >( "Pkey" ), attributes => attributes.Field< Guid >( "FKNode" ),
                                                                 ( mediaServer, attributes ) => new
                                                                                                {
                                                                                                  mediaServer,
                                                                                                  attributes,
                                                                                                } )
                                                                 .Join( GetSourceTable( "tblLookup_NodeType", false ).AsEnumerableAccessible( ),
                                                                 a => a.mediaServer.Field<int>( "FKNodeType" ), 
                                                                 mediaServerTypeLookup => mediaServerTypeLookup.Field<int>( "Pkey" ),
                                                                 ( a, mediaServerTypeLookup ) => new 
                                                                                                  { 
                                                                                                    a, 
                                                                                                    mediaServerTypeLookup, 
                                                                                                  }
                                                                               ).Select(a => new
                                                                                             {
                                                                                               a,
                                                                                               mediaServerType = ( NodeTypes )a.a.mediaServer.Field< int >( "FKNodeType" )
                                                                                             }
                                                                               ).Where( a => a.mediaServerType == NodeTypes.Elderix3300MediaServer || a.mediaServerType == NodeTypes.Elderix3300VoiceServer
                                                                               ).Select( a => new Elderix3300MediaServerViewData(
                                                                                                                               a.a.a.mediaServer.Field< Guid >( "Pkey" ),
                                                                                                                               a.a.a.mediaServer.Field<int>( "NodeID" ),
                                                                                                                               a.a.a.mediaServer.Field<string>( "Name" ),
                                                                                                                               a.a.a.mediaServer.Field<DateTime>( "LastModified" ),
                                                                                                                               a.a.a.mediaServer.Field<string>( "IPAddress" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditHoldingCallsAfterXXSecs" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditPrimeLineCallsAfterXXSecs" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditSecondaryLineCallsAfterXXSecs" ),
                                                                                                                               a.a.a.mediaServer.Field<bool>( "IgnoreAllAgentSecondaryLines" ),
                                                                                                                               a.a.a.mediaServer.Field<int>( "FKNodeType" ),
                                                                                                                               a.a.a.mediaServer.Field<Guid>( "FKSite" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKComputerName" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<DateTime>( "DateAssigned" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<Guid>( "CallCosting_DefaultCarrierPlanID" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKClusterName" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKFailOver" ),
                                                                                                                               a.a.a.mediaServer.Field<int>( "MediaServerController" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<string>( "UserName" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<string>( "Password" ),
                                                                                                                               a.a.a.mediaServer.Field<DateTime>( "CreatedOn" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<string>( "CreatedBy" ),
                                                                                                                               a.a.a.mediaServer.Field<DateTime>( "ModifiedOn" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<string>( "ModifiedBy" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<int>( "DefaultCOR" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<string>( "PrefixDigits" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<string>( "PostfixDigits" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FkCountry" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FkAreaCode" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<int>( "MinimumDigits" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<int>( "MaximumDigits" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<bool>( "IsLicensedForVoice" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<bool>( "IsLicensedForCallAccounting" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<string>( "CallRecorderType" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<string>( "CallRecorderConnectionInfo" ),
                                                                                                                               a.a.a.mediaServer.Field<int>( "AgentRingingStateTime" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<string>( "OutboundDialingPrefix" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<string>( "SilentMonitor" ),
                                                                                                                               a.a.a.mediaServer.Field<int>( "IPPort" ),
                                                                                                                               a.a.a.mediaServer.Field<bool>( "IsHistorical" ),
                                                                                                                               a.a.a.mediaServer.Field<bool>( "EnabledForAlarms" ),
                                                                                                                               a.a.a.mediaServer.Field<bool>( "Is24HourEnabled" ),
                                                                                                                               a.a.a.attributes.Field<bool>( "IsMDREnabled" ),
                                                                                                                               a.a.a.mediaServer.Field<bool>( "DoCreditNonAnsOutboundCalls" ),
                                                                                                                               a.a.a.attributes.Field<int>( "SecondsToDelayOpen" ),
                                                                                                                               a.a.a.attributes.Field<int>( "MaxMessagePerSecond" ),
                                                                                                                               a.a.a.attributes.Field<int>( "FKAutoSyncMinutes" ),
                                                                                                                               a.a.a.attributes.Field<int>( "FKMiTAIRunTimeVersion" ),
                                                                                                                               a.a.a.attributes.Field<string>( "SMDRComportSettings" ),
                                                                                                                               a.a.a.attributes.Field<string>( "ACDComportSettings" ),
                                                                                                                               a.a.a.attributes.GetFieldOrDefault<string>( "ClusterID" ),
                                                                                                                               a.a.a.attributes.Field<bool>( "FileAllACDStreamRedundantEvents" ),
                                                                                                                               a.a.a.attributes.Field<bool>( "IgnoreACDRTSeqErrorsAsRecordErrors" ),
                                                                                                                               a.a.a.attributes.Field<Guid>( "FKNode" ),
                                                                                                                               a.a.a.attributes.Field<bool>( "RunSimulationMiTAIIsConnected" ),
                                                                                                                               a.a.a.attributes.Field<int>( "RunSimulationForThisManyPBXDays" ),
                                                                                                                               a.a.a.attributes.Field<int>( "RunSimulationSpeedAtThisMultiplier" ),
                                                                                                                               a.a.a.attributes.Field<int>( "RunSimulationStartTime" ),
                                                                                                                               a.a.a.attributes.Field<int>( "RunSimulationEndTime" ),
                                                                                                                               a.a.a.attributes.Field<bool>( "RunInSimulationMode" ),
                                                                                                                               a.a.a.attributes.Field<bool>( "CalcRingState" ),
                                                                                                                               a.a.a.attributes.Field<int>( "MiTAIPort" ),
                                                                                                                               a.a.a.attributes.GetFieldOrDefault<string>( "TrafficComportSettings" ),
                                                                                                                               a.a.a.attributes.Field<bool>( "HasACDHotDesking" ),
                                                                                                                               a.a.a.attributes.GetFieldOrDefault<string>( "IPAddress_SCR2" ),
                                                                                                                               a.a.a.attributes.GetFieldOrDefault<string>( "IPAddress_SCR1" ),
                                                                                                                               a.a.a.attributes.Field<int>( "MaxMitaiMonitors" ),
                                                                                                                               a.a.a.attributes.GetFieldOrDefault<string>( "ClusterIdDigits" ),
                                                                                                                               a.a.a.mediaServer.Field<bool>( "MkbDndStartOnlyAfterCallIsOver" ),
                                                                                                                               a.a.mediaServerTypeLookup.Field<int>( "FKNodeFamily" ),
                                                                                                                               a.a.a.attributes.GetFieldOrDefault<bool>( "IsInGdmMode" ),
                                                                                                                               a.a.a.attributes.GetFieldOrDefault<string>( "PbxVersion" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<bool>( "MisyncSkipSync" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<DateTime>( "MisyncLastSyncTime" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<int>( "DataAlarmTimeOutMinutes" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKSchedule" ),
                                                                                                                               a.a.a.attributes.Field<int>( "MaxWorkTimerSeconds" ),
                                                                                                                               a.a.a.mediaServer.GetFieldOrDefault<bool>( "IsTraceReportingEnabled" ),
                                                                                                                               a.a.a.mediaServer.Field<bool>( "AllowAgentPreview" ),
                                                                                                                               a.a.a.mediaServer.Field<bool>( "CloudlinkEnabled" ) ) );

      return FillDataTable( Elderix3300MediaServerViewData.GetDataTableTemplate(), mediaVision3300 );
    }

    private DataTable BuildEmployeeView()
    {
      var query = from employee in GetSourceTable( "tblConfig_Employee", false ).AsEnumerableAccessible( )
                  let employeeId = employee.Field< Guid >( "Pkey" )
                  let lastName = employee.Field< string >( "LastName" )
                  let firstName = employee.Field< string >( "FirstName" )
                  join tempAttributes in GetSourceTable( "tblConfig_Attributes_6150_Employee", false ).AsEnumerableAccessible( )
                    on employeeId equals tempAttributes.GetFieldOrDefault< Guid >( "FKEmployee" ) into mediaAttributes
                  from mediaAttribute in mediaAttributes.DefaultIfEmpty( )

                  // Start with the Scheduling Profile
                  join tempProfile in GetSourceTable( "tblCCS_EmployeeSchedulingProfile", false ).AsEnumerableAccessible( )
                    on employeeId equals tempProfile.GetFieldOrDefault< Guid >( "EmployeeID" ) into scheduleProfiles
                  from schedProf in scheduleProfiles.DefaultIfEmpty( )

                  // Next, the PayRoll
                  join tempPayRoll in GetSourceTable( "tblCCS_EmployeePayroll", false ).AsEnumerable( )
                    on employeeId equals tempPayRoll.GetFieldOrDefault< Guid >( "EmployeeID" ) into lPayRolls
                  from payRoll in lPayRolls.DefaultIfEmpty( )

                  // Next, the User
                  join tempUser in GetSourceTable( "tblConfig_Attributes_User_Employee", false ).AsEnumerableAccessible( )
                    on employeeId equals tempUser.GetFieldOrDefault< Guid >( "FKEmployee" ) into users
                  from user in users.DefaultIfEmpty( )

                  // Next, the UserPref
                  join tempUserPref in GetSourceTable( "tblConfig_Attributes_User_Preferences", false ).AsEnumerable( )
                    on user.GetFieldOrDefault< Guid >( "Pkey" ) equals tempUserPref.GetFieldOrDefault< Guid >( "FKUser" ) into usersPref
                  from userPref in usersPref.DefaultIfEmpty( )
                  select new EmployeeViewData( employeeId, firstName, lastName,
                                               employee.GetFieldOrDefault< string >( "MiddleName" ),
                                               employee.GetFieldOrDefault< string >( "Suffix" ),
                                               employee.GetFieldOrDefault< string >( "Reporting" ),
                                               employee.GetFieldOrDefault< string >( "EmailAddress" ),
                                               employee.GetFieldOrDefault< bool >( "IsScheduled" ),
                                               employee.GetFieldOrDefault< bool >( "IsSupervisor" ),
                                               employee.GetFieldOrDefault< bool >( "IsActive" ),
                                               employee.GetFieldOrDefault< string >( "NickName" ),
                                               employee.GetFieldOrDefault< Guid >( "SupervisorID" ),
                                               employee.GetFieldOrDefault< string >( "Phone" ),
                                               employee.GetFieldOrDefault< string >( "StreetAddress" ),
                                               employee.GetFieldOrDefault< string >( "ZipPostal" ),
                                               employee.GetFieldOrDefault< string >( "Pager" ),
                                               employee.GetFieldOrDefault< string >( "StateProvince" ),
                                               employee.GetFieldOrDefault< string >( "City" ),
                                               employee.GetFieldOrDefault< Guid >( "Country" ),
                                               employee.GetFieldOrDefault< DateTime >( "BirthDate" ),
                                               employee.GetFieldOrDefault< string >( "Fax" ),
                                               employee.GetFieldOrDefault< string >( "BusinessPhone" ),
                                               employee.GetFieldOrDefault< string >( "ECName" ),
                                               employee.GetFieldOrDefault< string >( "ECRelationship" ),
                                               employee.GetFieldOrDefault< string >( "ECPhone" ),
                                               // If scheduling profile data is available get HireDate from it, else from the active_Date of the actual employee.
                                               schedProf != null ? schedProf.GetFieldOrDefault< DateTime >( "HiredDate" ) : employee.GetFieldOrDefault< DateTime >( "Active_Date" ),
                                               schedProf.GetFieldOrDefault< int >( "SchedulingPriorityNumber" ),
                                               schedProf.GetFieldOrDefault< bool >( "IsFixedCarryOverDate" ),
                                               schedProf.GetFieldOrDefault< DateTime >( "FixedCarryOverDate" ),
                                               schedProf.GetFieldOrDefault< long >( "MinimumTimeBetweenShifts" ),
                                               schedProf.GetLongFieldOrMinimum("MinimumDailyWorkTime"),
                                               schedProf.GetLongFieldOrMinimum( "MaximumDailyWorkTime" ),
                                               schedProf.GetLongFieldOrMinimum( "MinimumWeeklyWorkTime" ),
                                               schedProf.GetLongFieldOrMinimum( "MaximumWeeklyWorkTime" ),
                                               schedProf.GetLongFieldOrMinimum( "MinimumMontlyWorkTime" ),
                                               schedProf.GetLongFieldOrMinimum( "MaximumMontlyWorkTime" ),
                                               schedProf.GetLongFieldOrMinimum( "MinimumYearlyWorkTime" ),
                                               schedProf.GetLongFieldOrMinimum( "MaximumYearlyWorkTime" ),
                                               payRoll.GetFieldOrDefault< bool >( "IsFullTime" ),
                                               payRoll.GetFieldOrDefault< byte >( "PayType" ),
                                               payRoll.GetFieldOrDefault< byte >( "PayPeriod" ),
                                               payRoll.GetFieldOrDefault< double >( "HourlySalary" ),
                                               payRoll.GetFieldOrDefault< long >( "TypicalWeeklyHours" ),
                                               // Start with the User
                                               user.GetFieldOrDefault< string >( "LoginUserName" ),
                                               user.GetFieldOrDefault< string >( "Password" ),
                                               user.GetFieldOrDefault< DateTime >( "Created" ),
                                               user.GetFieldOrDefault< DateTime >( "LastLogin" ),
                                               user.GetFieldOrDefault< Guid >( "FKRealtimeSite" ),
                                               user.GetFieldOrDefault< Guid >( "FKSecurityRole" ),
                                               user.GetFieldOrDefault< string >( "MailServer" ),
                                               user.GetFieldOrDefault< string >( "PreferredPrinter" ),
                                               user.GetFieldOrDefault< bool >( "PrintLocally" ),
                                               user.GetFieldOrDefault< int >( "UseEmpEmailForReportDistribution" ),
                                               employee.GetFieldOrDefault< Guid >( "SubscriberPlanID" ),
                                               string.Format( "{0} {1}", firstName, lastName ),
                                               mediaAttribute.GetFieldOrDefault< string >( "EmployeePublicFolderName" ),
                                               mediaAttribute.GetFieldOrDefault< string >( "BackOfficeURL" ),
                                               employee.GetFieldOrDefault< string >( "SipAddress" ),
                                               employee.GetFieldOrDefault< string >( "LineURI" ),
                                               employee.GetFieldOrDefault< DateTime >( "CreatedOn" ),
                                               employee.GetFieldOrDefault< string >( "CreatedBy" ),
                                               employee.GetFieldOrDefault< DateTime >( "ModifiedOn" ),
                                               employee.GetFieldOrDefault< string >( "ModifiedBy" ),
                                               employee.GetFieldOrDefault< DateTime >( "Active_Date" ),
                                               employee.GetFieldOrDefault< string >( "AssociatedIdentity" ),
                                               employee.GetFieldOrDefault< bool >( "ExistsInAD" ),
                                               employee.GetFieldOrDefault< int >( Employee.Properties.SupervisorLicense.FieldName ),
                                               employee.GetFieldOrDefault< int >( Employee.Properties.TelephonyEndPoint.FieldName ),
                                               employee.GetFieldOrDefault< bool >( Employee.Properties.HasLicenseForMCC.FieldName ),
                                               employee.GetFieldOrDefault< bool >( Employee.Properties.HasLicenseForVoice.FieldName ),
                                               employee.GetFieldOrDefault< bool >( Employee.Properties.HasLicenseForScreenPop.FieldName ),
                                               userPref.GetFieldOrDefault< int >( Employee.Properties.Language.FieldName ),
                                               employee.GetFieldOrDefault< Guid >( Employee.Properties.WorkLoadID.FieldName ),
                                               employee.GetFieldOrDefault< string >( "PhotoUrl" ),
                                               employee.GetFieldOrDefault< string >( Employee.Properties.CloudlinkId.FieldName ),
                                               employee.GetFieldOrDefault< bool >( Employee.Properties.CloudlinkChatEnabled.FieldName ),
                                               employee.GetFieldOrDefault< bool >( "IsMaySeeAllQueuesEnabled" ),
                                               user.GetFieldOrDefault< bool >( Employee.Properties.ForceChangePassword.FieldName ),
                                               user.GetFieldOrDefault< int >( Employee.Properties.FailedLoginAttemptCount.FieldName ),
                                               user.GetFieldOrDefault< DateTime >( Employee.Properties.TemporaryPasswordCreated.FieldName ) );

      return FillDataTable( EmployeeViewData.GetDataTableTemplate(), query );
    }

    private DataTable BuildCallator5000MediaServerView()
    {
      var callator5000MediaServers = GetSourceTable( "tblEnterpriseConfig_Node", false ).AsEnumerableAccessible( ).Join( GetSourceTable( "tblEnterpriseConfig_Node_Attributes_Callator5000", false ).AsEnumerableAccessible( ),
                                                                       mediaServer => mediaServer.Field< Guid >( "Pkey" ), attributes => attributes.Field< Guid >( "FKNode" ),
                                                                       ( mediaServer, attributes ) => new
                                                                                                      {
                                                                                                        mediaServer,
                                                                                                        attributes,
                                                                                                      } ).Select( a => new
                                                                                                                       {
                                                                                                                         a,
                                                                                                                         mediaServerType = ( NodeTypes )a.mediaServer.Field< int >( "FKNodeType" )
                                                                                                                       }
                                                                                                      ).Where( a => a.mediaServerType == NodeTypes.Callator5000MediaServer
                                                                                                      ).Select( a => new Callator5000MediaServerViewData(
                                                                                                                                                         a.a.mediaServer.Field< Guid >( "Pkey" ),
                                                                                                                                                         a.a.mediaServer.Field< int >( "NodeID" ),
                                                                                                                                                         a.a.mediaServer.Field<string>( "Name" ),
                                                                                                                                                         a.a.mediaServer.Field<DateTime>( "LastModified" ),
                                                                                                                                                         a.a.mediaServer.Field<string>( "IPAddress" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditHoldingCallsAfterXXSecs" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditPrimeLineCallsAfterXXSecs" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditSecondaryLineCallsAfterXXSecs" ),
                                                                                                                                                         a.a.mediaServer.Field<bool>( "IgnoreAllAgentSecondaryLines" ),
                                                                                                                                                         a.a.mediaServer.Field<int>( "FKNodeType" ),
                                                                                                                                                         a.a.mediaServer.Field<Guid>( "FKSite" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<Guid>( "FKComputerName" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<DateTime>( "DateAssigned" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<Guid>( "CallCosting_DefaultCarrierPlanID" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<Guid>( "FKClusterName" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<Guid>( "FKFailOver" ),
                                                                                                                                                         a.a.mediaServer.Field<int>( "MediaServerController" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<string>( "UserName" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<string>( "Password" ),
                                                                                                                                                         a.a.mediaServer.Field<DateTime>( "CreatedOn" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<string>( "CreatedBy" ),
                                                                                                                                                         a.a.mediaServer.Field<DateTime>( "ModifiedOn" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<string>( "ModifiedBy" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<int>( "DefaultCOR" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<string>( "PrefixDigits" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<string>( "PostfixDigits" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<Guid>( "FkCountry" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<Guid>( "FkAreaCode" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<int>( "MinimumDigits" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<int>( "MaximumDigits" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<bool>( "IsLicensedForVoice" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<bool>( "IsLicensedForCallAccounting" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<string>( "CallRecorderType" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<string>( "CallRecorderConnectionInfo" ),
                                                                                                                                                         a.a.mediaServer.Field<int>( "AgentRingingStateTime" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<string>( "OutboundDialingPrefix" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<string>( "SilentMonitor" ),
                                                                                                                                                         a.a.mediaServer.Field<int>( "IPPort" ),
                                                                                                                                                         a.a.mediaServer.Field<bool>( "EnabledForAlarms" ),
                                                                                                                                                         a.a.mediaServer.Field<bool>( "IsHistorical" ),
                                                                                                                                                         a.a.mediaServer.Field<bool>( "IsTraceReportingEnabled" ),
                                                                                                                                                         a.a.mediaServer.Field<bool>( "Is24HourEnabled" ),
                                                                                                                                                         false,
                                                                                                                                                         false,
                                                                                                                                                         "", 
                                                                                                                                                         "",
                                                                                                                                                         "",
                                                                                                                                                         a.a.mediaServer.Field<bool>( "DoCreditNonAnsOutboundCalls" ),
                                                                                                                                                         a.a.attributes.Field<string>( "ConnectionString" ), a.a.attributes.Field<string>( "GatewayID" ),
                                                                                                                                                         a.a.attributes.Field<bool>( "FileAllACDStreamRedundantEvents" ),                                                                                                                                                         
                                                                                                                                                         a.a.attributes.Field<bool>( "IgnoreStreamSequenceNumberErrors" ),
                                                                                                                                                         a.a.attributes.Field<Guid>( "FKNode" ),
                                                                                                                                                         a.a.attributes.Field<int>( "RunSimulationForThisManyPBXDays" ),
                                                                                                                                                         a.a.attributes.Field<int>( "RunSimulationSpeedAtThisMultiplier" ),
                                                                                                                                                         a.a.attributes.Field<int>( "RunSimulationStartTime" ),
                                                                                                                                                         a.a.attributes.Field<int>( "RunSimulationEndTime" ),
                                                                                                                                                         a.a.attributes.Field<bool>( "RunInSimulationMode" ),
                                                                                                                                                         a.a.attributes.Field<bool>( "CalcRingState" ),
                                                                                                                                                         a.a.mediaServer.Field<bool>( "MkbDndStartOnlyAfterCallIsOver" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<int>( "DataAlarmTimeOutMinutes" ),
                                                                                                                                                         a.a.mediaServer.GetFieldOrDefault<Guid>( "FKSchedule" ),
                                                                                                                                                         a.a.mediaServer.Field<bool>( "AllowAgentPreview" ),
                                                                                                                                                         a.a.mediaServer.Field<bool>( "CloudlinkEnabled" ) )
                                                                                                                                                        );
      return FillDataTable( Callator5000MediaServerViewData.GetDataTableTemplate(), callator5000MediaServers );
    }


    private DataTable BuildExchangeMediaServerView()
    {
      var exchangeMediaServers = GetSourceTable( "tblEnterpriseConfig_Node", false ).AsEnumerableAccessible( ).Join( GetSourceTable( "tblEnterpriseConfig_Node_Attributes_Exchange", false ).AsEnumerableAccessible( ),
                                                                     mediaServer => mediaServer.Field< Guid >( "Pkey" ), attributes => attributes.Field< Guid >( "FKNode" ),
                                                                     ( mediaServer, attributes ) => new
                                                                                                    {
                                                                                                      mediaServer,
                                                                                                      attributes,
                                                                                                    } ).Select( a => new
                                                                                                                     {
                                                                                                                       a,
                                                                                                                       mediaServerType = ( NodeTypes )a.mediaServer.Field< int >( "FKNodeType" )
                                                                                                                     }
                                                                                                      ).Where( a => a.mediaServerType == NodeTypes.MCCOmniMediaServer || a.mediaServerType == NodeTypes.Elderix3300MCCExchangeMediaServer || a.mediaServerType == NodeTypes.CallatorMCCExchangeMediaServer || a.mediaServerType == NodeTypes.Callator5000MCCExchangeMediaServer
                                                                      ).Select( a => new ExchangeMediaServerViewData(
                                                                                                                      a.a.mediaServer.Field< Guid >( "Pkey" ),
                                                                                                                      a.a.mediaServer.Field< int >( "NodeID" ),
                                                                                                                      a.a.mediaServer.Field<string>( "Name" ),
                                                                                                                      a.a.mediaServer.Field<DateTime>( "LastModified" ),
                                                                                                                      a.a.mediaServer.Field<string>( "IPAddress" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditHoldingCallsAfterXXSecs" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditPrimeLineCallsAfterXXSecs" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditSecondaryLineCallsAfterXXSecs" ),
                                                                                                                      a.a.mediaServer.Field<bool>( "IgnoreAllAgentSecondaryLines" ),
                                                                                                                      a.a.mediaServer.Field<int>( "FKNodeType" ),
                                                                                                                      a.a.mediaServer.Field<Guid>( "FKSite" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<Guid>( "FKComputerName" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<DateTime>( "DateAssigned" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<Guid>( "CallCosting_DefaultCarrierPlanID" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<Guid>( "FKClusterName" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<Guid>( "FKFailOver" ),
                                                                                                                      a.a.mediaServer.Field<int>( "MediaServerController" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<string>( "UserName" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<string>( "Password" ),
                                                                                                                      a.a.mediaServer.Field<DateTime>( "CreatedOn" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<string>( "CreatedBy" ),
                                                                                                                      a.a.mediaServer.Field<DateTime>( "ModifiedOn" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<string>( "ModifiedBy" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<int>( "DefaultCOR" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<string>( "PrefixDigits" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<string>( "PostfixDigits" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<Guid>( "FkCountry" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<Guid>( "FkAreaCode" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<int>( "MinimumDigits" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<int>( "MaximumDigits" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<bool>( "IsLicensedForVoice" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<bool>( "IsLicensedForCallAccounting" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<string>( "CallRecorderType" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<string>( "CallRecorderConnectionInfo" ),
                                                                                                                      a.a.mediaServer.Field<int>( "AgentRingingStateTime" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<string>( "OutboundDialingPrefix" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<string>( "SilentMonitor" ),
                                                                                                                      a.a.mediaServer.Field<int>( "IPPort" ),
                                                                                                                      a.a.mediaServer.Field<bool>( "IsHistorical" ),
                                                                                                                      a.a.mediaServer.Field<bool>( "EnabledForAlarms" ),
                                                                                                                      a.a.mediaServer.Field<bool>( "IsTraceReportingEnabled" ),
                                                                                                                      a.a.mediaServer.Field<bool>( "Is24HourEnabled" ),
                                                                                                                      a.a.mediaServer.Field<bool>( "MkbDndStartOnlyAfterCallIsOver" ),
                                                                                                                      a.a.attributes.Field<int>( "DeleteAgentSentOlderThan" ),
                                                                                                                      a.a.attributes.Field<bool>( "EnableDeleteAgentSent" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<int>( "DataAlarmTimeOutMinutes" ),
                                                                                                                      a.a.mediaServer.GetFieldOrDefault<Guid>( "FKSchedule" ),
                                                                                                                      a.a.attributes.GetFieldOrDefault<Guid>( "FKInboundRoutingWorkflow" ),
                                                                                                                      a.a.attributes.GetFieldOrDefault<Guid>( "FKOutboundRoutingWorkflow" ),
                                                                                                                      a.a.attributes.GetFieldOrDefault<Guid>( "FKResponseRoutingWorkflow" ),
                                                                                                                      a.a.attributes.GetFieldOrDefault<string>( "CaseNumberPrefix" ),
                                                                                                                      a.a.attributes.GetFieldOrDefault<string>( "TicketNumberPrefix" ),
                                                                                                                      a.a.mediaServer.Field<bool>( "AllowAgentPreview" ),
                                                                                                                      a.a.mediaServer.Field<bool>( "CloudlinkEnabled" ) )
                                                                                                      );
      return FillDataTable( ExchangeMediaServerViewData.GetDataTableTemplate(), exchangeMediaServers );
    }

    private DataTable BuildMailMediaServerView()
    {
      var emailMediaServers = GetSourceTable( "tblEnterpriseConfig_Node", false ).AsEnumerable( ).Join( GetSourceTable( "tblEnterpriseConfig_Node_Attributes_Exchange", false ).AsEnumerable( ),
                                                                     mediaServer => mediaServer.Field< Guid >( "Pkey" ), attributes => attributes.Field< Guid >( "FKNode" ),
                                                                     ( mediaServer, attributes ) => new
                                                                                                    {
                                                                                                      mediaServer,
                                                                                                      attributes,
                                                                                                    } ).Join( GetSourceTable("tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer", false).AsEnumerable( ),
                                                                                                              a => a.attributes.Field<Guid>( "FKNode" ), mailMediaServer => mailMediaServer.Field<Guid>( "Pkey" ), ( a, mailMediaServer ) => new
                                                                                                                                                                                                                            {
                                                                                                                                                                                                                              a,
                                                                                                                                                                                                                              mailMediaServer,
                                                                                                                                                                                                                            } ).Select( a => new
                                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                              a,
                                                                                                                                                                                                                                              mailMediaServerType =
                                                                                                                                                                                                                                            ( NodeTypes )
                                                                                                                                                                                                                                            a.a.mediaServer.Field< int >( "FKNodeType" )
                                                                                                                                                                                                                                            }
                                                                                                      ).Where( a => a.mailMediaServerType == NodeTypes.MCCOmniMediaServer
                                                                      ).Select( a => new MailMediaServerViewData(
                                                                                                                      a.a.a.mediaServer.Field< Guid >( "Pkey" ),
                                                                                                                      a.a.a.mediaServer.Field< int >( "NodeID" ),
                                                                                                                      a.a.a.mediaServer.Field<string>( "Name" ),
                                                                                                                      a.a.a.mediaServer.Field<DateTime>( "LastModified" ),
                                                                                                                      a.a.a.mediaServer.Field<string>( "IPAddress" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditHoldingCallsAfterXXSecs" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditPrimeLineCallsAfterXXSecs" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditSecondaryLineCallsAfterXXSecs" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "IgnoreAllAgentSecondaryLines" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "FKNodeType" ),
                                                                                                                      a.a.a.mediaServer.Field<Guid>( "FKSite" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKComputerName" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<DateTime>( "DateAssigned" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "CallCosting_DefaultCarrierPlanID" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKClusterName" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKFailOver" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "MediaServerController" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "UserName" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "Password" ),
                                                                                                                      a.a.a.mediaServer.Field<DateTime>( "CreatedOn" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "CreatedBy" ),
                                                                                                                      a.a.a.mediaServer.Field<DateTime>( "ModifiedOn" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "ModifiedBy" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "DefaultCOR" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "PrefixDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "PostfixDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FkCountry" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FkAreaCode" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "MinimumDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "MaximumDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<bool>( "IsLicensedForVoice" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<bool>( "IsLicensedForCallAccounting" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "CallRecorderType" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "CallRecorderConnectionInfo" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "AgentRingingStateTime" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "OutboundDialingPrefix" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "SilentMonitor" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "IPPort" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "IsHistorical" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "EnabledForAlarms" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "IsTraceReportingEnabled" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "Is24HourEnabled" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "MkbDndStartOnlyAfterCallIsOver" ),
                                                                                                                      a.a.a.attributes.Field<int>( "DeleteAgentSentOlderThan" ),
                                                                                                                      a.a.a.attributes.Field<bool>( "EnableDeleteAgentSent" ),
                                                                                                                      a.a.mailMediaServer.GetFieldOrDefault<string>( "ActiveMailServers" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<Guid>( "FKInboundRoutingWorkflow" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<Guid>( "FKOutboundRoutingWorkflow" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<Guid>( "FKResponseRoutingWorkflow" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<string>( "CaseNumberPrefix" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<string>( "TicketNumberPrefix" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "AllowAgentPreview" ),
                                                                                                                      a.a.a.mediaServer.Field<string>( "ReplyTemplateLocation" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<bool>( "AutoCaseTicketNumberGeneration" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "CloudlinkEnabled" ) )
                                                                                                      );
      return FillDataTable( MailMediaServerViewData.GetDataTableTemplate(), emailMediaServers );
    }

    private DataTable BuildOpenMediaMediaServerView()
    {
      var openMediaMediaServers = GetSourceTable( "tblEnterpriseConfig_Node", false ).AsEnumerable( ).Join( GetSourceTable( "tblEnterpriseConfig_Node_Attributes_Exchange", false ).AsEnumerable( ),
                                                                     mediaServer => mediaServer.Field< Guid >( "Pkey" ), attributes => attributes.Field< Guid >( "FKNode" ),
                                                                     ( mediaServer, attributes ) => new
                                                                                                    {
                                                                                                      mediaServer,
                                                                                                      attributes,
                                                                                                    } ).Join( GetSourceTable("tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer", false).AsEnumerable( ),
                                                                                                              a => a.attributes.Field<Guid>( "FKNode" ), openMediaMediaServer => openMediaMediaServer.Field<Guid>( "Pkey" ), ( a, openMediaMediaServer ) => new
                                                                                                                                                                                                                            {
                                                                                                                                                                                                                              a,
                                                                                                                                                                                                                              openMediaMediaServer,
                                                                                                                                                                                                                            } ).Select( a => new
                                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                              a,
                                                                                                                                                                                                                                              openMediaMediaServerType =
                                                                                                                                                                                                                                            ( NodeTypes )
                                                                                                                                                                                                                                            a.a.mediaServer.Field< int >( "FKNodeType" )
                                                                                                                                                                                                                                            }
                                                                                                      ).Where( a => a.openMediaMediaServerType == NodeTypes.Elderix3300MCCExchangeMediaServer
                                                                      ).Select( a => new OpenMediaMediaServerViewData(
                                                                                                                      a.a.a.mediaServer.Field< Guid >( "Pkey" ),
                                                                                                                      a.a.a.mediaServer.Field< int >( "NodeID" ),
                                                                                                                      a.a.a.mediaServer.Field<string>( "Name" ),
                                                                                                                      a.a.a.mediaServer.Field<DateTime>( "LastModified" ),
                                                                                                                      a.a.a.mediaServer.Field<string>( "IPAddress" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditHoldingCallsAfterXXSecs" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditPrimeLineCallsAfterXXSecs" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditSecondaryLineCallsAfterXXSecs" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "IgnoreAllAgentSecondaryLines" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "FKNodeType" ),
                                                                                                                      a.a.a.mediaServer.Field<Guid>( "FKSite" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKComputerName" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<DateTime>( "DateAssigned" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "CallCosting_DefaultCarrierPlanID" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKClusterName" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKFailOver" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "MediaServerController" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "UserName" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "Password" ),
                                                                                                                      a.a.a.mediaServer.Field<DateTime>( "CreatedOn" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "CreatedBy" ),
                                                                                                                      a.a.a.mediaServer.Field<DateTime>( "ModifiedOn" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "ModifiedBy" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "DefaultCOR" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "PrefixDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "PostfixDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FkCountry" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FkAreaCode" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "MinimumDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "MaximumDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<bool>( "IsLicensedForVoice" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<bool>( "IsLicensedForCallAccounting" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "CallRecorderType" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "CallRecorderConnectionInfo" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "AgentRingingStateTime" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "OutboundDialingPrefix" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "SilentMonitor" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "IPPort" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "IsHistorical" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "EnabledForAlarms" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "IsTraceReportingEnabled" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "Is24HourEnabled" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "MkbDndStartOnlyAfterCallIsOver" ),
                                                                                                                      a.a.a.attributes.Field<int>( "DeleteAgentSentOlderThan" ),
                                                                                                                      a.a.a.attributes.Field<bool>( "EnableDeleteAgentSent" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<Guid>( "FKInboundRoutingWorkflow" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<Guid>( "FKOutboundRoutingWorkflow" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<Guid>( "FKResponseRoutingWorkflow" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<string>( "CaseNumberPrefix" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<string>( "TicketNumberPrefix" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "AllowAgentPreview" ),
                                                                                                                      a.a.a.mediaServer.Field<string>( "ReplyTemplateLocation" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<bool>( "AutoCaseTicketNumberGeneration" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "DoCreditNonAnsOutboundCalls" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "CloudlinkEnabled" ) )
                                                                                                      );
      return FillDataTable( OpenMediaMediaServerViewData.GetDataTableTemplate(), openMediaMediaServers );
    }

    private DataTable BuildSMSMediaServerView()
    {
      var smsMediaServers = GetSourceTable( "tblEnterpriseConfig_Node", false ).AsEnumerable( ).Join( GetSourceTable( "tblEnterpriseConfig_Node_Attributes_Exchange", false ).AsEnumerable( ),
                                                                     mediaServer => mediaServer.Field< Guid >( "Pkey" ), attributes => attributes.Field< Guid >( "FKNode" ),
                                                                     ( mediaServer, attributes ) => new
                                                                                                    {
                                                                                                      mediaServer,
                                                                                                      attributes,
                                                                                                    } ).Join( GetSourceTable("tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer", false).AsEnumerable( ),
                                                                                                              a => a.attributes.Field<Guid>( "FKNode" ), smsMediaServer => smsMediaServer.Field<Guid>( "Pkey" ), ( a, smsMediaServer ) => new
                                                                                                                                                                                                                            {
                                                                                                                                                                                                                              a,
                                                                                                                                                                                                                              smsMediaServer,
                                                                                                                                                                                                                            } ).Select( a => new
                                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                              a,
                                                                                                                                                                                                                                              smsMediaServerType =
                                                                                                                                                                                                                                            ( NodeTypes )
                                                                                                                                                                                                                                            a.a.mediaServer.Field< int >( "FKNodeType" )
                                                                                                                                                                                                                                            }
                                                                                                      ).Where( a => a.smsMediaServerType == NodeTypes.Callator5000MCCExchangeMediaServer
                                                                      ).Select( a => new SmsMediaServerViewData(
                                                                                                                      a.a.a.mediaServer.Field< Guid >( "Pkey" ),
                                                                                                                      a.a.a.mediaServer.Field< int >( "NodeID" ),
                                                                                                                      a.a.a.mediaServer.Field<string>( "Name" ),
                                                                                                                      a.a.a.mediaServer.Field<DateTime>( "LastModified" ),
                                                                                                                      a.a.a.mediaServer.Field<string>( "IPAddress" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditHoldingCallsAfterXXSecs" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditPrimeLineCallsAfterXXSecs" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditSecondaryLineCallsAfterXXSecs" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "IgnoreAllAgentSecondaryLines" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "FKNodeType" ),
                                                                                                                      a.a.a.mediaServer.Field<Guid>( "FKSite" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKComputerName" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<DateTime>( "DateAssigned" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "CallCosting_DefaultCarrierPlanID" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKClusterName" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKFailOver" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "MediaServerController" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "UserName" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "Password" ),
                                                                                                                      a.a.a.mediaServer.Field<DateTime>( "CreatedOn" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "CreatedBy" ),
                                                                                                                      a.a.a.mediaServer.Field<DateTime>( "ModifiedOn" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "ModifiedBy" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "DefaultCOR" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "PrefixDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "PostfixDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FkCountry" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FkAreaCode" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "MinimumDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "MaximumDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<bool>( "IsLicensedForVoice" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<bool>( "IsLicensedForCallAccounting" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "CallRecorderType" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "CallRecorderConnectionInfo" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "AgentRingingStateTime" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "OutboundDialingPrefix" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "SilentMonitor" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "IPPort" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "IsHistorical" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "EnabledForAlarms" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "IsTraceReportingEnabled" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "Is24HourEnabled" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "MkbDndStartOnlyAfterCallIsOver" ),
                                                                                                                      a.a.a.attributes.Field<int>( "DeleteAgentSentOlderThan" ),
                                                                                                                      a.a.a.attributes.Field<bool>( "EnableDeleteAgentSent" ),
                                                                                                                      a.a.smsMediaServer.GetFieldOrDefault<string>( "SmsProvider" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<Guid>( "FKInboundRoutingWorkflow" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<Guid>( "FKOutboundRoutingWorkflow" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<Guid>( "FKResponseRoutingWorkflow" ),
                                                                                                                      a.a.smsMediaServer.GetFieldOrDefault<int>( "SessionIdleTimer" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "AllowAgentPreview" ),
                                                                                                                      a.a.a.mediaServer.Field<string>( "ReplyTemplateLocation" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "CloudlinkEnabled" )
                                                                                                                      )
                                                                                                      );
      return FillDataTable( SmsMediaServerViewData.GetDataTableTemplate(), smsMediaServers );
    }

    private DataTable BuildChatMediaServerView()
    {
      var chatMediaServers = GetSourceTable( "tblEnterpriseConfig_Node", false ).AsEnumerable( ).Join( GetSourceTable( "tblEnterpriseConfig_Node_Attributes_Exchange", false ).AsEnumerable( ),
                                                                     mediaServer => mediaServer.Field< Guid >( "Pkey" ), attributes => attributes.Field< Guid >( "FKNode" ),
                                                                     ( mediaServer, attributes ) => new
                                                                                                    {
                                                                                                      mediaServer,
                                                                                                      attributes,
                                                                                                    } ).Join( GetSourceTable("tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer", false).AsEnumerable( ),
                                                                                                              a => a.attributes.Field<Guid>( "FKNode" ), chatMediaServer => chatMediaServer.Field<Guid>( "Pkey" ), ( a, chatMediaServer ) => new
                                                                                                                                                                                                                            {
                                                                                                                                                                                                                              a,
                                                                                                                                                                                                                              chatMediaServer,
                                                                                                                                                                                                                            } ).Select( a => new
                                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                              a,
                                                                                                                                                                                                                                              chatMediaServerType =
                                                                                                                                                                                                                                            ( NodeTypes )
                                                                                                                                                                                                                                            a.a.mediaServer.Field< int >( "FKNodeType" )
                                                                                                                                                                                                                                            }
                                                                                                      ).Where( a => a.chatMediaServerType == NodeTypes.CallatorMCCExchangeMediaServer
                                                                      ).Select( a => new ChatMediaServerViewData(
                                                                                                                      a.a.a.mediaServer.Field< Guid >( "Pkey" ),
                                                                                                                      a.a.a.mediaServer.Field< int >( "NodeID" ),
                                                                                                                      a.a.a.mediaServer.Field<string>( "Name" ),
                                                                                                                      a.a.a.mediaServer.Field<DateTime>( "LastModified" ),
                                                                                                                      a.a.a.mediaServer.Field<string>( "IPAddress" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditHoldingCallsAfterXXSecs" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditPrimeLineCallsAfterXXSecs" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "FKAuditSecondaryLineCallsAfterXXSecs" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "IgnoreAllAgentSecondaryLines" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "FKNodeType" ),
                                                                                                                      a.a.a.mediaServer.Field<Guid>( "FKSite" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKComputerName" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<DateTime>( "DateAssigned" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "CallCosting_DefaultCarrierPlanID" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKClusterName" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FKFailOver" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "MediaServerController" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "UserName" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "Password" ),
                                                                                                                      a.a.a.mediaServer.Field<DateTime>( "CreatedOn" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "CreatedBy" ),
                                                                                                                      a.a.a.mediaServer.Field<DateTime>( "ModifiedOn" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "ModifiedBy" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "DefaultCOR" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "PrefixDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "PostfixDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FkCountry" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<Guid>( "FkAreaCode" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "MinimumDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<int>( "MaximumDigits" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<bool>( "IsLicensedForVoice" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<bool>( "IsLicensedForCallAccounting" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "CallRecorderType" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "CallRecorderConnectionInfo" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "AgentRingingStateTime" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "OutboundDialingPrefix" ),
                                                                                                                      a.a.a.mediaServer.GetFieldOrDefault<string>( "SilentMonitor" ),
                                                                                                                      a.a.a.mediaServer.Field<int>( "IPPort" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "IsHistorical" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "EnabledForAlarms" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "IsTraceReportingEnabled" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "Is24HourEnabled" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "MkbDndStartOnlyAfterCallIsOver" ),
                                                                                                                      a.a.a.attributes.Field<int>( "DeleteAgentSentOlderThan" ),
                                                                                                                      a.a.a.attributes.Field<bool>( "EnableDeleteAgentSent" ),
                                                                                                                      a.a.chatMediaServer.Field<int>( "Port" ),
                                                                                                                      a.a.chatMediaServer.Field<bool>( "IsSecurePort" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<Guid>( "FKInboundRoutingWorkflow" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<Guid>( "FKOutboundRoutingWorkflow" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<Guid>( "FKResponseRoutingWorkflow" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<string>( "CaseNumberPrefix" ),
                                                                                                                      a.a.a.attributes.GetFieldOrDefault<string>( "TicketNumberPrefix" ),
                                                                                                                      a.a.chatMediaServer.Field<int>( "SessionIdleTimer" ),
                                                                                                                      a.a.chatMediaServer.Field<bool>( "UseAgentNickname" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "AllowAgentPreview" ),
                                                                                                                      a.a.a.mediaServer.Field<string>( "ReplyTemplateLocation" ),
                                                                                                                      a.a.a.mediaServer.Field<bool>( "CloudlinkEnabled" ) )
                                                                                                      );
      return FillDataTable( ChatMediaServerViewData.GetDataTableTemplate(), chatMediaServers );
    }

    #endregion View Construction

    #endregion Methods
  }
}
