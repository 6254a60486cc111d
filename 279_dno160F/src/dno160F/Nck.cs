/*
 * Lists deleted records for one table and writes each returned internal id as an output row marked
 * for delete-by-id, then, for tables that have a list name, runs a follow-up search and walks its
 * result pages. O builds a getDeletedFilter from the statement's date bounds and the table's
 * record type, then calls Q repeatedly. Each response reaches GR, which buffers its rows in
 * base.C, and ReadPage turns that buffer into output rows and returns the next page index and
 * search id. base.C is cleared before every Q call so that ReadPage sees only the latest response,
 * and output must be set before the first ReadPage.
 */
using System;
using EvdeFen;

namespace dno160F { 
internal class Nck:NcU,t,Ae{ 
 public string i(){ 
string info=""; 
return info;
}
 public void O(NNv input){ 
// ReadPage writes to this field, so it must be assigned before any request runs.
output=input; 
E(input); 
Q(); 
double version=Q(); 
EvdeFen.Sql.TableInfo table=gh.d(input.me("connection") as EvdeFen.Sql.IDataConnection,null,null,F.GetGetDeleted().GetTableName(),true,true); 
bda.cF("type","DeletedRecordType"); 
NhS[] recordTypes=input.eO(new Nvc(),bda); 
bool isCustom=hy.r(table.GetExtraInfo("other:iscustomtable"),false); 
// Custom tables whose search name is GetList are rejected before any request is built.
if(isCustom&&table.GetExtraInfo("other:searchname").Equals("GetList")){ 
throw Nvo.v("GetDeleted","Unable to get deleted results for {0}.",input.xn("tablename")); 
} 
NpD builder=new NpD(); 
builder.r(bdb); 
builder.b(F.GetStatement()); 
builder.b(F.GetGetDeleted().GetTable().GetAlias(),gh.d((EvdeFen.Sql.IDataConnection)bdb,null,null,F.GetGetDeleted().GetTableName(),true,true)); 
builder.r(F.GetGetDeleted().GetTable().GetAlias(),gh.h(input,F.GetGetDeleted().GetTableName())); 
String startDate=builder.k(); 
String endDate=builder.j(); 
String namespaceUri=table.GetExtraInfo("other:namespaceuri"); 
NgF filter=new NgF(); 
filter.VH("      <getDeletedFilter>\r\n"); 
bool supported=false; 
// With only a start date the operator is onOrAfter; with both dates it is within, and the end date
// goes in searchValue2; with only an end date it is onOrBefore; with neither, no deletedDate
// element is written.
if(hy.ua(startDate)==false){ 
String dateOperator="onOrAfter"; 
if(hy.ua(endDate)==false){ 
dateOperator="within"; 
} 
filter.VH(string.Format("        <deletedDate operator=\"{0}\" xmlns=\"urn:core_{1}.platform.webservices.netsuite.com\">\r\n",dateOperator,I(bdb))); 
filter.VH(string.Format("          <searchValue>{0}</searchValue>\r\n",startDate)); 
if(hy.ua(endDate)==false){ 
filter.VH(string.Format("          <searchValue2>{0}</searchValue2>\r\n",endDate)); 
} 
filter.VH("        </deletedDate>\r\n"); 
}else if(hy.ua(endDate)==false){ 
String beforeOperator="onOrBefore"; 
filter.VH(string.Format("        <deletedDate platformCore:operator=\"{0}\" xmlns=\"urn:core_{1}.platform.webservices.netsuite.com\">\r\n",beforeOperator,I(bdb))); 
filter.VH(string.Format("          <searchValue>{0}</searchValue>\r\n",endDate)); 
filter.VH("        </deletedDate>\r\n"); 
} 
string listName=null; 
// Custom tables always count as supported and are filtered by the customRecord type, plus a
// scriptId element when the version is at least 2015 and a script id is set.
if(isCustom==true){ 
supported=true; 
filter.VH(string.Format("        <type platformCore:operator=\"anyOf\" xmlns=\"urn:core_{0}.platform.webservices.netsuite.com\">\r\n           <searchValue>customRecord</searchValue>\r\n        </type>\r\n",I(bdb))); 
if((version>=2015)&&hy.ua(table.GetExtraInfo("other:scriptid"))==false){ 
filter.VH(string.Format("        <scriptId platformCore:operator=\"is\" xmlns=\"urn:core_{0}.platform.webservices.netsuite.com\">{1}</scriptId>\r\n",I(bdb),table.GetExtraInfo("other:scriptid"))); 
} 
}else{ 
String recordType=table.GetTableName(); 
listName=table.GetExtraInfo("other:listname"); 
// Example: table name "Sale_Items" with list name "Items" gives "Sale", and lowercasing the first
// letter gives "sale". This name must exactly match the value field of one of the
// DeletedRecordType rows.
if(hy.ua(listName)==false&&recordType.IndexOf("_"+listName)>-1){ 
recordType=NgU.k(recordType,0,recordType.IndexOf("_"+listName)); 
} 
recordType=NgU.k(recordType,0,1).ToLower()+NgU.E(recordType,1); 
for(int n=0;n<recordTypes.Length;n++){ 
String value=recordTypes[n].mF("value"); 
if(value.Equals(recordType)==true){ 
supported=true; 
break; 
} 
} 
filter.VH(string.Format("        <type operator=\"anyOf\" xmlns=\"urn:core_{0}.platform.webservices.netsuite.com\">\r\n          <searchValue>{1}</searchValue>\r\n        </type>\r\n",I(bdb),recordType)); 
} 
filter.VH("      </getDeletedFilter>\r\n"); 
bda.cF("filter",filter.ToString()); 
// An unsupported type sends no request and only logs, and only when a log file is set and
// verbosity is above 1.
if(supported==false){ 
String logFile=bdb.GetConnectionProperty("logfile"); 
int verbosity=(!hy.ua(bdb.GetConnectionProperty("verbosity"))?hy.k(bdb.GetConnectionProperty("verbosity"),1):1); 
if((hy.ua(logFile)==false)&&(verbosity>1)){ 
eg.b(logFile).j(verbosity,"Unable to execute a GetDeleted query on the table "+table.GetTableName()+". It is not supported by NetSuite."); 
} 
}else{ 
PageState page=new PageState(); 
// A new PageState has an empty index, so the first request asks for page 1.
if(version>=2015){ 
if(hy.ua(page.PageIndex)==true){ 
bda.cF("pageindex","1"); 
}else{ 
bda.cF("pageindex",page.PageIndex); 
} 
} 
// Each response's page index feeds the next request, and the loop stops when no row of a response
// carries one.
while(true){ 
base.C.Clear(); 
Q(new Nvt(),input,bda,this); 
page=ReadPage(); 
if(hy.ua(page.PageIndex)==true){ 
break; 
} 
bda.cF("pageindex",page.PageIndex); 
} 
} 
// listName stays null for custom tables, so this search runs only for non-custom tables that have
// a list name.
if(hy.ua(listName)==false){ 
builder.t(F.GetStatement()); 
String search=""; 
String serviceVersion=I(bdb); 
String searchName=table.GetExtraInfo("other:searchname"); 
String criteria=builder.C(); 
String columns=""; 
bda.cF("bodyfieldsonly","true"); 
if(hy.ua(searchName)==false){ 
if((searchName.Equals("TransactionSearchAdvanced")==true)&&(hy.ua(table.GetExtraInfo("other:searchtype"))==false)){ 
namespaceUri=string.Format("urn:sales_{0}.transactions.webservices.netsuite.com",serviceVersion); 
}else if((searchName.Equals("ItemSearchAdvanced")==true)&&(hy.ua(table.GetExtraInfo("other:searchtype"))==false)){ 
namespaceUri=string.Format("urn:accounting_{0}.lists.webservices.netsuite.com",serviceVersion); 
} 
} 
// columns stays empty, so the search record holds only the criteria.
search="<search xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n  <searchRecord xmlns:platformSearch=\"{1}\" xsi:type=\"platformSearch:{2}\">\r\n{3}{4}  </searchRecord>\r\n</search>"; 
search=string.Format(search,serviceVersion,namespaceUri,searchName,criteria,columns); 
bda.cF("query",search); 
base.C.Clear(); 
Q(new Nvk(),input,bda,this); 
// Paging goes on while the latest response carries a search id; each later page is fetched by that
// search id and its page index.
for(PageState result=ReadPage();result.SearchId.Equals("")==false;result=ReadPage()){ 
bda.cF("searchid",result.SearchId); 
bda.cF("pageindex",result.PageIndex); 
base.C.Clear(); 
Q(new NvZ(),R,bda,this); 
} 
} 
} 
 /// <summary>
 /// Every buffered row is passed to output.mc(), whether or not it has an id. The last non-empty
 /// page index and search id win, and an empty buffer returns both empty, which ends the callers'
 /// loops.
 /// </summary>
 PageState ReadPage(){ 
PageState page=new PageState(); 
for(int n=0;n<base.C.k();n++){ 
NhS row=base.C.g(n); 
if(hy.ua(row.mF("record_internalid"))==false){ 
output.eL("InternalId",row.mF("record_internalid")); 
output.eL("deleteby","InternalId"); 
} 
if(hy.ua(row.mF("pageindex"))==false){ 
page.PageIndex=row.mF("pageindex"); 
} 
if(hy.ua(row.mF("searchid"))==false){ 
page.SearchId=row.mF("searchid"); 
} 
output.mc(); 
} 
return page;
} 
 public void GR(NhS row){ 
base.C.Add(row); 
}
private NNv output=null;
 internal sealed class PageState{
 public string SearchId="";
 public string PageIndex="";
 internal PageState(){
}}}
}
