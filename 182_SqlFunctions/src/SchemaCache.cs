/*
 * Holds a fixed set of connector schema scripts as in-memory strings and hands them out by name. A
 * static constructor builds one outer map, keyed by the uppercased provider name. Its only
 * registered provider maps uppercased file names such as ACCOUNTS.RSD or GETOAUTHACCESSTOKEN.RSB
 * to the full script text. Callers get an instance through GetDefault or ForProvider, which attach
 * a provider's inner map to a new object. GetSchema, HasSchema and GetSchemaNames then read only
 * that inner map. The static map is filled once, before either factory can reach it, and no other
 * code in the class calls Replace on it.
 */
using System;

namespace SqlFunctions
{
	/// <summary>
	/// An instance holds nothing but the one schema map it reads from. The private constructor
	/// leaves GetDefault and ForProvider as the only places the shown code creates one. Name
	/// matching works by uppercasing: GetSchema uppercases its argument and every key written in
	/// the static constructor is already uppercase, so "Traffic.rsd", "traffic.RSD" and
	/// "TRAFFIC.RSD" all reach the same entry.
	/// </summary>
	internal class SchemaCache
	{
		/// <summary>
		/// Two-level lookup shared by every instance. The outer key is a provider name after
		/// ToUpper; only "GOOGLEANALYTICS" is registered. The inner key is the uppercased schema
		/// file name, including its .RSD or .RSB extension, and the inner value is the script text.
		/// ForProvider searches with the same uppercasing, so registration and lookup must keep
		/// that one convention. A provider key stored here in mixed case could never be found,
		/// because ForProvider searches only for the uppercase form.
		/// </summary>
		private static EntryMap<string, EntryMap<string, string>> _schemaMap;

		/// <summary>
		/// The map this instance searches. The initializer gives each new object its own empty map.
		/// An instance made by ForProvider for an unregistered provider keeps that empty map, so
		/// GetSchema returns null for every name and HasSchema returns false. For a registered
		/// provider, ForProvider overwrites this field with the provider's map right after
		/// construction.
		/// </summary>
		private EntryMap<string, string> _schemas = new EntryMap<string, string>();

		/// <summary>
		/// Private, so instances come only from GetDefault and ForProvider, which decide which map
		/// the new object reads. The body is empty because the field initializer has already set
		/// _schemas to a fresh empty map by the time it runs.
		/// </summary>
		private SchemaCache()
		{
		}

