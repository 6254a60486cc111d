/*
 * Fetches the table list. It copies the inputs and connection settings onto a new item, requests
 * the getModules URL, and parses the reply with an EvdezaResponseHandler created for "ListTables".
 */
using System;
using RssFormatters;
using MelmeTro;

	namespace RssFormatters {
		
		internal class ListTablesOperation : MelmeTro.RSBOperation {

			public String Info()
			{
				String strInfo="";
				return strInfo;
			}
				
			public void Exec(MelmeTro.RSBContext ctx) {
				//get default item to add results to...
				MelmeTro.RSBItem matchingNew = ctx.CreateItem();
				//copy supplied inputs to the new item
				FormatterHelpers.o(ctx.GetInputItem(), matchingNew, false);

				//loadConnection
				EvdezaConnection.ApplyConnection(ctx, matchingNew);
				
				HttpSender trunk = new HttpSender(ctx);
				
				// A null table name makes BuildUrl use "Info" without consulting its cached table
				// list, which this operation is what fills.
				string url = EvdezaUrlBuilder.BuildUrl(ctx, null, "ListTables");
				
				trunk.Ks(url);
				trunk.Ki();
				
				//send output to the context
				ResultQuery refresh=new ResultQuery();
				EvdezaResponseHandler remote=new EvdezaResponseHandler(ctx, refresh, "ListTables");
				refresh.I(false);
				refresh.eg("CacheContent=false");
				refresh.eg("CheckPendingException=false");
				refresh.eW(trunk.Ka());
				
				// The handler only records parse errors, so they surface here once parsing ends.
				if (remote.LastError!=null) {
					throw remote.LastError;
				}
						
			}	
	    }
	}
