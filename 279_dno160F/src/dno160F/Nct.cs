/*
 * Runs a SELECT query and can convert each row's amount into the currency of the subsidiary named
 * by ConvertToSubsidiary. O builds filters, fields and a page index, then calls Q, and each
 * returned row reaches GR, which buffers it in base.C. When conversion is asked for, Y fills
 * static caches with consolidated exchange rates per period and subsidiary and with each
 * subsidiary's currency, f applies them, and s writes the rows with limit handling. Y must run
 * before f, because f reads only rateCache. The caches are static, so entries fetched by one
 * instance serve later ones.
 */
using System;
using EvdeFen;

namespace dno160F {
internal class Nct:NcU,t,Ae{
 public void O(NNv input){ 
E(input); 
NpD builder=new NpD(); 
builder.r(bdb); 
// Only SELECT statements are accepted; anything else throws.
if((F.GetStatementType()==EvdeFen.Sql.StatementType.SELECT)==false){ 
throw Nvo.v("500","Unsupported request: {0}.",F.GetOriginal()); 
} 
builder.b(F.GetSelect().GetTable().GetAlias(),gh.d(input.me("connection") as EvdeFen.Sql.IDataConnection,null,null,F.GetSelect().GetTableName(),true,true)); 
builder.r(F.GetSelect().GetTable().GetAlias(),gh.h(input,F.GetSelect().GetTableName())); 
builder.X(F.GetSelect()); 
builder.C(); 
String filters=builder.C(); 
String fields=builder.E(); 
bda.cF("filters",filters); 
bda.cF("fields",fields); 
// A rows@next value from an earlier response resumes at that page; without one, paging starts at
// 1.
String pageIndex=input.xn("rows@next"); 
if(hy.ua(pageIndex)==true){ 
pageIndex="1"; 
} 
bda.cF("pageindex",pageIndex); 
if(F.GetSelect().GetLimit()>0){ 
limit=F.GetSelect().GetLimit(); 
// The offset counts 1000 rows for each earlier page. Example: page "3" with LIMIT 50 gives
// (3-1)*1000 = 2000, which is at or above 50, so s writes no rows.
rowOffset=(hy.k(pageIndex,0)-1)*1000; 
} 
base.C.Clear(); 
Q(new Nvy(),input,bda,this); 
if((hy.ua(bda.mF("ConvertToSubsidiary"))==false)){ 
HV(input,"Attempting to covnert to currency "+bda.mF("ConvertToSubsidiary")+".",bdb.GetConnectionProperty("Logfile")); 
// Y clears base.C and refills it with rate and subsidiary results, so the query rows are copied
// out first or they would be lost.
NDL<NhS> rows=CopyRows(base.C); 
Y(rows); 
HV(input,"Updating amounts for "+rows.k()+" results.",bdb.GetConnectionProperty("Logfile")); 
NDL<NhS> converted=f(rows); 
s(converted,true); 
}else{ 
HV(input,"No ConvertToSubsidiary input, outputting currency as is.",bdb.GetConnectionProperty("Logfile")); 
s(base.C,false); 
} 
 }
 public void Y(NDL<NhS> rows){ 
String toSubsidiary=bda.mF("ConvertToSubsidiary"); 
// Cache keys start with the user and a second connection property, so different logins do not
// share entries.
String keyPrefix=bdb.GetConnectionProperty("user")+"_"+bdb.GetConnectionProperty(Nvw.beq); 
Lt<String,RateInfo> pending=new Lt<String,RateInfo>(); 
lock(cacheLock){ 
for(int n=0;n<rows.k();n++){ 
Nee row=(Nee)(object)rows.I(n); 
String subsidiary=row.g("netsuite:subsidiary_internalid"); 
String period=row.g("netsuite:period_internalid"); 
if((hy.ua(period)==false)&&(hy.ua(subsidiary)==false)){ 
String key=keyPrefix+"_"+period+"_"+subsidiary; 
// Each distinct period and subsidiary pair that is not yet in rateCache gets one pending entry.
if(rateCache.ContainsKey(key)==false&&(pending.Contains(key)==false)){ 
pending.E(key,new RateInfo(period,subsidiary,toSubsidiary)); 
} 
} 
} 
if(pending.b()>0){ 
Lt<String,String> rateFilters=new Lt<String,String>(); 
NDt keys=pending.u(); 
while(keys.mZ()==true){ 
RateInfo info=pending.E((string)keys.ma()); 
// One rate request is built per period, because the filter carries only the period and the target
// subsidiary. Pairs whose source equals the target get rate 1 without a request.
if(rateFilters.ContainsKey(info.Period)==false&&(!info.FromSubsidiary.Equals(info.ToSubsidiary))){ 
String rateFilter=string.Format("      <platformCore:consolidatedExchangeRateFilter>\r\n"+"         <platformCore:period internalId=\"{0}\"/>\r\n"+"         <platformCore:toSubsidiary internalId=\"{1}\"/>\r\n"+"      </platformCore:consolidatedExchangeRateFilter>",info.Period,info.ToSubsidiary); 
rateFilters.E(info.Period,rateFilter); 
}else if(info.FromSubsidiary.Equals(info.ToSubsidiary)==true){ 
info.Rate=1; 
} 
} 
keys=rateFilters.u(); 
while(keys.mZ()==true){ 
String rateFilter=rateFilters.E((string)keys.ma()); 
bda.cF("ConsolidatedExchangeRateFilter",rateFilter); 
base.C.Clear(); 
Q(new Nvg(),base.R,bda,this); 
for(int n3=0;n3<base.C.k();n3++){ 
Nee rateRow=(Nee)(object)base.C.I(n3); 
String ratePeriod=rateRow.g("netsuite:period_internalid"); 
String fromSubsidiary=rateRow.g("netsuite:fromsubsidiary_internalid"); 
// Result rows are matched back to pending entries by period and source subsidiary. The rate is
// read with 1 passed as the default, and entries with no matching row keep rate 0.
if(pending.ContainsKey(keyPrefix+"_"+ratePeriod+"_"+fromSubsidiary)==true){ 
RateInfo rated=pending.E(keyPrefix+"_"+ratePeriod+"_"+fromSubsidiary); 
rated.Rate=hy.o(rateRow.g("netsuite:currentrate"),1); 
} 
} 
} 
// Subsidiaries whose currency is not cached are collected once each for a single subsidiary
// search.
LX<string> missing=new LX<string>(); 
keys=pending.u(); 
while(keys.mZ()==true){ 
RateInfo info=pending.E((string)keys.ma()); 
if(currencyCache.ContainsKey(keyPrefix+"_"+info.FromSubsidiary)==true){ 
info.FromCurrency=currencyCache.E(keyPrefix+"_"+info.FromSubsidiary); 
}else if(missing.Contains(info.FromSubsidiary)==false){ 
missing.Add(info.FromSubsidiary); 
} 
if(currencyCache.ContainsKey(keyPrefix+"_"+info.ToSubsidiary)==true){ 
info.ToCurrency=currencyCache.E(keyPrefix+"_"+info.ToSubsidiary); 
}else if(missing.Contains(info.ToSubsidiary)==false){ 
missing.Add(info.ToSubsidiary); 
} 
} 
if(missing.X()>0){ 
NgF values=new NgF(); 
using(Nge<string> ids=missing.h()){ 
while(ids.MoveNext()){ 
values.VH(string.Format("          <platformCore:searchValue platformCore:internalId=\"{0}\"/>\r\n",ids.Current)); 
} 
} 
String criteria="    <platformSearch:criteria>\r\n"+"      <platformSearch:basic>\r\n"+"        <platformCommon:internalId platformCommon:operator=\"anyOf\">\r\n"+values.ToString()+"        </platformCommon:internalId>\r\n"+"      </platformSearch:basic>\r\n"+"    </platformSearch:criteria>\r\n"; 
String serviceVersion=I(bdb); 
String search="<search xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n"+"  <searchRecord xmlns:platformSearch=\"urn:accounting_{1}.lists.webservices.netsuite.com\" xsi:type=\"platformSearch:{2}\">\r\n"+"{3}"+"  </searchRecord>\r\n"+"</search>"; 
search=string.Format(search,serviceVersion,serviceVersion,"SubsidiarySearchAdvanced",criteria); 
bda.cF("query",search); 
base.C.Clear(); 
Q(new Nvk(),base.R,bda,this); 
for(int n3=0;n3<base.C.k();n3++){ 
Nee subsidiaryRow=(Nee)(object)base.C.I(n3); 
currencyCache.E(keyPrefix+"_"+subsidiaryRow.g("netsuite:searchrow_internalid"),subsidiaryRow.g("netsuite:currency_internalid")); 
} 
} 
// This second pass picks up the currencies just fetched. Every pending entry then enters
// rateCache, including those still at rate 0, so the pair is not requested again.
keys=pending.u(); 
while(keys.mZ()==true){ 
RateInfo info=pending.E((string)keys.ma()); 
if(currencyCache.ContainsKey(keyPrefix+"_"+info.FromSubsidiary)==true){ 
info.FromCurrency=currencyCache.E(keyPrefix+"_"+info.FromSubsidiary); 
} 
if(currencyCache.ContainsKey(keyPrefix+"_"+info.ToSubsidiary)==true){ 
info.ToCurrency=currencyCache.E(keyPrefix+"_"+info.ToSubsidiary); 
} 
rateCache.E(keyPrefix+"_"+info.Period+"_"+info.FromSubsidiary,info); 
} 
} 
} 
 }
 public NDL<NhS> f(NDL<NhS> rows){ 
String keyPrefix=bdb.GetConnectionProperty("user")+"_"+bdb.GetConnectionProperty(Nvw.beq); 
NDL<NhS> result=new NDL<NhS>(rows.k()); 
for(int n=0;n<rows.k();n++){ 
NhS row=rows.I(n); 
String subsidiary=row.mF("netsuite:subsidiary_internalid"); 
String period=row.mF("netsuite:period_internalid"); 
double amount=hy.o(row.mF("netsuite:amount"),0); 
// A row with no cached entry keeps only originalamount. Example: amount 100 and rate 0.5 give
// convertedamount 50. Rows are updated in place and also collected into the result list.
RateInfo info=rateCache.E(keyPrefix+"_"+period+"_"+subsidiary); 
row.cF("netsuite:originalamount",""+amount); 
if(info!=null){ 
row.cF("netsuite:convertedamount",""+(amount*info.Rate)); 
row.cF("netsuite:originalcurrency",info.FromCurrency); 
row.cF("netsuite:convertedcurrency",info.ToCurrency); 
row.cF("netsuite:converttosubsidiary",info.ToSubsidiary); 
} 
result.Add(row); 
} 
return result;
 }
 public void s(NDL<NhS> rows,bool converted){ 
if(converted==true){ 
HV(base.R,"Outputting results with converted currency.",bdb.GetConnectionProperty("Logfile")); 
}else{ 
HV(base.R,"Outputting results as is. Currency was not converted.",bdb.GetConnectionProperty("Logfile")); 
} 
for(int n=0;n<rows.k();n++){ 
NhS row=rows.I(n); 
String[] names=row.mp("netsuite:*"); 
for(int z=0;z<names.Length;z++){ 
// Nine characters is the length of the "netsuite:" prefix, so "netsuite:amount" is written as
// column "amount", once for each value index.
String column=names[z].Substring(9); 
String name=names[z]; 
for(int index=0;index<row.mS(name);index++){ 
base.R.Z(column,row.cB(name,index),index); 
} 
} 
if(converted==false){ 
// Unconverted rows still get convertedamount, set to the original amount, so the column is present
// either way.
base.R.eL("convertedamount",row.mF("netsuite:amount")); 
} 
// Example with limit 3: offsets 0 and 1 are written with rows@next, offset 2 is written without
// it, and offsets 3 and up are not written. rowOffset advances for every row, written or not.
if(!(limit!=0&&rowOffset>=limit)){ 
if((hy.ua(row.mF("pageindex"))==false)&&!(limit!=0&&rowOffset>=(limit-1))){ 
base.R.eL("rows@next",row.mF("pageindex")); 
} 
base.R.mc(); 
} 
rowOffset++; 
} 
 }
 public string i(){ 
NgF a=new NgF(); 
a.VH("<rsb:info                     desc='Executes a stored procedure.'>"); 
a.VH("<input name='*'               desc='Inputs may vary for various operations.' />"); 
a.VH("<output name='*'              desc='Outputs may be returned with many values.' />"); 
a.VH("</rsb:info>"); 
string c=a.ToString(); 
return c;
}
 public void GR(NhS row){ 
base.C.Add(row); 
}
private NDL<NhS> CopyRows(NDL<NhS> rows){ 
NDL<NhS> copy=new NDL<NhS>(rows.k()); 
for(int n=0;n<rows.k();n++){ 
copy.Add(rows.I(n)); 
} 
return copy;
}
/// <summary>
/// A limit of 0 means no limit.
/// </summary>
private int limit=0;
private int rowOffset=0;
 internal sealed class RateInfo{
 public string FromSubsidiary="";
 public string FromCurrency="";
 public string ToSubsidiary="";
 public string ToCurrency="";
 public string Period="";
 public double Rate=0;
 public RateInfo(string period,string fromSubsidiary,string toSubsidiary){
Period=period; 
FromSubsidiary=fromSubsidiary; 
ToSubsidiary=toSubsidiary;
}}
/// <summary>
/// These static caches are shared by every instance; Y reads and fills them while holding
/// cacheLock.
/// </summary>
private static Lt<String,RateInfo> rateCache=new Lt<String,RateInfo>();
private static Lt<String,String> currencyCache=new Lt<String,String>();
private static String cacheLock="";
}}
