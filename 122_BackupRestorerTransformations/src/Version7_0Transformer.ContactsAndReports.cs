/*
 * Moves contact, contact-group and group-membership rows from the raw backup DataSet into the
 * transformed contact tables, repoints report distribution references whose contacts stood for
 * employees, and folds the old per-type report tables into a single ReportParameters value on each
 * tblReport_Base row. Every method reads aRawData or aTransformedData and writes aTransformedData,
 * and the transformed tables are the state they share. MoveToNewContactTables sets the order for
 * the contact steps, because membership and distribution fixes look up rows that the earlier copy
 * steps add. Report conversion swaps retired spectrum report ids for their replacements through
 * LoadSpectrumReports, and UpdateRetiredSpectrumSecurityReportList applies the same swap to
 * security report lists. GetDisplayInfo builds the readable device labels stored beside the
 * parameter values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Lookup;
using jaltaRen.Reporting.Rendering;
using DayOfWeek = System.DayOfWeek;

namespace BackupRestorer.Transformations
{
	partial class Version7_0Transformer : TransformerBase
	{
		/// <summary>
		/// Fixes Excel distribution references on report and schedule rows whose mail contact has
		/// no row in tblConfig_Contact. The contact's old FKEmployee is looked up in the raw data.
		/// If that employee exists in tblConfig_Employee the row is repointed to the employee;
		/// otherwise both references are cleared. This must run after MoveContacts and
		/// MoveContactCustomers, since it treats any id missing from tblConfig_Contact as not
		/// carried over.
		/// </summary>
		private static void UpdateContactEmployeeDistribution(DataSet aRawData, DataSet aTransformedData)
		{
			if (aRawData.Tables.Contains("tblContact_MailAddress") && aTransformedData.Tables.Contains("tblReport_Base"))
			{
				foreach (DataRow row in aTransformedData.Tables["tblReport_Base"].Select(string.Format("ExcelDistFKMailContact is not null")))
				{
					// An empty Select result means MoveContacts did not copy this contact, usually
					// because it carried an FKEmployee.
					if (jaltaRen.Framework.Common.Collections.CollectionUtil.IsNullOrEmpty(aTransformedData.Tables["tblConfig_Contact"].Select(string.Format("Pkey = '{0}'", new Guid(row["ExcelDistFKMailContact"].ToString())))))
					{
						Guid empID = GetEmployeeIDForContact(aRawData, new Guid(row["ExcelDistFKMailContact"].ToString()));

						// GetEmployeeIDForContact gives Guid.Empty when nothing matches, so
						// FindByPkey returns null and both references are cleared.
						if (DataSetUtil.FindByPkey(aTransformedData.Tables["tblConfig_Employee"], empID) == null)
						{
							row["ExcelDistFKEmployee"] = DBNull.Value;
							row["ExcelDistFKMailContact"] = DBNull.Value;
						}
						else
						{
							row["ExcelDistFKEmployee"] = empID;
							row["ExcelDistFKMailContact"] = DBNull.Value;
						}
					}
				}

				// Schedules go through the same rules as base reports: repoint to the employee
				// when one exists, otherwise clear both references.
				foreach (DataRow row in aTransformedData.Tables["tblReport_Schedules"].Select(string.Format("ExcelDistFKMailContact is not null")))
				{
					if (jaltaRen.Framework.Common.Collections.CollectionUtil.IsNullOrEmpty(aTransformedData.Tables["tblConfig_Contact"].Select(string.Format("Pkey = '{0}'", new Guid(row["ExcelDistFKMailContact"].ToString())))))
					{
						Guid empID = GetEmployeeIDForContact(aRawData, new Guid(row["ExcelDistFKMailContact"].ToString()));

						if (DataSetUtil.FindByPkey(aTransformedData.Tables["tblConfig_Employee"], empID) == null)
						{
							row["ExcelDistFKEmployee"] = DBNull.Value;
							row["ExcelDistFKMailContact"] = DBNull.Value;
						}
						else
						{
							row["ExcelDistFKEmployee"] = empID;
							row["ExcelDistFKMailContact"] = DBNull.Value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the FKEmployee of the first raw tblContact_MailAddress row whose Pkey equals
		/// contactID. Returns Guid.Empty when the raw table is absent or no row matches.
		/// </summary>
		private static Guid GetEmployeeIDForContact(DataSet aRawData, Guid contactID)
		{
			Guid result = Guid.Empty;

			if (aRawData.Tables.Contains("tblContact_MailAddress"))
			{
				DataRow[] contacts = aRawData.Tables["tblContact_MailAddress"].Select(string.Format("Pkey = '{0}'", contactID));

				if (!CollectionUtil.IsNullOrEmpty(contacts))
				{
					result = new Guid(contacts[0]["FKEmployee"].ToString());
				}
			}

			return result;
		}

		/// <summary>
		/// Copies raw mail contacts into tblConfig_Contact and keeps their Pkey, so references that
		/// used the old contact id still resolve. Contacts linked to an employee are not copied.
		/// They are handled later as employee members or employee distribution targets.
		/// </summary>
		private static void MoveContacts(DataSet aRawData, DataSet aTransformedData)
		{
			if (aRawData.Tables.Contains("tblContact_MailAddress") && aTransformedData.Tables.Contains("tblConfig_Contact"))
			{
				DataTable oldContacts = aRawData.Tables["tblContact_MailAddress"];

				MessageManager.LogVerbose($"MoveToNewContactTables - Processing table tblContact_MailAddress. Contact Count = {oldContacts.Rows.Count}");

				foreach (DataRow row in oldContacts.Rows)
				{
					// If there is an FKEmployee field and the id is an employee id...don't copy it.
					if ((!oldContacts.Columns.Contains("FKEmployee")) || row["FKEmployee"].Equals(DBNull.Value))
					{
						DataRow newContact = aTransformedData.Tables["tblConfig_Contact"].NewRow();

						newContact["Pkey"] = row["Pkey"];
						newContact["EmailAddress"] = row["RecipientMailAddress"];
						newContact["FirstName"] = row["RecipientFirstName"];
						newContact["LastName"] = row["RecipientLastName"];
						newContact["FKUser"] = row["FKUser"];
						newContact["IsAutogenerated"] = false;
						newContact["HideInReports"] = false;
						// Older backups may lack audit columns. Created and modified times then
						// fall back to the time of migration and the user names fall back to empty
						// strings.
						newContact["CreatedOn"] = oldContacts.Columns.Contains("CreatedOn") ? row["CreatedOn"] : DateTime.Now;
						newContact["CreatedBy"] = oldContacts.Columns.Contains("CreatedBy") ? row["CreatedBy"] : string.Empty;
						newContact["ModifiedOn"] = oldContacts.Columns.Contains("ModifiedOn") ? row["ModifiedOn"] : DateTime.Now;
						newContact["ModifiedBy"] = oldContacts.Columns.Contains("ModifiedBy") ? row["ModifiedBy"] : string.Empty;
						newContact["CreatedbyClientId"] = row.Table.Columns.Contains("CreatedbyClientId") ? row["CreatedbyClientId"] : DBNull.Value;
						newContact["ModifiedbyClientId"] = row.Table.Columns.Contains("ModifiedbyClientId") ? row["ModifiedbyClientId"] : DBNull.Value;

						aTransformedData.Tables["tblConfig_Contact"].Rows.Add(newContact);
					}
				}
			}
		}

		private static void MoveContactCustomers(DataSet aRawData, DataSet aTransformedData)
		{
			if (aRawData.Tables.Contains("tblExchange_Customer") && aTransformedData.Tables.Contains("tblConfig_Contact"))
			{
				DataTable oldCustomers = aRawData.Tables["tblExchange_Customer"];

				MessageManager.LogVerbose($"MoveToNewContactTables - Processing table tblExchange_Customer. Customer Count = {oldCustomers.Rows.Count}");

				foreach (DataRow row in oldCustomers.Rows)
				{
					DataRow newContact = aTransformedData.Tables["tblConfig_Contact"].NewRow();

					newContact["Pkey"] = row["Pkey"];
					newContact["EmailAddress"] = row["EmailAddress"];
					// Customers carry no personal names, so both name fields get the same
					// placeholder text.
					newContact["FirstName"] = "MCC Customer";
					newContact["LastName"] = "MCC Customer";
					newContact["FKUser"] = null;
					newContact["IsAutogenerated"] = true;
					newContact["HideInReports"] = false;
					newContact["CreatedOn"] = row["DateCreated"];
					newContact["CreatedBy"] = "Multimedia Contact Center";
					newContact["ModifiedOn"] = DateTime.Now;
					newContact["ModifiedBy"] = "";
					newContact["CreatedbyClientId"] = null;
					newContact["ModifiedbyClientId"] = null;

					aTransformedData.Tables["tblConfig_Contact"].Rows.Add(newContact);
				}
			}
		}

		/// <summary>
		/// Copies raw mail groups into tblConfig_ContactGroup and keeps their Pkey, which
		/// MoveContactGroupMembers relies on to find each group.
		/// </summary>
		private static void MoveContactGroups(DataSet aRawData, DataSet aTransformedData)
		{
			if (aRawData.Tables.Contains("tblContact_MailGroup") && aTransformedData.Tables.Contains("tblConfig_ContactGroup"))
			{
				DataTable oldGroups = aRawData.Tables["tblContact_MailGroup"];

				MessageManager.LogVerbose($"MoveToNewContactTables - Processing table tblContact_MailGroup. Group Count = {oldGroups.Rows.Count}");

				foreach (DataRow row in oldGroups.Rows)
				{
					DataRow newgroup = aTransformedData.Tables["tblConfig_ContactGroup"].NewRow();

					newgroup["Pkey"] = row["Pkey"];
					newgroup["Name"] = row["Name"];
					// The old group table has no description to map from, so a fixed text is
					// written.
					newgroup["Description"] = "Description";
					newgroup["FKUser"] = row["FKUser"];
					// Unlike MoveContacts, missing audit columns here become DBNull rather than
					// the current time or an empty string.
					newgroup["CreatedOn"] = row.Table.Columns.Contains("CreatedOn") ? row["CreatedOn"] : DBNull.Value;
					newgroup["CreatedBy"] = row.Table.Columns.Contains("CreatedBy") ? row["CreatedBy"] : DBNull.Value;
					newgroup["ModifiedOn"] = row.Table.Columns.Contains("ModifiedOn") ? row["ModifiedOn"] : DBNull.Value;
					newgroup["ModifiedBy"] = row.Table.Columns.Contains("ModifiedBy") ? row["ModifiedBy"] : DBNull.Value;
					newgroup["CreatedbyClientId"] = row.Table.Columns.Contains("CreatedbyClientId") ? row["CreatedbyClientId"] : DBNull.Value;
					newgroup["ModifiedbyClientId"] = row.Table.Columns.Contains("ModifiedbyClientId") ? row["ModifiedbyClientId"] : DBNull.Value;
					aTransformedData.Tables["tblConfig_ContactGroup"].Rows.Add(newgroup);
				}
			}
		}

		/// <summary>
		/// Rebuilds group membership, dropping any row whose group was not carried over. A member
		/// whose contact exists in tblConfig_Contact becomes a contact member. Otherwise the old
		/// contact's FKEmployee is used, and the row becomes an employee member if that employee
		/// exists. Both group and contact tables must be filled first.
		/// </summary>
		private static void MoveContactGroupMembers(DataSet aRawData, DataSet aTransformedData)
		{
			if (aRawData.Tables.Contains("tblContact_MailGroupMembers") && aTransformedData.Tables.Contains("tblConfig_ContactGroupMembers"))
			{
				DataTable oldGroupMembers = aRawData.Tables["tblContact_MailGroupMembers"];

				MessageManager.LogVerbose($"MoveToNewContactTables - Processing table tblContact_MailGroupMembers. Group Member Count = {oldGroupMembers.Rows.Count}");

				foreach (DataRow row in oldGroupMembers.Rows)
				{
					// Stays null when no branch below builds a row, and the old membership is then
					// dropped with nothing added.
					DataRow memberRow = null;
					Guid fkContactGroup = new Guid(row["FKContactMailGroup"].ToString());
					Guid fkContact = new Guid(row["FKContactMailAddress"].ToString());

					// Check for a Group and Check for a Contact
					if (DataSetUtil.FindByPkey(aTransformedData.Tables["tblConfig_ContactGroup"], fkContactGroup) != null)
					{
						// If this group is in the transformed tblConfig_ContactGroup table...
						if (DataSetUtil.FindByPkey(aTransformedData.Tables["tblConfig_Contact"], fkContact) != null)
						{
							// This is a regular contact - just add it as is.
							memberRow = aTransformedData.Tables["tblConfig_ContactGroupMembers"].NewRow();

							memberRow["Pkey"] = Guid.NewGuid();		// The old version uses the contact id as the pkey.  
																	// At this point in version migration the contact id no longer exists.
							memberRow["FKContactGroup"] = fkContactGroup;
							memberRow["FKContact"] = fkContact;
							memberRow["FKEmployee"] = DBNull.Value;
						}
						else
						{
							// in old version, people relied on the contact id to be the same as the employee id.
							DataRow[] oldContacts = aRawData.Tables["tblContact_MailAddress"].Select(string.Format("Pkey = '{0}'", fkContact));
							// Contacts skipped by MoveContacts are found here through their raw
							// row to recover the employee they stood for.
							if (!CollectionUtil.IsNullOrEmpty(oldContacts))
							{
								Guid empID = new Guid(oldContacts[0]["FKEmployee"].ToString());

								// Several old contacts can point to the same employee. Checking
								// for an existing group/employee pair keeps just one member row
								// per employee in each group.
								if ((DataSetUtil.FindByPkey(aTransformedData.Tables["tblConfig_Employee"], empID) != null)
									&& !aTransformedData.Tables["tblConfig_ContactGroupMembers"].Select(string.Format("FKContactGroup = '{0}' and FKEmployee = '{1}'",
														fkContactGroup, empID)).Any())
								{
									// This is an employee - add the group/employee member and ignore the old contact id
									memberRow = aTransformedData.Tables["tblConfig_ContactGroupMembers"].NewRow();

									memberRow["Pkey"] = Guid.NewGuid();		// The old version uses the contact id as the pkey.  
																			// At this point in version migration the contact id no longer exists.
									memberRow["FKContactGroup"] = fkContactGroup;
									memberRow["FKContact"] = DBNull.Value;
									memberRow["FKEmployee"] = empID;
								}
							}
						}
					}

					// Audit fields are copied the same way whichever branch built the row.
					if (memberRow != null)
					{
						memberRow["CreatedOn"] = row.Table.Columns.Contains("CreatedOn") ? row["CreatedOn"] : DBNull.Value;
						memberRow["CreatedBy"] = row.Table.Columns.Contains("CreatedBy") ? row["CreatedBy"] : DBNull.Value;
						memberRow["ModifiedOn"] = row.Table.Columns.Contains("ModifiedOn") ? row["ModifiedOn"] : DBNull.Value;
						memberRow["ModifiedBy"] = row.Table.Columns.Contains("ModifiedBy") ? row["ModifiedBy"] : DBNull.Value;
						memberRow["CreatedbyClientId"] = row.Table.Columns.Contains("CreatedbyClientId") ? row["CreatedbyClientId"] : DBNull.Value;
						memberRow["ModifiedbyClientId"] = row.Table.Columns.Contains("ModifiedbyClientId") ? row["ModifiedbyClientId"] : DBNull.Value;
						aTransformedData.Tables["tblConfig_ContactGroupMembers"].Rows.Add(memberRow);
					}
				}
			}
		}


		/// <summary>
		/// Call order matters. Contacts and customers must be in tblConfig_Contact before member
		/// and distribution checks look them up, and groups must exist before members. The
		/// distribution update runs last so it sees every copied contact.
		/// </summary>
		private static void MoveToNewContactTables(DataSet aRawData, DataSet aTransformedData)
		{
			// Move contact tables
			MoveContacts(aRawData, aTransformedData);

			// Move Customer tables
			MoveContactCustomers(aRawData, aTransformedData);

			// move contact groups
			MoveContactGroups(aRawData, aTransformedData);

			// move contact group members
			MoveContactGroupMembers(aRawData, aTransformedData);

			// Update Contact/Employee (Deleted) Distribution Lists
			UpdateContactEmployeeDistribution(aRawData, aTransformedData);
		}


		/// <summary>
		/// Copies the schedule and data-timeout values from each media server's alarm rule, found
		/// through FKAlarmRule in the raw node alarm table, onto the matching media server row in
		/// the transformed data. Servers without an alarm rule, or whose rule row is missing, keep
		/// their transformed values.
		/// </summary>
		private static void MoveNodeAlarmValuesToNodeTable(DataSet aRawData, DataSet aTransformedData)
		{
			// Grab the media server table.
			DataTable rawMediaServers = aRawData.Tables[cMediaServerTable];
			if ((rawMediaServers != null) && rawMediaServers.Columns.Contains(cAlarmRuleColumnName))
			{
				// Iterate through the media servers and look at its alarm table.
				DataRow[] rows = rawMediaServers.Select("FKAlarmRule IS NOT NULL");
				foreach (DataRow row in rows)
				{
					object alarmPkey = row[cAlarmRuleColumnName];
					DataTable nodeAlarmTable = aRawData.Tables[cNodeAlarmTable];
					if ((nodeAlarmTable != null) &&
						nodeAlarmTable.Columns.Contains(cScheduleColumnName) &&
						nodeAlarmTable.Columns.Contains(cDataTimeOutMinutesColumnName))
					{
						DataRow alarmRow = DataSetUtil.SelectSingle(nodeAlarmTable, cPKey, alarmPkey);
						if (alarmRow != null)
						{
							// The transformed media server is found by the raw row's PKey, so both
							// DataSets must share server keys.
							DataRow[] medRows = aTransformedData.Tables[cMediaServerTable].Select(string.Format("PKey='{0}'", row[cPKey]));
							if (medRows[0] != null)
							{
								medRows[0][cScheduleColumnName] = alarmRow[cScheduleColumnName];
								// A timeout of zero or less becomes -1. For example, 0 gives -1,
								// while 15 is kept as 15.
								medRows[0][cDataTimeOutMinutesColumnName] = Convert.ToInt32(alarmRow[cDataTimeOutMinutesColumnName].ToString()) > 0 ? alarmRow[cDataTimeOutMinutesColumnName] : -1;
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Moves all of the data from the seperate tables into the single parameters table.
		/// </summary>
		/// <param name="aRawData">Input data set.</param>
		/// <param name="aTransformedData">Output data set.</param>
		private static void ConvertStandardReports(DataSet aRawData, DataSet aTransformedData)
		{
			MessageManager.LogVerbose("ConvertStandardReports - Collapsing report parameters into one table.");

			// These lookups are built once and reused for every row of every listed table.
			IEnumerable<string> tableList = getTableList();
			Dictionary<int, string> reportTypeConfigLookup = LoadReportTypeToConfigLookup();

			DataTable baseReports = aTransformedData.Tables["tblReport_Base"];

			Dictionary<int, int> retiredSpectrumReports = LoadSpectrumReports();

			Dictionary<int, int> queueSpectrum = LoadQueueSpectrumByMediaServer();

			foreach (string tableName in tableList)
			{
				MessageManager.LogVerbose(string.Format("ConvertStandardReports - Processing table {0}", tableName));
				if (aRawData.Tables.Contains(tableName))
				{
					DataTable oldReportTable = aRawData.Tables[tableName];
					foreach (DataRow oldReportRow in oldReportTable.Rows)
					{
						bool isRetiredSpectrumReport = false;
						// Each old parameter row belongs to a base report through FKBaseReport.
						// Rows whose base report is not in the transformed tblReport_Base are
						// skipped.
						DataRow newReportRow = DataSetUtil.FindByPkey(baseReports, new Guid(oldReportRow["FKBaseReport"].ToString()));
						if (newReportRow != null)
						{
							// Check for renamed spectrum reports...
							int reportType = (int)newReportRow["FKReport"];
							// reportType keeps the id from before the spectrum swap. The FKDevice
							// case below uses it for its config-table lookup, while the media
							// server step uses the swapped FKReport.
							if (retiredSpectrumReports.ContainsKey(reportType))
							{
								newReportRow["FKReport"] = retiredSpectrumReports[reportType];
								isRetiredSpectrumReport = true;
							}

							// Filled from the row's columns in column order, then stored in
							// ReportParameters once the loop ends.
							Parameters reportParameters = new Parameters();

							foreach (DataColumn column in oldReportTable.Columns)
							{
								var parameterDisplayValue = string.Empty;
								var parameterValue = string.Empty;
								var parameterName = string.Empty;
								var parameterDisplay = string.Empty;
								switch (column.ColumnName)
								{
									case "StartDate":
									case "EndDate":
									case "ReportParameters":
										// Just copy
										newReportRow[column.ColumnName] = oldReportRow[column.ColumnName];
										break;
									case "ForecastOptions":
										// check for empty string
										var forecastOptions = oldReportRow["ForecastOptions"].ToString();
										// Both an empty string and the literal text "null" count
										// as no forecast and are stored as DBNull.
										if (forecastOptions.Length > 0 && forecastOptions != "null")
										{
											newReportRow[column.ColumnName] = oldReportRow["ForecastOptions"];
										}
										else
										{
											newReportRow[column.ColumnName] = DBNull.Value;
										}
										break;
									// Only the Monday column triggers this case, and it reads all
									// seven day flags. The other day columns fall through and add
									// nothing. For example, with Mon, Wed and Sun set, a normal
									// report gets IncludeDays "1,0,1,0,0,0,1".
									case "IncludeDataForMon":
										if (isRetiredSpectrumReport)
										{
											// Spectrum reports get day numbers instead of flags.
											// Sunday is written as 7 because DayOfWeek.Sunday is
											// 0, which would read as excluded. For example, with
											// Mon, Wed and Sun set, the value is "1,0,3,0,0,0,7".
											parameterName = "WeekDays";
											parameterValue = string.Format("{0},{1},{2},{3},{4},{5},{6}",
												Convert.ToBoolean(oldReportRow["IncludeDataForMon"]) ? (int)DayOfWeek.Monday : 0,
												Convert.ToBoolean(oldReportRow["IncludeDataForTue"]) ? (int)DayOfWeek.Tuesday : 0,
												Convert.ToBoolean(oldReportRow["IncludeDataForWed"]) ? (int)DayOfWeek.Wednesday : 0,
												Convert.ToBoolean(oldReportRow["IncludeDataForThu"]) ? (int)DayOfWeek.Thursday : 0,
												Convert.ToBoolean(oldReportRow["IncludeDataForFri"]) ? (int)DayOfWeek.Friday : 0,
												Convert.ToBoolean(oldReportRow["IncludeDataForSat"]) ? (int)DayOfWeek.Saturday : 0,
												Convert.ToBoolean(oldReportRow["IncludeDataForSun"]) ? 7 : 0);
										}
										else
										{
											parameterName = "IncludeDays";
											parameterValue = string.Format("{0},{1},{2},{3},{4},{5},{6}",
												Convert.ToBoolean(oldReportRow["IncludeDataForMon"]) ? 1 : 0,
												Convert.ToBoolean(oldReportRow["IncludeDataForTue"]) ? 1 : 0,
												Convert.ToBoolean(oldReportRow["IncludeDataForWed"]) ? 1 : 0,
												Convert.ToBoolean(oldReportRow["IncludeDataForThu"]) ? 1 : 0,
												Convert.ToBoolean(oldReportRow["IncludeDataForFri"]) ? 1 : 0,
												Convert.ToBoolean(oldReportRow["IncludeDataForSat"]) ? 1 : 0,
												Convert.ToBoolean(oldReportRow["IncludeDataForSun"]) ? 1 : 0);
										}
										break;
									// Start/end hour and business-day columns all map onto the
									// same low/high interval parameter names. Only the
									// FKLowTimeInterval and FKHighTimeInterval cases fill a
									// display text.
									case "FKInterval_StartHour":
										// Start Hour mapped to Low time interval.
										parameterName = "FKLowTimeInterval";
										parameterValue = oldReportRow["FKInterval_StartHour"].ToString();
										break;
									case "FKInterval_EndHour":
                                        // End Hour mapped to High time interval.
										parameterName = "FKHighTimeInterval";
										parameterValue = oldReportRow["FKInterval_EndHour"].ToString();
										break;
									case "FKLowTimeInterval":
										parameterName = "FKLowTimeInterval";
										parameterValue = oldReportRow["FKLowTimeInterval"].ToString();
										// The interval id is parsed as an int for its display
										// text, so a non-numeric value throws here.
										parameterDisplayValue = ConvertIntervalToDisplay(Convert.ToInt32(parameterValue));
										break;
									case "FKHighTimeInterval":
										parameterName = "FKHighTimeInterval";
										parameterValue = oldReportRow["FKHighTimeInterval"].ToString();
										parameterDisplayValue = ConvertIntervalToDisplay(Convert.ToInt32(parameterValue));
										break;
									case "FKInterval_StartBusinessDay":
										// Copy Start Business Day to the low time interval
										parameterName = "FKLowTimeInterval";
										parameterValue = oldReportRow["FKInterval_StartBusinessDay"].ToString();
										break;
									case "FKInterval_EndBusinessDay":
										// Copy End Business Day to high time interval
										parameterName = "FKHighTimeInterval";
										parameterValue = oldReportRow["FKInterval_EndBusinessDay"].ToString();
										break;
									case "FKReportPeriodInterval":
										parameterName = "FKReportPeriodInterval";
										// Swapped spectrum reports get a fixed period interval no
										// matter what the old row held.
										parameterValue = isRetiredSpectrumReport ? "5" : oldReportRow[column.ColumnName].ToString();
										break;
									case "OverMidnight":
										parameterName = "ReportMode";
										// OverMidnight true gives ReportMode "2", and false gives
										// "1".
										parameterValue = Convert.ToBoolean(oldReportRow[column.ColumnName]) ? "2" : "1";
										break;
									case "FKQueue_Benefit":
									case "FKQueue_Provider":
									case "FKQueue":
										// Queue, agent group, DNIS group, queue group and team
										// columns all become FKDevice parameters. When a value is
										// present, its label from GetDisplayInfo goes into both
										// Value2 and Display.
										parameterName = "FKDevice";
										parameterValue = oldReportRow[column.ColumnName].ToString();
										// May not always have a provider/benefit
										if (!string.IsNullOrEmpty(parameterValue))
										{
											var cleanDisplay = GetDisplayInfo(new Guid(oldReportRow[column.ColumnName].ToString()), cQueueTable, aTransformedData);
											parameterDisplayValue = cleanDisplay;
											parameterDisplay = cleanDisplay;
										}
										break;
									case "FKAgentGroup":
										// Handle Agent Groups
										parameterName = "FKDevice";
										parameterValue = oldReportRow[column.ColumnName].ToString();
										// May not always have an agent group
										if (!string.IsNullOrEmpty(parameterValue))
										{
											var cleanDisplay = GetDisplayInfo(new Guid(oldReportRow[column.ColumnName].ToString()), cAgentGroupTable, aTransformedData);
											parameterDisplayValue = cleanDisplay;
											parameterDisplay = cleanDisplay;
										}
										break;
									case "FKDNISGroup":
										// Handle DNIS Groups
										parameterName = "FKDevice";
										parameterValue = oldReportRow[column.ColumnName].ToString();
										// May not always have a DNIS group
										if (!string.IsNullOrEmpty(parameterValue))
										{
											var cleanDisplay = GetDisplayInfo(new Guid(oldReportRow[column.ColumnName].ToString()), "tblConfig_DnisGroup", aTransformedData);
											parameterDisplayValue = cleanDisplay;
											parameterDisplay = cleanDisplay;
										}
										break;
									case "FKQueueGroup":
									case "FKQueueGroup1":
									case "FKQueueGroup2":
									case "FKQueueGroup3":
									case "FKQueueGroup4":
									case "FKQueueGroup5":
										// Handle QueueGroups
										parameterName = "FKDevice";
										parameterValue = oldReportRow[column.ColumnName].ToString();
										// May not always have a queue group
										if (!string.IsNullOrEmpty(parameterValue))
										{
											var cleanedDisplay = GetDisplayInfo(new Guid(oldReportRow[column.ColumnName].ToString()), "tblConfig_QueueGroup", aTransformedData);
											parameterDisplayValue = cleanedDisplay;
											parameterDisplay = cleanedDisplay;
										}
										break;
									case "FKTeam":
										// Handle Teams
										parameterName = "FKDevice";
										parameterValue = oldReportRow[column.ColumnName].ToString();
										// May not always have a team
										if (!string.IsNullOrEmpty(parameterValue))
										{
											var cleanedDisplay = GetDisplayInfo(new Guid(oldReportRow[column.ColumnName].ToString()), "tblConfig_Team", aTransformedData);
											parameterDisplay = cleanedDisplay;
											parameterDisplayValue = cleanedDisplay;
										}
										break;
									case "DisableExtendedHours":
										parameterName = "DisableExtendedHours";
										parameterValue = oldReportRow[column.ColumnName].ToString();
										break;
									case "FKExtendedHoursEnd":
										parameterName = "ExtendedEnd";
										parameterValue = oldReportRow[column.ColumnName].ToString();
										break;
									case "FKDevice":
										//"FKDevice" is one of the columns in a bunch of tables.
										parameterName = "FKDevice";
										parameterValue = oldReportRow[column.ColumnName].ToString();
										// The config table comes from reportTypeConfigLookup keyed
										// by the pre-swap report type. Types missing from the
										// lookup get a parameter with no display text.
										if (!string.IsNullOrEmpty(parameterValue) && reportTypeConfigLookup.ContainsKey(reportType))
										{
											var cleanDisplay = GetDisplayInfo(new Guid(oldReportRow[column.ColumnName].ToString()), reportTypeConfigLookup[reportType], aTransformedData);
											parameterDisplayValue = cleanDisplay;
											parameterDisplay = cleanDisplay;
										}

										break;
								}

								// Add this to the base column

								if (!string.IsNullOrEmpty(parameterName))
								{
									var newReportParameter = new ReportParameter
									{
										Name = parameterName,
										Value = parameterValue,
										Value2 = parameterDisplay,
										Display = parameterDisplayValue
									};
									reportParameters.Add(newReportParameter);
								}
							}

							// Add the media server with spectrum reports
							if (isRetiredSpectrumReport && queueSpectrum.ContainsKey((int)newReportRow["FKReport"]))
							{
								var spectrumQueue = queueSpectrum[(int)newReportRow["FKReport"]];

								var newReportParameter = new ReportParameter
								{
									Name = "MediaServer",
									Value = spectrumQueue.ToString()
								};
								reportParameters.Add(newReportParameter);
							}

							// Save these parameters.
							newReportRow["ReportParameters"] = reportParameters;
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps report ids, as they read after the retired-spectrum swap, to the value stored in
		/// the MediaServer parameter in ConvertStandardReports.
		/// </summary>
		private static Dictionary<int, int> LoadQueueSpectrumByMediaServer()
		{
			Dictionary<int, int> returnValue = new Dictionary<int, int> 
			{ 
				{ 7, 1 }, { 8, 1 }, { 15, 1 },		// TOTAL_QUEUE_SUMMARY_PERIOD 
				{ 139, 1 },							// TOTAL_QUEUE_SUMMARY_INTERVAL
				{ 175, 2 }, { 177, 2 }, { 179, 2},	// TOTAL_QUEUE_SUMMARY_SINGLE_DEVICE
				{ 193, 7 }, { 195, 7 }, { 197, 7 }, { 199, 7 },	// SERVICE_QUEUE_SUMMARY_GRAPH
				{ 222, 4 }, { 224, 4 }, { 226, 4 },			// AGGREGATE_QUEUE_SERVICE_LEVEL_HORIZ_INT_GRAPH
				{ 409, 1 },						// TOTAL_QUEUE_SUMMARY_FORECAST
				{800, 15}, {801, 15}, {802, 15} // Agent Group Reports
			};
			return returnValue;
		}

		/// <summary>
		/// Applies the retired spectrum report swap to security report list members. If the list
		/// already holds the replacement report, the retired row is deleted; otherwise its FKReport
		/// is changed to the replacement id.
		/// </summary>
		private static void UpdateRetiredSpectrumSecurityReportList(DataSet aTransformedData)
		{
			var report2replace = LoadSpectrumReports();
			if (aTransformedData.Tables.Contains("tblSecurity_ReportList_Members"))
			{
				DataTable reportList = aTransformedData.Tables["tblSecurity_ReportList_Members"];
				// Walking backwards keeps lower indexes valid when Delete removes a newly added
				// row from the collection.
				for (int i = reportList.Rows.Count - 1; i >= 0; i--)
				{
					var fkReport = (int)reportList.Rows[i]["FKReport"];
					if (report2replace.ContainsKey(fkReport))
					{
						var reportId = report2replace[fkReport];
						var count =
							reportList.Select(string.Format("FKReport = {0} AND FKReportList = '{1}'",
								reportId, reportList.Rows[i]["FKReportList"])).Length;
						// Select skips deleted rows by default, and rows changed earlier in this
						// loop already hold the new id. For example, if two retired ids map to one
						// replacement in the same list, the first row handled is changed and the
						// second is deleted.
						if (count > 0)
						{
							reportList.Rows[i].Delete();
						}
						else
						{
							reportList.Rows[i]["FKReport"] = reportId;
						}
					}
				}
			}
		}

		//Need to calculate RunNextDate in report schedules. BWNG-2481
		private static void UpdateScheduleRunNextDate(DataSet aTransformedData)
		{
			// Sets RunNextDate on every report schedule from its FKRunTime, using
			// ReportHelper.CalculateNextRunDate.
			if (aTransformedData.Tables.Contains("tblReport_Schedules"))
			{
				DataTable reportSchedules = aTransformedData.Tables["tblReport_Schedules"];
				foreach (DataRow reportSchedule in reportSchedules.Rows)
				{
					var runTime = (RunTimes)reportSchedule["FKRunTime"];
					int multiplier;

					// The multiplier is parsed from the same FKRunTime value and stays 0 if
					// parsing fails.
					int.TryParse(reportSchedule["FKRunTime"].ToString(), out multiplier);
					reportSchedule["RunNextDate"] = ReportHelper.CalculateNextRunDate(runTime, multiplier);
				}
			}
		}

		/// <summary>
		/// The old per-type report parameter tables that ConvertStandardReports processes, in this
		/// order. Tables missing from the raw data are skipped there.
		/// </summary>
		private static IEnumerable<string> getTableList()
		{
			List<string> returnValue = new List<string>
			{
				{"tblReport_Custom_BenefitAndProvider"},
				{"tblReport_Custom_BrimeRa4Sight"},
				{"tblReport_Custom_BusinessLinePerformanceByPeriod"},
				{"tblReport_Custom_BusinessLinePerformanceByQueue"},
				{"tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue"},
				{"tblReport_Custom_DnisGroupbyAreaCodeByDnis"},
				{"tblReport_Custom_BRIRERAAgentGroupDataReport"},
				{"tblReport_Custom_BRIRERAQueueGroupDataReport"},
				{"tblReport_Custom_TelreVo"},
				{"tblReport_SingleDevice"},
				{"tblReport_SingleDeviceStartEndDate"},
				{"tblReport_SingleDeviceStartEndDateWithSecondIntDevice"},
				{"tblReport_Standard"},
				{"tblReport_StartEndDate"},
				{"tblReport_SubmitFlexibleReport"},
				{"tblReport_SubmitRDLReport"}
			};

			return returnValue;
		}

		/// <summary>
		/// Builds a display label for a device row found by Pkey in the named transformed table, in
		/// the form "[MediaServer] Reporting - Name". For example, a row with media server "MS1",
		/// Reporting "100" and Name "Sales" gives "[MS1] 100 - Sales".
		/// </summary>
		private static string GetDisplayInfo(Guid deviceId, string configTableName, DataSet aTransformedData)
		{
			var returnValue = new StringBuilder();
			DataTable deviceTable = aTransformedData.Tables[configTableName];
			DataRow deviceRow = DataSetUtil.FindByPkey(deviceTable, deviceId);

			if (deviceRow != null)
			{
				// The media server prefix is added only when the table has the node column, the
				// row's value is set, and that server exists in the transformed media server
				// table.
				if (deviceTable.Columns.Contains(columnFKNode) && deviceRow[columnFKNode] != DBNull.Value)
				{
					DataRow mediaServerRow = DataSetUtil.FindByPkey(aTransformedData.Tables[cMediaServerTable], deviceRow[columnFKNode]);
					if (mediaServerRow != null)
					{
						returnValue.AppendFormat("[{0}] ", mediaServerRow["Name"]);
					}
				}

				if (deviceTable.Columns.Contains("Reporting"))
				{
					returnValue.AppendFormat("{0} - ", deviceRow["Reporting"]);
				}
				// Tables without a Name column, such as person tables, fall back to "FirstName
				// LastName".
				if (deviceTable.Columns.Contains("Name"))
				{
					returnValue.AppendFormat("{0}", deviceRow["Name"]);
				}
				else if (deviceTable.Columns.Contains("FirstName"))
				{
					returnValue.AppendFormat("{0} {1}", deviceRow["FirstName"], deviceRow["LastName"]);
				}

			}

			// Returns an empty string when the device row is not found.
			return returnValue.ToString();
		}

	}
}
