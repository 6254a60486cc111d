/*
 * Holds the rsb script texts for the SharePoint provider and hands them out by name. The static
 * constructor builds them once into a two-level map: the upper-case provider name on the outer
 * level and the upper-case script name on the inner one. Names ending in .RSD describe table-like
 * resources whose GET, POST, MERGE and DELETE blocks route to sharepointado operations. Names
 * ending in .RSB describe single-call procedures that copy their inputs into globalin, set an
 * operationname and push the mapped result. Callers get an instance from ForProvider or
 * ForSharePoint, which binds it to one provider's inner map; FindScript, HasScript and
 * GetAllScripts then read only that map.
 */
using System;
using System.Collections.Generic;

namespace SharePointOperations {
	/// <summary>
	/// Instances can only come from ForProvider, because the constructor is private. Each instance
	/// points at one provider's script map, while the scripts themselves live in the static
	/// providerMap shared by all instances.
	/// </summary>
	class ScriptRegistry {

		/// <summary>
		/// The runtime runs a static constructor once, before the first static member access or
		/// instance creation. That guarantees providerMap is filled before ForProvider reads it.
		/// All the work here is building string literals, with no file or network access.
		/// </summary>
		static ScriptRegistry() {
			// The outer map is keyed by upper-case provider name. ForProvider upper-cases its
			// argument before looking a provider up, so keys must be stored in that form.
			ScriptRegistry.providerMap = new GenericMap<string, GenericMap<string, string>>();
			// val collects every SharePoint script below. It is passed to the outer map before any
			// script is added to it, and the later calls all go to val itself.
			GenericMap<string, string> val = new GenericMap<string, string>();
			// "SharePoint".ToUpper() gives SHAREPOINT, the same form ForProvider computes from its
			// argument. So ForSharePoint's "SharePoint" and a caller's "sharepoint" both reach
			// this entry.
			ScriptRegistry.providerMap.bL("SharePoint".ToUpper(), val);
			#region ATTACHMENTS.RSD
			// Attachments resource. GET refuses to run unless both _input.list and _input.itemid
			// are present, and raises code 500 with the same message for either gap. It then runs
			// spsListAttachments through sharepointadoExecuteOperation. Each returned row has its
			// sps prefix mapped away and gets the list and item id echoed back. Its name is cut
			// from its url, starting at a position derived from the last '/'. POST and MERGE only
			// throw 500. DELETE runs spsDeleteAttachment and pushes without naming an item.
			val.bL("ATTACHMENTS.RSD", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"Attachments\" description=\"Read or delete attachments for the specified item on the specified list.\">    <attr name=\"Url\"             xs:type=\"string\"       readonly=\"true\"     key=\"true\"           desc=\"Description of the term set.\"/>     <attr name=\"List\"            xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"The list to retrieve attachments from.\"/>     <attr name=\"ItemId\"          xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"The id of the item on the list to retrieve attachments from.\"/>    <attr name=\"Name\"            xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"The name of the attachment on the item.\"/>       </rsb:info>        <rsb:script method=\"GET\">    <rsb:check attr=\"_input.list\">      <rsb:else>        <rsb:throw code=500 desc=\"Both a List and an ItemId must be specified to return Attachments.\"/>      </rsb:else>    </rsb:check>        <rsb:check attr=\"_input.itemid\">      <rsb:else>        <rsb:throw code=500 desc=\"Both a List and an ItemId must be specified to return Attachments.\"/>      </rsb:else>    </rsb:check>" +
				"  \t  <rsb:set attr=\"_input.operationname\" value=\"spsListAttachments\"/>    <rsb:call op=\"sharepointadoExecuteOperation\" output=out>      <rsb:map from=\"out\" to=\"data\" map=\"* = sps:*\" />      <rsb:set attr=\"data.list\" value=\"[_input.list]\"/>      <rsb:set attr=\"data.itemid\" value=\"[_input.itemid]\"/>      <rsb:set attr=\"lastIndexOfSlash\" value=\"[data.url | rfind('/') | add()]\" />            <rsb:set attr=\"data.name\" value=\"[data.url | substring([lastIndexOfSlash])]\" />      <rsb:push item=data />    </rsb:call>  </rsb:script>" +
				"    <rsb:script method=\"POST\">    <rsb:throw code=500 desc=\"Call the AddAttachments stored procedure to add new attachments to a list item.\" />  </rsb:script>" + // POST
				"     <rsb:script method=\"MERGE\">    <rsb:throw code=500 desc=\"Updates to attachments are not supported.\" />  </rsb:script>" + // MERGE
			                        "  <rsb:script method=\"DELETE\">    <rsb:set attr=\"_input.operationname\" value=\"spsDeleteAttachment\"/>    <rsb:call op=\"sharepointadoExecuteOperation\" output=out>      <rsb:push />    </rsb:call>  </rsb:script>" +
			"  </rsb:script>");
			#endregion
			#region FILEVERSIONS.RSD
			// FileVersions resource, GET only. Library comes from the Library column if present,
			// else from the InputLibrary input, else the script throws 500; File follows the same
			// two-step fallback. Both land in the global item together with operationname
			// spsListVersions, and global is the call input. Each result row gets id copied from
			// its version field and echoes library and file. It is then pushed and unset, so
			// fields of one row do not carry into the next.
			val.bL("FILEVERSIONS.RSD", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"FileVersions\" description=\"Lists the versions of files available on SharePoint.\">    <input name=\"InputFile\" description=\"The name of the file on SharePoint to list versions for. A file must be specified to retrieve the versions for a file.\" />    <input name=\"InputLibrary\" description=\"The library name on SharePoint you are listing versions from. A library must be specified to retrieve the versions for a file.\" />    <attr name=\"ID\"                    xs:type=\"string\"       readonly=\"true\"      key=\"true\"          desc=\"The Id of the version.\" />     <attr name=\"Comments\"              xs:type=\"string\"       readonly=\"true\"      required=\"false\"    desc=\"Comments about the particular version.\"/>     <attr name=\"CreateBy\"              xs:type=\"string\"       readonly=\"true\"      required=\"false\"    desc=\"The username of the SharePoint user who modified this version of the file.\"/>     <attr name=\"Date\"                  xs:type=\"datetime\"     readonly=\"true\"      required=\"false\"    desc=\"When the file was modified.\"/>     <attr name=\"Size\"                  xs:type=\"string\"       readonly=\"true\"      required=\"false\"    desc=\"The size of this version of the file.\"/>     <attr name=\"Url\"                   xs:type=\"string\"       readonly=\"true\"      required=\"false\"    desc=\"The URL to this version of the file.\"/>" + // Fields
				"         <attr name=\"Library\"               xs:type=\"string\"       readonly=\"true\"      required=\"true\"     desc=\"The library name on SharePoint you are listing versions from. A library must be specified to retrieve the versions for a file.\" default=\"Shared Documents\" other:appwizard=\"true\"/>" + // Parameters
				"    <attr name=\"File\"                  xs:type=\"string\"       readonly=\"true\"      required=\"true\"     desc=\"The name of the file on SharePoint to list versions for. A file must be specified to retrieve the versions for a file.\" other:appwizard=\"true\"/>    </rsb:info>" +
				"  <rsb:script method=\"GET\">    <rsb:check attr=\"_input.Library\">      <rsb:set attr=global.Library value=[_input.Library] />      <rsb:else>        <rsb:check attr=\"_input.InputLibrary\">          <rsb:set attr=global.Library value=[_input.InputLibrary] />          <rsb:else>            <rsb:throw code=500 desc=\"A Library must be specified when selecting available file versions from FileVersions.\"/>          </rsb:else>        </rsb:check>      </rsb:else>    </rsb:check>" +
				"        <rsb:check attr=\"_input.File\">      <rsb:set attr=global.File value=[_input.File] />      <rsb:else>        <rsb:check attr=\"_input.InputFile\">          <rsb:set attr=global.File value=[_input.InputFile] />          <rsb:else>            <rsb:throw code=500 desc=\"A File must be specified when selecting the available file versions from FileVersions.\"/>          </rsb:else>        </rsb:check>       </rsb:else>    </rsb:check>" +
				"        <rsb:set attr=\"global.operationname\" value=\"spsListVersions\"/>" +
				"        <rsb:call op=\"sharepointadoExecuteOperation\" input=\"global\" output=\"spout\">      <rsb:map from=\"spout\" to=\"toout\" map=\"* = sps:*\" />" +
				"          <rsb:set attr=\"toout.id\" value=\"[toout.version]\"/>" +
				"      <rsb:set attr=\"toout.library\" value=\"[global.library]\"/>      <rsb:set attr=\"toout.file\" value=\"[global.file]\"/>" +
				"      <rsb:push item=\"toout\"/>      <rsb:unset item=\"toout\"/>    </rsb:call>  </rsb:script>" +   // Push
			"</rsb:script>");
			#endregion
			#region GETVALIDTERMS.RSD
			// GetValidTerms resource. It declares List and ColumnName as required inputs and
			// LocaleId as optional. On GET it calls sharepointadoGetValidTerms directly, with no
			// operationname set, and pushes each row after stripping the sps prefix. No POST,
			// MERGE or DELETE block is defined here.
			val.bL("GETVALIDTERMS.RSD", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"GetValidTerms\" description=\"Gets a list of valid terms for the specified column on the specified table.\">        <attr name=\"ID\"                      xs:type=\"string\"       readonly=\"true\"     key=\"true\"           desc=\"The identifier of the term.\"/>     <attr name=\"TermLabelValue\"          xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"The label of the term.\"/>     <attr name=\"Description\"             xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"Description of the term set.\"/>     <attr name=\"NameInRequestedLang\"     xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"The name of the term set in the language requested by the client.\"/>     <attr name=\"IsOpen\"                  xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"Boolean indicating if the term set is open.\"/>     <attr name=\"Deprecated\"              xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"Boolean indicating if the term is deprecated.\"/>     <attr name=\"InternalId\"              xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"Internal identifier for term.\"/>     <attr name=\"TermSetContact\"          xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"Term set contact.\"/>     <attr name=\"ContainerDesc\"           xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"Container node for description.\"/>     <attr name=\"SingleTermLabelDesc\"     xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"This fully describes a single term label.\"/>     <attr name=\"IsDefaultLabel\"          xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"True if the term label is the default term label.\"/>     <attr name=\"BelongsTo\"               xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"This item describes a term set to which a term belongs.\"/>     <attr name=\"IsTaggingAvailable\"      xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"If term set is available for tagging, this value is true.\"/>     <attr name=\"TermPath\"                xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"Term path of term with term labels.\"/>     <attr name=\"TermpathoftermwithIds\"   xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"Term path of term with identifiers.\"/>     <attr name=\"ChildTerms\"              xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"A string value that indicates a custom sort order for the child terms of the term identified by PertainingToTerm.\"/>     <attr name=\"HasChildTerms\"           xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"True if the term has child terms.\"/>     <attr name=\"PertainingToTerm\"        xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"Identifier of term that this term set information is pertaining to.\"/>" +  // Attributes
				"         <input name=\"List\" desc=\"The name of the list to get valid terms for.\" required=\"true\" other:appwizard=\"true\"/>    <input name=\"ColumnName\" desc=\"The name of the column to get valid terms for.\" required=\"true\" other:appwizard=\"true\"/>    <input name=\"LocaleId\" desc=\"The local Id for the term. Defaults to 1033.\" />  </rsb:info>" +  // Inputs
				"        <rsb:script method=\"GET\">    <rsb:call op=\"sharepointadoGetValidTerms\" output=out>      <rsb:map from=\"out\" to=\"data\" map=\"* = sps:*\" />      <rsb:push item=data />    </rsb:call>  </rsb:script>" + // GET
				"</rsb:script>");
			#endregion
			#region GROUPS.RSD
			// Groups resource. Each method sets a bare operationname (spsListGroups, spsAddGroups,
			// spsUpdateGroup or spsDeleteGroup) and calls sharepointadoExecuteOperation with
			// ignoreprefix sps. It pushes out as returned instead of remapping it. Attributes
			// whose names end in # are the writable columns. Per its description, the User input
			// narrows GET to the groups one user belongs to.
			val.bL("GROUPS.RSD", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"Groups\" description=\"Create, update, delete, and query users from SharePoint.\">        <attr name=\"Name#\"                    xs:type=\"string\"       readonly=\"false\"    key=\"true\"           desc=\"The name of the group.\"/>     <attr name=\"Description#\"             xs:type=\"string\"       readonly=\"false\"    required=\"false\"     desc=\"A description of the group.\"/>     <attr name=\"OwnerLogin#\"              xs:type=\"string\"       readonly=\"false\"    required=\"false\"     desc=\"The user name of the owner of the group. This value should be in the format: DOMAIN\\\\username.\"/>    <attr name=\"OwnerType#\"               xs:type=\"string\"       readonly=\"false\"    required=\"false\"     desc=\"The type of owner. User or group.\" />    <attr name=\"DefaultLogin#\"            xs:type=\"string\"       readonly=\"false\"    required=\"false\"     desc=\"The user name of the default user for the group. This value should be in the format: DOMAIN\\\\username.\"/>" +// Attributes
				"         <input name=\"User\"                    desc=\"The logical name of the user to return groups for. Specify this value on the SELECT statement to return only groups the specified User is in.\" other:appwizard=\"true\"/>      </rsb:info>" +// Inputs
				"    <rsb:script method=\"GET\">          <rsb:set attr=\"operationname\" value=\"spsListGroups\"/>      <rsb:call op=\"sharepointadoExecuteOperation\" ignoreprefix=\"sps\" output=out>        <rsb:push item=out />      </rsb:call>  </rsb:script>" +// GET
				"    <rsb:script method=\"POST\">    <rsb:set attr=\"operationname\" value=\"spsAddGroups\"/>    <rsb:call op=\"sharepointadoExecuteOperation\" ignoreprefix=\"sps\" output=out>      <rsb:push item=out />    </rsb:call>  </rsb:script>" + // POST
				"    <rsb:script method=\"MERGE\">    <rsb:set attr=\"operationname\" value=\"spsUpdateGroup\"/>    <rsb:call op=\"sharepointadoExecuteOperation\" ignoreprefix=\"sps\" output=out>      <rsb:push item=out />    </rsb:call>  </rsb:script>" + // MERGE
				"    <rsb:script method=\"DELETE\">    <rsb:set attr=\"operationname\" value=\"spsDeleteGroup\"/>    <rsb:call op=\"sharepointadoExecuteOperation\" ignoreprefix=\"sps\" output=out>      <rsb:push item=out />    </rsb:call>  </rsb:script></rsb:script>");// DELETE
			#endregion
			#region LISTS.RSD
			// Lists resource. The operationname and the two filters sit at the top level of the
			// script, ahead of the GET block, and are written into globalin. Title becomes
			// globalin.mask and BaseTemplate becomes globalin.listtype, each only when supplied.
			// GET then passes globalin, not _input, to sharepointadoExecuteOperation and strips
			// the sps prefix from each row. Only GET is defined.
			val.bL("LISTS.RSD", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"Lists\" description=\"Lists the available lists in SharePoint.\">        <attr name=\"ID\"                      xs:type=\"string\"       readonly=\"true\"     key=\"true\"           desc=\"The Id of the list.\"/>     <attr name=\"Title\"                   xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"The title of the list. This column may be used in the WHERE clause and may be used with a wild card (*) character.\"/>     <attr name=\"Description\"             xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"A description for the list.\"/>     <attr name=\"BaseTemplate\"            xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"Indicates the type of template used to create the list. This column may be used in the WHERE clause.\"/>     <attr name=\"Version\"                 xs:type=\"double\"       readonly=\"true\"     required=\"false\"     desc=\"The version of the list.\"/>" +
				"    <attr name=\"Url\"                     xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"The default URL of the list.\" />    <attr name=\"EmailAlias\"              xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"The email alias of the list.\" />    <attr name=\"ImageUrl\"                xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"The image URL of the list.\" />    <attr name=\"ItemCount\"               xs:type=\"integer\"      readonly=\"true\"     required=\"false\"     desc=\"The number of items in the list.\" />    <attr name=\"Item_Deleted\"            xs:type=\"datetime\"     readonly=\"true\"     required=\"false\"     desc=\"The last time an item was deleted from this list.\" />    <attr name=\"Item_Modified\"           xs:type=\"datetime\"     readonly=\"true\"     required=\"false\"     desc=\"The last time an item was modified from this list.\" />    <attr name=\"SendToUrl\"               xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"The send-to URL of the list.\" />    <attr name=\"Created\"                 xs:type=\"datetime\"     readonly=\"true\"     required=\"false\"     desc=\"The time when the list was created.\" />    <attr name=\"AllowDeletion\"           xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"Whether items can be deleted.\" />    <attr name=\"AllowMultiResponses\"     xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"Boolean indicating if multiple responses are enabled for the survey.\" />    <attr name=\"Direction\"               xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"A string that contains LTR if the reading order is left-to-right, RTL if it is right-to-left, or None.\" />    <attr name=\"EnableAssignedToEmail\"   xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"Boolean indicating if assigned-to emails are enabled. Only applies to issues lists.\" />    <attr name=\"EnableAttachments\"       xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"Boolean indicating if attachments may be added to items in the list. Does not apply to document libraries.\" />    <attr name=\"EnableModeration\"        xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"Boolean indicating if content approval is enabled for the list.\" />    <attr name=\"EnableVersioning\"        xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"Boolean indicating if versioning is enabled for the list.\" />    <attr name=\"Hidden\"                  xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"Boolean indicating if the list is hidden so that it does not appear on the Documents and Lists page, Quick Launch bar, Modify Site Content page, or Add Column page as an option for lookup fields.\" />    <attr name=\"MultipleDataList\"        xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"Boolean indicating if a meeting-workspace site contains data for multiple meeting instances within the site.\" />    <attr name=\"Ordered\"                 xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"Boolean indicating if items in the list can be sorted on the Edit View page.\" />    <attr name=\"Showuser\"                xs:type=\"boolean\"      readonly=\"true\"     required=\"false\"     desc=\"Boolean indicating if the names of users are shown in the results of the survey.\" />  </rsb:info>" +	// informational
				"      <rsb:set attr=\"globalin.operationname\" value=\"spsListLists\"/>  <rsb:check attr=\"_input.Title\">    <rsb:set attr=\"globalin.mask\" value=\"[_input.Title]\"/>  </rsb:check>" + // filters
				"    <rsb:check attr=\"_input.BaseTemplate\">    <rsb:set attr=\"globalin.listtype\" value=\"[_input.BaseTemplate]\"/>  </rsb:check>" +  // filters cont.
				"    <rsb:script method=\"GET\">    <rsb:call op=\"sharepointadoExecuteOperation\" input=globalin output=out>      <rsb:map from=\"out\" to=\"data\" map=\"* = sps:*\" />      <rsb:push item=data />    </rsb:call>  </rsb:script></rsb:script>");
			#endregion
			#region ROLES.RSD
			// Roles resource, shaped like Groups: spsListRoles, spsAddRoles, spsUpdateRole and
			// spsDeleteRole, each pushed unmapped with ignoreprefix sps. MERGE adds one step: when
			// the update carries name#1, that value is copied to _input.newname before
			// spsUpdateRole runs. RoleType and IsHidden are read-only columns.
			val.bL("ROLES.RSD", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"Roles\" description=\"Create, update, delete, and query users from SharePoint.\">     <attr name=\"Name#\"                   xs:type=\"string\"       readonly=\"false\"     key=\"true\"           desc=\"The name of the role.\"/>     <attr name=\"Description#\"            xs:type=\"string\"       readonly=\"false\"     required=\"false\"     desc=\"A description of the role.\"/>     <attr name=\"Permissions#\"            xs:type=\"integer\"      readonly=\"false\"     required=\"false\"     desc=\"A long representing the permissions for the role.\" />    <attr name=\"RoleType\"                xs:type=\"string\"       readonly=\"true\"      required=\"false\"     desc=\"The type of role.\"/>     <attr name=\"IsHidden\"                xs:type=\"boolean\"      readonly=\"true\"      required=\"false\"     desc=\"A boolean indicating if the role is hidden.\"/>" + // Attributes
				"        <input name=\"User\"                   desc=\"The login name of the user to return roles for. Specify this value on a SELECT statement to return only roles assigned to the specified user.\"/>  </rsb:info>" + // Inputs
				"    <rsb:script method=\"GET\">    <rsb:set attr=\"operationname\" value=\"spsListRoles\"/>    <rsb:call op=\"sharepointadoExecuteOperation\" ignoreprefix=\"sps\" output=out>      <rsb:push item=out />    </rsb:call>  </rsb:script>" + // GET
				"    <rsb:script method=\"POST\">    <rsb:set attr=\"operationname\" value=\"spsAddRoles\"/>    <rsb:call op=\"sharepointadoExecuteOperation\" ignoreprefix=\"sps\" output=out>      <rsb:push item=out />    </rsb:call>  </rsb:script>" + // POST
				"    <rsb:script method=\"MERGE\">    <rsb:check attr=\"_update.name#1\">      <rsb:set attr=\"_input.newname\" value=\"[_update.name#1]\"/>    </rsb:check>" + // MERGE
				"    <rsb:set attr=\"operationname\" value=\"spsUpdateRole\"/>    <rsb:call op=\"sharepointadoExecuteOperation\" ignoreprefix=\"sps\" output=out>" +
				"      <rsb:push item=out />    </rsb:call>  </rsb:script>    <rsb:script method=\"DELETE\">" + // DELETE
				"    <rsb:set attr=\"operationname\" value=\"spsDeleteRole\"/>" +
				"    <rsb:call op=\"sharepointadoExecuteOperation\" ignoreprefix=\"sps\" output=out>" +
				"      <rsb:push item=out />    </rsb:call>  </rsb:script></rsb:script>");
			#endregion
			#region SYS_CONNECT.RSD
			// Sys_Connect tests a connection. It runs spsListLists with global as input, and
			// nothing is pushed, so no rows come back. Any failure code is caught and rethrown as
			// connectionError with a fixed message, so callers see one error form whatever failed
			// underneath.
			val.bL("SYS_CONNECT.RSD", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"Sys_Connect\" description=\"This is a system table that allows you to test a connection.\">  </rsb:info>" + // Informational
				"  <rsb:set attr=\"global.operationname\" value=\"spsListLists\"/>" +
				"    <rsb:call op=\"sharepointadoExecuteOperation\" output=\"outlist\" in=\"global\">" +
				"\t<rsb:catch code=\"*\">" +
				"\t\t<rsb:throw code=\"connectionError\" desc=\"Could not connect. Please check the connection properties specified.\"/>" +
				"\t</rsb:catch>" +
			"  </rsb:call></rsb:script>");
			#endregion
			#region SYS_DATA.RSD
			// sys_data is the generic table used for custom lists. Each method hands the whole
			// _input item to its own operation and pushes the output as toout. GET goes to
			// sharepointadoExecuteSelect, POST to sharepointadoExecuteInsert, MERGE to
			// sharepointadoExecuteUpdate and DELETE to sharepointadoExecuteDelete. Table is the
			// only required input. Subfolder, CAMLQuery, QueryOptions and ViewId are optional and
			// match the pseudo columns that SYS_TABLECOLUMNS.RSD can list.
			val.bL("SYS_DATA.RSD", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"sys_data\" description=\"This is a system table which provides data from the specified SharePoint List. Normally you do not use this table directly. It is used when you access data from custom lists.\">    <input name=\"*\" desc=\"Input varies depending on the table.\" />    <input name=\"Table\" desc=\"The name of the table.\" required=\"true\" />    <input name=\"Subfolder\" desc=\"A subfolder to specify if you would like to list documents in subfolders as well. Use * to denote all subfolders. This can also be specified to a subfolder name in an Insert statement to insert the item to the subfolder.\"/>    <input name=\"CAMLQuery\" desc=\"The CAML query to be used while listing the list items.\" />    <input name=\"QueryOptions\" desc=\"The full QueryOptions element to submit in the SOAP request to SharePoint.\" />    <input name=\"ViewId\" desc=\"A ViewId which may be used to specify a specific view to use for a list when retrieving data from SharePoint.\" />  </rsb:info>" +
				"  <rsb:script method=\"GET\">    <rsb:call op=\"sharepointadoExecuteSelect\" input=\"_input\" ignoreprefix=\"sps\" output=\"toout\">      <rsb:push item=toout />    </rsb:call>  </rsb:script>" + // GET
				"    <rsb:script method=\"POST\">    <rsb:call op=\"sharepointadoExecuteInsert\" input=\"_input\" ignoreprefix=\"sps\" output=\"toout\">      <rsb:push item=toout />    </rsb:call>  </rsb:script>  <rsb:script method=\"MERGE\">    <rsb:call op=\"sharepointadoExecuteUpdate\" input=\"_input\" ignoreprefix=\"sps\" output=\"toout\">      <rsb:push item=toout />    </rsb:call>  </rsb:script>  <rsb:script method=\"DELETE\">" + // POST, MERGE
				"    <rsb:call op=\"sharepointadoExecuteDelete\" input=\"_input\" ignoreprefix=\"sps\" output=\"toout\">      <rsb:push item=toout />    </rsb:call>  </rsb:script>  </rsb:script>"); // DELETE
			#endregion
			#region SYS_TABLECOLUMNS.RSD
			// Sys_TableColumns first copies TableName into global.list. It then pushes one row per
			// column from sharepointadoSysColumns, which reads both _input and global. Only when
			// the connection's PseudoColumns value equals *=* does it append three more rows:
			// CAMLQuery, QueryOptions and ViewId, in that order. Those rows all reuse the single
			// column item, so each block sets all six fields again before its push.
			val.bL("SYS_TABLECOLUMNS.RSD", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"Sys_TableColumns\" description=\"This is a system table which lists the metadata of the table columns.\">    <attr name=\"ColumnName\" desc=\"The name of the column.\" key=\"true\" />    <attr name=\"IsKey\" desc=\"A flag indicating whether or not the column is the key constraint of the table.\" xs:type=\"boolean\" />    <attr name=\"SystemDataType\" desc=\"The data type associated with the value of the column.\" />    <attr name=\"Description\" desc=\"The description of the field.\" />    <attr name=\"IsReadOnly\" desc=\"Whether or not the column is read-only.\" xs:type=\"boolean\" />    <attr name=\"DataSourceDataType\" desc=\"The data source type of the data column. Used for nonstandard types.\" />    <input name=\"TableName\" desc=\"A table name for which to provide column metadata.\" />  </rsb:info>" + // Attributes/Inputs
				"  <rsb:set attr=global.list value=\"[_input.TableName]\" />\t  <rsb:call op=\"sharepointadoSysColumns\" in=\"_input,global\" output=\"column\">    <rsb:push item=column />  </rsb:call>" +
				"  <rsb:check attr=\"_connection.PseudoColumns\">    <rsb:equals attr=\"_connection.pseudocolumns\" value=\"*=*\">      <rsb:set attr=\"column.ColumnName\" value=\"CAMLQuery\" />      <rsb:set attr=\"column.InternalColumnName\" value=\"CAMLQuery\" />      <rsb:set attr=\"column.IsKey\" value=\"false\" />      <rsb:set attr=\"column.SystemDataType\" value=\"string\" />      <rsb:set attr=\"column.IsReadOnly\" value=\"false\" />      <rsb:set attr=\"column.Description\" value=\"This is the Query pseudo column. Specify it to override the query submitted to SharePoint.\" />" + //Informational CAMLQuery
				"      <rsb:push item=column />            <rsb:set attr=\"column.ColumnName\" value=\"QueryOptions\" />      <rsb:set attr=\"column.InternalColumnName\" value=\"QueryOptions\" />      <rsb:set attr=\"column.IsKey\" value=\"false\" />      <rsb:set attr=\"column.SystemDataType\" value=\"string\" />      <rsb:set attr=\"column.IsReadOnly\" value=\"false\" />      <rsb:set attr=\"column.Description\" value=\"This is the QueryOptions pseudo column. Specify it to override the QueryOptions submitted to SharePoint.\" />" + // QueryOptions push
				"      <rsb:push item=column />            <rsb:set attr=\"column.ColumnName\" value=\"ViewId\" />      <rsb:set attr=\"column.InternalColumnName\" value=\"ViewId\" />      <rsb:set attr=\"column.IsKey\" value=\"false\" />      <rsb:set attr=\"column.SystemDataType\" value=\"string\" />      <rsb:set attr=\"column.IsReadOnly\" value=\"false\" />      <rsb:set attr=\"column.Description\" value=\"This is the ViewId pseudo column. Specify it to use a specific View when retrieving data from a specified SharePoint List.\" />" + // ViewId push
				"      <rsb:push item=column />    </rsb:equals>  </rsb:check></rsb:script>");
			#endregion
			#region SYS_TABLES.RSD
			// Sys_Tables passes _input to sharepointadoSysTables and copies four fields of each
			// result into a table item before pushing it. BaseTemplate and DefaultViewUrl are
			// given '' as a default through def(''). TableName and InternalTableName are copied
			// without a default.
			val.bL("SYS_TABLES.RSD", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"Sys_Tables\" description=\"This is a system table which provides a list of tables.\">  <attr name=\"Id\" />  <attr name=\"SchemaName\" />  <attr name=\"CatalogName\" />  <attr name=\"Type\" />  <input name=\"TableName\" desc=\"The name of the table for which to provide metadata.\" default=\"\" />  </rsb:info>" +
				"      <rsb:call op=\"sharepointadoSysTables\" output=\"outlist\" in=\"_input\">" +
				"        <rsb:set attr=\"table.TableName\" value=\"[outlist.tablename]\" />" +
				"        <rsb:set attr=\"table.InternalTableName\" value=\"[outlist.internaltablename]\" />" +
				"        <rsb:set attr=\"table.BaseTemplate\" value=\"[outlist.basetemplate | def('')]\" />" +
				"        <rsb:set attr=\"table.DefaultViewUrl\" value=\"[outlist.defaultviewurl | def('')]\" />" +
				"        <rsb:push item=\"table\" />      </rsb:call></rsb:script>");
			#endregion
			#region SYS_VIEWS.RSD
			// sys_views has only an info block, with no call and no push. That matches its
			// description that the provider has no views by default. The TableName attribute
			// defaults to an empty value.
			val.bL("SYS_VIEWS.RSD", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"sys_views\" description=\"This is a system table which provides a listing of views.  By default, there are no views for the SharePoint data provider.\">    <attr name=\"TableName\" desc=\"The name of the table to filter.\" default=\"\" />  </rsb:info></rsb:script>");
			#endregion
			#region USERS.RSD
			// Users resource. GET lists with spsListUsers and MERGE updates with spsUpdateUser.
			// POST starts from spsAddUsersToGroup and keeps it when group is set; otherwise it
			// switches to spsAddUsersToRole when role is set, and throws 500 when neither is.
			// DELETE starts from spsDeleteUser; a group in the where clause switches it to
			// spsDeleteUserFromGroup and a role to spsDeleteUserFromRole. The role check comes
			// second, so with both present the role operation is used. Only DELETE passes _input
			// and _where together.
			val.bL("USERS.RSD", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"Users\" description=\"Create, update, delete, and query users from SharePoint.\">        <attr name=\"LoginName#\"              xs:type=\"string\"       readonly=\"false\"     key=\"true\"           desc=\"The login name of the user.\"/>     <attr name=\"Name#\"                   xs:type=\"string\"       readonly=\"false\"     required=\"false\"     desc=\"The name of the user.\"/>     <attr name=\"Email#\"                  xs:type=\"string\"       readonly=\"false\"     required=\"false\"     desc=\"The email address of the user.\"/>     <attr name=\"IsInDomainGroup\"         xs:type=\"boolean\"      readonly=\"true\"      required=\"false\"     desc=\"A boolean indicating if the user is in the domain group.\"/>     <attr name=\"IsSiteAdmin\"             xs:type=\"boolean\"      readonly=\"true\"      required=\"false\"     desc=\"A boolean indicating if the user is a site admin.\"/>     <attr name=\"Notes#\"                  xs:type=\"string\"       readonly=\"false\"     required=\"false\"     desc=\"Optional notes concerning the user.\"/>     <attr name=\"SecurityId\"              xs:type=\"string\"       readonly=\"true\"      required=\"false\"     desc=\"The security Id (SID) for the user.\"/>" + // Attributes
				"    <attr name=\"Group\"                   xs:type=\"string\"       readonly=\"false\"     required=\"false\"     desc=\"The group you are adding a user to or deleting the user from. This is an input-only value and either Group or Role must be specified for inserts, but may be optionally specified for deletions.\"/>" +
				"    <attr name=\"Role\"                    xs:type=\"string\"       readonly=\"false\"     required=\"false\"     desc=\"The role you are adding a user to or deleting the user from. This is an input-only value and either Group or Role must be specified for inserts, but may be optionally specified for deletions.\"/>" + // Inputs
				"            <input name=\"NewName\"                desc=\"The new name of the user. Specify this value when updating the user to change the name of the user.\"/>  </rsb:info>" +
				"    <rsb:script method=\"GET\">    <rsb:set attr=\"operationname\" value=\"spsListUsers\"/>" + // GET
				"    <rsb:call op=\"sharepointadoExecuteOperation\" ignoreprefix=\"sps\" output=out>      <rsb:push item=out />    </rsb:call>  </rsb:script>" +
				"    <rsb:script method=\"POST\">      <rsb:set attr=\"operationname\" value=\"spsAddUsersToGroup\"/>" + // POST
				"    <rsb:check attr=\"group\">      <rsb:else>        <rsb:check attr=\"role\">          <rsb:set attr=\"operationname\" value=\"spsAddUsersToRole\"/>          <rsb:else>            <rsb:throw code=500 desc=\"You must specify the Group or a Role to insert users to.\"/>          </rsb:else>        </rsb:check>      </rsb:else>    </rsb:check>" +
				"    <rsb:call op=\"sharepointadoExecuteOperation\" ignoreprefix=\"sps\" output=out>      <rsb:push item=out />    </rsb:call>  </rsb:script>" +
				"    <rsb:script method=\"MERGE\">    <rsb:set attr=\"operationname\" value=\"spsUpdateUser\"/>" + // MERGE
				"    <rsb:call op=\"sharepointadoExecuteOperation\" ignoreprefix=\"sps\" output=out>      <rsb:push item=out />    </rsb:call>  </rsb:script>" +
				"    <rsb:script method=\"DELETE\">    <rsb:set attr=\"_input.operationname\" value=\"spsDeleteUser\"/>    <rsb:check attr=\"_where.group\">      <rsb:set attr=\"_input.operationname\" value=\"spsDeleteUserFromGroup\"/>    </rsb:check>    <rsb:check attr=\"_where.role\">      <rsb:set attr=\"_input.operationname\" value=\"spsDeleteUserFromRole\"/>    </rsb:check>" +
				"    <rsb:call op=\"sharepointadoExecuteOperation\" input=\"_input,_where\" ignoreprefix=\"sps\" output=out>      <rsb:push item=out />" + // DELETE
				"    </rsb:call>  </rsb:script></rsb:script>");
			#endregion
			#region VIEWS.RSD
			// Views resource. All four methods go through sharepointadoExecuteViewOp with _input
			// and strip the sps prefix. GET must be able to find a view or list: an Id is enough
			// on its own, otherwise List is used, otherwise InputList is copied into _input.List.
			// With none of the three it throws 500. POST, MERGE and DELETE set spsAddView,
			// spsUpdateView and spsDeleteView with no such checks. Type is limited to CALENDAR,
			// GRID or HTML and defaults to HTML.
			val.bL("VIEWS.RSD", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"Views\" description=\"Lists the available lists in SharePoint.\">        <input name=\"InputList\" description=\"The list the view is associated with. This must have a value when performing SELECT statements if the Id is not specified.\" other:appwizard=\"true\" />" + // Inputs
				"         <attr name=\"ID\"                      xs:type=\"string\"       readonly=\"true\"     key=\"true\"           desc=\"The Id of the view.\"/>     <attr name=\"List\"                    xs:type=\"string\"       readonly=\"false\"    required=\"false\"     desc=\"The list the view is associated with. This must have a value when performing SELECT statements if the Id is not specified.\"/>     <attr name=\"ViewID\"                  xs:type=\"string\"       readonly=\"true\"     required=\"false\"     desc=\"The Id of the view. May only be unique for the specific list.\"/>     <attr name=\"Name\"                    xs:type=\"string\"       readonly=\"false\"    required=\"false\"     desc=\"The name of the view.\"/>     <attr name=\"Type\"                    xs:type=\"string\"       readonly=\"false\"    required=\"false\"     desc=\"The type of view. This must have a value on inserts and updates.\" values=\"CALENDAR, GRID, HTML\" default=\"HTML\"/>     <attr name=\"Fields\"                  xs:type=\"string\"       readonly=\"false\"    required=\"false\"     desc=\"A comma separated list of the fields associated with the view. This is space-sensitive.\"/>     <attr name=\"IsDefault\"               xs:type=\"boolean\"      readonly=\"false\"    required=\"false\"     desc=\"A boolean indicating if the view is the default view for the list.\"/>     <attr name=\"Query\"                   xs:type=\"string\"       readonly=\"false\"    required=\"false\"     desc=\"A query for the view.\"/>" + // Attributes
				"   </rsb:info>    <rsb:script method=\"GET\">    <rsb:check attr=\"Id\">      <rsb:else>        <rsb:check attr=\"List\">          <rsb:else>            <rsb:check attr=\"InputList\">              <rsb:set attr=\"_input.List\" value=\"[_input.InputList]\"/>              <rsb:else>                <rsb:throw code=500 desc=\"Please specify the List you are requesting Views for in your query.\"/>              </rsb:else>            </rsb:check>          </rsb:else>        </rsb:check>      </rsb:else>    </rsb:check>" +
				"    <rsb:set attr=\"_input.operationname\" value=\"spsListViews\"/>    <rsb:call op=\"sharepointadoExecuteViewOp\" input=_input output=out>      <rsb:map from=\"out\" to=\"data\" map=\"* = sps:*\" />" + // GET, map
				"      <rsb:push item=data />    </rsb:call>  </rsb:script>" +
				"    <rsb:script method=\"POST\">    <rsb:set attr=\"_input.operationname\" value=\"spsAddView\"/>    <rsb:call op=\"sharepointadoExecuteViewOp\" input=_input output=out>" + // POST, map
				"      <rsb:map from=\"out\" to=\"data\" map=\"* = sps:*\" />" +
				"      <rsb:push item=data />    </rsb:call>  </rsb:script>" +
				"    <rsb:script method=\"MERGE\">    <rsb:set attr=\"_input.operationname\" value=\"spsUpdateView\"/>    <rsb:call op=\"sharepointadoExecuteViewOp\" input=_input output=out>" + // MERGE, map
				"      <rsb:map from=\"out\" to=\"data\" map=\"* = sps:*\" />      <rsb:push item=data />    </rsb:call>  </rsb:script>" +
				"    <rsb:script method=\"DELETE\">    <rsb:set attr=\"_input.operationname\" value=\"spsDeleteView\"/>    <rsb:call op=\"sharepointadoExecuteViewOp\" input=_input output=out>" + // DELETE, map
				"      <rsb:map from=\"out\" to=\"data\" map=\"* = sps:*\" />      <rsb:push item=data />    </rsb:call>  </rsb:script></rsb:script>");
			#endregion
			#region ADDATTACHMENT.RSB
			// AddAttachment procedure, and the pattern most .RSB entries below share. Each input
			// that is present is copied into globalin under a given name, and
			// globalin.operationname picks the operation. sharepointadoExecuteOperation then runs
			// with globalin as input, and each output row is pushed after its sps prefix is mapped
			// away. Here File, List and ItemId keep their names, the operation is
			// spsAddAttachment, and all three inputs are marked required.
			val.bL("ADDATTACHMENT.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"AddAttachment\" description=\"Add an attachment to a SharePoint list item.\">    <input name=\"File\" description=\"The path of the local file to be added.\" required=\"true\" />    <input name=\"List\" description=\"The name of the list on the SharePoint server.\" required=\"true\" />    <input name=\"ItemId\" description=\"The id of the item on the list to add attachments for.\" required=\"true\" />        <output name=\"URL\" desc=\"The URL of the newly created item.\"/>     <output name=\"Result\" desc=\"Boolean value indicating whether the stored procedure was successful.\"/>   </rsb:info>" + // Informational
				"  <rsb:check attr=_input.File>" + // Inputs
				"    <rsb:set item=globalin attr=File value=[_input.File]/>  </rsb:check>  <rsb:check attr=_input.List>    <rsb:set item=globalin attr=List value=[_input.List]/>  </rsb:check>" +
				"    <rsb:check attr=_input.ItemId>    <rsb:set item=globalin attr=ItemId value=[_input.ItemId]/>  </rsb:check>" +
				"\t<rsb:set attr=\"globalin.operationname\" value=\"spsAddAttachment\"/>" + // In
				"\t  <rsb:call op=\"sharepointadoExecuteOperation\" output=\"out\" input=globalin>    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/map
				"        <rsb:push item=toout />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region ADDITEM.RSB
			// AddItem splits ColumnName and ColumnValue on commas, separately, into name# and
			// value# entries of globalin, so names and values pair up only by position. For
			// example, ColumnName Title,Status with ColumnValue Report,Open pairs Title with
			// Report and Status with Open. A value that itself holds a comma is split too, which
			// shifts every later pair. The operation is spsAddItem.
			val.bL("ADDITEM.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"AddItem\" description=\"Add a SharePoint list item.\">    <input name=\"List\" description=\"The name of the list on the SharePoint server.\" />    <input name=\"ColumnName\" description=\"The names of the columns, comma separated, to add to the list item.\" />    <input name=\"ColumnValue\" description=\"The values of the columns, comma separated, to add to the list item.\" />    <input name=\"Subfolder\" description=\"A subfolder that may be specified if adding the new item to a subfolder.\" />    <output name=\"Result\" desc=\"Boolean value indicating whether the stored procedure was successful.\"/>     <output name=\"ID\" desc=\"The Id of the newly created item.\"/>   </rsb:info>" + // Informational
				"  <rsb:check attr=_input.List>    <rsb:set item=globalin attr=List value=[_input.List]/>  </rsb:check>" +  // Inputs
				"  <rsb:enum list=\"[_input.ColumnName]\" separator=\",\">    <rsb:set item=globalin attr=name# value=[_value]/>  </rsb:enum>" +
				"  <rsb:enum list=\"[_input.ColumnValue]\" separator=\",\">    <rsb:set item=globalin attr=value# value=[_value]/>  </rsb:enum>" +
				"\t<rsb:set attr=\"globalin.operationname\" value=\"spsAddItem\"/>" + // In
				"\t  <rsb:call op=\"sharepointadoExecuteOperation\" output=\"out\" input=globalin>    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/map
				"        <rsb:push item=toout />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region CHECKINDOCUMENT.RSB
			// CheckInDocument stores File, the local path per its description, as localfile in
			// globalin. Library, Comment and RemoteFile pass through under their own names before
			// spsCheckInDocument runs.
			val.bL("CHECKINDOCUMENT.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"CheckInDocument\" description=\"Checks in a document to SharePoint and releases the lock on the document.\">    <input name=\"File\" description=\"The path of the file you are using to overwrite the document on SharePoint with. For example: C:\\myfolder\\myfile.txt.\" />    <input name=\"Library\" description=\"The name of the library on the SharePoint server. For example: Shared Documents.\" />    <input name=\"Comment\" description=\"A comment to leave when checking the file in.\" />    <input name=\"RemoteFile\" description=\"The name of the file being checked in. For example: myfile.txt.\" />    <output name=\"Result\" desc=\"Boolean value indicating whether the operation was successful.\"/>   </rsb:info>" + // Informational
				"    <rsb:check attr=_input.File>    <rsb:set item=globalin attr=localfile value=[_input.File]/>  </rsb:check>" + // Inputs
				"  <rsb:check attr=_input.Library>    <rsb:set item=globalin attr=Library value=[_input.Library]/>  </rsb:check>" +
				"  <rsb:check attr=_input.Comment>    <rsb:set item=globalin attr=Comment value=[_input.Comment]/>  </rsb:check>" +
				"  <rsb:check attr=_input.RemoteFile>    <rsb:set item=globalin attr=RemoteFile value=[_input.RemoteFile]/>  </rsb:check>" +
				"\t<rsb:set attr=\"globalin.operationname\" value=\"spsCheckInDocument\"/>" + // In
				"\t  <rsb:call op=\"sharepointadoExecuteOperation\" input=globalin output=\"out\">    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/Map
				"            <rsb:push item=toout />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region CHECKOUTDOCUMENT.RSB
			// CheckOutDocument needs only Library and RemoteFile, copied as they are, and runs
			// spsCheckOutDocument. DISCARDCHECKOUTDOCUMENT.RSB has the same shape apart from its
			// operation name.
			val.bL("CHECKOUTDOCUMENT.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"CheckOutDocument\" description=\"Checks out a document from SharePoint.\">    <input name=\"Library\" description=\"The name of the library on the SharePoint server.\" />    <input name=\"RemoteFile\" description=\"The name of the file being checked out.\" />    <output name=\"Result\" desc=\"Boolean value indicating whether the operation was successful.\"/>   </rsb:info>" + // Informational
				"  \t    <rsb:check attr=_input.Library>    <rsb:set item=globalin attr=Library value=[_input.Library]/>  </rsb:check>" + // Inputs
				"  <rsb:check attr=_input.RemoteFile>    <rsb:set item=globalin attr=RemoteFile value=[_input.RemoteFile]/>  </rsb:check>" +
				"\t\t<rsb:set attr=\"globalin.operationname\" value=\"spsCheckOutDocument\"/>" + // In
				"\t  <rsb:call op=\"sharepointadoExecuteOperation\" input=globalin output=\"out\">    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/Map
				"            <rsb:push item=toout />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region COPYDOCUMENT.RSB
			// CopyDocument renames two inputs on the way into globalin: DocumentLibrary becomes
			// library and NewDocumentLibrary becomes NewLibrary. DocumentName and NewDocumentName
			// keep their names. NewDocumentName is optional; when absent it is simply not set, and
			// per its description the copy then keeps DocumentName. The operation is
			// spsCopyDocument.
			val.bL("COPYDOCUMENT.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"CopyDocument\" description=\"Copies a document from the SharePoint library.\">    <input name=\"DocumentName\"       description=\"The name of the document in the document library to be copied.\"  required=\"true\" />    <input name=\"DocumentLibrary\"    description=\"The name of the document library the document is currently stored on.\" required=\"true\" />    <input name=\"NewDocumentLibrary\" description=\"The name of the document library the document is being copied to.\" required=\"true\" />    <input name=\"NewDocumentName\"    description=\"The new name of the document once it has been copied. If left blank, this will be the same as the DocumentName.\" />    <output name=\"Result\" desc=\"Boolean value indicating whether the operation was successful.\"/>   </rsb:info>" + // Informational
				"     <rsb:check attr=_input.DocumentName>    <rsb:set item=globalin attr=DocumentName value=[_input.DocumentName]/>  </rsb:check>" + // Inputs
				"  <rsb:check attr=_input.DocumentLibrary>    <rsb:set item=globalin attr=library value=[_input.DocumentLibrary]/>  </rsb:check>" +
				"  <rsb:check attr=_input.NewDocumentLibrary>    <rsb:set item=globalin attr=NewLibrary value=[_input.NewDocumentLibrary]/>  </rsb:check>" +
				"  <rsb:check attr=_input.NewDocumentName>    <rsb:set item=globalin attr=NewDocumentName value=[_input.NewDocumentName]/>  </rsb:check>" +
				"\t\t<rsb:set attr=\"globalin.operationname\" value=\"spsCopyDocument\"/>" + // In
				"\t\t\t\t  <rsb:call op=\"sharepointadoExecuteOperation\" input=globalin output=\"out\">" + // Out/Map
				"    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />            <rsb:push item=toout />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region CREATEFOLDER.RSB
			// CreateFolder copies Library and Name into globalin and runs spsAddFolder, an
			// operation name that differs from the procedure name.
			val.bL("CREATEFOLDER.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"CreateFolder\" description=\"Adds a folder to a document library on a SharePoint site.\">    <input name=\"Library\" description=\"The name of the library on the SharePoint server.\" />    <input name=\"Name\" description=\"Name of the folder to which the document is to be added.\" />    <output name=\"Result\" desc=\"Boolean value indicating whether the stored procedure was successful.\" />   </rsb:info>" + // Informational
				"      <rsb:check attr=_input.Library>    <rsb:set item=globalin attr=Library value=[_input.Library]/>  </rsb:check>" + // Inputs
				"    <rsb:check attr=_input.Name>    <rsb:set item=globalin attr=Name value=[_input.Name]/>  </rsb:check>" +
				"\t\t<rsb:set attr=\"globalin.operationname\" value=\"spsAddFolder\"/>" + // In
				"\t\t\t\t  <rsb:call op=\"sharepointadoExecuteOperation\" output=\"out\" input=globalin>    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/Map
			"            <rsb:push item=toout />      </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region CREATESCHEMA.RSB
			// CreateSchema is the one .RSB entry that calls a dedicated operation,
			// sharepointadoCreateSchema, with no input item and no operationname. Whatever the
			// call outputs is pushed directly, without prefix mapping. Table is the required
			// input; Result, SchemaFile and Columns are the declared outputs.
			val.bL("CREATESCHEMA.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">" +
				"\t<rsb:info title=\"CreateSchema\" description=\"Creates the schema file for the specified SharePoint list. The schema file may be customized manually to exclude unwanted columns or include additional information about columns.\">" + // Informational
				"       <input name=\"SchemaDirectory\" desc=\"The directory where the schema file will be saved to.\" />\t" + // Input
				"     <input name=\"Table\" desc=\"The name of the table for which to create a schema.\" required=\"True\"/>\t" +
				"     <input name=\"TableDescription\" desc=\"An optional description of the table.\"/>\t" +
				"     <output name='Result' \t\t\tdesc='Returns Success or Failure.'/>" +
				"       <output name='SchemaFile' \t\tdesc='The generated schema file.'/>" +
				"       <output name='Columns' \t\tdesc='The number of columns found.'/>\t\t</rsb:info>\t" +
				"<rsb:call op='sharepointadoCreateSchema'>" +
				"\t\t<rsb:push/>" + // Push
			"\t</rsb:call></rsb:script>"); // End
			#endregion
			#region DELETEATTACHMENT.RSB
			// DeleteAttachment takes the full attachment URL as its only, required, input. It runs
			// spsDeleteAttachment, the same operation the Attachments DELETE block uses.
			val.bL("DELETEATTACHMENT.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"DeleteAttachment\" description=\"Delete an attachment from a SharePoint list item.\">    <input name=\"URL\" description=\"Full URL to attachment to be deleted.\" required='true' />        <output name=\"Result\" desc=\"Boolean value indicating whether the stored procedure was successful.\"/>   </rsb:info>" + // Informational
				"  <rsb:check attr=_input.URL>    <rsb:set item=globalin attr=URL value=[_input.URL]/>  </rsb:check>" + // Inputs
				"\t<rsb:set attr=\"globalin.operationname\" value=\"spsDeleteAttachment\"/>" + // In
				"\t  <rsb:call op=\"sharepointadoExecuteOperation\" output=\"out\" input=globalin>    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/Map
				"        <rsb:push item=toout />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region DELETEDOCUMENT.RSB
			// DeleteDocument copies Library and Path and runs spsDeleteDocument. Per its
			// description, Path may name a file or a folder.
			val.bL("DELETEDOCUMENT.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"DeleteDocument\" description=\"Delete a document on the SharePoint library.\">    <input name=\"Library\" description=\"The name of the library on the SharePoint server.\" />    <input name=\"Path\" description=\"The path of the file (or folder) to remove from the document library.\" />    <output name=\"Result\" desc=\"Boolean value indicating whether the stored procedure was successful.\"/>   </rsb:info>" + // Informational
				"    <rsb:check attr=_input.Library>    <rsb:set item=globalin attr=Library value=[_input.Library]/>  </rsb:check>" + // Inputs
				"    <rsb:check attr=_input.Path>    <rsb:set item=globalin attr=Path value=[_input.Path]/>  </rsb:check>" +
				"\t\t<rsb:set attr=\"globalin.operationname\" value=\"spsDeleteDocument\"/>" + // In
				"\t\t\t\t  <rsb:call op=\"sharepointadoExecuteOperation\" output=\"out\" input=globalin>    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/Map
				"        <rsb:push item=toout />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region DELETEITEM.RSB
			// DeleteItem copies ItemID and List and runs spsDeleteItem. The declared outputs are
			// the removed item's ID and Result.
			val.bL("DELETEITEM.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"DeleteItem\" description=\"Delete an item from a SharePoint list.\">    <input name=\"ItemID\" description=\"The Id of the item to remove from the SharePoint list. This can be obtained by a previous call to the ListItems stored procedure.\" />    <input name=\"List\" description=\"The name of the list on the SharePoint server.\" />    <output name=\"ID\" desc=\"Id of the item removed.\"/>     <output name=\"Result\" desc=\"Boolean value indicating whether the stored procedure was successful.\"/>   </rsb:info>" + // Informational
				"  <rsb:check attr=_input.ItemID>    <rsb:set item=globalin attr=ItemID value=[_input.ItemID]/>  </rsb:check>" + // Inputs
				"    <rsb:check attr=_input.List>    <rsb:set item=globalin attr=List value=[_input.List]/>  </rsb:check>" +
				"\t\t<rsb:set attr=\"globalin.operationname\" value=\"spsDeleteItem\"/>" + // In
				"\t\t\t\t  <rsb:call op=\"sharepointadoExecuteOperation\" input=globalin output=\"out\">    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/Map
				"        <rsb:push item=toout />      </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region DESCRIBELIST.RSB
			// DescribeList takes only List and runs spsDescribeList. Its outputs are numbered
			// (DisplayName#, IsRequired#, Name#, Type#), and the mapped rows are pushed as data
			// rather than toout.
			val.bL("DESCRIBELIST.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"DescribeList\" description=\"Get column information for a SharePoint list.\">    <input name=\"List\" description=\"The name of the list on the SharePoint server.\" />    <output name=\"DisplayName#\" desc=\"User-friendly column name.\"/>     <output name=\"IsRequired#\" desc=\"Indicates whether the value is required or not.\"/>     <output name=\"Name#\" desc=\"The internal name of the column. This can be used with the GetItem stored procedure.\"/>     <output name=\"Type#\" desc=\"The data type of the column.\"/>   </rsb:info>" + // Informational
				"    <rsb:check attr=_input.List>    <rsb:set item=globalin attr=List value=[_input.List]/>  </rsb:check>" + // Inputs
				"\t\t<rsb:set attr=\"globalin.operationname\" value=\"spsDescribeList\"/>" + // In
				"\t\t\t\t  <rsb:call op=\"sharepointadoExecuteOperation\" input=globalin output=\"out\">      <rsb:map from=\"out\" to=\"data\" map=\"* = sps:*\"/>" + // Out/Map
			"    <rsb:push item=data />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region DISCARDCHECKOUTDOCUMENT.RSB
			// DiscardCheckOutDocument copies Library and RemoteFile the same way as
			// CHECKOUTDOCUMENT.RSB but runs spsDiscardCheckOutDocument. Per its description, that
			// releases the lock without sending a new file.
			val.bL("DISCARDCHECKOUTDOCUMENT.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"DiscardCheckOutDocument\" description=\"Discards a check out on a document in SharePoint. This does not check a new file into SharePoint, it just releases the lock on the document.\">    <input name=\"Library\" description=\"The name of the library on the SharePoint server.\" />    <input name=\"RemoteFile\" description=\"The name of the file being checked out.\" />    <output name=\"Result\" desc=\"Boolean value indicating whether the operation was successful.\"/>   </rsb:info>" + // Informational
				"  \t    <rsb:check attr=_input.Library>    <rsb:set item=globalin attr=Library value=[_input.Library]/>  </rsb:check>" + // Inputs
				"  <rsb:check attr=_input.RemoteFile>    <rsb:set item=globalin attr=RemoteFile value=[_input.RemoteFile]/>  </rsb:check>" +
				"\t\t<rsb:set attr=\"globalin.operationname\" value=\"spsDiscardCheckOutDocument\"/>" + // In
				"\t\t\t\t  <rsb:call op=\"sharepointadoExecuteOperation\" input=globalin output=\"out\">    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/Map
				"            <rsb:push item=toout />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region DOWNLOADDOCUMENT.RSB
			// DownloadDocument, like CheckInDocument, stores File as localfile, here the path to
			// save to. Library and RemoteFile pass through before spsDownloadDocument runs.
			val.bL("DOWNLOADDOCUMENT.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"DownloadDocument\" description=\"Download a document from the SharePoint library.\">    <input name=\"File\" description=\"The path of the file to be saved.\" />    <input name=\"Library\" description=\"The name of the library on the SharePoint server.\" />    <input name=\"RemoteFile\" description=\"The path of the file on the server. This can be the full URL or simply the file name. If you use the name of the file, the latest version will be downloaded.\" />    <output name=\"Result\" desc=\"Boolean value indicating whether the operation was successful.\"/>   </rsb:info>" + // Informational
				"     <rsb:check attr=_input.File>    <rsb:set item=globalin attr=localfile value=[_input.File]/>  </rsb:check>" + // Inputs
				"  <rsb:check attr=_input.Library>    <rsb:set item=globalin attr=Library value=[_input.Library]/>  </rsb:check>" +
				"  <rsb:check attr=_input.RemoteFile>    <rsb:set item=globalin attr=RemoteFile value=[_input.RemoteFile]/>  </rsb:check>" +
				"\t\t<rsb:set attr=\"globalin.operationname\" value=\"spsDownloadDocument\"/>" + // In
				"\t\t\t\t  <rsb:call op=\"sharepointadoExecuteOperation\" input=globalin output=\"out\">    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/Map
				"            <rsb:push item=toout />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region GETITEM.RSB
			// GetItem copies List, Columns and ItemId into globalin and runs spsGetItem. Columns
			// lists Title,Created,ID as its default in the info block, but the script copies
			// Columns only when a value is present.
			val.bL("GETITEM.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"GetItem\" description=\"Retrieve an item from a SharePoint list.\">    <input name=\"Columns\" description=\"Comma-separated list of column names to retrieve in addition to internal columns. Note that these column names are case sensitive.\" default=\"Title,Created,ID\" />    <input name=\"ItemId\" description=\"The Id of the item in the list. This can be obtained by a previous call to the ListItems stored procedure.\" />    <input name=\"List\" description=\"The name of the list on the SharePoint server.\" />    <input name=\"Subfolder\" description=\"A subfolder that may be specified if retrieving the item in a subfolder. Set to * to denote all subfolders.\" default=\"*\"/>    <output name=\"IsFolder\" desc=\"A flag that indicates whether or not the item is a folder.\"/>     <output name=\"*\" desc=\"Additional output varies by list and columns requested.\"/>   </rsb:info>" + // Informational
				"    <rsb:check attr=_input.List>    <rsb:set item=globalin attr=List value=[_input.List]/>  </rsb:check>" + // Inputs
				"  <rsb:check attr=_input.Columns>    <rsb:set item=globalin attr=Columns value=[_input.Columns]/>  </rsb:check>" +
				"  <rsb:check attr=_input.ItemId>    <rsb:set item=globalin attr=ItemId value=[_input.ItemId]/>  </rsb:check>" +
				"\t\t<rsb:set attr=\"globalin.operationname\" value=\"spsGetItem\"/>" + // In
				"\t  <rsb:call op=\"sharepointadoExecuteOperation\" input=globalin output=\"out\">    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/Map
				"            <rsb:push item=toout />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region GETONLINECOOKIES.RSB
			// GetOnlineCookies sets a bare operationname of spsGetOnlineCookie and calls without
			// an input item. The script itself copies none of its inputs into globalin. The Cookie
			// output is pushed after prefix mapping.
			val.bL("GETONLINECOOKIES.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"GetOnlineCookies\" description=\"Retrieves the cookies for authentication with SharePoint Online.\">    <input name=\"User\" description=\"Your SharePoint Online username.\" />    <input name=\"Password\" description=\"Your SharePoint Online password.\" />    <input name=\"STSURL\" description=\"Your SharePoint Online STSURL. This only needs to be set if your organization uses a local ADFS server for authentication.\" />    <output name=\"Cookie\" desc=\"The cookies that will need to be entered in the AuthCookie connection string property.\"/>   </rsb:info>" + // Informational
				"\t\t<rsb:set attr=\"operationname\" value=\"spsGetOnlineCookie\"/>" + // In
				"\t  <rsb:call op=\"sharepointadoExecuteOperation\" output=\"out\">    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/Map
				"            <rsb:push item=toout />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region LISTDOCUMENTS.RSB
			// ListDocuments copies Fields and Library and runs spsListDocuments, pushing each
			// mapped row as mappedout.
			val.bL("LISTDOCUMENTS.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"ListDocuments\" description=\"List documents in the SharePoint library.\">    <input name=\"Fields\" description=\"Comma separated list of item fields that should be included in the results.\" />    <input name=\"Library\" description=\"The name of the library on the SharePoint server.\" />        <output name=\"Title\" desc=\"The title of the item.\"/>     <output name=\"ID\" desc=\"The Id of the item.\"/>     <output name=\"ModifiedBy\" desc=\"The person who modified the document.\"/>     <output name=\"CreatedBy\" desc=\"The person who created the document.\"/>     <output name=\"Created\" desc=\"The date when the document was created.\"/>     <output name=\"Modified\" desc=\"The date when the document was modified.\"/>     <output name=\"Version\" desc=\"The version of the document.\"/>     <output name=\"ContentType\" desc=\"The content type of the document.\"/>     <output name=\"FileSize\" desc=\"The file size of the document.\"/>     <output name=\"FileType\" desc=\"The file type (extension) of the document.\"/>     <output name=\"CheckInComment\" desc=\"The comments, if any, added to the dcoument when it was checked in.\"/>     <output name=\"CheckedOutTo\" desc=\"The person, if any, the document has been checked out by.\"/>     <output name=\"*\" desc=\"Other output fields which vary depending on the input.\"/>   </rsb:info>" + // Informational
				"  <rsb:check attr=_input.Fields>    <rsb:set item=globalin attr=Fields value=[_input.Fields]/>  </rsb:check>" + // Inputs
				"  <rsb:check attr=_input.Library>    <rsb:set item=globalin attr=Library value=[_input.Library]/>  </rsb:check>" +
				"\t\t<rsb:set attr=\"globalin.operationname\" value=\"spsListDocuments\"/>" + // In
				"    <rsb:call op=\"sharepointadoExecuteOperation\" input=globalin output=\"out\">    <rsb:map from=\"out\" to=\"mappedout\" map=\"* = sps:*\"/>" + // Out/Map
			"    <rsb:push item=mappedout />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region LISTITEMS.RSB
			// ListItems copies Fields and List unchanged but stores CAMLQuery in globalin as
			// Filter, then runs spsListItems. List is marked required, and per its description
			// Fields accepts ALL.
			val.bL("LISTITEMS.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"ListItems\" description=\"List items in a SharePoint list.\">" +
				"\t  <input name=\"List\" description=\"The name of the list on the SharePoint server.\" required=true />    <input name=\"Fields\" description=\"Comma-separated list of item fields that should be included in the results. Use ALL to list all available fields.\" />    <input name=\"CAMLQuery\" description=\"The filter used to search the items. Use CAML query string.\" />        <output name=\"Title\" desc=\"The title of the item.\"/>     <output name=\"ID\" desc=\"The Id of the item.\"/>     <output name=\"ModifiedBy\" desc=\"The person who modified the item.\"/>     <output name=\"CreatedBy\" desc=\"The person who created the item.\"/>     <output name=\"Created\" desc=\"The date when the item was created.\"/>     <output name=\"Modified\" desc=\"The date when the item was modified.\"/>     <output name=\"Version\" desc=\"The version of the item.\"/>     <output name=\"ContentType\" desc=\"The content type of the item.\"/>     <output name=\"*\" desc=\"Other output fields which vary depending on the input.\"/>   </rsb:info>" + // Informational
				"    <rsb:check attr=_input.Fields>    <rsb:set item=globalin attr=Fields value=[_input.Fields]/>  </rsb:check>" + // Inputs
				"  <rsb:check attr=_input.List>    <rsb:set item=globalin attr=List value=[_input.List]/>  </rsb:check>" +
				"  <rsb:check attr=_input.CAMLQuery>    <rsb:set item=globalin attr=Filter value=[_input.CAMLQuery]/>  </rsb:check>" +
				"\t\t<rsb:set attr=\"globalin.operationname\" value=\"spsListItems\"/>" + // In
				"\t  <rsb:call op=\"sharepointadoExecuteOperation\" input=globalin output=out>    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/Map
				"            <rsb:push item=toout />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region UPDATEITEM.RSB
			// UpdateItem copies ItemID and List, then splits ColumnName and ColumnValue on commas
			// as ADDITEM.RSB does, so the same position-based pairing applies. The operation is
			// spsUpdateItem.
			val.bL("UPDATEITEM.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"UpdateItem\" description=\"Update a SharePoint list item.\">    <input name=\"ItemID\" description=\"The Id of the item to update. This can be obtained by a previous call to the ListItems stored procedure.\" />    <input name=\"List\" description=\"The name of the list on the SharePoint server.\" />    <input name=\"ColumnName\" description=\"The name of the fields to update, comma separated.\" />    <input name=\"ColumnValue\" description=\"The new value of the fields, comma separated.\" />    <output name=\"Result\" desc=\"Boolean value indicating whether the stored procedure was successful.\"/>   </rsb:info>" + // Informational
				"  <rsb:check attr=_input.ItemID>    <rsb:set item=globalin attr=ItemID value=[_input.ItemID]/>  </rsb:check>" + // Inputs
				"  <rsb:check attr=_input.List>    <rsb:set item=globalin attr=List value=[_input.List]/>  </rsb:check>" +
				"  <rsb:enum list=\"[_input.ColumnName]\" separator=\",\">    <rsb:set item=globalin attr=name# value=[_value]/>  </rsb:enum>" +
				"  <rsb:enum list=\"[_input.ColumnValue]\" separator=\",\">    <rsb:set item=globalin attr=value# value=[_value]/>  </rsb:enum>" +
				"  \t<rsb:set attr=\"globalin.operationname\" value=\"spsUpdateItem\"/>" + // In
				"\t  <rsb:call op=\"sharepointadoExecuteOperation\" input=globalin output=\"out\">    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/Map
				"        <rsb:push item=toout />  </rsb:call></rsb:script>"); // Push/End
			#endregion
			#region UPLOADDOCUMENT.RSB
			// UploadDocument copies File, Library and Name, then handles numbered metadata. When
			// MetadataName#1 exists, every MetadataName entry is enumerated into globalin as
			// MetadataName#[_index], keeping each index. When MetadataName#1 is absent, no names
			// are copied even if later numbers exist. MetadataValue is handled the same way,
			// independently. The operation is spsUploadDocument.
			val.bL("UPLOADDOCUMENT.RSB", "<rsb:script xmlns:rsb=\"http://www.rssbus.com/ns/rsbscript/2\">  <rsb:info title=\"UploadDocument\" description=\"Upload a document to the SharePoint library.\">    <input name=\"File\" description=\"The path of the file to be added.\" />    <input name=\"Library\" description=\"The name of the library on the SharePoint server.\" />    <input name=\"Name\" description=\"The name assigned to the new file.\" />    <input name=\"MetadataName#\" description=\"The name of a metadata field to be set for the document.\" />    <input name=\"MetadataValue#\" description=\"The value of a metadata field to be set for the document.\" />    <output name=\"Result\" desc=\"Boolean value indicating whether the stored procedure was successful.\"/>   </rsb:info>" + // Informational
				"    <rsb:check attr=_input.File>    <rsb:set item=globalin attr=File value=[_input.File]/>  </rsb:check>" + // Inputs
				"  <rsb:check attr=_input.Library>    <rsb:set item=globalin attr=Library value=[_input.Library]/>  </rsb:check>" +
				"  <rsb:check attr=_input.Name>    <rsb:set item=globalin attr=Name value=[_input.Name]/>  </rsb:check>" +
				"    <rsb:check attr=_input.MetadataName#1 >    <rsb:enum attr=_input.MetadataName>      <rsb:set item=globalin attr=MetadataName#[_index] value=[_value] />    </rsb:enum>  </rsb:check>" +
				"    <rsb:check attr=_input.MetadataValue#1 >    <rsb:enum attr=_input.MetadataValue>      <rsb:set item=globalin attr=MetadataValue#[_index] value=[_value] />    </rsb:enum>  </rsb:check>" +
				"\t<rsb:set attr=\"globalin.operationname\" value=\"spsUploadDocument\"/>" + // In
				"\t  <rsb:call op=\"sharepointadoExecuteOperation\" input=globalin output=\"out\">    <rsb:map from=\"out\" to=\"toout\" map=\"* = sps:*\" />" + // Out/Map
				"        <rsb:push item=toout />      </rsb:call></rsb:script>") // Push/End
				;
			#endregion
		}
		/// <summary>
		/// Returns the script text stored under storedProc in this instance's map, or null when the
		/// name is null, empty or not found. For example, "listitems.rsb" is upper-cased to
		/// LISTITEMS.RSB and finds the ListItems procedure.
		/// </summary>
		public string FindScript(string storedProc) {
			// Starting from null means every path that does not find a script returns null, which
			// HasScript relies on.
			string retScript = null;

			// The guard must come before ToUpper below, which would throw NullReferenceException
			// on a null name.
			if (string.IsNullOrEmpty(storedProc)) {
				return retScript;
			}

			// Stored names are written in upper case, so lookups must be upper-cased too. ToUpper
			// follows the current culture.
			string sp = storedProc.ToUpper();
			// The lookup only goes ahead when ContainsKey reports the upper-cased name.
			if (providerStoredProcs.ContainsKey(sp)) {
				retScript = providerStoredProcs.bs(sp);
			}
			// For an unknown name retScript is still null here, so a miss and an empty argument
			// look the same to the caller.
			return retScript;
		}
		/// <summary>
		/// True exactly when FindScript returns non-null. That makes it false for null or empty
		/// names and for names this instance's map does not report.
		/// </summary>
		public bool HasScript (string storedProc) {
			return (FindScript (storedProc) != null);
		}
		/// <summary>
		/// Lists what this instance's map enumerates, in the enumerator's order, as an array whose
		/// length comes from bU.
		/// </summary>
		public string[] GetAllScripts () {
			MapEnumerator spEnum = providerStoredProcs.bW ();
			// The array length is fixed before the loop. If the enumerator produced more items
			// than this length, the write below would throw IndexOutOfRangeException; if fewer,
			// the trailing entries would stay null.
			string[] spList = new string[providerStoredProcs.bU ()];
			// spCtr is the next free slot and is advanced after each write.
			int spCtr = 0;
			while (spEnum.bX ()) {
				// The cast throws InvalidCastException if be returns anything that is not a
				// string.
				spList [spCtr++] = (string)spEnum.be ();
			} ;

			// The returned array is new on each call, so callers may change it without touching
			// the registry.
			return spList;
		}
		/// <summary>
		/// Shortcut for ForProvider("SharePoint"), the one provider the static constructor
		/// registers.
		/// </summary>
		public static ScriptRegistry ForSharePoint () {
			ScriptRegistry inst = ForProvider("SharePoint");
			return inst;
		}
		/// <summary>
		/// Creates a new instance on every call, bound to the named provider's script map when one
		/// is registered.
		/// </summary>
		public static ScriptRegistry ForProvider (string providerName) {
			// Upper-cased to match the SHAREPOINT key stored in the static constructor. A null
			// providerName throws NullReferenceException here.
			string pn = providerName.ToUpper ();
			// No instance is cached; two calls give two instances that can point at the same
			// provider map.
			ScriptRegistry inst = new ScriptRegistry ();
			// For an unregistered provider the instance keeps the map from the field initializer,
			// to which this class adds nothing.
			if (ScriptRegistry.providerMap.ContainsKey (pn)) {
				inst.providerStoredProcs = ScriptRegistry.providerMap.bs (pn);
			}
			return inst;
		}
		/// <summary>
		/// Private, so callers must go through ForProvider or ForSharePoint to get an instance
		/// bound to a provider.
		/// </summary>
		private ScriptRegistry () { }
		/// <summary>
		/// This initial map is what an instance keeps when ForProvider finds no matching provider.
		/// </summary>
		private GenericMap<string, string> providerStoredProcs = new GenericMap<string, string> ();
		/// <summary>
		/// Static and shared by every instance; the static constructor fills it before any instance
		/// can exist.
		/// </summary>
		private static GenericMap<string, GenericMap<string, string>> providerMap;
	}
}