		/// <summary>
		/// The runtime runs this once, before the first instance is created or a static member is
		/// used, so GetDefault and ForProvider always see a filled _schemaMap. It registers one
		/// provider and then makes 19 Replace calls with distinct keys. Fifteen keys end in .RSD
		/// and are headed by "Table" comments; four end in .RSB and are headed by "Stored
		/// Procedure" comments. The data table scripts declare their columns as attr elements
		/// inside rsb:info, declare a Rows@Next input, and set a service attribute of Reporting or
		/// Management. Their GET script sets an operation name and calls
		/// googleanalyticsadoGetAnalyticsData with ignoreprefix "ga", pushing the gaout item.
		/// </summary>
		static SchemaCache()
		{
			// Created before the block below, because the Replace call there writes into it; with
			// _schemaMap still null, that call would throw NullReferenceException.
			_schemaMap = new EntryMap<string, EntryMap<string, string>>();

			{
				// A local map for the one provider. It is distinct from the instance field of the
				// same name: a static constructor has no instance, so every _schemas in this block
				// means this local. Each Replace below pairs an uppercase literal key, such as
				// "SITESPEED.RSD", with a verbatim script string in which each doubled quote
				// stands for one quote character. The Reporting tables tag columns with
				// other:dimension, other:defaultdimension, other:defaultmetric and
				// other:internalcolumn. StartDate and EndDate are internal columns in each of
				// them; Dimensions and Metrics are internal columns in all but Events, which takes
				// Dimensions as an input instead.
				EntryMap<string, string> _schemas = new EntryMap<string, string>();
				// Registers the provider under "GOOGLEANALYTICS". This ToUpper matches the one in
				// ForProvider, so GetDefault's "GoogleAnalytics" and a caller's "googleanalytics"
				// both resolve to this entry. Among the scripts added next, the Management tables
				// Accounts, Profiles, Segments and WebProperties mark Id as their key column.
				// SYS_CONNECT calls googleanalyticsadoTestConnection. SYS_DISCONNECT sets
				// globalin.connectionid from _connection._userconnection and passes globalin to
				// googleanalyticsCloseHttpConnection. Of the stored procedures, CreateCustomSchema
				// calls googleanalyticsadoCreateSchema. The three OAuth ones call
				// googleanalyticsadoOAuth with ignoreprefix "ggl", after setting grant_type to
				// CODE or REFRESH, or response_type to CODE, plus an operation name.
				_schemaMap.Replace("GoogleAnalytics".ToUpper(), _schemas);

				// Table ACCOUNTS
				_schemas.Replace("ACCOUNTS.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2/"">
  <rsb:info title=""Accounts""
    desc=""Lists all Accounts to which the user has access."">
    
    <!-- Column definitions -->
    <attr  name=""Id""                        xs:type=""string""    readonly=""true""    key=""true""         desc=""Account Id."" />
    <attr  name=""Kind""                      xs:type=""string""    readonly=""true""    required=""false""   desc=""Resource type for Analytics account."" />
    <attr  name=""SelfLink""                  xs:type=""string""    readonly=""true""    required=""false""   desc=""Link for this account."" />
    <attr  name=""Name""                      xs:type=""string""    readonly=""true""    required=""false""   desc=""Account name."" />
    <attr  name=""Permissions""               xs:type=""string""    readonly=""true""    required=""false""   desc=""All the permissions that the user has for this account. These include any implied permissions."" />
    <attr  name=""Created""                   xs:type=""datetime""  readonly=""true""    required=""false""   desc=""Time the account was created."" />
    <attr  name=""Updated""                   xs:type=""datetime""  readonly=""true""    required=""false""   desc=""Time the account was last modified."" />
    <attr  name=""ChildLink""                 xs:type=""string""    readonly=""true""    required=""false""   desc=""Child link for an account entry. Points to the list of Web properties for this account."" />
        
    <!-- Pseudo Column definitions -->
    <input name=""Rows@Next""                 desc=""Identifier for the next page of results. Do not set this value manually."" />
  </rsb:info>
    <!-- Important table information -->
  <rsb:set attr=""service"" value=""Management"" />

  <!-- Operation definitions -->
  <rsb:script method=""GET"">
    <rsb:set attr=""operation"" value=""googleanalyticsAccountsList"" />
    <rsb:call op=""googleanalyticsadoGetAnalyticsData"" output=""gaout"" ignoreprefix=""ga"">
      <rsb:push item=""gaout""/>
    </rsb:call>
  </rsb:script>
  
  <rsb:script method=""POST"">
    <rsb:throw code=500 desc=""Not implemented"" />
  </rsb:script>
  
  <rsb:script method=""MERGE"">
    <rsb:throw code=500 desc=""Not implemented"" />
  </rsb:script>
  
  <rsb:script method=""DELETE"">
    <rsb:throw code=500 desc=""Not implemented"" />
  </rsb:script>
  </rsb:script>");
		// End of SCHEMA ACCOUNTS

				// Table ADSENSE
				_schemas.Replace("ADSENSE.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2/"">
  <rsb:info title=""AdSense""
    desc=""Retrieves AdSense data."">
    
    <!-- Column definitions -->
    <attr  name=""Date""                    xs:type=""date""     readonly=""true""    required=""false""  desc='The date of the session formatted as YYYYMMDD.' other:dimension=""True"" />
    <attr  name=""Year""                    xs:type=""integer""  readonly=""true""    required=""false""  desc='The year of the session. A four-digit year from 2005 to the current year.' other:dimension=""True"" />
    <attr  name=""Month""                   xs:type=""integer""  readonly=""true""    required=""false""  desc='The month of the session. An integer from 01 to 12.' other:dimension=""True"" />
    <attr  name=""Week""                    xs:type=""integer""  readonly=""true""    required=""false""  desc='The week of the session. A number from 01 to 53. Each week starts on Sunday.' other:dimension=""True"" />
    <attr  name=""Day""                     xs:type=""integer""  readonly=""true""    required=""false""  desc='The day of the month. A number from 01 to 31.' other:dimension=""True"" />
    <attr  name=""Hour""                    xs:type=""integer""  readonly=""true""    required=""false""  desc='An hour of the day ranging from 00-23 in the timezone configured for the account. This value is also corrected for daylight savings time.' other:dimension=""True"" />
    <attr  name=""Campaign""                xs:type=""string""   readonly=""true""    required=""false""  desc='When using manual campaign tracking, this value is the value of the utm_campaign campaign tracking parameter. When using AdWords autotagging, this value is the name(s) of the online ad campaign that you use for your property. Otherwise, this value is the following: not set.' other:dimension=""True"" other:defaultdimension=""True"" />

    <attr  name=""Sessions""                xs:type=""integer""  readonly=""true""    required=""false""  desc='Counts the total number of sessions.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""Users""                   xs:type=""integer""  readonly=""true""    required=""false""  desc='Total number of users to your property for the requested time period.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""OrganicSearches""         xs:type=""integer""  readonly=""true""    required=""false""  desc='The number of organic searches that happened within a session. This metric is search-engine agnostic.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""GoalValueAll""            xs:type=""integer""  readonly=""true""    required=""false""  desc='The total numeric value for all goals defined for your profile.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""TransactionRevenue""      xs:type=""double""   readonly=""true""    required=""false""  desc='The total sale revenue provided in the transaction, excluding shipping and tax.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AdsenseRevenue""          xs:type=""double""   readonly=""true""    required=""false""  desc='The total revenue from AdSense ads.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AdsenseAdsClicks""        xs:type=""integer""  readonly=""true""    required=""false""  desc='The number of times AdSense ads on your site were clicked.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AdsensePageImpressions""  xs:type=""integer""  readonly=""true""    required=""false""  desc='The number of page views during which an AdSense ad was displayed. A page impression can have multiple ad units.' other:dimension=""False"" other:defaultmetric=""True"" />
    
    <attr  name=""StartDate""           xs:type=""string""  readonly=""true""    required=""false""  desc=""Start date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""EndDate""             xs:type=""string""  readonly=""true""    required=""false""  desc=""End date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""Dimensions""          xs:type=""string""  readonly=""true""    required=""false""  desc=""A comma-separated list of dimensions to retrieve in addition to the columns defined in the schema. Set to empty string to retrieve no dimensions."" other:internalcolumn=""true"" />
    <attr  name=""Metrics""             xs:type=""string""  readonly=""true""    required=""false""  desc=""A comma-separated list of metrics to retrieve in addition to the columns defined in the schema."" other:internalcolumn=""true"" />
                                      
    <!-- Pseudo Column definitions -->  
    <input name=""Rows@Next""           desc=""Identifier for the next page of results. Do not set this value manually."" />
    <input name=""Segments""            desc=""Segments the data returned for your request.  Either a SegmentId or a custom segment."" />  
      
  </rsb:info>

  <!-- Important table information -->
  <rsb:set attr=""service"" value=""Reporting"" />
  
  <rsb:script method=""GET"">
    <rsb:set attr=""operation"" value=""googleanalyticsReportingList"" />
    <rsb:call op=""googleanalyticsadoGetAnalyticsData"" output=""gaout"" ignoreprefix=""ga"">
      <rsb:push item=""gaout""/>
    </rsb:call>
  </rsb:script>
  </rsb:script>");
		// End of SCHEMA ADSENSE

				// Table ADWORDS
				_schemas.Replace("ADWORDS.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2/"">
  <rsb:info title=""AdWords""
    desc=""Retrieves AdWords data."">
    
    <!-- Column definitions -->
    
    <attr  name=""Date""                    xs:type=""date""    readonly=""true""    required=""false""  desc='The date of the session formatted as YYYYMMDD.' other:dimension=""True"" />
    <attr  name=""Year""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='The year of the session. A four-digit year from 2005 to the current year.' other:dimension=""True"" />
    <attr  name=""Month""                   xs:type=""integer"" readonly=""true""    required=""false""  desc='The month of the session. An integer from 01 to 12.' other:dimension=""True"" />
    <attr  name=""Week""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='The week of the session. A number from 01 to 53. Each week starts on Sunday.' other:dimension=""True"" />
    <attr  name=""Day""                     xs:type=""integer"" readonly=""true""    required=""false""  desc='The day of the month. A number from 01 to 31.' other:dimension=""True"" />
    <attr  name=""Hour""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='An hour of the day ranging from 00-23 in the timezone configured for the account. This value is also corrected for daylight savings time.' other:dimension=""True"" />
    <attr  name=""Language""                xs:type=""string""  readonly=""true""    required=""false""  desc='The language provided by the HTTP Request for the browser. Values are given as an ISO-639 code.' other:dimension=""True"" />
    <attr  name=""Country""                 xs:type=""string""  readonly=""true""    required=""false""  desc='The country of users, derived from IP addresses.' other:dimension=""True"" />
    <attr  name=""City""                    xs:type=""string""  readonly=""true""    required=""false""  desc='The cities of property users, derived from IP addresses.' other:dimension=""True"" />
    <attr  name=""Browser""                 xs:type=""string""  readonly=""true""    required=""false""  desc='The names of browsers used by users to your website. For example, Internet Explorer or Firefox.' other:dimension=""True"" />
    <attr  name=""OperatingSystem""         xs:type=""string""  readonly=""true""    required=""false""  desc='The operating system used by your users. For example, Windows, Linux , Macintosh, iPhone, iPod.' other:dimension=""True"" />
    <attr  name=""DeviceCategory""          xs:type=""string""  readonly=""true""    required=""false""  desc='The type of device: desktop, tablet, or mobile.' other:dimension=""True"" />
    <attr  name=""Campaign""                xs:type=""string""  readonly=""true""    required=""false""  desc='When using manual campaign tracking, this value is the value of the utm_campaign campaign tracking parameter. When using AdWords autotagging, this value is the name(s) of the online ad campaign that you use for your property. Otherwise, this value is: not set.' other:dimension=""True"" other:defaultdimension=""True"" />
    <attr  name=""AdGroup""                 xs:type=""string""  readonly=""true""    required=""false""  desc='The name of your AdWords ad group.' other:dimension=""True"" />
    <attr  name=""Keyword""                 xs:type=""string""  readonly=""true""    required=""false""  desc='When using manual campaign tracking, this value is the value of the utm_term campaign tracking parameter; i.e., the keywords used by users to reach your property when using AdWords autotagging or if a user used organic search to reach your property. Otherwise this value is: not set.' other:dimension=""True"" />

    <attr  name=""Sessions""                xs:type=""integer"" readonly=""true""    required=""false""  desc='Counts the total number of sessions.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""Impressions""             xs:type=""integer"" readonly=""true""    required=""false""  desc='Total number of campaign impressions.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AdClicks""                xs:type=""integer"" readonly=""true""    required=""false""  desc='The total number of times users have clicked on an ad to reach your property.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AdCost""                  xs:type=""double""  readonly=""true""    required=""false""  desc='Derived cost for the advertising campaign. The currency for this value is based on the currency that you set in your AdWords account.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""CTR""                     xs:type=""double""  readonly=""true""    required=""false""  desc='Click-through rate for your ad. This is equal to the number of clicks divided by the number of impressions for your ad (e.g., how many times users clicked on one of your ads where that ad appeared).' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""CPC""                     xs:type=""double""  readonly=""true""    required=""false""  desc='Cost to advertiser per click.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""RPC""                     xs:type=""double""  readonly=""true""    required=""false""  desc='RPC, or revenue-per-click, is the average revenue from e-commerce sales and/or goal value you received for each click on one of your search ads.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""ROI""                     xs:type=""double""  readonly=""true""    required=""false""  desc='Returns on Investment is overall transaction profit divided by derived advertising cost.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""Margin""                  xs:type=""double""  readonly=""true""    required=""false""  desc='The overall transaction profit margin.' other:dimension=""False"" other:defaultmetric=""True"" />

    <attr  name=""PercentNewSessions""      xs:type=""double""  readonly=""true""    required=""false""  desc='The percentage of sessions by people who had never visited your property before.' other:dimension=""False"" />
    <attr  name=""NewUsers""                xs:type=""integer"" readonly=""true""    required=""false""  desc='The number of users whose visit to your property was marked as a first-time session.' other:dimension=""False"" />
    <attr  name=""BounceRate""              xs:type=""string""  readonly=""true""    required=""false""  desc='The percentage of single-page session.' other:dimension=""False"" />
    <attr  name=""PageviewsPerSession""     xs:type=""double""  readonly=""true""    required=""false""  desc='The average number of pages viewed during a session on your property.' other:dimension=""False"" />
    <attr  name=""AvgSessionDuration""      xs:type=""double""  readonly=""true""    required=""false""  desc='The average duration of user sessions represented in total seconds.' other:dimension=""False"" />
    <attr  name=""GoalConversionRateAll""   xs:type=""double""  readonly=""true""    required=""false""  desc='The percentage of sessions that resulted in a conversion to at least one of your goals.' other:dimension=""False"" />
    <attr  name=""Transactions""            xs:type=""integer"" readonly=""true""    required=""false""  desc='The total number of transactions.' other:dimension=""False"" />
    <attr  name=""RevenuePerTransaction""   xs:type=""double""  readonly=""true""    required=""false""  desc='The average revenue for an e-commerce transaction.' other:dimension=""False"" />
    <attr  name=""TransactionRevenue""      xs:type=""double""  readonly=""true""    required=""false""  desc='The total sale revenue provided in the transaction, excluding shipping and tax.' other:dimension=""False"" />
    <attr  name=""TransactionRevenuePerSession""  xs:type=""double""   readonly=""true""    required=""false""  desc='Average transaction revenue for a session on your property.' other:dimension=""False"" />

    <attr  name=""StartDate""               xs:type=""string""  readonly=""true""    required=""false""  desc=""Start date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""EndDate""                 xs:type=""string""  readonly=""true""    required=""false""  desc=""End date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""Dimensions""              xs:type=""string""  readonly=""true""    required=""false""  desc=""A comma-separated list of dimensions to retrieve in addition to the columns defined in the schema. Set to empty string to retrieve no dimensions."" other:internalcolumn=""true"" />
    <attr  name=""Metrics""                 xs:type=""string""  readonly=""true""    required=""false""  desc=""A comma-separated list of metrics to retrieve in addition to the columns defined in the schema."" other:internalcolumn=""true"" />
                                                                    
    <!-- Pseudo Column definitions -->  
    <input name=""Rows@Next""           desc=""Identifier for the next page of results. Do not set this value manually."" />
    <input name=""Segments""            desc=""Segments the data returned for your request.  Either a SegmentId or a custom segment."" />  
  </rsb:info>

  <!-- Important table information -->
  <rsb:set attr=""service"" value=""Reporting"" />
  
  <rsb:script method=""GET"">
    <rsb:set attr=""operation"" value=""googleanalyticsReportingList"" />
    <rsb:call op=""googleanalyticsadoGetAnalyticsData"" output=""gaout"" ignoreprefix=""ga"">
      <rsb:push item=""gaout""/>
    </rsb:call>
  </rsb:script>
  </rsb:script>");
		// End of SCHEMA ADWORDS

				// Table ECOMMERCE
				_schemas.Replace("ECOMMERCE.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2/"">
  <rsb:info title=""Ecommerce""
    desc=""Retrieves Ecommerce data."">

   <!-- Column definitions -->
    
    <attr  name=""Date""                    xs:type=""date""    readonly=""true""    required=""false""  desc='The date of the session formatted as YYYYMMDD.' other:dimension=""True"" />
    <attr  name=""Year""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='The year of the session. A four-digit year from 2005 to the current year.' other:dimension=""True"" />
    <attr  name=""Month""                   xs:type=""integer"" readonly=""true""    required=""false""  desc='The month of the session. An integer from 01 to 12.' other:dimension=""True"" />
    <attr  name=""Week""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='The week of the session. A number from 01 to 53. Each week starts on Sunday.' other:dimension=""True"" />
    <attr  name=""Day""                     xs:type=""integer"" readonly=""true""    required=""false""  desc='The day of the month. A number from 01 to 31.' other:dimension=""True"" />
    <attr  name=""Hour""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='An hour of the day ranging from 00-23 in the timezone configured for the account. This value is also corrected for daylight savings time.' other:dimension=""True"" />
    <attr  name=""Country""                 xs:type=""string""  readonly=""true""    required=""false""  desc='The country of users, derived from IP addresses.' other:dimension=""True"" />
    <attr  name=""City""                    xs:type=""string""  readonly=""true""    required=""false""  desc='The cities of property users, derived from IP addresses.' other:dimension=""True"" />
    <attr  name=""ProductName""             xs:type=""string""  readonly=""true""    required=""false""  desc='The product name for purchased items, as supplied by your e-commerce tracking application.' other:dimension=""True"" />
    <attr  name=""ProductSku""              xs:type=""string""  readonly=""true""    required=""false""  desc='The product SKUs for purchased items, as you have defined them in your e-commerce tracking application.' other:dimension=""True"" />
    <attr  name=""ProductCategory""         xs:type=""string""  readonly=""true""    required=""false""  desc='Any product variations (e.g., size or color) for purchased items, as supplied by your e-commerce application.' other:dimension=""True"" />
    
    <attr  name=""Sessions""                xs:type=""integer"" readonly=""true""    required=""false""  desc='Counts the total number of sessions.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""Users""                   xs:type=""integer"" readonly=""true""    required=""false""  desc='Total number of users to your property for the requested time period.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""Transactions""            xs:type=""integer"" readonly=""true""    required=""false""  desc='The total number of transactions.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""TransactionRevenue""      xs:type=""double""  readonly=""true""    required=""false""  desc='The total sale revenue provided in the transaction, excluding shipping and tax.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""TransactionShipping""     xs:type=""double""  readonly=""true""    required=""false""  desc='The total cost of shipping.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""TransactionTax""          xs:type=""double""  readonly=""true""    required=""false""  desc='The total amount of tax.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""RevenuePerTransaction""   xs:type=""double""  readonly=""true""    required=""false""  desc='The average revenue for an e-commerce transaction.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""UniquePurchases""         xs:type=""integer"" readonly=""true""    required=""false""  desc='The number of product sets purchased.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""ItemQuantity""            xs:type=""integer"" readonly=""true""    required=""false""  desc='The total number of items purchased.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""ItemRevenue""             xs:type=""double""  readonly=""true""    required=""false""  desc='The total revenue from purchased product items on your property.' other:dimension=""False"" other:defaultmetric=""True"" />
    
    <attr  name=""StartDate""               xs:type=""string""  readonly=""true""    required=""false""  desc=""Start date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""EndDate""                 xs:type=""string""  readonly=""true""    required=""false""  desc=""End date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""Dimensions""              xs:type=""string""  readonly=""true""    required=""false""  desc=""A comma-separated list of dimensions to retrieve in addition to the columns defined in the schema. Set to empty string to retrieve no dimensions."" other:internalcolumn=""true"" />
    <attr  name=""Metrics""                 xs:type=""string""  readonly=""true""    required=""false""  desc=""A comma-separated list of metrics to retrieve in addition to the columns defined in the schema."" other:internalcolumn=""true"" />
                                  
    <!-- Pseudo Column definitions -->  
    <input name=""Rows@Next""           desc=""Identifier for the next page of results. Do not set this value manually."" />
    <input name=""Segments""            desc=""Segments the data returned for your request.  Either a SegmentId or a custom segment."" />  
  </rsb:info>

  <!-- Important table information -->
  <rsb:set attr=""service"" value=""Reporting"" />
  
  <rsb:script method=""GET"">
    <rsb:set attr=""operation"" value=""googleanalyticsReportingList"" />
    <rsb:call op=""googleanalyticsadoGetAnalyticsData"" output=""gaout"" ignoreprefix=""ga"">
      <rsb:push item=""gaout""/>
    </rsb:call>
  </rsb:script>
  </rsb:script>");
		// End of SCHEMA ECOMMERCE

				// Table EVENTS
				_schemas.Replace("EVENTS.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2/"">
  <rsb:info title=""Events""
    desc=""Retrieves Event data."">

    <!-- Column definitions -->
    
    <attr  name=""Date""                        xs:type=""date""     readonly=""true""    required=""false""  desc='The date of the session formatted as YYYYMMDD.' other:dimension=""True"" />
    <attr  name=""Year""                        xs:type=""integer""  readonly=""true""    required=""false""  desc='The year of the session. A four-digit year from 2005 to the current year.' other:dimension=""True"" />
    <attr  name=""Month""                       xs:type=""integer""  readonly=""true""    required=""false""  desc='The month of the session. A two digit integer from 01 to 12.' other:dimension=""True"" />
    <attr  name=""Week""                        xs:type=""integer""  readonly=""true""    required=""false""  desc='The week of the session. A two-digit number from 01 to 53. Each week starts on Sunday.' other:dimension=""True"" />
    <attr  name=""Day""                         xs:type=""integer""  readonly=""true""    required=""false""  desc='The day of the month. A two-digit number from 01 to 31.' other:dimension=""True"" />
    <attr  name=""Hour""                        xs:type=""integer""  readonly=""true""    required=""false""  desc='A two-digit hour of the day ranging from 00-23 in the timezone configured for the account. This value is also corrected for daylight savings time.' other:dimension=""True"" />
    <attr  name=""EventCategory""               xs:type=""string""   readonly=""true""    required=""false""  desc='The category of the event.' other:dimension=""True"" other:defaultdimension=""True"" />
    <attr  name=""EventAction""                 xs:type=""string""   readonly=""true""    required=""false""  desc='The action of the event.' other:dimension=""True"" />
    <attr  name=""EventLabel""                  xs:type=""string""   readonly=""true""    required=""false""  desc='The label of the event.' other:dimension=""True""  />
    
    <attr  name=""TotalEvents""                 xs:type=""integer""  readonly=""true""    required=""false""  desc='The total number of events for the profile, across all categories.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""UniqueEvents""                xs:type=""integer""  readonly=""true""    required=""false""  desc='The total number of unique events for the profile, across all categories.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""EventValue""                  xs:type=""integer""  readonly=""true""    required=""false""  desc='The total value of events for the profile.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""SessionsWithEvent""           xs:type=""integer""  readonly=""true""    required=""false""  desc='The total number of sessions with events.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AvgEventValue""               xs:type=""double""   readonly=""true""    required=""false""  desc='The average value of an event.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""EventsPerSessionWithEvent""   xs:type=""double""   readonly=""true""    required=""false""  desc='The average number of events per session with event.' other:dimension=""False"" other:defaultmetric=""True"" />
    
    <attr  name=""StartDate""               xs:type=""string""  readonly=""true""    required=""false""  desc=""Start date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""EndDate""                 xs:type=""string""  readonly=""true""    required=""false""  desc=""End date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
                                        
    <!-- Pseudo Column definitions -->  
    <input name=""Rows@Next""           desc=""Identifier for the next page of results. Do not set this value manually."" />
    <input name=""Segments""            desc=""Segments the data returned for your request.  Either a SegmentId or a custom segment."" />  
    <input name=""Dimensions""          desc=""A comma-separated list of dimensions to retrieve. Set to empty string to retrieve no dimensions."" />  
  </rsb:info>

  <!-- Important table information -->
  <rsb:set attr=""service"" value=""Reporting"" />

  <rsb:script method=""GET"">
    <rsb:set attr=""operation"" value=""googleanalyticsReportingList"" />
    <rsb:call op=""googleanalyticsadoGetAnalyticsData"" output=""gaout"" ignoreprefix=""ga"">
      <rsb:push item=""gaout""/>
    </rsb:call>
  </rsb:script>
  </rsb:script>");
		// End of SCHEMA EVENTS

				// Table GOALCOMPLETIONS
				_schemas.Replace("GOALCOMPLETIONS.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2/"">
  <rsb:info title=""GoalCompletions""
    desc=""Retrieves Goal Completion data."">

   <!-- Column definitions -->
    
    <attr  name=""Date""                    xs:type=""date""    readonly=""true""    required=""false""  desc='The date of the session formatted as YYYYMMDD.' other:dimension=""True"" />
    <attr  name=""Year""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='The year of the session. A four-digit year from 2005 to the current year.' other:dimension=""True"" />
    <attr  name=""Month""                   xs:type=""integer"" readonly=""true""    required=""false""  desc='The month of the session. An integer from 01 to 12.' other:dimension=""True"" />
    <attr  name=""Week""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='The week of the session. A number from 01 to 53. Each week starts on Sunday.' other:dimension=""True"" />
    <attr  name=""Day""                     xs:type=""integer"" readonly=""true""    required=""false""  desc='The day of the month. A number from 01 to 31.' other:dimension=""True"" />
    <attr  name=""Hour""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='An hour of the day ranging from 00-23 in the timezone configured for the account. This value is also corrected for daylight savings time.' other:dimension=""True"" />
    <attr  name=""GoalCompletionLocation""  xs:type=""string""  readonly=""true""    required=""false""  desc='The page path or screen name that matched any destination-type goal completion.' other:dimension=""True"" other:defaultdimension=""True"" />
    
    <attr  name=""GoalStartsAll""           xs:type=""integer"" readonly=""true""    required=""false""  desc='The total number of starts for all goals defined for your profile.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""GoalCompletionsAll""      xs:type=""integer"" readonly=""true""    required=""false""  desc='The total number of completions for all goals defined for your profile.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""GoalValueAll""            xs:type=""integer"" readonly=""true""    required=""false""  desc='The total numeric value for all goals defined for your profile.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""GoalValuePerSession""     xs:type=""double""  readonly=""true""    required=""false""  desc='The average goal value of a session on your property.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""GoalConversionRateAll""   xs:type=""double""  readonly=""true""    required=""false""  desc='The percentage of sessions that resulted in a conversion to at least one of your goals.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""GoalAbandonsAll""         xs:type=""integer"" readonly=""true""    required=""false""  desc='The overall number of times users started goals without actually completing them.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""GoalAbandonRateAll""      xs:type=""double""  readonly=""true""    required=""false""  desc='The rate at which goals were abandoned.' other:dimension=""False"" other:defaultmetric=""True"" />
    
    <attr  name=""StartDate""               xs:type=""string""  readonly=""true""    required=""false""  desc=""Start date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""EndDate""                 xs:type=""string""  readonly=""true""    required=""false""  desc=""End date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""Dimensions""              xs:type=""string""  readonly=""true""    required=""false""  desc=""A comma-separated list of dimensions to retrieve in addition to the columns defined in the schema. Set to empty string to retrieve no dimensions."" other:internalcolumn=""true"" />
    <attr  name=""Metrics""                 xs:type=""string""  readonly=""true""    required=""false""  desc=""A comma-separated list of metrics to retrieve in addition to the columns defined in the schema."" other:internalcolumn=""true"" />
                                    
    <!-- Pseudo Column definitions -->  
    <input name=""Rows@Next""           desc=""Identifier for the next page of results. Do not set this value manually."" />
    <input name=""Segments""            desc=""Segments the data returned for your request.  Either a SegmentId or a custom segment."" />  
  </rsb:info>

  <!-- Important table information -->
  <rsb:set attr=""service"" value=""Reporting"" />
  
  <rsb:script method=""GET"">
    <rsb:set attr=""operation"" value=""googleanalyticsReportingList"" />
    <rsb:call op=""googleanalyticsadoGetAnalyticsData"" output=""gaout"" ignoreprefix=""ga"">
      <rsb:push item=""gaout""/>
    </rsb:call>
  </rsb:script>
  </rsb:script>");
		// End of SCHEMA GOALCOMPLETIONS

				// Table PROFILES
				_schemas.Replace("PROFILES.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2/"">
  <rsb:info title=""Profiles""
    desc=""Lists all Profiles to which the user has access."">
    
    <!-- Column definitions -->
    <attr  name=""Id""                           xs:type=""string""    readonly=""true""    key=""true""        desc=""Profile Id."" />
    <attr  name=""Kind""                         xs:type=""string""    readonly=""true""    required=""false""  desc=""Resource type for Analytics profile."" />
    <attr  name=""SelfLink""                     xs:type=""string""    readonly=""true""    required=""false""  desc=""Link for this profile."" />
    <attr  name=""AccountId""                    xs:type=""string""    readonly=""true""    required=""false""  desc=""Account Id to which this profile belongs."" />
    <attr  name=""WebPropertyId""                xs:type=""string""    readonly=""true""    required=""false""  desc=""Web property Id of the form UA-XXXXX-YY to which this profile belongs."" />
    <attr  name=""InternalWebPropertyId""        xs:type=""string""    readonly=""true""    required=""false""  desc=""Internal Id for the Web property to which this profile belongs."" />
    <attr  name=""Name""                         xs:type=""string""    readonly=""true""    required=""false""  desc=""Name of this profile."" />
    <attr  name=""Currency""                     xs:type=""string""    readonly=""true""    required=""false""  desc=""The currency type associated with this profile."" />
    <attr  name=""Timezone""                     xs:type=""string""    readonly=""true""    required=""false""  desc=""Time zone for which this profile has been configured."" />
    <attr  name=""WebsiteURL""                   xs:type=""string""    readonly=""true""    required=""false""  desc=""Website URL for this profile."" />
    <attr  name=""DefaultPage""                  xs:type=""string""    readonly=""true""    required=""false""  desc=""Default page for this profile."" />
    <attr  name=""ExcludeQueryParameters""       xs:type=""string""    readonly=""true""    required=""false""  desc=""The query parameters that are excluded from this profile."" />
    <attr  name=""SiteSearchQueryParameters""    xs:type=""string""    readonly=""true""    required=""false""  desc=""The site search query parameters for this profile."" />
    <attr  name=""SiteSearchCategoryParameters"" xs:type=""string""    readonly=""true""    required=""false""  desc=""Site search category parameters for this profile."" />
    <attr  name=""Type""                         xs:type=""string""    readonly=""true""    required=""false""  desc=""Profile type."" />
    <attr  name=""Permissions""                  xs:type=""string""    readonly=""true""    required=""false""  desc=""All the permissions that the user has for this profile. These include any implied permissions."" />
    <attr  name=""Created""                      xs:type=""datetime""  readonly=""true""    required=""false""  desc=""Time this profile was created."" />
    <attr  name=""Updated""                      xs:type=""datetime""  readonly=""true""    required=""false""  desc=""Time this profile was last modified."" />
    <attr  name=""eCommerceTracking""            xs:type=""boolean""   readonly=""true""    required=""false""  desc=""Indicates whether e-commerce tracking is enabled for this profile."" />
    <attr  name=""ParentLink""                   xs:type=""string""    readonly=""true""    required=""false""  desc=""Parent link for this profile. Points to the Web property to which this profile belongs."" />
    <attr  name=""ChildLink""                    xs:type=""string""    readonly=""true""    required=""false""  desc=""Child link for this profile. Points to the list of goals for this profile."" />

    <!-- Pseudo Column definitions -->
    <input name=""Rows@Next""                 desc=""Identifier for the next page of results. Do not set this value manually."" />
  </rsb:info>
  
    <!-- Important table information -->
  <rsb:set attr=""service"" value=""Management"" />
  
  <!-- Operation definitions -->
  <rsb:script method=""GET"">
    <rsb:set attr=""operation"" value=""googleanalyticsProfilesList"" />
    <rsb:call op=""googleanalyticsadoGetAnalyticsData"" out=""gaout"" ignoreprefix=""ga"">
      <rsb:push item=""gaout""/>
    </rsb:call>
  </rsb:script>
  
  <rsb:script method=""POST"">
    <rsb:throw code=500 desc=""Not implemented"" />
  </rsb:script>

  <rsb:script method=""MERGE"">
    <rsb:throw code=500 desc=""Not implemented"" />
  </rsb:script>
  
  <rsb:script method=""DELETE"">
    <rsb:throw code=500 desc=""Not implemented"" />
  </rsb:script>
  </rsb:script>");
		// End of SCHEMA PROFILES

				// Table SEGMENTS
				_schemas.Replace("SEGMENTS.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2/"">
  <rsb:info title=""Segments""
    desc=""Lists all Segments to which the user has access."">
    
    <!-- Column definitions -->
    <attr  name=""Id""                        xs:type=""string""    readonly=""true""    key=""true""         desc=""Segment Id."" />
    <attr  name=""Kind""                      xs:type=""string""    readonly=""true""    required=""false""   desc=""Resource type for Analytics segment."" />
    <attr  name=""SelfLink""                  xs:type=""string""    readonly=""true""    required=""false""   desc=""Link for this segment."" />
    <attr  name=""SegmentID""                 xs:type=""string""    readonly=""true""    required=""false""   desc=""Segment Id. Can be used with the segment parameter in Data Feed."" />
    <attr  name=""Definition""                xs:type=""string""    readonly=""true""    required=""false""   desc=""Segment definition."" />
    <attr  name=""Type""                      xs:type=""string""    readonly=""true""    required=""false""   desc=""Type for a segment. Possible values are BUILT_IN or CUSTOM."" />
    <attr  name=""Created""                   xs:type=""datetime""  readonly=""true""    required=""false""   desc=""Time the segment was created."" />
    <attr  name=""Updated""                   xs:type=""datetime""  readonly=""true""    required=""false""   desc=""Time the segment was last modified."" />
    
    <!-- Pseudo Column definitions -->
    <input name=""Rows@Next""                 desc=""Identifier for the next page of results. Do not set this value manually."" />
  </rsb:info>
  
    <!-- Important table information -->
  <rsb:set attr=""service"" value=""Management"" />
  
  <!-- Operation definitions -->
  <rsb:script method=""GET"">
    <rsb:set attr=""operation"" value=""googleanalyticsSegmentsList"" />
    <rsb:call op=""googleanalyticsadoGetAnalyticsData"" output=""gaout"" ignoreprefix=""ga"">
      <rsb:push item=""gaout""/>
    </rsb:call>
  </rsb:script>
  
  <rsb:script method=""POST"">
    <rsb:throw code=500 desc=""Not implemented"" />
  </rsb:script>

  <rsb:script method=""MERGE"">
    <rsb:throw code=500 desc=""Not implemented"" />
  </rsb:script>

  <rsb:script method=""DELETE"">
    <rsb:throw code=500 desc=""Not implemented"" />
  </rsb:script>
  </rsb:script>");
		// End of SCHEMA SEGMENTS

				// Table SITECONTENT
				_schemas.Replace("SITECONTENT.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2/"">
  <rsb:info title=""SiteContent""
    desc=""Retrieves internal Site Content data."">

    <!-- Column definitions -->
    
    <attr  name=""Date""                    xs:type=""date""    readonly=""true""    required=""false""  desc='The date of the session formatted as YYYYMMDD.' other:dimension=""True"" />
    <attr  name=""Year""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='The year of the session. A four-digit year from 2005 to the current year.' other:dimension=""True"" />
    <attr  name=""Month""                   xs:type=""integer"" readonly=""true""    required=""false""  desc='The month of the session. An integer from 01 to 12.' other:dimension=""True"" />
    <attr  name=""Week""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='The week of the session. A number from 01 to 53. Each week starts on Sunday.' other:dimension=""True"" />
    <attr  name=""Day""                     xs:type=""integer"" readonly=""true""    required=""false""  desc='The day of the month. A number from 01 to 31.' other:dimension=""True"" />
    <attr  name=""Hour""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='An hour of the day ranging from 00-23 in the timezone configured for the account. This value is also corrected for daylight savings time.' other:dimension=""True"" />
    <attr  name=""Country""                 xs:type=""string""  readonly=""true""    required=""false""  desc='The country of users, derived from IP addresses.' other:dimension=""True"" />
    <attr  name=""City""                    xs:type=""string""  readonly=""true""    required=""false""  desc='The cities of property users, derived from IP addresses.' other:dimension=""True"" />
    <attr  name=""Browser""                 xs:type=""string""  readonly=""true""    required=""false""  desc='The names of browsers used by users to your website. For example, Internet Explorer or Firefox.' other:dimension=""True"" />
    <attr  name=""PagePath""                xs:type=""string""  readonly=""true""    required=""false""  desc='A page on your website specified by path and/or query parameters. Use in conjunction with host name to get the full URL of the page.' other:dimension=""True"" other:defaultdimension=""True"" />
    <attr  name=""PageTitle""               xs:type=""string""   readonly=""true""    required=""false""  desc='The title of a page. Keep in mind that multiple pages might have the same PageTitle.' other:dimension=""True"" />
    
    <attr  name=""PageViews""               xs:type=""integer""  readonly=""true""    required=""false""  desc='The total number of page views for your property.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""UniquePageviews""         xs:type=""integer""  readonly=""true""    required=""false""  desc='The number of different (unique) pages within a session. This takes into both the PagePath and PageTitle to determine uniqueness.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AvgTimeOnPage""           xs:type=""double""   readonly=""true""    required=""false""  desc='The average amount of time users spent viewing this page or a set of pages.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""Entrances""               xs:type=""integer""  readonly=""true""    required=""false""  desc='The number of entrances to your property, measured as the first page view in a session. Typically used with LandingPagePath.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""BounceRate""              xs:type=""string""   readonly=""true""    required=""false""  desc='The percentage of single-page sessions.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""EntranceRate""            xs:type=""double""   readonly=""true""    required=""false""  desc='The percentage of page views in which this page was the entrance.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""Exits""                   xs:type=""integer""  readonly=""true""    required=""false""  desc='The number of exits from your property.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""PageValue""               xs:type=""double""   readonly=""true""    required=""false""  desc='The average value of this page or set of pages. Page Value is the sum of TransactionRevenue and GoalValueAll, columns in the Ecommerce table, divided by UniquePageviews (for the page or set of pages).' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""TimeOnPage""              xs:type=""double""   readonly=""true""    required=""false""  desc='How long a user spent on a particular page in seconds. Calculated by subtracting the initial view time for a particular page from the initial view time for a subsequent page. Thus, this metric does not apply to exit pages for your property.' other:dimension=""False"" other:defaultmetric=""True"" />
     
    <attr  name=""ExitRate""                xs:type=""double""   readonly=""true""    required=""false""  desc='The percentage of exits from your property that occurred out of the total page views.' other:dimension=""False"" other:defaultmetric=""True"" />

    <attr  name=""StartDate""               xs:type=""string""   readonly=""true""    required=""false""  desc=""Start date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""EndDate""                 xs:type=""string""   readonly=""true""    required=""false""  desc=""End date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""Dimensions""              xs:type=""string""   readonly=""true""    required=""false""  desc=""A comma-separated list of dimensions to retrieve in addition to the columns defined in the schema. Set to empty string to retrieve no dimensions."" other:internalcolumn=""true"" />
    <attr  name=""Metrics""                 xs:type=""string""   readonly=""true""    required=""false""  desc=""A comma-separated list of metrics to retrieve in addition to the columns defined in the schema."" other:internalcolumn=""true"" />
                                  
    <!-- Pseudo Column definitions -->  
    <input name=""Rows@Next""           desc=""Identifier for the next page of results. Do not set this value manually."" />
    <input name=""Segments""            desc=""Segments the data returned for your request.  Either a SegmentId or a custom segment."" />  
  </rsb:info>

  <!-- Important table information -->
  <rsb:set attr=""service"" value=""Reporting"" />
  
  <rsb:script method=""GET"">
    <rsb:set attr=""operation"" value=""googleanalyticsReportingList"" />
    <rsb:call op=""googleanalyticsadoGetAnalyticsData"" output=""gaout"" ignoreprefix=""ga"">
      <rsb:push item=""gaout""/>
    </rsb:call>
  </rsb:script>
  </rsb:script>");
		// End of SCHEMA SITECONTENT

				// Table SITESEARCH
				_schemas.Replace("SITESEARCH.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2/"">
  <rsb:info title=""SiteSearch""
    desc=""Retrieves internal Site Search data."">

   <!-- Column definitions -->
    
    <attr  name=""Date""                       xs:type=""date""    readonly=""true""    required=""false""  desc='The date of the session formatted as YYYYMMDD.' other:dimension=""True"" />
    <attr  name=""Year""                       xs:type=""integer"" readonly=""true""    required=""false""  desc='The year of the session. A four-digit year from 2005 to the current year.' other:dimension=""True"" />
    <attr  name=""Month""                      xs:type=""integer"" readonly=""true""    required=""false""  desc='The month of the session. An integer from 01 to 12.' other:dimension=""True"" />
    <attr  name=""Week""                       xs:type=""integer"" readonly=""true""    required=""false""  desc='The week of the session. A number from 01 to 53. Each week starts on Sunday.' other:dimension=""True"" />
    <attr  name=""Day""                        xs:type=""integer"" readonly=""true""    required=""false""  desc='The day of the month. A number from 01 to 31.' other:dimension=""True"" />
    <attr  name=""Hour""                       xs:type=""integer"" readonly=""true""    required=""false""  desc='An hour of the day ranging from 00-23 in the timezone configured for the account. This value is also corrected for daylight savings time.' other:dimension=""True"" />
    <attr  name=""SearchKeyword""              xs:type=""string""  readonly=""true""    required=""false""  desc='Search terms used by users within your property.' other:dimension=""True"" other:defaultdimension=""True"" />
    <attr  name=""SearchCategory""             xs:type=""string""  readonly=""true""    required=""false""  desc='The categories used for the internal search if you have this enabled for your profile. For example, product categories, such as electronics, furniture, or clothing.' other:dimension=""True"" />
    <attr  name=""SearchStartPage""            xs:type=""string""  readonly=""true""    required=""false""  desc='A page where the user initiated an internal search on your property.' other:dimension=""True"" />

    <attr  name=""SearchSessions""             xs:type=""integer"" readonly=""true""    required=""false""  desc='The total number of sessions that included an internal search.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""PercentSessionsWithSearch""  xs:type=""double""  readonly=""true""    required=""false""  desc='The percentage of sessions with search.' other:dimension=""False"" other:defaultmetric=""True"" other:defaultmetric=""True"" />
    <attr  name=""SearchUniques""              xs:type=""integer"" readonly=""true""    required=""false""  desc='The total number of unique keywords from internal searches within a session.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""SearchResultViews""          xs:type=""integer"" readonly=""true""    required=""false""  desc='The number of times a search result page was viewed after performing a search.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AvgSearchResultViews""       xs:type=""double""  readonly=""true""    required=""false""  desc='The average number of times people viewed a search results page after performing a search.' other:dimension=""False"" other:defaultmetric=""True"" />     
    <attr  name=""SearchExits""                xs:type=""integer"" readonly=""true""    required=""false""  desc='The number of exits on your site that occurred following a search result from your internal search feature.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""SearchExitRate""             xs:type=""double""  readonly=""true""    required=""false""  desc='The percentage of searches that resulted in an immediate exit from your property.' other:dimension=""False"" />
    <attr  name=""SearchRefinements""          xs:type=""integer"" readonly=""true""    required=""false""  desc='The total number of times a refinement (transition) occurs between internal search keywords within a session.' other:dimension=""False"" />
    <attr  name=""PercentSearchRefinements""   xs:type=""double""  readonly=""true""    required=""false""  desc='The percentage of number of times a refinement (i.e., transition) occurs between internal search keywords within a session.' other:dimension=""False"" other:defaultmetric=""True""  />
    <attr  name=""SearchDuration""             xs:type=""double""  readonly=""true""    required=""false""  desc='The session duration on your property where a use of your internal search feature occurred.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AvgSearchDuration""          xs:type=""double""  readonly=""true""    required=""false""  desc='The average amount of time people spent on your property after searching.' other:dimension=""False"" />
    <attr  name=""SearchDepth""                xs:type=""integer"" readonly=""true""    required=""false""  desc='The average number of subsequent page views made on your property after a use of your internal search feature.' other:dimension=""False"" />
    <attr  name=""AvgSearchDepth""             xs:type=""double""  readonly=""true""    required=""false""  desc='The average number of pages people viewed after performing a search on your property.' other:dimension=""False"" other:defaultmetric=""True""/>
    
    <attr  name=""StartDate""                  xs:type=""string""  readonly=""true""    required=""false""  desc=""Start date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""EndDate""                    xs:type=""string""  readonly=""true""    required=""false""  desc=""End date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""Dimensions""                 xs:type=""string""  readonly=""true""    required=""false""  desc=""A comma-separated list of dimensions to retrieve in addition to the columns defined in the schema. Set to empty string to retrieve no dimensions."" other:internalcolumn=""true"" />
    <attr  name=""Metrics""                    xs:type=""string""  readonly=""true""    required=""false""  desc=""A comma-separated list of metrics to retrieve in addition to the columns defined in the schema."" other:internalcolumn=""true"" />
                                  
    <!-- Pseudo Column definitions -->  
    <input name=""Rows@Next""           desc=""Identifier for the next page of results. Do not set this value manually."" />
    <input name=""Segments""            desc=""Segments the data returned for your request.  Either a SegmentId or a custom segment."" />  
  </rsb:info>

  <!-- Important table information -->
  <rsb:set attr=""service"" value=""Reporting"" />
  
  <rsb:script method=""GET"">
    <rsb:set attr=""operation"" value=""googleanalyticsReportingList"" />
    <rsb:call op=""googleanalyticsadoGetAnalyticsData"" output=""gaout"" ignoreprefix=""ga"">
      <rsb:push item=""gaout""/>
    </rsb:call>
  </rsb:script>
  </rsb:script>");
		// End of SCHEMA SITESEARCH

				// Table SITESPEED
				_schemas.Replace("SITESPEED.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2/"">
  <rsb:info title=""SiteSpeed""
    desc=""Retrieves internal Site Speed data."">

    <!-- Column definitions -->
    
    <attr  name=""Date""                    xs:type=""date""    readonly=""true""    required=""false""  desc='The date of the session formatted as YYYYMMDD.' other:dimension=""True"" />
    <attr  name=""Year""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='The year of the session. A four-digit year from 2005 to the current year.' other:dimension=""True"" />
    <attr  name=""Month""                   xs:type=""integer"" readonly=""true""    required=""false""  desc='The month of the session. An integer from 01 to 12.' other:dimension=""True"" />
    <attr  name=""Week""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='The week of the session. A number from 01 to 53. Each week starts on Sunday.' other:dimension=""True"" />
    <attr  name=""Day""                     xs:type=""integer"" readonly=""true""    required=""false""  desc='The day of the month. A number from 01 to 31.' other:dimension=""True"" />
    <attr  name=""Hour""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='An hour of the day ranging from 00-23 in the timezone configured for the account. This value is also corrected for daylight savings time.' other:dimension=""True"" />
    <attr  name=""Country""                 xs:type=""string""  readonly=""true""    required=""false""  desc='The country of users, derived from IP addresses.' other:dimension=""True"" />
    <attr  name=""City""                    xs:type=""string""  readonly=""true""    required=""false""  desc='The cities of property users, derived from IP addresses.' other:dimension=""True"" />
    <attr  name=""Browser""                 xs:type=""string""  readonly=""true""    required=""false""  desc='The names of browsers used by users to your website. For example, Internet Explorer or Firefox.' other:dimension=""True"" other:defaultdimension=""True"" />
    <attr  name=""DeviceCategory""          xs:type=""string""  readonly=""true""    required=""false""  desc='The type of device: desktop, tablet, or mobile.' other:dimension=""True"" />
    <attr  name=""PagePath""                xs:type=""string""  readonly=""true""    required=""false""  desc='A page on your website specified by path and/or query parameters. Use in conjunction with host name to get the full URL of the page.' other:dimension=""True"" />
    <attr  name=""PageTitle""               xs:type=""string""  readonly=""true""    required=""false""  desc='The title of a page. Keep in mind that multiple pages might have the same PageTitle.' other:dimension=""True"" />
    
    <attr  name=""AvgPageLoadTime""         xs:type=""double""   readonly=""true""    required=""false""  desc='The average amount of time in seconds it takes for pages from the sample set to load, from initiation of the page view (e.g., a click on a page link) to load completion in the browser.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AvgRedirectionTime""      xs:type=""double""   readonly=""true""    required=""false""  desc='The average amount of time in seconds spent in redirects before fetching this page. If there are no redirects, the value for this metric is expected to be 0.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AvgDomainLookupTime""     xs:type=""double""   readonly=""true""    required=""false""  desc='The average amount of time in seconds spent in DNS lookup for this page.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AvgServerConnectionTime"" xs:type=""double""   readonly=""true""    required=""false""  desc='The average amount of time in seconds spent in establishing the TCP connection for this page.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AvgServerResponseTime""   xs:type=""double""   readonly=""true""    required=""false""  desc='The average amount of time in seconds your server takes to respond to a user request, including the network time from the location of the user to your server.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AvgPageDownloadTime""     xs:type=""double""   readonly=""true""    required=""false""  desc='The average amount of time in seconds to download this page.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""PageLoadTime""            xs:type=""integer""  readonly=""true""    required=""false""  desc='The amount of time (in milliseconds) it takes for pages from the sample set to load from initiation of the page view (e.g., a click on a page link) to load completion in the browser.' other:dimension=""False"" />
    <attr  name=""PageLoadSample""          xs:type=""integer""  readonly=""true""    required=""false""  desc='The sample set, or count of page views used to calculate the average page load time.' other:dimension=""False"" />
    <attr  name=""DomainLookupTime""        xs:type=""integer""  readonly=""true""    required=""false""  desc='The total amount of time (in milliseconds) spent in DNS lookup for this page among all samples.' other:dimension=""False"" />
    <attr  name=""PageDownloadTime""        xs:type=""integer""  readonly=""true""    required=""false""  desc='The total amount of time (in milliseconds) to download this page among all samples.' other:dimension=""False"" />
    <attr  name=""RedirectionTime""         xs:type=""integer""  readonly=""true""    required=""false""  desc='The total amount of time (in milliseconds) spent in redirects before fetching this page among all samples. If there are no redirects, the value for this metric is expected to be 0.' other:dimension=""False"" />
    <attr  name=""ServerConnectionTime""    xs:type=""integer""  readonly=""true""    required=""false""  desc='The total amount of time (in milliseconds) spent in establishing the TCP connection for this page among all samples.' other:dimension=""False"" />
    <attr  name=""ServerResponseTime""      xs:type=""integer""  readonly=""true""    required=""false""  desc='The total amount of time (in milliseconds) your server takes to respond to a user request among all samples, including the network time from the location of the user to your server.' other:dimension=""False"" />
    <attr  name=""SpeedMetricsSample""      xs:type=""integer""  readonly=""true""    required=""false""  desc='The sample set, or count, of page views used to calculate the averages for site speed metrics. This metric is used in all site speed average calculations.' other:dimension=""False"" />
    <attr  name=""DomInteractiveTime""      xs:type=""integer""  readonly=""true""    required=""false""  desc='The time the browser takes (in milliseconds) to parse the document (DOMInteractive), including the network time from the location of the user to your server. At this time, the user can interact with the Document Object Model even though it is not fully loaded.' other:dimension=""False"" />
    <attr  name=""DomContentLoadedTime""    xs:type=""integer""  readonly=""true""    required=""false""  desc=""The time the browser takes (in milliseconds) to parse the document and execute deferred and parser-inserted scripts (DOMContentLoaded), including the network time from the location of the user to your server. Parsing of the document is finished and the Document Object Model is ready, but referenced style sheets, images, and subframes may not be finished loading. This event is often the starting point for JavaScript framework execution; e.g., JQuery's onready() callback."" other:dimension=""False"" />
    <attr  name=""DomLatencyMetricsSample"" xs:type=""integer""  readonly=""true""    required=""false""  desc='The sample set, or count, of page views used to calculate the averages for site speed DOM metrics. This metric is used in the AvgDomContentLoadedTime and AvgDomInteractiveTime calculations.' other:dimension=""False"" />
    <attr  name=""AvgDomInteractiveTime""   xs:type=""double""   readonly=""true""    required=""false""  desc='The average time in seconds, including the network time from the location of the user to your server, that it takes the browser to parse the document and execute deferred and parser-inserted scripts.' other:dimension=""False"" />
    <attr  name=""AvgDomContentLoadedTime"" xs:type=""double""   readonly=""true""    required=""false""  desc='The average time in seconds it takes the browser to parse the document.' other:dimension=""False"" />
    
    <attr  name=""StartDate""               xs:type=""string""  readonly=""true""    required=""false""  desc=""Start date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""EndDate""                 xs:type=""string""  readonly=""true""    required=""false""  desc=""End date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""Dimensions""              xs:type=""string""  readonly=""true""    required=""false""  desc=""A comma-separated list of dimensions to retrieve in addition to the columns defined in the schema. Set to empty string to retrieve no dimensions."" other:internalcolumn=""true"" />
    <attr  name=""Metrics""                 xs:type=""string""  readonly=""true""    required=""false""  desc=""A comma-separated list of metrics to retrieve in addition to the columns defined in the schema."" other:internalcolumn=""true"" />
               
    <!-- Pseudo Column definitions -->  
    <input name=""Rows@Next""           desc=""Identifier for the next page of results. Do not set this value manually."" />
    <input name=""Segments""            desc=""Segments the data returned for your request.  Either a SegmentId or a custom segment."" />  
  </rsb:info>

  <!-- Important table information -->
  <rsb:set attr=""service"" value=""Reporting"" />
  
  <rsb:script method=""GET"">
    <rsb:set attr=""operation"" value=""googleanalyticsReportingList"" />
    <rsb:call op=""googleanalyticsadoGetAnalyticsData"" output=""gaout"" ignoreprefix=""ga"">
      <rsb:push item=""gaout""/>
    </rsb:call>
  </rsb:script>
  </rsb:script>");

				// Table SYS_CONNECT
				_schemas.Replace("SYS_CONNECT.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2"">
  <rsb:info title=""sys_connect"" description=""This is a system table that allows you to test a connection."">
  </rsb:info>
  <rsb:call op=""googleanalyticsadoTestConnection"" out=""toout"" />
	</rsb:script>");
		// End of SCHEMA SYS_CONNECT

				// Table SYS_DISCONNECT
				_schemas.Replace("SYS_DISCONNECT.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2"">
  <rsb:info title=""Sys_Disconnect"" description=""This is a system table that allows you to disconnect a connection."">
  </rsb:info>
  
  <rsb:set attr=globalin.connectionid
         value=""[_connection._userconnection]""/>
  <rsb:call op=""googleanalyticsCloseHttpConnection"" in=globalin>
    <rsb:push />
  </rsb:call></rsb:script>");
		// End of SCHEMA SYS_DISCONNECT

				// Table TRAFFIC
				_schemas.Replace("TRAFFIC.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2/"">
  <rsb:info title=""Traffic""
    desc=""Retrieves all Traffic data."">
    
    <!-- Column definitions -->
    
    <attr  name=""Date""                    xs:type=""date"" readonly=""true""    required=""false""  desc='The date of the session formatted as YYYYMMDD.' other:dimension=""True"" />
    <attr  name=""Year""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='The year of the session. A four-digit year from 2005 to the current year.' other:dimension=""True"" />
    <attr  name=""Month""                   xs:type=""integer"" readonly=""true""    required=""false""  desc='The month of the session. An integer from 01 to 12.' other:dimension=""True"" />
    <attr  name=""Week""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='The week of the session. A number from 01 to 53. Each week starts on Sunday.' other:dimension=""True"" />
    <attr  name=""Day""                     xs:type=""integer"" readonly=""true""    required=""false""  desc='The day of the month. A number from 01 to 31.' other:dimension=""True"" />
    <attr  name=""Hour""                    xs:type=""integer"" readonly=""true""    required=""false""  desc='An hour of the day ranging from 00-23 in the timezone configured for the account. This value is also corrected for daylight savings time.' other:dimension=""True"" />
    <attr  name=""Language""                xs:type=""string""  readonly=""true""    required=""false""  desc='The language provided by the HTTP Request for the browser. Values are given as an ISO-639 code.' other:dimension=""True"" />
    <attr  name=""Country""                 xs:type=""string""  readonly=""true""    required=""false""  desc='The country of users, derived from IP addresses.' other:dimension=""True"" />
    <attr  name=""City""                    xs:type=""string""  readonly=""true""    required=""false""  desc='The cities of property users, derived from IP addresses.' other:dimension=""True"" />
    <attr  name=""Browser""                 xs:type=""string""  readonly=""true""    required=""false""  desc='The names of browsers used by users to your website. For example, Internet Explorer or Firefox.' other:dimension=""True"" />
    <attr  name=""OperatingSystem""         xs:type=""string""  readonly=""true""    required=""false""  desc='The operating system used by your users. For example, Windows, Linux , Macintosh, iPhone, iPod.' other:dimension=""True"" />
    <attr  name=""DeviceCategory""          xs:type=""string""  readonly=""true""    required=""false""  desc='The type of device: desktop, tablet, or mobile.' other:dimension=""True"" />
    <attr  name=""ChannelGrouping""         xs:type=""string""   readonly=""true""    required=""false""  desc='The channel grouping the data is returned for.' other:dimension=""True"" />
    <attr  name=""Source""                  xs:type=""string""   readonly=""true""    required=""false""  desc='The source of referrals to your property' other:dimension=""True"" other:defaultdimension=""True"" />
    <attr  name=""Medium""                  xs:type=""string""   readonly=""true""    required=""false""  desc='The type of referrals to your property.' other:dimension=""True"" other:defaultdimension=""True"" />
    <attr  name=""UserType""                xs:type=""string""   readonly=""true""    required=""false""  desc='A boolean indicating if a user is new or returning.' other:dimension=""True"" />
    <attr  name=""LandingPagePath""         xs:type=""string""  readonly=""true""    required=""false""  desc='The first page in a user session or landing page.' other:dimension=""True"" />
    <attr  name=""Campaign""                xs:type=""string""  readonly=""true""    required=""false""  desc='When using manual campaign tracking, this value is the value of the utm_campaign campaign tracking parameter. When using AdWords autotagging, this value is the name(s) of the online ad campaign that you use for your property. Otherwise, this value is: not set.' other:dimension=""True"" />
    <attr  name=""SocialNetwork""           xs:type=""string""   readonly=""true""    required=""false""  desc='Name of the social network. This can be related to the referring social network for traffic sources or to the social network for social data hub activities.' other:dimension=""True"" />
                                  
    <attr  name=""Sessions""                xs:type=""integer"" readonly=""true""    required=""false""  desc='Counts the total number of sessions.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""Users""                   xs:type=""integer"" readonly=""true""    required=""false""  desc='Total number of users to your property for the requested time period.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""PercentNewSessions""      xs:type=""double""  readonly=""true""    required=""false""  desc='The percentage of sessions by people who had never visited your property before.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""NewUsers""                xs:type=""integer"" readonly=""true""    required=""false""  desc='The number of users whose visit to your property was marked as a first-time session.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""BounceRate""              xs:type=""string""  readonly=""true""    required=""false""  desc='The percentage of single-page session.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""PageviewsPerSession""     xs:type=""double""  readonly=""true""    required=""false""  desc='The average number of pages viewed during a session on your property.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""AvgSessionDuration""      xs:type=""double""  readonly=""true""    required=""false""  desc='The average duration of user sessions represented in total seconds.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""GoalConversionRateAll""   xs:type=""double""  readonly=""true""    required=""false""  desc='The percentage of sessions that resulted in a conversion to at least one of your goals.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""Transactions""            xs:type=""integer"" readonly=""true""    required=""false""  desc='The total number of transactions.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""RevenuePerTransaction""   xs:type=""double""  readonly=""true""    required=""false""  desc='The average revenue for an e-commerce transaction.' other:dimension=""False"" />
    <attr  name=""TransactionRevenue""      xs:type=""double""  readonly=""true""    required=""false""  desc='The total sale revenue provided in the transaction, excluding shipping and tax.' other:dimension=""False"" other:defaultmetric=""True"" />
    <attr  name=""TransactionRevenuePerSession""  xs:type=""double""   readonly=""true""    required=""false""  desc='Average transaction revenue for a session on your property.' other:dimension=""False"" />

    <attr  name=""StartDate""               xs:type=""string""  readonly=""true""    required=""false""  desc=""Start date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""EndDate""                 xs:type=""string""  readonly=""true""    required=""false""  desc=""End date for fetching Analytics data. Either a date string or a relative date (e.g., today, yesterday, or #daysAgo)."" other:internalcolumn=""true"" />
    <attr  name=""Dimensions""              xs:type=""string""  readonly=""true""    required=""false""  desc=""A comma-separated list of dimensions to retrieve in addition to the columns defined in the schema. Set to empty string to retrieve no dimensions."" other:internalcolumn=""true"" />
    <attr  name=""Metrics""                 xs:type=""string""  readonly=""true""    required=""false""  desc=""A comma-separated list of metrics to retrieve in addition to the columns defined in the schema."" other:internalcolumn=""true"" />
    
    <!-- Pseudo Column definitions -->  
    <input name=""Rows@Next""           desc=""Identifier for the next page of results. Do not set this value manually."" />
    <input name=""Segments""            desc=""Segments the data returned for your request.  Either a SegmentId or a custom segment."" />  
  </rsb:info>

  <!-- Important table information -->
  <rsb:set attr=""service"" value=""Reporting"" />
  
  <rsb:script method=""GET"">
    <rsb:set attr=""operation"" value=""googleanalyticsReportingList"" />
    <rsb:call op=""googleanalyticsadoGetAnalyticsData"" output=""gaout"" ignoreprefix=""ga"">
      <rsb:push item=""gaout""/>
    </rsb:call>
  </rsb:script>
  </rsb:script>");
		// End of SCHEMA TRAFFIC

				// Table WEBPROPERTIES
				_schemas.Replace("WEBPROPERTIES.RSD", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2/"">
  <rsb:info title=""WebProperties""
    desc=""Lists Web Properties to which the user has access."">
    
    <!-- Column definitions -->
    <attr  name=""Id""                           xs:type=""string""    readonly=""true""    key=""true""        desc=""Web property Id."" />
    <attr  name=""Kind""                         xs:type=""string""    readonly=""true""    required=""false""  desc=""Resource type for Analytics web property."" />
    <attr  name=""SelfLink""                     xs:type=""string""    readonly=""true""    required=""false""  desc=""Link for this web property."" />
    <attr  name=""AccountId""                    xs:type=""string""    readonly=""true""    required=""false""  desc=""Account Id to which this web property belongs."" />
    <attr  name=""InternalWebPropertyId""        xs:type=""string""    readonly=""true""    required=""false""  desc=""Internal Id for the web property."" />
    <attr  name=""DefaultProfileId""             xs:type=""string""    readonly=""true""    required=""false""  desc=""Default view (profile) Id."" />
    <attr  name=""IndustryVertical""             xs:type=""string""    readonly=""true""    required=""false""  desc="""" />
    <attr  name=""Level""                        xs:type=""string""    readonly=""true""    required=""false""  desc=""Level for this web property."" />
    <attr  name=""Name""                         xs:type=""string""    readonly=""true""    required=""false""  desc=""Name of this web property."" />
    <attr  name=""ProfileCount""                 xs:type=""integer""   readonly=""true""    required=""false""  desc=""View (Profile) count for this web property."" />
    <attr  name=""WebsiteURL""                   xs:type=""string""    readonly=""true""    required=""false""  desc=""Website URL for this web property."" />
    <attr  name=""Permissions""                  xs:type=""string""    readonly=""true""    required=""false""  desc=""All the permissions that the user has for this web property. These include any implied permissions."" />
    <attr  name=""Created""                      xs:type=""datetime""  readonly=""true""    required=""false""  desc=""Time this web property was created."" />
    <attr  name=""Updated""                      xs:type=""datetime""  readonly=""true""    required=""false""  desc=""Time this web property was last modified."" />
    <attr  name=""ParentLink""                   xs:type=""string""    readonly=""true""    required=""false""  desc=""Parent link for this profile. Points to the Account to which this profile belongs."" />
    <attr  name=""ChildLink""                    xs:type=""string""    readonly=""true""    required=""false""  desc=""Child link for this web property. Points to the list of views (profiles) for this web property."" />

    <!-- Pseudo Column definitions -->
    <input name=""Rows@Next""                 desc=""Identifier for the next page of results. Do not set this value manually."" />
  </rsb:info>
  
    <!-- Important table information -->
  <rsb:set attr=""service"" value=""Management"" />
  
  <!-- Operation definitions -->
  <rsb:script method=""GET"">
    <rsb:set attr=""operation"" value=""googleanalyticsWebPropertiesList"" />
    <rsb:call op=""googleanalyticsadoGetAnalyticsData"" out=""gaout"" ignoreprefix=""ga"">
      <rsb:push item=""gaout""/>
    </rsb:call>
  </rsb:script>
  
  <rsb:script method=""POST"">
    <rsb:throw code=500 desc=""Not implemented"" />
  </rsb:script>

  <rsb:script method=""MERGE"">
    <rsb:throw code=500 desc=""Not implemented"" />
  </rsb:script>
  
  <rsb:script method=""DELETE"">
    <rsb:throw code=500 desc=""Not implemented"" />
  </rsb:script>
  </rsb:script>");
		// End of SCHEMA WEBPROPERTIES

				// Stored Procedure CREATECUSTOMSCHEMA
				_schemas.Replace("CREATECUSTOMSCHEMA.RSB", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2"">
  <rsb:info title=""CreateCustomSchema"" description=""Creates a custom schema file based on the specified Dimensions and Metrics."">
    <input name=""TableName""     desc=""The name for the new table."" required='true' />
    <input name=""Description""   desc=""An optional description for the table."" />
    <input name=""OutputFolder""  desc=""The path to output the new schema file to.  The value for the Location connection string property will be used by default."" />
    <input name=""Dimensions""    desc=""A comma-separated list of dimensions to include in the schema file."" />
    <input name=""Metrics""       desc=""A comma-separated list of metrics to include in the schema file."" required='true' />
    <output name=""Success""      desc='Whether or not the schema was created successfully.'/>
    <output name='SchemaFile'   desc='The generated schema file.'/>
  </rsb:info>
  <rsb:call op=""googleanalyticsadoCreateSchema"">
    <rsb:push />
  </rsb:call>
	</rsb:script>");
		// End of SCHEMA CREATECUSTOMSCHEMA

				// Stored Procedure GETOAUTHACCESSTOKEN
				_schemas.Replace("GETOAUTHACCESSTOKEN.RSB", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2"">
  <rsb:info title=""GetOAuthAccessToken"" description=""Obtains the OAuth access token to be used for authentication with various Google services."">
    <input name=""AuthMode""       desc=""The type of authentication mode to use."" values=""APP, WEB"" default=""WEB"" required=""true""/>
    <input name=""Verifier""       desc=""The verifier code returned by Google after permission for the app to connect has been granted.  WEB AuthMode only."" />
    <input name=""Scope""          desc=""The scope of access to Google APIs.  By default, access to all APIs used by this data provider will be specified."" default=""https://www.googleapis.com/auth/analytics https://www.googleapis.com/auth/analytics.readonly"" required=""true""/>
    <input name=""CallbackURL""    desc=""This field determines where the response is sent. The value of this parameter must exactly match one of the values registered in the APIs Console, including the HTTP or HTTPS schemes, capitalization, and trailing forward slash ('/')."" />
    <input name=""ApprovalPrompt"" desc=""This field indicates if the user should be re-prompted for consent. The default is AUTO, so a given user should only see the consent page for a given set of scopes the first time through the sequence. If set to FORCE, then the user sees a consent page even if they have previously given consent to your application for a given set of scopes."" values=""AUTO,FORCE"" default=""AUTO"" required=""true""/>
    <input name=""AccessType""     desc=""This field indicates if your application needs to access a Google API when the user is not present at the browser. This parameter defaults to ONLINE. If your application needs to refresh access tokens when the user is not present at the browser, then use OFFLINE. This will result in your application obtaining a refresh token the first time your application exchanges an authorization code for a user."" Values=""ONLINE,OFFLINE"" default=""ONLINE"" required=""true"" />
    <input name=""State""          desc=""This field indicates any state that may be useful to your application upon receipt of the response. Your application receives the same value it sent, as this parameter makes a round-trip to Google authorization server and back. Uses include redirecting the user to the correct resource in your site, using nonces, and mitigating cross-site request forgery."" />
    <output name=""OAuthAccessToken""  desc='The authentication token returned from Google. This can be used in subsequent calls to other operations for this particular service.'/>
    <output name=""OAuthRefreshToken"" desc='A token that may be used to obtain a new access token.'/>
    <output name=""ExpiresIn""         desc='The remaining lifetime on the access token.'/>
      </rsb:info>
  <rsb:set attr=""grant_type"" value=""CODE"" />
  <rsb:set attr=""operation"" value=""googleanalyticsGetOAuthAccessToken"" />
  <rsb:call op=""googleanalyticsadoOAuth"" out=""toout"" ignoreprefix=""ggl"">
    <rsb:push item=""toout"" />
  </rsb:call>
	</rsb:script>");
		// End of SCHEMA GETOAUTHACCESSTOKEN

				// Stored Procedure GETOAUTHAUTHORIZATIONURL
				_schemas.Replace("GETOAUTHAUTHORIZATIONURL.RSB", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2"">
  <rsb:info title=""GetOAuthAuthorizationURL"" description=""Obtains the OAuth authorization URL used for authentication with various Google services."">
      <input name=""AuthMode""       desc=""The type of authentication mode to use."" values=""APP,WEB"" default=""WEB"" required=""true""/>
    <input name=""Scope""          desc=""The scope of access to Google APIs.  By default, access to all APIs used by this data provider will be specified."" default=""https://www.googleapis.com/auth/analytics https://www.googleapis.com/auth/analytics.readonly"" required=""true""/>
    <input name=""CallbackURL""    desc=""This field determines where the response is sent. The value of this parameter must exactly match one of the values registered in the APIs Console, including the HTTP or HTTPS schemes, case, and trailing forward slash ('/')."" />
    <input name=""ApprovalPrompt"" desc=""This field indicates if the user should be re-prompted for consent. The default is AUTO, so a given user should only see the consent page for a given set of scopes the first time through the sequence. If the value is FORCE, then the user sees a consent page even if they have previously given consent to your application for a given set of scopes."" values=""AUTO,FORCE"" default=""AUTO"" required=""true""/>
    <input name=""AccessType""     desc=""This field indicates if your application needs to access a Google API when the user is not present at the browser. This parameter defaults to ONLINE. If your application needs to refresh access tokens when the user is not present at the browser, then use OFFLINE. This will result in your application obtaining a refresh token the first time your application exchanges an authorization code for a user."" Values=""ONLINE,OFFLINE"" default=""ONLINE"" required=""true"" />
    <input name=""State""          desc=""This field indicates any state that may be useful to your application upon receipt of the response. Your application receives the same value it sent, as this parameter makes a round-trip to the Google authorization server and back. Possible uses include redirecting the user to the correct resource in your site, using nonces, and mitigating cross-site request forgery."" />
    <output name=""URL""           desc='The URL to complete user authentication.'/>
      </rsb:info>
  <rsb:set attr=""response_type"" value=""CODE"" />
  <rsb:set attr=""Operation"" value=""googleanalyticsGetUserAuthorizationURL"" />
  <rsb:call op=""googleanalyticsadoOAuth"" out=""toout"" ignoreprefix=""ggl"">
    <rsb:push item=""toout"" />
  </rsb:call>
	</rsb:script>");
		// End of SCHEMA GETOAUTHAUTHORIZATIONURL

				// Stored Procedure REFRESHOAUTHACCESSTOKEN
				_schemas.Replace("REFRESHOAUTHACCESSTOKEN.RSB", @"<rsb:script xmlns:rsb=""http://www.melmetro.com/ns/rsbscript/2"">
  <rsb:info title=""RefreshOAuthAccessToken"" description=""Obtains the OAuth access token to be used for authentication with various Google services."">
    <input name=""OAuthRefreshToken""  desc=""The refresh token returned from the original authorization code exchange."" required='true' />
    <output name=""OAuthAccessToken""    desc='The authentication token returned from Google. This can be used in subsequent calls to other operations for this particular service.'/>
    <output name=""OAuthRefreshToken""    desc='The authentication token returned from Google. This can be used in subsequent calls to other operations for this particular service.'/>
    <output name=""ExpiresIn""    desc='The remaining lifetime on the access token.'/>
  </rsb:info>
  <rsb:set attr=""grant_type"" value=""REFRESH"" />
  <rsb:set attr=""Operation"" value=""googleanalyticsGetOAuthAccessToken"" />
  <rsb:call op=""googleanalyticsadoOAuth"" out=""toout"" ignoreprefix=""ggl"">
    <rsb:push item=""toout"" />
  </rsb:call>
	</rsb:script>");
		// End of SCHEMA REFRESHOAUTHACCESSTOKEN

			}

		}

		/// <summary>
		/// Returns the script text for a file name, or null when the name is null, empty or not a
		/// key of this instance's map. The name is uppercased before the lookup, so
		/// GetSchema("Accounts.rsd") reaches the "ACCOUNTS.RSD" entry. GetSchema("Accounts")
		/// returns null, because every stored key carries its extension and none is "ACCOUNTS".
		/// Callers and HasSchema read a null result as "no such schema".
		/// </summary>
		public string GetSchema(string schemaName)
		{
			// Starts as null and is replaced only when the key is present, so the empty-name path
			// and the unmatched path both return null.
			string oSchema = null;
			// Guards the ToUpper call below: on a null name it would throw NullReferenceException.
			// An empty name is turned away here too, so both cases end in the same null result.
			if (string.IsNullOrEmpty(schemaName))
			{
				// Returns the still-null result, which is why HasSchema reports false for null and
				// empty names instead of throwing.
				return oSchema;
			}
			// Converts the name to the uppercase form every key in the static constructor was
			// written in; for example, "SiteSearch.rsd" becomes "SITESEARCH.RSD". Removing this
			// step would make lookups depend on the caller's casing.
			string schemaKey = schemaName.ToUpper();
			// Checks for the key before reading it, so GetValue is called only for keys the map
			// reports as present, and a missing key leaves oSchema null.
			if (_schemas.ContainsKey(schemaKey))
			{
				// Takes the script exactly as registered in the static constructor. The verbatim
				// literals have already collapsed each doubled quote, so the text holds name="Id",
				// not name=""Id"".
				oSchema = _schemas.GetValue(schemaKey);
			}
			// The single exit after the lookup: either the found script or the initial null.
			return oSchema;
		}
		
		/// <summary>
		/// True exactly when GetSchema returns non-null for the same name, so it follows
		/// GetSchema's rules: uppercasing, extension required, and false for null or empty names.
		/// Because it runs the full lookup and discards the text, calling HasSchema and then
		/// GetSchema performs the lookup twice. A caller that wants the text can call GetSchema
		/// once and test for null.
		/// </summary>
		public bool HasSchema(string schemaName)
		{
			// Because this delegates to GetSchema, any change to how names are normalized or
			// validated there changes this answer too. The two methods cannot disagree about a
			// name.
			bool ret = (GetSchema(schemaName) != null);
			return ret;
		}
	
		/// <summary>
		/// Lists the keys of this instance's map. Names come back uppercase with their extensions,
		/// for example "ACCOUNTS.RSD" or "GETOAUTHACCESSTOKEN.RSB". Each can be passed back to
		/// GetSchema unchanged, since uppercasing an uppercase name leaves it as it is. For an
		/// instance whose provider was not registered, the map is the empty one from the field
		/// initializer.
		/// </summary>
		public string[] GetSchemaNames()
		{
			// Gets an enumerator over the map's keys. The order of names is whatever this
			// enumerator yields; nothing here sorts them.
			ArrayListEnumerator enumerator = _schemas.GetKeys();
			// Sized from the map's count before the loop, and then filled one slot per key the
			// enumerator yields.
			string[] schemaNames = new string[_schemas.GetCount()];
			// Next free slot in schemaNames; it goes up by one for each key taken.
			int i = 0;
			// HasMore and NextItem work as a pair: each pass checks for a remaining key and then
			// takes exactly one.
			while(enumerator.HasMore())
			{
				// NextItem hands back the key as an object, so it is cast to string; the map is
				// typed with string keys.
				schemaNames[i++] = (string)enumerator.NextItem();
			}
			// Returns the filled array to the caller.
			return schemaNames;
		}

		/// <summary>
		/// Shortcut for the one provider this class registers. ForProvider uppercases
		/// "GoogleAnalytics" to "GOOGLEANALYTICS", the key used in the static constructor, so the
		/// result reads the map built there.
		/// </summary>
		public static SchemaCache GetDefault()
		{
			// Passes the provider name in mixed case; the match still succeeds because ForProvider
			// uppercases it before the lookup.
			return ForProvider("GoogleAnalytics");
		}

		/// <summary>
		/// Builds a new SchemaCache and points it at the named provider's map.
		/// ForProvider("googleAnalytics") looks up "GOOGLEANALYTICS" and finds it.
		/// ForProvider("Other") looks up "OTHER", finds nothing, and still returns an instance,
		/// whose empty map makes GetSchema return null for every name. No error marks an unknown
		/// provider; a caller that needs to tell the two cases apart can check GetSchemaNames or
		/// HasSchema on the result.
		/// </summary>
		public static SchemaCache ForProvider(string serviceName)
		{
			// A null serviceName throws NullReferenceException here, whereas GetSchema tests its
			// argument for null before calling ToUpper.
			string schemaKey = serviceName.ToUpper();
			// A new object on every call. Its field initializer supplies an empty map, which stays
			// in place when the provider is not registered.
			SchemaCache ret = new SchemaCache();
			// Checks for the key before reading it, so GetValue is asked only for a registered
			// provider and the empty default survives a miss.
			if (_schemaMap.ContainsKey(schemaKey))
			{
				// Replaces the initializer's empty map with the value the static cache holds for
				// this provider, so this instance answers lookups from the scripts built in the
				// static constructor.
				ret._schemas = _schemaMap.GetValue(schemaKey);
			}
			// Always returns a non-null instance, whether its map is the provider's or the empty
			// default.
			return ret;
		}
		
	}
}
