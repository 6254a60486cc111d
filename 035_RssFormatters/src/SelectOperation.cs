using System;
using RssFormatters;
using MelmeTro;

	namespace RssFormatters {
		
		/// <summary>
		/// Runs a SELECT: the URL carries the columns, criteria and index range worked out by
		/// EvdezaQueryBuilder.
		/// </summary>
		internal class SelectOperation : MelmeTro.RSBOperation {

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

				string tableName = matchingNew.GetAttr("Table");

				//loadConnection
			    matchingNew.SetAttr("connectionobject", EvdezaConnection.GetConnectionObject(ctx));
				
				string url = EvdezaUrlBuilder.BuildUrl(ctx, tableName, "SELECT");
				
				HttpSender torchio=new HttpSender(ctx);
				torchio.Ks(url);
				torchio.Ki();
				
				//send output to the context
				ResultQuery torchioOp=new ResultQuery();
			    EvdezaResponseHandler dataSet=new EvdezaResponseHandler(ctx, torchioOp, "select");
				torchioOp.I(false);
				torchioOp.eg("CacheContent=false");
				torchioOp.eg("CheckPendingException=false");
				torchioOp.eW(torchio.Ka());
				
				// Errors found while parsing the rows are thrown only after the response has been
				// fully read.
				if (dataSet.LastError!=null) {
					throw dataSet.LastError;
				}
			}	
	    }
	}
