using System;
using RssFormatters;
using MelmeTro;

	namespace RssFormatters {
		
		/// <summary>
		/// Emits the column schema for one CRM table by fetching its field list and letting
		/// EvdezaResponseHandler push one row per field.
		/// </summary>
		internal class ListColumnsOperation : MelmeTro.RSBOperation {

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

				//get the table name
				string tableName = matchingNew.GetAttr("TableName");

				HttpSender optimusRequest = new HttpSender(ctx);
				
				string url = EvdezaUrlBuilder.BuildUrl(ctx, tableName, "ListColumns");
				
				optimusRequest.Ks(url);
				optimusRequest.Ki();
				
				//send output to the context
				ResultQuery torchioOperation=new ResultQuery();
			    EvdezaResponseHandler dsXmlCallback=new EvdezaResponseHandler(ctx, torchioOperation, "listcolumns");
				// Caching and pending-exception checks are turned off so every call fetches fresh
				// metadata and parse errors are collected by the handler.
				torchioOperation.I(false);
				torchioOperation.eg("CacheContent=false");
				torchioOperation.eg("CheckPendingException=false");
				torchioOperation.eW(optimusRequest.Ka());
				
				// The handler swallows exceptions during parsing; rethrowing the first one here is
				// the only way a response error reaches the caller.
				if (dsXmlCallback.LastError!=null) {
					throw dsXmlCallback.LastError;
				}
						
			}	
	    }
	}
