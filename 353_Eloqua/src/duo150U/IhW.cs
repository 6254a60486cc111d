/*
 * Lists the columns of an Eloqua table. W chooses the Bulk API or the other path through D and
 * sets elementName. It writes an ID key column and, off the Bulk API, a fixed column list for
 * Contact, Account or Campaign. It then passes Igg, the input and this object to I. Rows handed to
 * p become further columns. useBulkApi and columns are set in W and read in p, so p relies on W
 * having run first on the same instance.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace duo150U {
	internal class IhW : IUt, Ug, IN {
		/// <summary>
		/// Each entry is {column name shown to callers, Eloqua field name, data type}. p compares
		/// incoming names against the second value, so C_EmailAddress is recognised as the
		/// EmailAddress column that W already wrote.
		/// </summary>
		private static String[][] contactColumns = new String[][] {
				new String[] {"Name", "Name", "string"},
					new String[] {"AccountName", "AccountName", "string"},
					new String[] {"BouncebackDate", "BouncebackDate", "string"},
					new String[] {"IsBounceback", "IsBounceback", "boolean"},
					new String[] {"IsSubscribed", "IsSubscribed", "boolean"},
					new String[] {"PostalCode", "PostalCode", "string"},
					new String[] {"Province", "Province", "string"},
					new String[] {"SubscriptionDate", "SubscriptionDate", "datetime"},
					new String[] {"UnsubscriptionDate", "UnsubscriptionDate", "datetime"},
					new String[] {"CreatedAt", "CreatedAt", "datetime"},
					new String[] {"CreatedBy", "CreatedBy", "string"},
					new String[] {"AccessedAt", "AccessedAt", "datetime"},
					new String[] {"CurrentStatus", "CurrentStatus", "string"},
					new String[] {"Depth", "Depth", "string"},
					new String[] {"UpdatedAt", "UpdatedAt", "datetime"},
					new String[] {"UpdatedBy", "UpdatedBy", "string"},
					new String[] {"EmailAddress", "C_EmailAddress", "string"},
					new String[] {"FirstName", "C_FirstName", "string"},
					new String[] {"LastName", "C_LastName", "string"},
					new String[] {"Company", "C_Company", "string"},
					new String[] {"Address1", "C_Address1", "string"},
					new String[] {"Address2", "C_Address2", "string"},
					new String[] {"Address3", "C_Address3", "string"},
					new String[] {"City", "C_City", "string"},
					new String[] {"Country", "C_Country", "string"},
					new String[] {"MobilePhone", "C_MobilePhone", "string"},
					new String[] {"BusinessPhone", "C_BusPhone", "string"},
					new String[] {"Fax", "C_Fax", "string"},
					new String[] {"Title", "C_Title", "string"},
					new String[] {"SalesPerson", "C_SalesPerson", "string"}
			};
		/// <summary>
		/// Same layout as contactColumns; the Account address fields use the M_ prefix in their
		/// second value.
		/// </summary>
		private static String[][] accountColumns = new String[][] {
				new String[] {"Name", "Name", "string"},
					new String[] {"PostalCode", "PostalCode", "string"},
					new String[] {"Province", "Province", "string"},
					new String[] {"Description", "Description", "string"},
					new String[] {"FolderId", "FolderId", "string"},
					new String[] {"CreatedAt", "CreatedAt", "datetime"},
					new String[] {"CreatedBy", "CreatedBy", "string"},
					new String[] {"AccessedAt", "AccessedAt", "datetime"},
					new String[] {"CurrentStatus", "CurrentStatus", "string"},
					new String[] {"Depth", "Depth", "string"},
					new String[] {"UpdatedAt", "UpdatedAt", "datetime"},
					new String[] {"UpdatedBy", "UpdatedBy", "string"},
					new String[] {"Permissions", "Permissions", "string"},
					new String[] {"Address1", "M_Address1", "string"},
					new String[] {"Address2", "M_Address2", "string"},
					new String[] {"Address3", "M_Address3", "string"},
					new String[] {"City", "M_City", "string"},
					new String[] {"Country", "M_Country", "string"},
					new String[] {"BusinessPhone", "M_BusPhone", "string"}
			};
		/// <summary>
		/// Same layout; here both names are equal in every entry.
		/// </summary>
		private static String[][] campaignColumns = new String[][] {
				new String[] {"Name", "Name", "string"},
					new String[] {"ActualCost", "ActualCost", "double"},
					new String[] {"BudgetedCost", "BudgetedCost", "double"},
					new String[] {"CampaignType", "CampaignType", "string"},
					new String[] {"CrmId", "CrmId", "string"},
					new String[] {"EndAt", "EndAt", "datetime"},
					new String[] {"EndValues", "EndValues", "string"},
					new String[] {"IsMemberAllowedReEntry", "IsMemberAllowedReEntry", "boolean"},
					new String[] {"IsReadOnly", "IsReadOnly", "boolean"},
					new String[] {"Product", "Product", "string"},
					new String[] {"Region", "Region", "string"},
					new String[] {"StartAt", "StartAt", "datetime"},
					new String[] {"CreatedAt", "CreatedAt", "datetime"},
					new String[] {"CreatedBy", "CreatedBy", "string"},
					new String[] {"AccessedAt", "AccessedAt", "datetime"},
					new String[] {"CurrentStatus", "CurrentStatus", "string"},
					new String[] {"Depth", "Depth", "string"},
					new String[] {"UpdatedAt", "UpdatedAt", "datetime"},
					new String[] {"UpdatedBy", "UpdatedBy", "string"},
					new String[] {"Permissions", "Permissions", "string"},
					new String[] {"ScheduledFor", "ScheduledFor", "datetime"},
					new String[] {"SourceTemplatedId", "SourceTemplatedId", "string"},
					new String[] {"FolderId", "FolderId", "string"}
			};
		/// <summary>
		/// Assigned by W only off the Bulk API, where a custom table gets an empty array; in Bulk
		/// mode W leaves it untouched.
		/// </summary>
		private String[][] columns;
		/// <summary>
		/// Written by W from D and read by p to choose how each returned row becomes a column.
		/// </summary>
		private Boolean useBulkApi = false;

		public void W(dh context) {
			this.j = context;
			oM input = Uz.M(context.oX());
			this.P(input);
			String tableName = input.op("tableName");
			useBulkApi = D(input, tableName);
			// A name such as Custom_Leads, as produced by IhI, is treated as custom and is also
			// passed to s with the input.
			Boolean isCustom = tableName.StartsWith("Custom_");
			if(isCustom) {
				this.s(tableName, input);
			}
			// In Bulk mode only Contact, Account and custom tables are accepted; Campaign and
			// every other built-in name raise the BulkListColumns error.
			if(useBulkApi) {
				if(Fg.L(tableName, "Contact")) {
					input.oW("elementName", "Contact");
				}
				else if(Fg.L(tableName, "Account")) {
					input.oW("elementName", "Account");
				}
				else if(isCustom) {
					input.oW("elementName", tableName);
				}
				else {
					throw IIz.J("BulkListColumns", "The schema for the table {0} could not be loaded.", new Object[] {tableName});
				}
			}
			else {
				// Off the Bulk API the request targets ContactField, AccountField or
				// CampaignField, and the matching fixed column list is chosen at the same time.
				if(Fg.L(tableName, "Contact")) {
					input.oW("elementName", "ContactField");
					columns = contactColumns;
				}
				else if(Fg.L(tableName, "Account")) {
					input.oW("elementName", "AccountField");
					columns = accountColumns;
				}
				else if(Fg.L(tableName, "Campaign")) {
					input.oW("elementName", "CampaignField");
					columns = campaignColumns;
				}
				else if(isCustom) {
					input.oW("elementName", tableName);
					// A custom table has no fixed columns, so p emits every named field it
					// receives.
					columns = new String[][] {};
				}
				else {
					throw IIz.J("ListColumns", "The schema for the table {0} could not be loaded.", new Object[] {tableName});
				}
			}
			input.oW("depth", "complete");
			// PageSize is overwritten with null for this request, whatever value the caller
			// passed.
			input.oW("PageSize", (String)null);
			// The ID key column is written before all other columns. In Bulk mode only Contact and
			// Account get one, so a custom table in Bulk mode has no ID row.
			if(useBulkApi) {
				if(Fg.L(tableName, "Contact") || Fg.L(tableName, "Account")) {
					this.WriteIdColumn(tableName);
				}
			}
			else {
				j.ph("columnname", "ID");
				j.ph("internalcolumnname", "id");
				j.ph("isKey", "true");
				j.ph("IsReadOnly", "true");
				j.ph("SystemDataType", "string");
				j.od();
			}
			if(!useBulkApi) {
				// Each fixed entry puts its shown name into both columnname and
				// internalcolumnname, and its Eloqua field name into selectcolumnname. For
				// example, {"BusinessPhone", "C_BusPhone", "string"} gives columnname
				// BusinessPhone and selectcolumnname C_BusPhone.
				for(Int32 index = 0; index < columns.Length; index += 1) {
					j.ph("columnname", columns[index][0]);
					j.ph("internalcolumnname", columns[index][0]);
					j.ph("isKey", "false");
					j.ph("IsReadOnly", "false");
					j.ph("SystemDataType", columns[index][2]);
					j.ph("selectcolumnname", columns[index][1]);
					j.od();
				}
			}
			((ds)(Object)j).I(new Igg(), input, this);
		}

		/// <summary>
		/// Emits the Bulk-mode ID key row. statement is set only for Contact and Account, the two
		/// names W calls this method with.
		/// </summary>
		private void WriteIdColumn(String tableName) {
			j.ph("columnname", "ID");
			if(Fg.L(tableName, "Contact")) {
				j.ph("statement", "{{Contact.Id}}");
			}
			else if(Fg.L(tableName, "Account")) {
				j.ph("statement", "{{Account.Id}}");
			}
			j.ph("internalcolumnname", "id");
			j.ph("isKey", "true");
			j.ph("IsReadOnly", "true");
			j.ph("SystemDataType", "string");
			j.od();
		}
		
		public String r() {
			String info = "";
			return info;
		}

		public void p(oM row) {
			// In Bulk mode a field needs both name and internalName to pass the tM.eV checks, and
			// its dataType is passed through i.
			if(useBulkApi) {
				String name = row.op("name");
				String internalName = row.op("internalName");
				if(!tM.eV(name) && !tM.eV(internalName)) {
					row.oW("columnname", name);
					row.oW("internalcolumnname", internalName);
					row.oW("IsReadOnly", "false");
					row.oW("isKey", "false");
					row.oW("SystemDataType", i(row.op("dataType")));
					j.od();
				}
			}
			else {
				// Otherwise internalname is used, with name as the fallback; a row that has
				// neither is skipped.
				String columnName = row.op("internalname");
				if(tM.eV(columnName)) {
					columnName = row.op("name");
				}
				if(tM.eV(columnName)) {
					return;
				}
				// Fields whose name matches a fixed entry's Eloqua field name are skipped because
				// W already wrote them. The rest become custom columns keyed by the row's id.
				// While columns is null, nothing is emitted.
				if(columns != null) {
					for(Int32 index = 0; index < columns.Length; index += 1) {
						if(Fg.L(columnName, columns[index][1])) {
							return;
						}
					}
					row.oW("columnname", columnName);
					row.oW("internalcolumnname", row.op("id"));
					row.oW("isCustomColumn", "true");
					row.oW("SystemDataType", i(row.op("dataType")));
					j.od();
				}
			}
		}
	}
}
