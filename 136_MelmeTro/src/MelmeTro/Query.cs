/*
 * Copies parameters from the language service's _query item onto an operation's input item. Both
 * overloads return with no change when there is no _query item, and otherwise visit each name in
 * queryParams. The first gives maxresults, maxitems and orderby special handling; the second
 * copies query only for List operations. Any other name is read from the attribute formed by the
 * table name followed by the parameter.
 */
using System;
using System.Collections.Generic;
using MelmeTro;
using App.Pairs;

namespace MelmeTro
{
  namespace GmailadoOps
  {
    public class Query
    {
      //This is the value used by the driver when no MaxResults parameter has been set.
      internal static int DefaultMaxResults = 100;
    

      // basic parameters setup.  This applies to any query on a table.
      public static void SetupQuery(RSBContext ctx, RSBItem item, string tableName, string[] queryParams)
      {
        RSBLanguageService rls = (RSBLanguageService)ctx.GetService("language.service");
        RSBItem queryParamsItem = rls.GetItem("_query");

        if (queryParamsItem == null)
          return;

        for (int i=0; i < queryParams.Length; i++)
        {
          string param = queryParams[i];
          if (StringHelper.qx(param, "maxresults"))
          {
            // limit is used only when ApiHelper.jI does not hold for it and its ApiHelper.qk value
            // is below DefaultMaxResults; otherwise maxresults gets DefaultMaxResults.
            if (!ApiHelper.jI(queryParamsItem.GetAttr("limit")) && ApiHelper.qk(queryParamsItem.GetAttr("limit")) < Query.DefaultMaxResults)
              item.SetAttr("maxresults", queryParamsItem.GetAttr("limit"));
            else
              item.SetAttr("maxresults", ApiHelper.jq(Query.DefaultMaxResults));
          }
          else if (StringHelper.qx(param, "maxitems"))
          {
            // A limit is copied whenever present; otherwise a maxitems already on the item is
            // kept, and if the item has none it becomes "100" for MailMessages and "0" for other
            // tables.
            if (!ApiHelper.jI(queryParamsItem.GetAttr("limit")))
            {
              item.SetAttr("maxitems", queryParamsItem.GetAttr("limit"));
            }
            else if (ApiHelper.jI(item.GetAttr("maxitems")))
            {
              if (StringHelper.qx(tableName, "MailMessages"))
                item.SetAttr("maxitems", "100");
              else
                item.SetAttr("maxitems", "0");
            }
          }
          else if (StringHelper.qx(param, "orderby")) 
          {
            if (!ApiHelper.jI(queryParamsItem.GetAttr("orderby")))
              throw new RSBException("gmailadoQuery", "Gmail does not support ordering results.");
          }
          else {
            // The table name and the parameter are joined without a separator, so MailMessages
            // with count reads MailMessagescount.
            string queryParamStr =  queryParamsItem.GetAttr(tableName + param);
            if (!ApiHelper.jI(queryParamStr))
            {
              item.SetAttr(param, queryParamStr);
            }
          }
        }
      }

      //basic parameter setup for a query on a table that is associated with an operation
      public static void SetupQuery(RSBContext ctx, RSBItem item, string tableName, string operationName, string[] queryParams)
      {
        RSBLanguageService rls = (RSBLanguageService)ctx.GetService("language.service");
        RSBItem queryParamsItem = rls.GetItem("_query");

        if (queryParamsItem == null)
          return;

        for (int i = 0; i < queryParams.Length; i++)
        {
          string param = queryParams[i];
          if (param.Equals("query"))
          {
            // query is copied only for operation names ending in List; other operations skip it.
            if (operationName.EndsWith("List"))
            {
              string queryParamStr = queryParamsItem.GetAttr(tableName + param);
              if (!ApiHelper.jI(queryParamStr)) 
                item.SetAttr(param, queryParamStr);
            }
          }
          else { 
            string queryParamStr = queryParamsItem.GetAttr(tableName + param);
            if (!ApiHelper.jI(queryParamStr))
            {
              item.SetAttr(param, queryParamStr);
            }
          }
        }
      }
    }
  }
}
