/*
 * Builds, once per process, a lookup of script text for each data source and hands out read-only
 * views of it. The static constructor fills SchemaMap with one upper-cased source name,
 * DYNAMICSCRM, paired with a table of XML scripts keyed by upper-cased file names such as
 * SYS_TABLES.RSD or ASSIGN.RSB. Callers get an instance through Get or Get(dataSourceName), which
 * sets the instance's ScriptTable to that source's table. GetScript, Exists and GetTableNames then
 * read that table. Every key is upper case, and both Get and GetScript upper-case their arguments,
 * so lookups ignore the caller's casing.
 */
using System;
using System.IO;

namespace rms220i {
    /// <summary>
    /// Maintains a list of schemas that are gotten from each 'DataSource' that appears 
    /// in the provider.
    /// </summary>
    class Dt_TableSchemas {
        #region [ 'Shared' Constructors/Destructors/Members/Methods ]
        // 'Maps' a 'DataSourceName' to its associated 'SchemaHash'.
        private static Hzs<string, Hzs<string, string>> SchemaMap;
        // Make sure no one outside can instantiate this object; use the 'Get' methods instead.
        private Dt_TableSchemas() {}
        /// <summary>
        /// The C# runtime runs this static constructor once, before Get first touches SchemaMap, so
        /// every instance sees the full set of scripts. It fills the map in one pass: it creates
        /// the outer map, creates the DynamicsCRM script table, passes the table to SchemaMap.d,
        /// and then passes each script to dynamicscrmTable.d. Any new script must be added here
        /// with an upper-case key. Otherwise GetScript, which upper-cases the name it is asked for,
        /// cannot match it.
        /// </summary>
        static Dt_TableSchemas() {
            // Create the COMPLETE table of all providers table/procedure schemas.
            SchemaMap = new Hzs<string, Hzs<string, string>>();

            // Create the 'Dynamics CRM' table scripts.
            Hzs<string, string> dynamicscrmTable = new Hzs<string, string>();
            // The source key is upper-cased here, and Get upper-cases its argument the same way.
            // So "DynamicsCRM", "dynamicscrm" and "DYNAMICSCRM" all become DYNAMICSCRM and reach
            // this table. The table object is passed before any script is added to it. The later d
            // calls all go to dynamicscrmTable, not to SchemaMap.
            SchemaMap.d("DynamicsCRM".ToUpper(), dynamicscrmTable);
// ############################################################################### 
   //  File: OptionSetInfo.RSD

            System.Text.StringBuilder resultj = null;
            // The OptionSetInfo script is built piece by piece rather than as one concatenated
            // literal. None of the fragments end in a newline, so ToString yields a single long
            // line. The fragments are joined directly, except where a "\t" append puts a tab
            // character between them.
            resultj = new System.Text.StringBuilder();
            // This opening element is closed only by the last append before ToString. The
            // method-specific script elements further down sit inside it, and each is closed
            // separately.
            resultj.Append("<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">");
            resultj.Append("\t");
            // The info block declares the script's columns. TableName, ColumnName and OptionSetInt
            // carry key="true". DisplayName and OptionSetString carry key="false". All five are
            // declared with isNullable="false".
            resultj.Append("  <rsb:info title=\"OptionSetInfo\" description=\"Gets basic information about the OptionSet values available for a given table and displays the mapping of OptionSet string values to OptionSet int values.\">");
            resultj.Append("\t");
            resultj.Append("    <attr name=\"TableName\"                xs:type=\"string\"       readonly=\"false\"     key=\"true\"      isNullable=\"false\"          description=\"The table to retrieve information about. This must be specified as an input.\"/>");
            resultj.Append("    <attr name=\"ColumnName\"               xs:type=\"string\"       readonly=\"false\"     key=\"true\"      isNullable=\"false\"          description=\"The internal name of the column.\"/>");
            resultj.Append("    <attr name=\"DisplayName\"              xs:type=\"string\"       readonly=\"false\"     key=\"false\"     isNullable=\"false\"         description=\"The column name.\"/>");
            resultj.Append("    <attr name=\"OptionSetString\"          xs:type=\"string\"       readonly=\"false\"     key=\"false\"     isNullable=\"false\"         description=\"A string value for the OptionSet column.\"/>");
            resultj.Append("    <attr name=\"OptionSetInt\"             xs:type=\"integer\"      readonly=\"false\"     key=\"true\"      isNullable=\"false\"          description=\"A int value for the OptionSet column.\"/>");
            // From DataType on, the columns use readonly="true" and required="false" instead of
            // the key and isNullable pair used by the first five. They describe metadata returned
            // to the caller rather than values it supplies.
            resultj.Append("        <attr name=\"DataType\"                 xs:type=\"string\"       readonly=\"true\"      required=\"false\"          description=\"The system data type for the column.\"/>");
            resultj.Append("    <attr name=\"DataSourceDataType\"       xs:type=\"string\"       readonly=\"true\"      required=\"false\"          description=\"The Dynamics CRM data type for the column before conversion to the system data type.\"/>");
            resultj.Append("    <attr name=\"Description\"              xs:type=\"string\"       readonly=\"true\"      required=\"false\"          description=\"A description for the column if available.\"/>");
            resultj.Append("    <attr name=\"IsReadOnly\"               xs:type=\"boolean\"      readonly=\"true\"      required=\"false\"          description=\"Boolean determining if the column is read-only or not.\"/>");
            // The wildcard output name declares the script's output with "*" instead of a fixed
            // list of fields.
            resultj.Append("        <output name=\"*\" desc=\"\"/>");
            resultj.Append("   </rsb:info>");

            // This is the only check that copies into a different attribute. When _input.TableName
            // is present, its value is copied into _input.Table, so the ops called below receive
            // the table under both names.
            resultj.Append("    <rsb:check attr=\"_input.TableName\">");
            resultj.Append("    <rsb:set attr=\"_input.Table\" value=\"[_input.TableName]\"/>");
            resultj.Append("  </rsb:check>");

            // Each of the remaining check blocks, from DisplayName to Description, sets an input
            // attribute to the bracketed value of that same attribute. The result is the value the
            // attribute already held.
            resultj.Append("  <rsb:check attr=\"_input.DisplayName\">");
            resultj.Append("    <rsb:set attr=\"_input.DisplayName\" value=\"[_input.DisplayName]\" />");
            resultj.Append("  </rsb:check>");

            resultj.Append("  <rsb:check attr=\"_input.OptionSetString\">");
            resultj.Append("    <rsb:set attr=\"_input.OptionSetString\" value=\"[_input.OptionSetString]\" />");
            resultj.Append("  </rsb:check>");

            resultj.Append("  <rsb:check attr=\"_input.OptionSetInt\">");
            resultj.Append("    <rsb:set attr=\"_input.OptionSetInt\" value=\"[_input.OptionSetInt]\" />");
            resultj.Append("  </rsb:check>");

            resultj.Append("  <rsb:check attr=\"_input.ColumnName\">");
            resultj.Append("    <rsb:set attr=\"_input.ColumnName\" value=\"[_input.ColumnName]\" />");
            resultj.Append("  </rsb:check>");

            resultj.Append("  <rsb:check attr=\"_input.DataType\">");
            resultj.Append("    <rsb:set attr=\"_input.DataType\" value=\"[_input.DataType]\" />");
            resultj.Append("  </rsb:check>");

            resultj.Append("  <rsb:check attr=\"_input.DataSourceDataType\">");
            resultj.Append("    <rsb:set attr=\"_input.DataSourceDataType\" value=\"[_input.DataSourceDataType]\" />");
            resultj.Append("  </rsb:check>");

            resultj.Append("  <rsb:check attr=\"_input.Description\">");
            resultj.Append("    <rsb:set attr=\"_input.Description\" value=\"[_input.Description]\" />");
            resultj.Append("  </rsb:check>");

            // Each method branch passes _input to a different op. GET reads the picklist mapping.
            // POST, Merge and DELETE each call their own execute op. All four branches push
            // whatever their op produces.
            resultj.Append("    <rsb:script method=\"GET\">");
            resultj.Append("    <rsb:call op=\"dynamicscrmadoGetPicklistMapping\" in=\"_input\">");
            resultj.Append("      <rsb:push />");
            resultj.Append("    </rsb:call>");
            resultj.Append("  </rsb:script>");

            resultj.Append("    <rsb:script method=\"POST\">");
            resultj.Append("    <rsb:call op=\"dynamicscrmadoExecutePostOptionSet\" in=\"_input\">");
            resultj.Append("      <rsb:push />");
            resultj.Append("    </rsb:call>");
            resultj.Append("  </rsb:script>");

            resultj.Append("  <rsb:script method=\"Merge\">");
            resultj.Append("    <rsb:call op=\"dynamicscrmadoExecuteMergeOptionSet\" in=\"_input\">");
            resultj.Append("      <rsb:push />");
            resultj.Append("    </rsb:call>");
            resultj.Append("  </rsb:script>");

            resultj.Append("  <rsb:script method=\"DELETE\">");
            resultj.Append("    <rsb:call op=\"dynamicscrmadoExecuteDeleteOptionSet\" in=\"_input\">");
            resultj.Append("      <rsb:push />");
            resultj.Append("    </rsb:call>");
            resultj.Append("  </rsb:script>");

            // This closes the outer rsb:script opened by the first append. Without it, the
            // fragments would not form a complete element.
            resultj.Append("  </rsb:script>");

            // The built text is passed under the upper-case key OPTIONSETINFO.RSD. A lookup such
            // as GetScript("OptionSetInfo.rsd") upper-cases its name to that same string and finds
            // this script.
            dynamicscrmTable.d("OPTIONSETINFO.RSD", resultj.ToString());
// ############################################################################### 
   //  File: Sys_Connect.RSD

dynamicscrmTable.d("SYS_CONNECT.RSD", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +

"  <rsb:info title=\"Sys_Connect\" description=\"This is a system table that allows you to test a connection.\">" +

"  </rsb:info>" +

"  <rsb:call op=\"dynamicscrmadoExecuteConnect\" >" +   //open connection
"     <rsb:push />" +
"  </rsb:call>" +
"</rsb:script>");
// ############################################################################### 
   //  File: Sys_data.RSD

dynamicscrmTable.d("SYS_DATA.RSD", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
  
"  <rsb:info title=\"sys_data\" description=\"This is a system table that provides data from the specified MSCRM. Normally you do not use this table directly. It is used when you access data from custom lists.\">" +
  
"    <attr name=\"Id\" desc=\"Name of the item being passed in.\" key=\"true\" />"+
"    <input name=\"*\" desc=\"Input varies depending on the table.\" />" +
"    <input name=\"Table\" desc=\"The name of the table.\" required=\"true\" /> " +
"    <input name=\"query\" desc=\"The SQL query.\" />     " +
 
"  </rsb:info>" +

"  <rsb:set attr=\"global.table\" value=\"[_input.Table]\"/>" +

"    <rsb:script method=\"GET\">" +
"     <rsb:call op=\"dynamicscrmadoExecuteSelect\" in=\"global,_input\">" + 
"      <rsb:push />" +
"    </rsb:call>" +
"  </rsb:script>" +

"  <rsb:script method=\"MERGE\">" +
"    <rsb:call op=\"dynamicscrmadoExecuteMerge\" in=\"global,_input\">" +
"      <rsb:push />" +
"    </rsb:call>" +
"  </rsb:script>" +
                
"  <rsb:script method=\"POST\">" +
"    <rsb:call op=\"dynamicscrmadoExecutePost\" in=\"global,_input\">" +
"      <rsb:push />" +
"    </rsb:call>" +
"  </rsb:script>" +
                
"  <rsb:script method=\"DELETE\">" +
"    <rsb:call op=\"dynamicscrmadoExecuteDelete\" in=\"global,_input\">" +
"      <rsb:push />" +
"    </rsb:call>" +
"  </rsb:script>" +

"</rsb:script>");
// ############################################################################### 
   //  File: Sys_Indexes.RSD

						dynamicscrmTable.d("SYS_INDEXES.RSD", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +

"  <rsb:info title=\"Sys_Indexes\" description=\"This is a system table that lists the indexes of the table.\">" +
"    <attr name=\"IndexName\"                    desc=\"The name of the index.\" />"+
"    <attr name=\"ColumnName\"                   desc=\"The name of the column.\" />"+
"    <attr name=\"CatalogName\"                  desc=\"The name of the catalog.\" />"+
"    <attr name=\"SchemaName\"                   desc=\"The name of the schema.\" />"+
"    <attr name=\"TableName\"                    desc=\"The name of the table.\" />"+
"    <attr name=\"IsUnique\"   xs:type=\"boolean\" desc=\"Indicates whether the index value is unique.\"/>"+
"    <attr name=\"IsPrimary\"  xs:type=\"boolean\" desc=\"Indicates whether the column is primary key.\"  />"+
"    <attr name=\"Type\"                         desc=\"The type of the column.\" />"+
"    <attr name=\"SortOrder\"                    desc=\"The order used in the collation of the index.\" />" +

"        <input name=\"TableName\" desc=\"The name of the table to list indexes for.\" />" +

"  </rsb:info>" +

"  <rsb:push op=\"coreListIndexes\" />" +

"</rsb:script>");
// ############################################################################### 
   //  File: Sys_TableColumns.RSD

						dynamicscrmTable.d("SYS_TABLECOLUMNS.RSD", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
						"\t" +
"  <rsb:info title=\"sys_tablecolumns\" description=\"This scripts lists the table columns.\">" +
						"\t" +
"    <attr name=\"ColumnName\" desc=\"The name of the column.\" />" +
"    <attr name=\"ColumnSize\" desc=\"The size of the column.\" />" +
"    <attr name=\"IsKey\" desc=\"Whether or not the column is a key.\" xs:type=\"boolean\" />" +
"    <attr name=\"SystemDataType\" desc=\"The data type of the column.\"/>" +
"    <attr name=\"IsReadOnly\" desc=\"Whether or not the column is read-only.\" xs:type=\"boolean\" />" +
"    <attr name=\"IsOwnedByDB\" desc=\"Whether or not the column is marked as primary for Entity Framework.\" xs:type=\"boolean\" />" +
"    <attr name=\"IsDbGenerated\" desc=\"Whether or not the column is marked as a database generated field for Entity Framework.\" xs:type=\"boolean\" />" +
"    <attr name=\"Description\" desc=\"The description of the column.\" />" +
"        <input name=\"TableName\" desc=\"The name of the table to describe.\" />" +

						"  </rsb:info>" +

"  <rsb:set attr=\"global.table\" value=\"[_input.TableName]\"/>" +
"  <rsb:set attr=\"global.crmversion\" value=\"CRM2011\"/>" +

"    <rsb:call op=\"dynamicscrmadoListColumns\" in=\"global\" out=column >" +
"    <rsb:push item=column />" +
"  </rsb:call>" +

						"  </rsb:script>");
// ############################################################################### 
   //  File: Sys_Tables.RSD

						dynamicscrmTable.d("SYS_TABLES.RSD", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
						"  <rsb:info title=\"sys_tables\" description=\"Lists the available tables.\">" +
						"    <attr name=\"Id\" />" +
						"    <attr name=\"SchemaName\" />" +
						"    <attr name=\"CatalogName\" />" +
						"    <attr name=\"TableType#\" />" +
						"    <attr name=\"TableName\" desc=\"The name of the table.\" />" +
						"  </rsb:info>" +
						"  <rsb:set attr=\"global.crmversion\" value=\"CRM2011\"/>" +
						"  <rsb:call op=\"dynamicscrmadoListTables\"  in=\"_input,global\" output=\"table\">" +
						"    <rsb:push item=\"table\" />" +
						"  </rsb:call>" +
						"</rsb:script>");
						// ###############################################################################
						
						//File: Assign.rsb
						dynamicscrmTable.d("ASSIGN.RSB", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
						"\t" +
  "  <rsb:info title=\"Assign\" description=\"Assigns an item to the specified user.\">" +
						"\t" +
  "    <input name=\"Table\" description=\"The table that has the item being assigned.\" required='true'/>" +
  "    <input name=\"Id\" description=\"The GUID of the item that is being assigned.\" required='true'/>" +
  "    <input name=\"AssigneeType\" description=\"The type of the assignee.  Accepted types are User or Team.\"  values='User, Team' required='true'/>" +
  "    <input name=\"AssigneeID\" description=\"The GUID of the assignee.\" required='true'/>" +
  "        <output name=\"Success\" desc=\"This field is true if the object was assigned to the new assignee, false otherwise.\"/>" +
  "   </rsb:info>" +
  "  <rsb:set attr=\"global.table\" value=\"[_input.Table]\"/>" +
  "  <rsb:set attr=\"global.id\" value=\"[_input.Id]\"/>" +
  "  <rsb:set attr=\"global.assigneetype\" value=\"[_input.AssigneeType]\"/>" +
  "  <rsb:set attr=\"global.assigneeid\" value=\"[_input.AssigneeID]\"/>" +
  "  <rsb:check attr=\"_connection.crmversion\">" +
  "    <rsb:set attr=\"global.crmversion\" value=\"[_connection.crmversion | tolower()]\"/>" +
  "  </rsb:check>" +
  "  <rsb:push op=\"dynamicscrmadoAssign\" in=\"global\"/>" +
						"</rsb:script>");
						//File: AssociateRequest.rsb
						dynamicscrmTable.d("ASSOCIATEREQUEST.RSB", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
						"    <rsb:info title=\"AssociateRequest\" description=\"Executes an associate request.\">" +
  "    <input name=\"RelationshipName\"              desc=\"Name of the relationship to be used for the association.\"   required=\"true\" />" +
  "    <input name=\"TargetId\"                      desc=\"Id of the target to add associations to.\"                   required=\"true\"/>" +
  "    <input name=\"TargetLogicalName\"             desc=\"The logical name of the target to add associations to.\"     required=\"true\" />" +
  "    <input name=\"RelatedEntityId#\"              desc=\"Id of an entity to relate to the target.\"                   required=\"true\" />" +
  "    <input name=\"RelatedEntityLogicalName#\"     desc=\"Logical name of the entity to relate to the target.\"        required=\"true\" />" +
  "      </rsb:info>" +
  "    <rsb:push op=\"dynamicscrmadoAssociateRequest\" in=\"_input\"/>" +
						"</rsb:script>");
						//File: CreateSchema.rsb
						dynamicscrmTable.d("CREATESCHEMA.RSB", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
  "  <rsb:info title=\"CreateSchema\" description=\"Creates a custom schema file based on the CRM View name, FetchXML expression, or SQL query.\">" +
  "    <input name=\"TableName\"     desc=\"The name for the new table. If Query is not specified, this should be set to an existing CRM View name.\" required='true' />" +
  "    <input name=\"Query\"         desc=\"The SQL query or FetchXML expression for table.\" />" +
  "    <input name=\"Description\"   desc=\"An optional description for the table.\" />" +
  "    <input name=\"OutputFolder\"  desc=\"The path to output the new schema file to.  The value for the Location connection string property will be used by default.\" />" +
  "        <output name=\"Success\"      desc='Whether or not the schema was created successfully.'/>" +
  "    <output name='SchemaFile'   desc='The generated schema file.'/>" +
  "  </rsb:info>" +
  "  <rsb:call op=\"dynamicscrmadoCreateSchema\">" +
  "    <rsb:push />" +
  "  </rsb:call>" +
						"\t</rsb:script>");
						//File: DisassociateRequest.rsb
						dynamicscrmTable.d("DISASSOCIATEREQUEST.RSB", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
						"    <rsb:info title=\"DisassociateRequest\" description=\"Executes a disassociate request.\">" +
  "    <input name=\"RelationshipName\"              desc=\"Name of the relationship to be used for the disassociation.\"   required=\"true\" />" +
  "    <input name=\"TargetId\"                      desc=\"Id of the target to remove associations from.\"                 required=\"true\"/>" +
  "    <input name=\"TargetLogicalName\"             desc=\"The logical name of the target to remove associations from.\"   required=\"true\" />" +
  "    <input name=\"RelatedEntityId#\"              desc=\"Id of an entity to disassociate from the target.\"              required=\"true\" />" +
  "    <input name=\"RelatedEntityLogicalName#\"     desc=\"Logical name of the entity to disassociate from the target.\"   required=\"true\" />" +
  "      </rsb:info>" +
  "  <rsb:push op=\"dynamicscrmadoDisassociateRequest\" in=\"_input\" output=\"outquery\"/>" +
						"</rsb:script>");
						//File: ExecuteWorkflow.rsb
						dynamicscrmTable.d("EXECUTEWORKFLOW.RSB", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
						"    <rsb:info title=\"ExecuteWorkflow\" description=\"Executes an workflow request.\">" +
  "    <input name=\"EntityId\"              desc=\"Id of the entity to be executed for the workflow.\"   required=\"true\" />" +
  "    <input name=\"WorkflowId\"            desc=\"Id of the workflow to be executed.\"            required=\"true\"/>" +
  "    <output name=\"Id\"                    desc=\"Id of the AsyncOperation. \" />" +
  "     </rsb:info>" +
  "    <rsb:push op=\"dynamicscrmadoExecuteWorkflow\" in=\"_input\"/>" +
						"</rsb:script>");
						//File: GenerateDeviceCredential.rsb
						dynamicscrmTable.d("GENERATEDEVICECREDENTIAL.RSB", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
						"\t" +
  "  <rsb:info title=\"GenerateDeviceCredential\" description=\"Generates the device name and password, which are used for Dynamics CRM Online authentication.\">" +
  "    <input name='DeviceCredentialLocation'       desc='The file path to store the device name and device password. This attribute is used in only Windows Live Id authentication in Dynamic CRM Online.' required=\"true\"/>" +
  "    <input name='DeviceCredentialPassword'       desc='The password to encrypt the device password. If the password is empty, the device password will not be encrypted. This attribute is used in only Windows Live Id authentication in Dynamic CRM Online.' required=\"true\"/>" +
  "        <output name=\"DeviceName\"      desc=\"The user-defined Windows Live Services device Id. \"/>" +
  "    <output name=\"DevicePassword\"  desc=\"The user-defined Windows Live Services device password.\"/>" +
  "    <output name=\"Success\"         desc=\"Indicates whether the stored procedure was successful.\"/>" +
  "   </rsb:info>" +
  "    <rsb:push op=\"dynamicscrmadoGenerateDeviceCredential\"/>" +
						"</rsb:script>");
						//File: GetOAuthAccessToken.rsb
						dynamicscrmTable.d("GETOAUTHACCESSTOKEN.RSB", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
						"\t" +
  "  <rsb:info title=\"GetOAuthAccessToken\"   desc=\"If using a Windows application, set Authmode to App. If using a Web app, set Authmode to Web and specify the Verifier obtained by GetOAuthAuthorizationUrl.\">" +
  "    <input name=\"Authmode\"                desc=\"The type of authentication mode to use. Select App for getting authentication tokens via a desktop app. Select Web for getting authentication tokens via a Web app.\" values=\"APP,WEB\" default=\"APP\"/>" +
						"\t" +
  "    <input name=\"Verifier\"                desc=\"The verifier token returned by Dynamics CRM after using the URL obtained with GetOAuthAuthorizationUrl.\"/>" +
  "    <input name=\"CallbackUrl\"             desc=\"The page to return the user to after authorization is complete.\" />" +
  "    <input name=\"Prompt\"                  description=\"Defaults to 'select_account' which prompts the user to select account while authenticating. Set to 'None', for no prompt, 'login' to force user to enter their credentials or 'consent' to trigger the OAuth consent dialog after the user signs in, asking the user to grant permissions to the app.\" />" +
  "    <output name=\"Scope\"                  desc=\"The scope of permissions for the app.\" />" +
  "    <output name=\"OAuthRefreshToken\"      desc='A token that may be used to obtain a new access token.'/>" +
  "    <output name=\"OAuthAccessToken\"       desc=\"The OAuth access token.\"/>" +
  "    <output name=\"ExpiresIn\"              desc='The remaining lifetime on the access token. A -1 denotes that it will not expire.'/>" +
  "  </rsb:info>" +

						"\t  <rsb:set attr=\"operationName\" value=\"GetOAuthAccessToken\"/>" +

  "    <rsb:push op=\"dynamicscrmadoExecuteOperation\" output=\"out\"/>" +
						"  </rsb:script>");
						//File: GetOAuthAuthorizationUrl.rsb
						dynamicscrmTable.d("GETOAUTHAUTHORIZATIONURL.RSB", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
						"\t" +
  "  <rsb:info title=\"GetOAuthAuthorizationUrl\"    desc=\"Gets the authorization URL that must be opened separately by the user to grant access to your application. Only needed when developing Web apps.\">" +
  "    <input name=\"OAuthServerUrl\"                desc=\"The url which located the ADFS server.\" />" +
  "    <input name=\"CallbackUrl\"                   desc=\"The page to return the user after authorization is complete.\" />" +
  "    <input name=\"Grant_Type\"                    desc=\"The type of authorization to be granted for your app. If this is set to code, the stored procedure will return an authorization URL containing the verifier code in a query string parameter, which you will need to submit back with the GetOAuthAccessToken stored procedure. Implicit will cause the OAuth access token to be returned directly in the URL.\" values=\"Implicit,Code\"/>" +
  "    <input name=\"State\"                         desc=\"Any value that you wish to be sent with the callback.\"/>" +
  "    <input name=\"Prompt\"                        description=\"Defaults to 'select_account' which prompts the user to select account while authenticating. Set to 'None', for no prompt, 'login' to force user to enter their credentials or 'consent' to trigger the OAuth consent dialog after the user signs in, asking the user to grant permissions to the app.\" />" +
  "    <output name=\"Url\"                          desc=\"The authorization url.\"/>" +
  "  </rsb:info>" +

						"\t  <rsb:set attr=\"operationName\" value=\"GetOAuthAuthorizationUrl\"/>" +

  "    <rsb:push op=\"dynamicscrmadoExecuteOperation\" output=\"out\"/>" +
						"  </rsb:script>");
						//File: GetRALRANORUrl.rsb
						dynamicscrmTable.d("GETSTSURL.RSB", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
						"\t" +
  "  <rsb:info title=\"GetRALRANORUrl\" description=\"Gets the address for the security token service.\">" +
						"\t" +
  "    <output name=\"RALRANORUrl\" desc=\"The address for the security token service.\"/>" +
  "   </rsb:info>" +
  "  <rsb:check attr=\"_connection.crmversion\">" +
  "    <rsb:set attr=\"global.crmversion\" value=\"[_connection.crmversion | tolower()]\"/>" +
  "  </rsb:check>" +
  "  <rsb:call op=\"dynamicscrmadoGetRALRANORUrl\" in=\"_connection\" output=\"outquery\">" +
  "    <rsb:set attr='toout.stsurl' value='[outquery.stsurl]' />" +
  "    <rsb:push item=toout />" +
  "  </rsb:call>" +
						"  </rsb:script>");
						//File: RefreshOAuthAccessToken.rsb
						dynamicscrmTable.d("REFRESHOAUTHACCESSTOKEN.RSB", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
  "  <rsb:info title=\"RefreshOAuthAccessToken\" description=\"Refreshes the OAuth access token used for authentication with AzureDataCatalog.\">" +
  "    <input  name=\"OAuthRefreshToken\"    desc=\"Set this to the token value that expired.\" required=\"true\" />" +
  "    <input name=\"OAuthServerUrl\"        desc=\"The url which located the ADFS server.\" />" +
  "    <output name=\"OAuthAccessToken\"     desc='The authentication token returned from AzureDataCatalog. This can be used in subsequent calls to other operations for this particular service.'/>" +
  "    <output name=\"OAuthRefreshToken\"    desc='This is the same as the access token.' />" +
  "    <output name=\"ExpiresIn\"            desc='The remaining lifetime on the access token.'/>" +
  "  </rsb:info>" +

  "  <rsb:set attr=\"authMode\" value=\"WEB\"/>" +
  "  <rsb:set attr=\"_input.GrantType\" value=\"REFRESH\" />" +
  "  <rsb:set attr=\"operationName\" value=\"RefreshOAuthAccessToken\" />" +

  "  <rsb:push op=\"dynamicscrmadoExecuteOperation\" output=\"out\"/>" +
						"</rsb:script>");
						//File: SetState.rsb
						dynamicscrmTable.d("SETSTATE.RSB", "<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
						"\t" +
  "  <rsb:info title=\"SetState\" description=\"Sets the state and the status of the specified item.\">" +
						"\t" +
  "    <input name=\"Table\"         desc=\"The name of the table.\" required=\"true\" /> " +
  "    <input name=\"Id\"            desc=\"The Id of the item to change the state for.\" required=\"true\" />" +
  "    <input name=\"StateCode\"     desc=\"The new state code for the item. Value must be a valid state code for the object in Dynamics CRM.\" required=\"true\"/>" +
  "    <input name=\"StatusCode\"    desc=\"The new status code for the item. Value must be a valid status code for the object in Dynamics CRM.\" required=\"true\"/>" +
  "        <output name=\"Success\" desc=\"This field is true if the object's state code and status code were updated, false otherwise.\"/>" +
  "  </rsb:info>" +
  "  <rsb:check attr=\"_connection.crmversion\">" +
  "    <rsb:set attr=\"global.crmversion\" value=\"[_connection.crmversion | tolower()]\"/>" +
  "  </rsb:check>" +
  "  <rsb:push op=\"dynamicscrmadoSetState\" in=\"global,_input\"/>" +
						"</rsb:script>");
						// The next three entries declare other:ishidden="true" and an empty
						// description. SYS_ACTIVATELICENSE takes a product key and a file
						// location, and it pushes coreInstallLicense with no in attribute.
						dynamicscrmTable.d("SYS_ACTIVATELICENSE.RSB",
"<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
"  <rsb:info title=\"SYS_ACTIVATELICENSE\" description=\"\" other:ishidden=\"true\">" +
"    <input name=\"ProductKey\"   required =\"true\"     desc=\"The product key to be activated.\"/>" +
"    <input name=\"FileLocation\" required =\"true\"     desc=\"The location to store the license file.\"/>" +
"  </rsb:info>" +
"  <rsb:push op=\"coreInstallLicense\"/>" +
"</rsb:script>");

						// CacheType lists the accepted values All, Tables, Views, TableColumns,
						// Procedures and ProcedureParameters. Name picks out a single table or
						// procedure. Neither input is marked required.
						dynamicscrmTable.d("SYS_CLEARMETADATACACHE.RSB",
"<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
"  <rsb:info title=\"SYS_CLEARMETADATACACHE\" description=\"\" other:ishidden=\"true\">" +
"    <input name=\"CacheType\" desc=\"The cache type.\" values=\"All,Tables,Views,TableColumns,Procedures,ProcedureParameters\" />" +
"    <input name=\"Name\" desc=\"The table or procedure name.\"/>" +
"  </rsb:info>" +
"  <rsb:push op=\"coreClearMetadataCache\"/>" +
"</rsb:script>");

						// This entry pushes the same coreInstallLicense op as SYS_ACTIVATELICENSE,
						// but with a different set of required inputs: a name, an email and a file
						// location instead of a product key.
						dynamicscrmTable.d("SYS_INSTALLTRIALLICENSE.RSB", 
"<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
"  <rsb:info title=\"SYS_INSTALLTRIALLICENSE\" description=\"\" other:ishidden=\"true\">" +
"    <input name=\"Name\"         required =\"true\"     desc=\"The user name.\"/>" +
"    <input name=\"Email\"        required =\"true\"     desc=\"The user email address.\"/>" +
"    <input name=\"FileLocation\" required =\"true\"     desc=\"The location to store the license file.\"/>" +
"  </rsb:info>" +
"  <rsb:push op=\"coreInstallLicense\"/>" +
"</rsb:script>");

						// This script has only an info block and no call or push. It declares the
						// NextPageToken column, a string with columnsize 255 marked as an api_call
						// extension, and carries other:isinternal="true".
						dynamicscrmTable.d("SYS_EXTENSIONCOLUMNS.RSD",
"<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns/rsbscript/2\">" +
"  <rsb:info title=\"sys_extensionColumns\" description=\"A list of extension columns\" other:isinternal=\"true\">" +
"    <attr name=\"NextPageToken\" xs:type=\"string\" columnsize=\"255\" description=\"The token of the next page data.\" other:extension=\"api_call\" />" +
"  </rsb:info>" +
"</rsb:script>");
   // ##############################################################################

        }// eof static constructor.

        #region [ Get Methods/Properties]	
        /// <summary>
        /// The lookup works in two steps. It rejects a missing name, then upper-cases the name and
        /// reads it from the ScriptTable chosen by Get. For example, "sys_tables.rsd" becomes
        /// "SYS_TABLES.RSD" and returns the Sys_Tables script. A name stored under a different key,
        /// such as GetRALRANORUrl.rsb, which is stored as GETSTSURL.RSB, is found only by that key.
        /// </summary>
        public string GetScript(string tableName) {
            // Gets the script of a table or procedure by name; returns null when it is not there.
            string retVal = null;
            // A null or empty name returns null before ToUpper is reached. Calling ToUpper on null
            // would throw a NullReferenceException, so this check turns both cases into the
            // ordinary not-found result.
            if(String.IsNullOrEmpty(tableName)){
                return retVal;
            } // eof if let the user know there is no table name to look up...

            //**************************************************************************
            string lowNm = tableName.ToUpper();
            // The ContainsKey check keeps an unknown name, for example "NOSUCH.RSD", from reaching
            // ScriptTable.H. In that case retVal stays null.
            if(this.ScriptTable.ContainsKey(lowNm)){
                retVal = this.ScriptTable.H(lowNm);
            } // eof if get the script for that name...
            
            // A null result can mean the name was null, empty or not present. Callers cannot tell
            // these cases apart from the return value.
            return retVal;
        }// eof GetScript method.

        /// <summary>
        /// Exists reuses GetScript, so it has the same rules: it ignores case, returns false for a
        /// null or empty name, and returns true only when a non-null script comes back.
        /// </summary>
        public bool Exists(string tableName) {
            // Checks if a table exists by name.
            bool retVal = (this.GetScript(tableName) != null);

            return retVal;
        }// eof Exists method.

        /// <summary>
        /// The names are collected in whatever order keyTab yields them, and each one is the
        /// upper-case key passed to d, such as ASSIGN.RSB. Unlike GetScript, this method takes no
        /// argument, so it has no null check.
        /// </summary>
        public string[] GetTableNames() {
            // Gets a list of available tables.
            MsR keyTab = this.ScriptTable.a();
            // The array length comes from ScriptTable.H(). The loop below fills one slot per pass,
            // starting at index 0.
            string[] retVal = new string[this.ScriptTable.H()];

            int i = 0;
            // Each pass on which kA() returns true writes kG(), cast to string, into the next slot
            // and then moves i forward by one. The loop stops as soon as kA() returns false.
            while(keyTab.kA()){
                retVal[i++] = (string)keyTab.kG();
            }

            return retVal;
        }// eof GetTableNames method.
        #endregion

        #region [ Constructors/Destructors/Methods/Props ]		
        /// <summary>
        /// This overload passes the mixed-case "DynamicsCRM", which Get upper-cases to DYNAMICSCRM.
        /// That is the only source the static constructor registers.
        /// </summary>
        public static Dt_TableSchemas Get() {
            // Gets the schemas of the default 'DynamicsCRM' datasource...
            Dt_TableSchemas retVal = Get("DynamicsCRM");
            return retVal;
        }

        /// <summary>
        /// Each call returns a new instance, and its ScriptTable is set from SchemaMap when the
        /// upper-cased name is present. A null dataSourceName throws a NullReferenceException from
        /// ToUpper, because nothing checks for null first.
        /// </summary>
        public static Dt_TableSchemas Get(string dataSourceName) {
            // Gets the 'SchemaHash' MAP OF TABLES for procedures for that 'dataSourceName'. 
            string sourceName = dataSourceName.ToUpper();
            // The private constructor is reachable here, inside the class, so Get and Get() are
            // the only ways code outside the class can obtain an instance.
            Dt_TableSchemas retVal = new rms220i.Dt_TableSchemas();

            // An unknown source name, for example "OTHER", skips this step. The instance then
            // keeps the empty ScriptTable created by the field initializer, so GetScript returns
            // null and Exists returns false for every name.
            if(SchemaMap.ContainsKey(sourceName)){
                retVal.ScriptTable = SchemaMap.H(sourceName);
            }

            return retVal;
        }// eof static Get method.
        #endregion

        #region [ Private Members]        
        /// <summary>
        /// The field starts out as a new, separate table. An instance built for an unknown source
        /// therefore still has a usable ScriptTable rather than null, and its lookups report not
        /// found instead of throwing.
        /// </summary>
        Hzs<string, string> ScriptTable = new Hzs<string, string>();	
        #endregion
        #endregion
    }// eof Dt_TableSchemas class...
}// eof rms220i Close namespace block...
