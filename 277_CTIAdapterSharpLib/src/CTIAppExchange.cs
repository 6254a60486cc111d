#define _DEBUG_PERFORMANCE
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using System.Text;
using RalriDex;

namespace CTIAdapterSharpLib
{
public class CTIAppExchange
{
	public static readonly string CODE_SERVLET_PATH = "/servlet/servlet.OfflineCode";
	public static readonly string USER_KEY_PATH = "CTI/";
	public static readonly string OFFICE_TOOLKIT_PROGID = "MelveFenOfficeToolkit4.MelveFenSession4.1";

	public virtual string Instance { get => m_Instance; protected set => m_Instance = value; }
	public virtual string Sid { get => m_Sid; protected set => m_Sid = value; }
	public virtual string UserId { get => m_UserId; 
		protected set
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"UserId set to {value}.");
			m_UserId = value;
		}
	}
	public virtual CTIUserInterface CTIUserInterface => m_UI;
	/// <summary>
	/// The subject of the task.
	/// </summary>
	public virtual string TaskSubject { get => m_TaskSubject; set => m_TaskSubject = value; }
	/// <summary>
	/// The "is completed" value of the task, which is stored in the url of the
	/// request in the "status" parameter.  If a constant string, the value is used; 
	/// if a field name, the value of that field is used.
	/// </summary>
	public virtual string TaskCompletedStatus { get => m_TaskCompletedStatus; set => m_TaskCompletedStatus = value; }
	/// <summary>
	/// Indicates whether the user has permissions to create Tasks, and consequently whether
	/// he can create call logs.
	/// </summary>
	public virtual bool CanCreateCallLogs => m_bCanCreateCallLogs;

	/// <summary>
	/// This provides a more direct way to determine whether a person account vs. contact
	/// search needs to be done.
	/// </summary>
	protected static bool m_bPersonAccountsExist;
	public CTIAppExchange(CTIUserInterface UI)
	{
		m_UI = UI;
		m_Session = null;
		m_bCanCreateCallLogs = false;
		m_mapInboundLayout = new Dictionary<string, List<string>>();
		m_mapInternalLayout = new Dictionary<string, List<string>>();
		m_mapNameFields = m_mapNameFields ?? new Dictionary<string, List<string>>();
		m_mapObjectsToFields = m_mapObjectsToFields ?? new Dictionary<string, List<string>>();
		m_mapOutboundLayout = new Dictionary<string, List<string>>();
		m_mapNonquotedFields = m_mapNonquotedFields ?? new Dictionary<string, List<string>>();
		m_listInboundInfoFields = new List<string>();
		m_listInternalInfoFields = new List<string>();
		m_listOutboundInfoFields = new List<string>();
	}
	/// <summary>
	/// The finalizer calls Reset, which also clears the static caches shared by every instance.
	/// </summary>
	~CTIAppExchange()
	{
		Reset();
		if(m_Session != null)
		{
			m_Session = null;
		}

	}
	/// <summary>
	/// Indicates that new SID info has arrived.
	/// </summary>
	/// <param name="sid"></param>
	public virtual void UpdateSid(string instance, string sid)
	{
		// Does nothing unless the sid or the instance actually changed. An empty sid clears the
		// user and disables call logs without touching the session.
		if(!CTIUtils.StringIsEqual(sid, Sid) || !CTIUtils.StringIsEqual(instance, Instance))
		{
			Sid = sid;
			Instance = instance;
			if(CTIUtils.StringIsEqual(Sid, string.Empty))
			{
				UserId = string.Empty;
				m_bCanCreateCallLogs = false;
				return;
			}
			if (m_Session == null)
			{
				//create new session
				m_Session = CreateOfficeToolkit(Instance, Sid);
			}
			else
			{
				SetSessionInstanceAndSid(m_Session,Instance,Sid);
			}
			try
			{
				// Cached layouts and settings are reloaded only when the session reports a
				// different user. A sid refresh for the same user keeps the cache.
				if(!CTIUtils.StringIsEqual(m_Session.UserId, m_UserId))
				{
					Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), "CTIAppExchange::UpdateSid: New user detected!  Updating cached information.");
					UserId = m_Session.UserId;
					string userFullName = m_Session.UserFullName;
					m_UI.CurrentUserName = userFullName;
					Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::UpdateSid: User {userFullName} authenticated.");
					UpdateCachedInformation();
				}
			}
			catch (Exception e)
			{
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"),
					$"CTIAppExchange::UpdateSid: Unable to get user ID.  Error message: {m_Session.ErrorMessage}.  Exception: {e.Message}");
				UserId = string.Empty;
			}
		}
	}
	/// <summary>
	/// Updates the list of cached object keys.
	/// </summary>
	public virtual void UpdateCachedInformation()
	{
		// Layout maps must be emptied before DescribeSoftphoneLayout adds fields again, otherwise
		// fields would be duplicated. Info-field lists and the describe caches are cleared as
		// well.
		ResetObjectMap(m_mapInternalLayout);
		ResetObjectMap(m_mapInboundLayout);
		ResetObjectMap(m_mapOutboundLayout);
		ResetObjectMap(m_mapNameFields);
		ResetObjectMap(m_mapNonquotedFields);
		ResetObjectMap(m_mapObjectsToFields);
		m_listInternalInfoFields.Clear();
		m_listInboundInfoFields.Clear();
		m_listOutboundInfoFields.Clear();

		LoadUserParamsFromCustomSetup();
		string Query = $"Select UserPermissionsCallCenterAutoLogin From User Where Id='{EscapeSoqlValue(m_UserId)}'";
		IQueryResultSet4 QueryResults = null;
		try
		{
			QueryResults = m_Session.Query(Query, false);
			if (QueryResults != null)
			{
				ISObject4[] sobjects = QueryResults.Cast<ISObject4>().ToArray();
				if (sobjects.Length > 0)
				{
					ISObject4 SObject = sobjects[0];
					string strCallCenterAutoLogin = GetFieldValue(m_Session, SObject, "UserPermissionsCallCenterAutoLogin");
					m_UI.AutoLogin = CTIUtils.ToBoolean(strCallCenterAutoLogin);

				}
				
			}
		}
		catch (Exception e)
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::UpdateCachedInformation: Error getting User information: {m_Session.ErrorMessage}.  Exception: {e.Message}");
		}
		DescribeSoftphoneLayout();
		try
		{
			ISObject4 task = m_Session.CreateObject("Task");
			// Call logs are Tasks, so logging is allowed only when a Task can be created. If
			// CreateObject throws, the flag is cleared.
			m_bCanCreateCallLogs = task.Createable;
		}
		catch (Exception e)
		{
			m_bCanCreateCallLogs = false;
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"),
				$"CTIAppExchange::UpdateCachedInformation: The user cannot create Task objects, so he is unable to create call logs.  Exception: {e.Message}");
		}
	}
	/// <summary>
	/// Resets the all objects to keys map to reflect another layout.  
	/// </summary>
	/// <param name="map">map to reset</param>
	public virtual void ResetObjectMap(Dictionary<string, List<string>> map)
	{
		foreach (KeyValuePair<string, List<string>> entry in map)
		{
			entry.Value.Clear();
		}
		map.Clear();
	}
	/// <summary>
	/// Searches for the related objects of a call, using the attached data and falling back
	/// on a phone field search for the ANI.
	/// </summary>
	public virtual void Search(int Layout, string ANI, Dictionary<string, string> mapAttachedData, CTICallLog Log,
		List<CTIRelatedObjectSet> listUiOutput, bool bFallBackOnANISearch = true)
	{
		IQueryResultSet4 queryResults = null;
		bool bFallBackOnPhoneFieldSearch = bFallBackOnANISearch;
		Dictionary<string, List<string>> mapOutput = GetMapForLayout(Layout);
		// Attached data takes priority over the ANI. A usable LOG_WHO or LOG_WHAT value
		// ("Type:Id") turns off both query generation and the phone-field fallback.
		if(mapAttachedData.Count > 0) //UCID data passes WHAt and WHO keys
		{
			bool bGenerateQueries = true;
			List<string> listQueries = new List<string>();
			//we no longer have to check for outbound, because attached data will only come through outbound.
			if (Log != null)
			{
				string WhoId = string.Empty;
				string WhatId = string.Empty;
				foreach (KeyValuePair<string,string>entry in mapAttachedData)
				{
					if(CTIUtils.StringIsEqual(entry.Key, Key.LOG_WHO) || CTIUtils.StringIsEqual(entry.Key, Key.LOG_WHAT))
					{
						string ObjId = string.Empty;
						string ObjType = string.Empty;
						int Idx = entry.Value.IndexOf(":");
						// The value must have a colon that is not its last character.
						// "Contact:003x" splits into type "Contact" and id "003x", while
						// "Contact:" or "003x" is logged and skipped.
						if(Idx != -1 && Idx != entry.Value.Length - 1)
						{
							ObjType = entry.Value.Substring(0, Idx);
							ObjId = entry.Value.Substring(Idx + 1, entry.Value.Length - Idx - 1);
						}
						else
						{
							Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), 
								$"CTIAppExchange::Search: Error: no object type found in {entry.Key} value {entry.Value}.");
						}

						if (!CTIUtils.StringIsEqual(ObjType, string.Empty))
						{
							RunLogQuery(Layout, ObjType, ObjId, Log, listUiOutput);
							if (CTIUtils.StringIsEqual(entry.Key, Key.LOG_WHO))
							{
								WhoId = ObjId;
							}
							else
							{
								WhatId = ObjId;
							}
							bFallBackOnPhoneFieldSearch = false;
							bGenerateQueries = false;
						}
					}
					else if (CTIUtils.StringIsEqual(entry.Key, Key.COMMENTS))
					{
						Log.Comments = entry.Value;
					}
				}
				// Runs even when the WHO or WHAT value was missing, so SelectObject can receive an
				// empty id.
				Log.SelectObject(WhoId, true);
				Log.SelectObject(WhatId, true);
			}
			if(bGenerateQueries)
			{
				GenerateSOQLQueries(Layout, mapAttachedData, listQueries);
			}
			if(listQueries.Count > 0)
			{
				int noResults = 0;
				foreach (string soqlQuery in listQueries)
				{
					try
					{
						queryResults = m_Session.Query(soqlQuery, false);
						noResults += PopulateQueryResults(m_Session, queryResults, mapOutput, listUiOutput, false);
					}
					catch (Exception e)
					{
						Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::Search: Error running IVR query: {m_Session.ErrorMessage}.  Exception: {e.Message}");
					}
				}
				// The ANI search runs only when fallback was allowed and every attached-data query
				// found no records.
				bFallBackOnPhoneFieldSearch = bFallBackOnPhoneFieldSearch && (noResults == 0);
			}
		}
		if(bFallBackOnPhoneFieldSearch && !CTIUtils.StringIsEqual(ANI, string.Empty))
		{
			try
			{
				string Query = GeneratePhoneFieldsQuery(Layout, ANI);
				queryResults = m_Session.Search(Query, false);
				// Person-account filtering applies only to the phone search, and only once an
				// Account describe has found the IsPersonAccount field.
				PopulateQueryResults(m_Session, queryResults, mapOutput, listUiOutput, m_bPersonAccountsExist);
				queryResults = null;
			}
			catch(Exception e)
			{
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::Search: Error running query: {m_Session.ErrorMessage}.  Exception: {e.Message}");
			}
		}
	}
	/// <summary>
	/// Invokes a multi-threaded search based on context information and ANI.
	/// </summary>
	public virtual void AsyncSearch(string CallObjectId, int Layout, string ANI, 
		string DNIS, Dictionary<string, string> mapAttachedData, bool bFallBackOnANISearch = true)
	{
		string WhoId = string.Empty, WhatId = string.Empty;
		if (mapAttachedData.ContainsKey(Key.LOG_WHO))
		{
			WhoId = mapAttachedData[Key.LOG_WHO];
		}
		if (mapAttachedData.ContainsKey(Key.LOG_WHAT))
		{
			WhatId = mapAttachedData[Key.LOG_WHAT];
		}
		// generate queries now, because inside the thread the application key could be
		// different
		List<string> listOutputQueries = new List<string>();
		GenerateSOQLQueries(Layout, mapAttachedData, listOutputQueries);
		string generatedPhoneFieldsQuery = string.Empty;
		if(Layout == CTIConstants.OUTBOUND_LAYOUT)
		{
			generatedPhoneFieldsQuery = bFallBackOnANISearch ? GeneratePhoneFieldsQuery(Layout, DNIS) : string.Empty;
		}
		else
		{
			generatedPhoneFieldsQuery = bFallBackOnANISearch ? GeneratePhoneFieldsQuery(Layout, ANI) : string.Empty;
		}

		CTIAppExchangeSearchThread.Search(this, Layout, CallObjectId, ANI, WhoId, WhatId, listOutputQueries, generatedPhoneFieldsQuery);

		//set the comments, if applicable
		if(mapAttachedData.ContainsKey(Key.COMMENTS) && !CTIUtils.StringIsEqual(mapAttachedData[Key.COMMENTS], string.Empty))
		{
			CTICallLog CallLog = m_UI.GetCallLogForCallId(CallObjectId);
			if(CallLog != null)
			{
				CallLog.Comments = mapAttachedData[Key.COMMENTS];
			}
		}
	}

	public static string GetValueFromQuery(ISForceSession4 Session, string Query, string Field)
	{
		Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::GetValueFromQuery: Query: {Query}\n");
		string strRetVal = string.Empty;
		IQueryResultSet4 QueryResults = null;
		try
		{
			QueryResults = Session.Query(Query, false);
			if (QueryResults != null)
			{
				ISObject4[] sobjects = QueryResults.Cast<ISObject4>().ToArray();
				if (sobjects.Length > 0)
				{
					ISObject4 SObject = sobjects[0];
					strRetVal = GetFieldValue(Session, SObject, Field);
				}
			}
		}
		catch (Exception e)
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::GetValueFromQuery: Error getting query results: {Session.ErrorMessage}.  Exception: {e.Message}");
		}
		Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::GetValueFromQuery: Got value from query: {Field}: {strRetVal}\n");
		return strRetVal;
	}
	/// <summary>
	/// Gets the list of layout fields for the custom layout specified.
	/// </summary>
	/// <param name="listItems">the section IDs and item names that identify the layout fields</param>
	public void GetSoftphoneLayoutItems(string SoftphoneLayoutId, List<Pair<string, string>> listItems)
	{
		string Query = $"Select ItemDevName, LayoutSectionId from SoftphoneLayoutItem Where LayoutId='{EscapeSoqlValue(SoftphoneLayoutId)}' Order By ItemOrder";
		IQueryResultSet4 QueryResults = null;
		try
		{
			QueryResults = m_Session.Query(Query, false);
			if (QueryResults != null)
			{
				ISObject4[] sobjects = QueryResults.Cast<ISObject4>().ToArray();
				foreach (ISObject4 SObject in sobjects)
				{
					string sectionId = GetFieldValue(m_Session, SObject, "LayoutSectionId");
					string itemDevName = GetFieldValue(m_Session, SObject, "ItemDevName");
					Pair<string, string> p = new Pair<string, string>(sectionId, itemDevName);
					listItems.Add(p);
				}
			}
		}
		catch(Exception e)
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::AddFieldsFromQueryToMap: Error: {m_Session.ErrorMessage}.  Exception: {e.Message}");
		}
	}
	/// <summary>
	/// Checks the layout items of each section against the valid fields of the section's object,
	/// logging the items that are excluded.
	/// </summary>
	/// <param name="mapLayout">the Layout's map</param>
	public void AddSoftphoneLayoutItemsToMap(List<Pair<string, string>> listItems, List<string> listSectionIds, Dictionary<string, string> mapSectionIdToObjectName,
		Dictionary<string, List<string>> mapLayout)
	{
		foreach (string SectionId in listSectionIds)
		{
			string ObjectName = mapSectionIdToObjectName[SectionId];
			List<string> validFields = QueryObjectInfo(m_Session, ObjectName);
			if(null != validFields)
			{
				foreach (Pair<string, string> p in listItems)
				{
					if(CTIUtils.StringIsEqual(p.first, SectionId))
					{
						if(!validFields.Contains(p.second))
						{
							Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::AddSoftphoneLayoutItemsToMap: Excluded field {p.second} from object {ObjectName} because it is not a valid field for this user.");
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Generates a search phone fields query for the specified layout and ANI.
	/// </summary>
	public virtual string GeneratePhoneFieldsQuery(int Layout, string ANI)
	{
		// The doubled braces in the interpolated string produce one literal "{" that opens the
		// SOSL search term. Reserved characters in the ANI are backslash-escaped.
		string Query = $"FIND {{{EscapeSoslValue(ANI)}";
		if(ANI.Length > 0)
		{
			// Also searches the ANI without its first character, so "+15551234" searches
			// "15551234" as well. The length check keeps Substring from running on an empty ANI.
			Query += $" or {EscapeSoslValue(ANI.Substring(1, ANI.Length - 1))}"; //in case someone uses a literal placeholder or optional literal placeholder
		}
		Query += "} IN PHONE FIELDS RETURNING ";
		string strFieldsQuery = string.Empty;
		Dictionary<string, List<string>> mapObject = GetMapForLayout(Layout);
		IEnumerator<KeyValuePair<string, List<string>>> iter = mapObject.GetEnumerator();	
		iter.Reset();
		bool Done = !iter.MoveNext();
		// Adds one "Type(fields)" group per mapped object, with a comma after every group but the
		// last. An empty layout map leaves the query ending in "RETURNING " with no object list.
		while (!Done)
		{
			if(!Done)
			{
				string ObjectType = iter.Current.Key;
				strFieldsQuery += ObjectType + "(";
				strFieldsQuery += GetFieldListForObject(mapObject, ObjectType);
				Done = !iter.MoveNext();
				strFieldsQuery += Done ? ")" : "),";
			}

		}
		Query += strFieldsQuery;
		Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::GeneratePhoneFieldsQueryGenerated(Layout: '{Layout}', ANI: '{ANI}') query {Query}.");
		return Query;
	}
	/// <summary>
	/// Generates queries that can be used to search for related objects, using data found in mapAttachedData.
	/// </summary>
	public virtual void GenerateSOQLQueries(int Layout, Dictionary<string,string> mapAttachedData, List<string> listOutputQueries)
	{
		Dictionary<string, List<string>> mapObjects = GetMapForLayout(Layout);
		Dictionary<string, string> mapQueryToObject = new Dictionary<string, string>();
		foreach (KeyValuePair<string,string> entry in mapAttachedData)
		{
			int IdxDot = entry.Key.IndexOf('.');
			if(-1 != IdxDot)
			{
				// Attached-data keys take the form "Object.Field". The object part is upper-cased
				// to match the layout map keys, but the field part keeps its case for the Contains
				// check below.
				string Object = entry.Key.Substring(0, IdxDot).ToUpper();
				string Field = entry.Key.Substring(IdxDot + 1, entry.Key.Length - IdxDot - 1);
				List<string> FieldsForObject = null;
				if(mapObjects.ContainsKey(Object))
				{
					FieldsForObject = mapObjects[Object];
				}
				if(null != FieldsForObject)
				{
					List<string> fieldsValidForThisUser = QueryObjectInfo(m_Session, Object);
					if(null != fieldsValidForThisUser && fieldsValidForThisUser.Contains(Field))
					{
						bool AddQuotes = true;
						List<string> fieldsThatAreNonquoted = null;
						m_mapNonquotedFields.TryGetValue(Object, out fieldsThatAreNonquoted);
						if(null != fieldsThatAreNonquoted && fieldsThatAreNonquoted.Contains(Field))
						{
							AddQuotes = false;
						}
						// An unquoted field (integer, datetime and similar types, found by
						// QueryObjectInfo) is placed into the query as raw text. The attached
						// value is dropped unless it contains only letters, digits and the
						// characters _ . - + :.
						if(!AddQuotes && !IsUnquotedSoqlLiteral(entry.Value))
						{
							Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::GenerateSOQLQueries: The value for field {Field} of object {Object} is not a valid literal; could not create query with that field in the where clause.");
							continue;
						}
						string strQuery = string.Empty;
						// All attached values for one object are ANDed into a single query. For
						// example, CONTACT.Email and CONTACT.Phone give one "Select ... From
						// CONTACT Where Email='..' and Phone='..'".
						bool QueryAlreadyExists = mapQueryToObject.ContainsKey(Object);
						if(QueryAlreadyExists)
						{
							strQuery = mapQueryToObject[Object];
						}
						if(strQuery.Length == 0)
						{
							strQuery += "Select ";
							strQuery += GetFieldListForObject(mapObjects, Object);
							strQuery += $" From {Object}";
							strQuery += " Where ";
							mapQueryToObject.Add(Object, strQuery);
						}
						else
						{
							strQuery += " and ";
						}
						strQuery += $"{Field}=";

						strQuery +=  AddQuotes ? ("'" + EscapeSoqlValue(entry.Value) + "'") : entry.Value;
						mapQueryToObject[Object] = strQuery;
					}
					else
					{
						Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::GenerateSOQLQueries: The field {Field} of object {Object} is not valid for this user; could not create query with that field in the where clause.");
					}
				}
			}
		}
		//build the queries in the map, and then add to the list...
		foreach (KeyValuePair<string,string> entry in mapQueryToObject)
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::GenerateSOQLQueries:Generated query {entry.Value}.");
			listOutputQueries.Add(entry.Value);
		}
	}

	/// <summary>
	/// Runs a query for the specified object, and adds it to the log.
	/// </summary>
	public virtual void RunLogQuery(int Layout, string ObjectType, string Id, CTICallLog Log, List<CTIRelatedObjectSet>listUiOutput)
	{
		ObjectType = ObjectType.ToUpper();
		Dictionary<string, List<string>> mapLayout = GetMapForLayout(Layout);
		List<string> sobjectFields = QueryObjectInfo(m_Session, ObjectType);
		// A type that is not in the layout is still queried, but only for its name fields, so it
		// can be added to the call log without appearing in the related-object lists.
		bool IsSearchable = mapLayout.ContainsKey(ObjectType) && mapLayout[ObjectType] != null;
		if (null != sobjectFields)
		{
			string strFields = string.Empty;
			if (!IsSearchable)
			{
				List<string> nameFields = null;
				m_mapNameFields.TryGetValue(ObjectType, out nameFields);
				if (null != nameFields)
				{
					int cnt = 1;
					int cntNameFields = nameFields.Count;
					foreach (string nameField in nameFields)
					{
						strFields += nameField;
						if (cnt < cntNameFields)
						{
							strFields += ",";
						}
						cnt++;
					}
				}
			}
			string Query = $"Select ";
			Query += IsSearchable ? GetFieldListForObject(mapLayout, ObjectType) : strFields;
			Query += $" From {ObjectType}";
			// The id comes from the caller's attached data, so it is escaped before being placed
			// inside the quotes.
			Query += $" Where Id='{EscapeSoqlValue(Id)}'";
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::RunLogQuery: Generated query: {Query}.");
			IQueryResultSet4 QueryResults = null;
			try
			{
				QueryResults = m_Session.Query(Query, false);
			}
			catch (Exception e)
			{
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::RunLogQuery: Error running query: {m_Session.ErrorMessage}.  Exception: {e.Message}");
			}
			if (null != QueryResults)
			{
				if (IsSearchable)
				{
					PopulateQueryResults(m_Session, QueryResults, mapLayout, listUiOutput, false);
				}
				foreach (ISObject4 SObject in QueryResults.Cast<ISObject4>().ToArray())
				{
					string itemType = SObject.ObjectType.ToUpper();
					string itemName = GetSObjectName(m_Session, SObject);
					string sublabel = SObject.Label;
					Log.AddObject(Id, sublabel, itemName, itemType, false, true);
				}
			}
		}
		else
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::GenerateLogQuery: The object {ObjectType} is not valid for this user; could not create query with that object.");
		}
	}
	/// <summary>
	/// Gets the map for the specified layout.
	/// </summary>
	public virtual Dictionary<string, List<string>> GetMapForLayout(int Layout)
	{
		switch (Layout)
		{
			case CTIConstants.INTERNAL_LAYOUT:
			{
				return m_mapInternalLayout;
			}
			case CTIConstants.INBOUND_LAYOUT:
			{
				return m_mapInboundLayout;
			}
			case CTIConstants.OUTBOUND_LAYOUT:
			{
				return m_mapOutboundLayout;
			}
		}
		//any other layout falls back on the inbound layout
		return m_mapInboundLayout;
	}
	/// <summary>
	/// Gets the info fields (not related data) for the specified layout.
	/// </summary>
	public List<string> GetInfoFieldsForLayout(int Layout)
	{
		switch (Layout)
		{
			// The cases here are literal numbers, while GetMapForLayout uses the CTIConstants
			// layout values.
			case 0:
			{
				return m_listInternalInfoFields;
			}
			case 10:
			{
				return m_listInboundInfoFields;
			}
			case 20:
			{
				return m_listOutboundInfoFields;
			}
		}
		//any other layout falls back on the inbound layout
		return m_listInboundInfoFields;
	}
	/// <summary>
	/// Returns a list of common-case name fields for the specified object.
	/// </summary>
	public static List<string> GetNameFields(string ObjectType)
	{
		List<string> nameFields = null;
		m_mapNameFields.TryGetValue(ObjectType.ToUpper(), out nameFields);
		return nameFields ?? new List<string>();
	}
	/// <summary>
	/// Gets a RelatedObjectSet for the type of the specified object (creating it if it does
	/// not already exist).
	/// </summary>
	public static CTIRelatedObjectSet GetRelatedObjectSet(List<CTIRelatedObjectSet> listOutput, ISObject4 SObject)
	{
		string strId = SObject.ObjectType;
		//search for it in the list
		foreach (CTIRelatedObjectSet ro in listOutput)
		{
			if (CTIUtils.StringIsEqual(ro.Id, strId))
			{
				return ro;
			}
		}
		string label = SObject.Label;
		string PluralLabel = SObject.PluralLabel;
		CTIRelatedObjectSet returnVal = new CTIRelatedObjectSet(strId, label, PluralLabel);
		listOutput.Add(returnVal);
		return returnVal;
	}
	/// <summary>
	/// Clears all the cached data.
	/// </summary>
	public virtual void Reset()
	{
		Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), "CTIAppExchange::Reset: Clearing all cached info.");
		UserId = string.Empty;
		Sid = string.Empty;
		Instance = string.Empty;
		ResetObjectMap(m_mapInternalLayout);
		ResetObjectMap(m_mapInboundLayout);
		ResetObjectMap(m_mapOutboundLayout);
		ResetObjectMap(m_mapNameFields);
		ResetObjectMap(m_mapNonquotedFields);
		ResetObjectMap(m_mapObjectsToFields);
	}
	/// <summary>
	/// Sets a datetime value.
	/// </summary>
	public static void SetDatetimeFieldValue(ISObject4 SObject, string FieldName, DateTime st)
	{
		try
		{
			IField4 field = SObject.Item(FieldName);
			if (null != field)
			{
				field.Value = st.ToOADate();
			}
			else
			{
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::SetDatetimeFieldValue: Error setting field {FieldName} of object {SObject.Label}: field does not exist.");
			}
		}
		catch (Exception e)
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::SetDatetimeFieldValue: COM Error setting datetime field {FieldName}: {e.ToString()}.");
		}
	}
	/// <summary>
	/// Sets a field value.
	/// </summary>
	public static void SetFieldValue(ISObject4 SObject, string FieldName, string Value)
	{
		try
		{
			IField4 field = SObject.Item(FieldName);
			if (null != field)
			{
				field.Value = Value;
			}
			else
			{
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::SetFieldValue: Error setting field {FieldName} of object {SObject.Label}: field does not exist.");
			}
		}
		catch (Exception e)
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchange::SetFieldValue(SObject.Label:'{SObject.Label}', FieldName:'{FieldName}', Value:'{Value}'): Exception: {e.ToString()}.");
		}
	}
	/// <summary>
	/// Gets a single field's value.
	/// </summary>
	public static string GetFieldValue(ISForceSession4 Session, ISObject4 SObject, string FieldName)
	{
		string FieldVal = string.Empty;
		try
		{
			IField4 Field = SObject.Item(FieldName);
			if (null != Field)
			{
                var vField = Field.Value;
                FieldVal = ((dynamic)vField).ToString();
                Field = null;
			}
			else
			{
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::GetFieldValue: Unable to get field {FieldName}.");
			}
		}
		catch (Exception e)
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::GetFieldValue: Error getting field {FieldName}: {Session.ErrorMessage}.  Exception: {e.Message}");
		}
		return FieldVal;
	}
	/// <summary>
	/// Returns the name field from SObject.
	/// </summary>
	public static string GetSObjectName(ISForceSession4 Session, ISObject4 SObject)
	{
		string strObjectName = string.Empty;
		string NameField = string.Empty;
        foreach (IField4 field in SObject.Fields)
        {
            if (CTIUtils.StringIsEqual(field.Name, Key.NAME))
            {
                // A field named Name wins outright. Otherwise the name-flagged fields are joined
                // with spaces, for example "Ann" and "Lee" give "Ann Lee".
                strObjectName = field.Value;
                break;
            }
            if (field.NameField)
            {
                if(!CTIUtils.StringIsEqual(NameField, string.Empty))
                {
                    NameField += " ";
                }
                NameField += field.Value;
            }
        }
        if(!CTIUtils.StringIsEqual(strObjectName, string.Empty))
		{
			return strObjectName;
		}
		return NameField;
	}
	/// <summary>
	/// Parses the QueryResult object, adding appropriate fields to the UI output.
	/// Returns the number of result records.
	/// </summary>
	public static int PopulateQueryResults(ISForceSession4 Session, IQueryResultSet4 QueryResults, 
		Dictionary<string,List<string>> mapLayout, List<CTIRelatedObjectSet>listUiOutput,
		bool bIgnorePersonContacts)
	{
		int Retval = 0;
		if (0 == QueryResults.Error)
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::PopulateQueryResults: ANI query found {QueryResults.Size} results.");
			try
			{
				if (QueryResults != null)
				{
					// Get the result size.
					long cltRecords = QueryResults.Size;

					ISObject4 [] sobjects = QueryResults.Cast<ISObject4>().ToArray();
					foreach (ISObject4 sobject in sobjects)
					{
						string ObjectType = sobject.ObjectType.ToUpper();
						bool IsPersonAccount = false;
						if (bIgnorePersonContacts && CTIUtils.StringIsEqual(ObjectType, "ACCOUNT"))
						{
                            try
                            {
                                IField4 field = sobject.Item("IsPersonAccount");
                                if (field != null)
                                {
                                    IsPersonAccount = (bool)field.Value;
                                }
                                else
                                {
								    Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::PopulateQueryResults: No IsPersonAccount field found.  Account will be shown.");
							    }
						    }
						    catch (Exception e)
						    {
							    Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::PopulateQueryResults: No IsPersonAccount field found.  Account will be shown.  Exception: {e.Message}");
						    }
                        }
                        string Id = GetFieldValue(Session, sobject, "Id");
						string ItemName = GetSObjectName(Session, sobject);
						List<string> FieldsToAdd = null;
						if (mapLayout.ContainsKey(ObjectType))
						{
							FieldsToAdd = mapLayout[ObjectType];
						}

						//get the name fields, so that we can remove
						//the name fields from the layout object
						List<string> nameFields = GetNameFields(ObjectType);
						//If there are fields to add and this isn't a person account (and permissions allow), add fields
						if (null != FieldsToAdd && FieldsToAdd.Count > 0 && !IsPersonAccount)
						{
							CTIRelatedObjectSet roSet = GetRelatedObjectSet(listUiOutput, sobject);
							CTIRelatedObject RelatedObject = new CTIRelatedObject(Id, ItemName);
							roSet.AddRelatedObject(RelatedObject);
							// Field values are filled in only when the query returned exactly one
							// record. With more than one match, each record shows just its id and
							// name.
							if (cltRecords == 1)
							{
								CTIField field = null;
								foreach (string fieldName in FieldsToAdd)
								{
									// Name fields are not shown one by one. Each one is replaced
									// with a single "Name" entry holding the combined display
									// name.
									if (!nameFields.Contains(fieldName))
									{
										IField4 itemField = sobject.Item(fieldName);
                                        string strName = itemField.Name;
                                        string strLabel = itemField.Label;
										var vValue = itemField.Value;
										// The COM variant may hold any field type, so it is
										// converted to its text form.
										string strValue = Convert.ToString((object) vValue);
										field = new CTIField(strName, strLabel, strValue);
										// Variant type 11 is VT_BOOL, which makes the field show
										// as a checkbox.
										field.SetCheckbox((itemField.VariantType == 11)/*VT_Bool*/);
									}
									else
									{
										field = new CTIField("Name", string.Empty, ItemName);
									}
									RelatedObject.AddField(field);
								}
							}
						}
						// Every record is counted, including person accounts and types with no
						// layout fields. Search relies on this count to decide whether to fall
						// back on the ANI.
						Retval++;
                    }
				}
			}
			catch (Exception e)
			{
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::PopulateQueryResults: Error while getting results from ANI query: {Session.ErrorMessage}.  Exception: {e.Message}");
			}

		}
		else
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::PopulateQueryResults: Error in ANI query: {Session.ErrorMessage}.");
		}
		return Retval;
	}
	/// <summary>
	/// Adds a field to a map of outbound/inbound layout.
	/// </summary>
	public virtual void AddFieldToMap(Dictionary<string, List<string>> mapLayout, string Object, string Field)
	{
		Object = Object.ToUpper();
		List<string> fOpObjectFields;
		if (mapLayout.ContainsKey(Object))
		{
			fOpObjectFields = mapLayout[Object];
		}
		else
		{
			fOpObjectFields = new List<string>() ;
			mapLayout[Object] = fOpObjectFields;
		}
		fOpObjectFields.Add(Field);
		Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::AddFieldToMap: Added object {Object}, field {Field} to map.");
	}
	/// <summary>
	/// Sets the instance and SID for the session specified.
	/// </summary>
	public static void SetSessionInstanceAndSid(ISForceSession4 Session, string Instance, string Sid)
	{
		string Url = Instance + CTIConstants.API_SUBPATH;
		try
		{
			//set the instance, and check for error
			var currentServerUrl = Session.ServerUrl;
			var currentSessionId = Session.SessionId;
			if (!CTIUtils.StringIsEqual(currentServerUrl, Url))
			{
				Session.SetServerUrl(Url);
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::SetSessionInstanceAndSid: Setting URL to {Url}");
			}
			if(!CTIUtils.StringIsEqual(currentSessionId, Sid))
			{
				Session.SessionId = Sid;
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), "CTIAppExchange::SetSessionInstanceAndSid: Setting SID.");
			}
		}
		catch (Exception Ex)
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::SetSessionInstanceAndSid: Error setting instance and SID.  {Session.ErrorMessage}");
			// Only the API-disabled error is rethrown; every other failure is logged and the
			// session keeps its old URL and SID.
			if (Session.ErrorMessage.Contains("API is not enabled for this Organization or Partner"))
			{
				// We need to re-throw so that the user can be aware of the preconditions.
				throw Ex;
			}
		}
	}
	/// <summary>
	/// Creates the office toolkit.
	/// </summary>
	public static ISForceSession4 CreateOfficeToolkit()
	{
		ISForceSession4 Session = null;
		System.Type type = System.Type.GetTypeFromProgID(OFFICE_TOOLKIT_PROGID);
		if (type != null)
		{
			Session = (ISForceSession4)Activator.CreateInstance(type);
		}
		if (null == Session)
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), "CTIAppExchange::CreateOfficeToolkit: Failed to create OfficeToolkit.");
			return null;
		}
		//set values
		Session.UseCache = false;

		// NOTE: This is vital.
		string clientID = CTIUserInterface.ClientId;
		Session.SetSoapHeader("CallOptions", "client", clientID);
		Session.SetSoapHeader("QueryOptions", "batchSize", Key.KEY_50);
		//connection timeout (seconds)
		Session.HTTPConnectTimeout = 11;
		//receive timeout (seconds)
		Session.HTTPReceiveTimeout = 11;
		return Session;
	}
	/// <summary>
	/// Creates a session using the instance and session ID specified.
	/// </summary>
	public static ISForceSession4 CreateOfficeToolkit(string Instance, string Sid)
	{
		// This returns null when the COM class is missing, and the next line would then throw a
		// NullReferenceException.
		ISForceSession4 Session = CreateOfficeToolkit();
		Session.UseCache = false;
		SetSessionInstanceAndSid(Session, Instance, Sid);
		return Session;
	}
	/// <summary>
	/// Gets the field names from the object specified.  Because this object type might have already been
	/// fetched before, it checks to see if it's in the map first.
	/// </summary>
	public static List<string> QueryObjectInfo(ISForceSession4 Session, string ObjectName)
	{
		ObjectName = ObjectName.ToUpper();
		// The describe result is cached per upper-cased object name in static maps, so it is
		// shared by all instances until Reset. A failed CreateObject is not cached and is retried
		// on the next call.
		if (!m_mapObjectsToFields.ContainsKey(ObjectName))
		{
			ISObject4 sobject = null;
			try
			{
				sobject = Session.CreateObject(ObjectName);
			}
			catch(Exception e)
			{
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::QueryObjectInfo: The object {ObjectName} has been excluded for this user; most likely the user does not have permissions for this object.  {Session.ErrorMessage}.  Exception: {e.Message}");
				return null;
			}
			if (null != sobject)
			{
				//set the cached values for quicker lookup times
				List<string> validFields = new List<string>();
				List<string> nonquotedFields = new List<string>();
				List<string> nameFields = new List<string>();
				// The list is cached before it is filled, so an exception partway through the
				// field loop leaves a partial field list in the cache.
				m_mapObjectsToFields[ObjectName] = validFields;
				try
				{
                    foreach (IField4 field in sobject.Fields)
                    {
                        string strFieldName = field.Name;
                        int FieldType = field.VariantType;
                        validFields.Add(strFieldName);
                        if (strFieldName.Length > 0)
                        {
                            switch (FieldType) //VARIANT types are enum {VT_BSTR = 8, VT_BOOL = 11, VT_I2 = 2, VT_I4 = 3, VT_R4 = 4, VT_R8 = 5, VT_UI1 = 17, VT_DATE = 7}
                            {
                                // Variant types 3 (VT_I4), 14 (VT_DECIMAL) and 7 (VT_DATE) are
                                // marked nonquoted, so GenerateSOQLQueries writes their values
                                // without quotes.
                                case 3:
                                case 14:
                                case 7: //these values are not quoted in queries
                                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::QueryObjectInfo: Found non-quoted field {strFieldName} in {ObjectName}.");
                                    nonquotedFields.Add(strFieldName);
                                    break;
                            }
                            if (field.NameField)
                            {
                                Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::QueryObjectInfo: Found name field {strFieldName} in {ObjectName}.");
                                nameFields.Add(strFieldName);
                            }
                        }
                    }
				}
				catch (Exception e)
				{
					Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::QueryObjectInfo: Error querying object info for {ObjectName}: {Session.ErrorMessage}.  Exception: {e.Message}");
				}
				if (nonquotedFields.Count > 0)
				{
					m_mapNonquotedFields[ObjectName] = nonquotedFields;
				}
				if (nameFields.Count > 0)
				{
					m_mapNameFields[ObjectName] = nameFields;
				}
				if (CTIUtils.StringIsEqual(ObjectName, "ACCOUNT"))
				{
					// This static flag is set only when ACCOUNT is described, and it controls both
					// person-account filtering and the extra IsPersonAccount column.
					m_bPersonAccountsExist = validFields.Contains("IsPersonAccount");
				}
				return validFields;
			}
		}
		else
		{
			return m_mapObjectsToFields[ObjectName];
		}
		return null;
	}
	/// <summary>
	/// Returns a comma-delimited list of fields to query.
	/// </summary>
	public static string GetFieldListForObject(Dictionary<string, List<string>> mapLayout, string Object)
	{
		Object = Object.ToUpper();
		string strRetVal = string.Empty;
		// Throws if the layout has no entry for the object, so callers must make sure the key
		// exists first.
		List<string> fields = mapLayout[Object];
		if (fields != null)
		{
			foreach (string fieldName in fields)
			{
				//filter out the relatedData items
				if (!CTIUtils.StringIsEqual(fieldName, Key.NAME) && !CTIUtils.StringIsEqual(fieldName, Key.ID) && !("," + strRetVal).Contains("," + fieldName + ","))
				{
					strRetVal += fieldName;
					strRetVal += ",";
				}
			}
			List<string> nameFields = null;
			m_mapNameFields.TryGetValue(Object, out nameFields);
			//if the object has no name fields in the map, it has unorthodox name fields:
			//just query everything with the "Name" field
			if (null == nameFields || nameFields.Count == 0)
			{
				if (!("," + strRetVal).Contains(",Name,"))
				{
					strRetVal += "Name,";
				}
			}
			//if the object does only has the Name field, then append it, if it's not already in 
			//the field list
			else if (nameFields.Contains("Name"))
			{
				if (!("," + strRetVal).Contains(",Name,"))
				{
					strRetVal += "Name,";
				}
			}
			//otherwise, query all the name fields, and don't duplicate if they're already in the
			//orignal list
			else
			{
				foreach (string nameField in nameFields)
				{
					if (!fields.Contains(nameField) && !("," + strRetVal).Contains("," + nameField + ","))
					{
						strRetVal += nameField;
						strRetVal += ",";
					}
				}
			}
			// Id is always the last column, so the list never ends with a trailing comma.
			strRetVal += "Id";
			// Object was upper-cased above, so this comparison against "Account" only matches if
			// StringIsEqual ignores case.
			if (CTIUtils.StringIsEqual(Object, "Account") && m_bPersonAccountsExist)
			{
				strRetVal += ",IsPersonAccount";
			}
		}
		return strRetVal;
	}
	/// <summary>
	/// Loads CTI-specific user parameters.
	/// </summary>
	public virtual void LoadUserParamsFromCustomSetup()
	{
		string Prefix = string.Format("{0}/", CTIConstants.CTI_APPLICATION_NAME);
		// Pulls every CustomSetup row for this user whose KeyPath starts with "<app name>/"; the
		// prefix is stripped below, so "<app name>/Extension" is stored under the key "Extension".
		string Query = "Select KeyPath,Value From CustomSetup Where ParentId='" + EscapeSoqlValue(m_UserId) + "' and KeyPath Like '" + Prefix + "%'";
		Dictionary<string, string> mapParams = new Dictionary<string, string>();
		try
		{
			ISObject4[] sobjects = m_Session.Query(Query, false).Cast<ISObject4>().ToArray();
			foreach (ISObject4 SObject in sobjects)
			{
				string KeyPath = GetFieldValue(m_Session, SObject, "KeyPath");
				string Value = GetFieldValue(m_Session, SObject, "Value");
				string Key = KeyPath.Replace(Prefix, string.Empty);
				mapParams[Key] = Value;
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::LoadUserParamsFromCustomSetup: Found user param {Key}={KeyPath}.");
			}
		}
		catch (Exception e)
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::LoadUserParamsFromCustomSetup: Error loading user params from CustomSetup: {m_Session.ErrorMessage}.  Exception: {e.Message}");
		}
		//load the password from the OfflineCodeServlet, if the servlet value was set
		if (mapParams.ContainsKey(Key.PASSWORD))
		{
			string encryptedPassword = mapParams[Key.PASSWORD];
			if (!CTIUtils.StringIsEqual(encryptedPassword, string.Empty))
			{
				string Url = m_Instance + CODE_SERVLET_PATH;
				//set the cookie so the servlet will run
				m_Session.SetCookie(Url, "sid", m_Sid);
				// The servlet only answers when the sid cookie set just above is present, so
				// SetCookie must come first. An empty reply leaves the password value still
				// encrypted in the map.
				string Encryptioncode = m_Session.MakeHttpRequest(Url, Key.GET, string.Empty, string.Empty, false, false);
				if (Encryptioncode.Length > 0)
				{
					//decrypt the password with the reversed encryption code
					string reversed = new string(Encryptioncode.Reverse().ToArray());
					mapParams[Key.PASSWORD] = DecryptString(encryptedPassword, reversed);
				}
				else
				{
					Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), "CTIAppExchange::LaunchSaveUserParamsThread: Unable to get encryption code from OfflineCode servlet.  Could not encrypt password.");
				}
			}
		}
		m_UI.SetUserParametersMap(mapParams);
	}
	/// <summary>
	/// Saves user params for this adapter only to CustomSetup.
	/// </summary>
	public virtual void SaveUserParams(Dictionary<string, string>parameters)
	{
		CTIAppExchangeSaveThread.SaveUserParamsToCustomSetup(this, parameters);
	}
	/// <summary>
	/// Saves the specified user extension to the database.
	/// </summary>
	public void SaveUserExtension(string Extension)
	{
		CTIAppExchangeSaveThread.SaveUserExtension(this, Extension);
	}
	/// <summary>
	/// Encrypts a string with the crypto provider, using the secret key if one is given.
	/// </summary>
	public static string EncryptString(string source, string secretKey)
	{
		jaltaRen.Security.Cryptography.CryptoProvider crypto = new jaltaRen.Security.Cryptography.CryptoProvider();
		if(!string.IsNullOrEmpty( secretKey ))
		{
			crypto.EncryptionKey = secretKey;
		}

		string encryptedValue = crypto.Encrypt(source);
		return encryptedValue;
	}
	/// <summary>
	/// Decrypts a string with the crypto provider, using the secret key if one is given.
	/// </summary>
	public static string DecryptString(string source, string secretKey)
	{
		jaltaRen.Security.Cryptography.CryptoProvider crypto = new jaltaRen.Security.Cryptography.CryptoProvider();

		if(!string.IsNullOrEmpty( secretKey ))
		{
			crypto.EncryptionKey = secretKey;
		}

		string decryptedValue = crypto.Decrypt(source);
		return decryptedValue;
	}
	/// <summary>
	/// Invokes a thread to update the context related data.  The CallLog object is
	/// one that was generated during the call to PopulateCallLog.
	/// </summary>
	public virtual void UpsertCallLog(CTICallLog Log)
	{
		CTIAppExchangeSaveThread.UpsertCallLog(this, Log);
	}
	/// <summary>
	/// Walks the parts of the related data path; no data is queried for them.
	/// </summary>
	public virtual void QueryRelatedData(string CallObjectId, string RelatedData)
	{
		string[] arrOb = RelatedData.Split(new char[] {'/'});
		foreach (string ob in arrOb)
		{
			if(CTIUtils.StringIsEqual(ob, string.Empty))
			{
				continue;
			}
		}
	}
	/// <summary>
	/// Retrieves the softphone layout and adds its info fields and section fields to the layout maps.
	/// </summary>
	/// <remarks>
	/// Softphone layout consists of the following:
	/// <ul>
	/// <li>
	/// <description>item id</description>
	/// <item>entity id</item>
	/// </li>
	/// </ul>
	/// </remarks>
	public virtual void DescribeSoftphoneLayout()
	{
		string strServerUrl = m_Session.ServerUrl;
		string Request = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"  xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"> <soapenv:Header><CallOptions xmlns=\"urn:partner.soap.melvefen.com\"><client>";
		Request += CTIUserInterface.ClientId;
		Request += "</client></CallOptions><ns1:SessionHeader soapenv:mustUnderstand=\"0\" xmlns:ns1=\"urn:enterprise.soap.melvefen.com\"><ns1:sessionId>";
		Request += Sid;
		Request += "</ns1:sessionId></ns1:SessionHeader></soapenv:Header><soapenv:Body><describeSoftphoneLayout xmlns=\"urn:enterprise.soap.melvefen.com\"/></soapenv:Body></soapenv:Envelope> ";
		//use dictionary-based optional parameters instead because of COM problems with url
		bool Async = true;
		string Response = string.Empty;

		try
		{
            // The Async flag is passed in the optional parameter position of MakeHttpRequest.
            var NullVariant = Async;
			Response = m_Session.MakeHttpRequest(strServerUrl, Key.POST, Request, "",false,false, NullVariant);
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, new Token("CTIConnector"),string.Format("CTIAppExchange::DescribeSoftphoneLayout: Retrieved softphone layout: {0}", Response));
		}
		catch(Exception e)
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), string.Format("CTIAppExchange::DescribeSoftphoneLayout: Unable to retrieve softphone layout: {0}.  Exception: {1}",
				m_Session.ErrorMessage, e.Message));
		}
		try
		{
			if (Response.Length > 0)
			{
				System.Xml.XmlDocument xmlResponse = new System.Xml.XmlDocument();
				xmlResponse.LoadXml(Response);
				// Matching on name() ignores XML namespaces, so the enterprise SOAP prefix in the
				// response does not matter.
				System.Xml.XmlNodeList callTypeElements = xmlResponse.SelectNodes("//*[name() = 'callTypes']");
				int cntCallTypeNodes = callTypeElements.Count;
				for (int idxCallType = 0; idxCallType < cntCallTypeNodes; idxCallType++)
				{
					System.Xml.XmlNode callType = callTypeElements[idxCallType];
					System.Xml.XmlNode callTypeName = callType.SelectSingleNode("./*[name() = 'name']/text()");
					if (null != callTypeName)
					{
						string strCallTypeName = callTypeName.Value;
						int adapterCallType = -1;
						if (CTIUtils.StringIsEqual(strCallTypeName, SoftphoneLayoutCallType.Internal.ToString()))
						{
							adapterCallType = CTIConstants.INTERNAL_LAYOUT;
						}
						else if (CTIUtils.StringIsEqual(strCallTypeName, SoftphoneLayoutCallType.Outbound.ToString()))
						{
							adapterCallType = CTIConstants.OUTBOUND_LAYOUT;
						}
						else if (CTIUtils.StringIsEqual(strCallTypeName, SoftphoneLayoutCallType.Inbound.ToString()))
						{
							adapterCallType = CTIConstants.INBOUND_LAYOUT;
						}
						if (-1 != adapterCallType)
						{
							Dictionary<string, List<string>> mapLayout = GetMapForLayout(adapterCallType);
							List<string> infoFields = GetInfoFieldsForLayout(adapterCallType);
							System.Xml.XmlNodeList infoFieldNames = callType.SelectNodes("./*[name() = 'infoFields']/*[name() = 'name']/text()");
							for (int idxInfoField = 0; idxInfoField < infoFieldNames.Count; idxInfoField++)
							{
								System.Xml.XmlNode infoFieldName = infoFieldNames[idxInfoField];
								infoFields.Add(infoFieldName.Value);
								Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchange::DescribeSoftphoneLayout: Added info field {infoFieldName.Value} to {callTypeName.OuterXml} layout.");
							}
							System.Xml.XmlNodeList sections = callType.SelectNodes("./*[name() = 'sections']");
							for (int idxSection = 0; idxSection < sections.Count; idxSection++)
							{
								System.Xml.XmlNode section = sections[idxSection];
								System.Xml.XmlNode sectionEntitytypeApiName = section.SelectSingleNode("./*[name() = 'entityApiName']/text()");
								// A section with no entityApiName throws on .Value, and the catch
								// below then stops all parsing that remains.
								List<string> validSectionFields = QueryObjectInfo(m_Session, sectionEntitytypeApiName.Value); //returns a list of valid fields for this object
								System.Xml.XmlNodeList sectionFieldItemItemApiNames = section.SelectNodes("./*[name() = 'items']/*[name() = 'itemApiName']/text()");
								for (int idxSectionItem = 0; idxSectionItem < sectionFieldItemItemApiNames.Count; idxSectionItem++)
								{
									System.Xml.XmlNode sectionItemItemApiName = sectionFieldItemItemApiNames[idxSectionItem];
									if (null != validSectionFields &&  validSectionFields.Contains(sectionItemItemApiName.Value))
									{
										AddFieldToMap(mapLayout, sectionEntitytypeApiName.Value, sectionItemItemApiName.Value);
										Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchange::DescribeSoftphoneLayout: Added {sectionEntitytypeApiName.Value}:{sectionItemItemApiName.Value} to {callTypeName.OuterXml} layout.");
									}
									else
									{
										Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, new Token("CTIConnector"), $"CTIAppExchange::DescribeSoftphoneLayout: Warning: Field {sectionEntitytypeApiName.Value}:{sectionItemItemApiName.Value} is in the {callTypeName.OuterXml} layout, but does not actually exist on the object.  Field was ignored.");
									}
								}
							}
						}
					}
				}
			}
		}
		catch (Exception e)
		{
			Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, new Token("CTIConnector"), $"CTIAppExchange::DescribeSoftphoneLayout: Unable to parse softphone layout: {e.Message}.");
		}
	}
	/// <summary>
	/// Creates a new session for CODEQUERY, passing the save request off
	/// to another worker method.
	/// </summary>
	public virtual void InitializeSave()
	{
		// The save runs on its own new session, separate from m_Session, which searches keep
		// using.
		ISForceSession4 Session = CreateOfficeToolkit();
		SetSessionInstanceAndSid(Session,Instance,Sid);
		CTIAppExchangeSaveThread.ThreadInitializeSave(Session, this);
	}
	/// <summary>
	/// Escapes a value that is placed between single quotes in a SOQL query.
	/// </summary>
	protected static string EscapeSoqlValue(string value)
	{
		if (string.IsNullOrEmpty(value))
		{
			return value;
		}
		// Backslashes are doubled first, so the backslash added before each quote is not escaped a
		// second time. For example, O'Brien becomes O\'Brien.
		return value.Replace("\\", "\\\\").Replace("'", "\\'");
	}
	/// <summary>
	/// Checks that a value placed without quotes in a SOQL query is a single literal
	/// (number, date, datetime or date literal).
	/// </summary>
	private static bool IsUnquotedSoqlLiteral(string value)
	{
		if (string.IsNullOrEmpty(value))
		{
			return false;
		}
		foreach (char c in value)
		{
			bool isAsciiLetterOrDigit = (c >= '0' && c <= '9') || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
			if (!isAsciiLetterOrDigit && c != '_' && c != '.' && c != '-' && c != '+' && c != ':')
			{
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Escapes the reserved characters of a SOSL search term.
	/// </summary>
	protected static string EscapeSoslValue(string value)
	{
		if (string.IsNullOrEmpty(value))
		{
			return value;
		}
		// Each reserved character gets a backslash, so "+1(555)" becomes "\+1\(555\)".
		const string reservedCharacters = "?&|!{}[]()^~*:\\\"'+-";
		StringBuilder escaped = new StringBuilder();
		foreach (char c in value)
		{
			if (reservedCharacters.IndexOf(c) != -1)
			{
				escaped.Append('\\');
			}
			escaped.Append(c);
		}
		return escaped.ToString();
	}

	protected Dictionary<string, List<string>> m_mapInboundLayout;
	protected Dictionary<string, List<string>> m_mapInternalLayout;
	protected Dictionary<string, List<string>> m_mapOutboundLayout;
	protected List<string> m_listInboundInfoFields;
	protected List<string> m_listOutboundInfoFields;
	protected List<string> m_listInternalInfoFields;
	protected static Dictionary<string, List<string>> m_mapNameFields;
	protected static Dictionary<string, List<string>> m_mapObjectsToFields;
	protected static Dictionary<string, List<string>> m_mapNonquotedFields;

	//ICTIConnector
	protected string m_Instance;
	protected string m_TaskCompletedStatus;
	protected string m_TaskSubject;
	protected string m_Sid;
	protected string m_UserId;
	//IOfficeToolkitAdapter
	protected ISForceSession4 m_Session;
	protected bool m_bCanCreateCallLogs;

	public CTIUserInterface m_UI;
}

} // end namespace
