/*
 * Lists the columns of a table and sends each one that is not hidden as an output item with a
 * fixed set of attributes. RunTableColumns picks a connection: the one from iX.m on the context
 * when no connection string is given, or one built from the string, passed to owner.O, with Xj
 * called on it and later closed by PP. Depending on listpseudocolumns it fetches columns through
 * Ca or through y, then calls PushColumn for each one. Errors are rethrown as gettablecolumns
 * RSBExceptions.
 */
namespace RssFormatters
{
    using MelmeTro;
    using System;

    internal class TableColumnsOperation
    {
        public static void RunTableColumns(ip owner, RSBContext context, string connectionString)
        {
            NativeConnection connection = null;
            bool ownsConnection = false;
            Exception closeError = null;
            try
            {
                if ((connectionString == null) || (connectionString.Length <= 0))
                {
                    connection = iX.m(context);
                }
                else
                {
                    connection = iX.y(connectionString);
                    owner.O(connection);
                    connection.Xj();
                    ownsConnection = true;
                }
                // The flag is read directly from the input, with no separate presence check as in
                // the ADO variant.
                bool asBool = RSBUtils.GetAsBool(context.GetInput("listpseudocolumns"));
                ItemList<RSBItem> columns = null;
                if (asBool)
                {
                    columns = connection.Ca(context.GetInput("table"));
                }
                else
                {
                    // Unlike the ADO variant, this lookup passes LookupMode.q and true for the
                    // last argument.
                    columns = connection.y(context.GetInput("table"), SchemaLookup.LookupMode.q, true, true);
                }
                foreach (RSBItem item in columns)
                {
                    PushColumn(context, item);
                }
            }
            catch (Exception error)
            {
                throw new RSBException("gettablecolumns", error.Message);
            }
            finally
            {
                try
                {
                    // PP is called only on a connection built here; one taken from the context is
                    // left as it is.
                    if (ownsConnection && (connection != null))
                    {
                        connection.PP();
                    }
                }
                catch (Exception error)
                {
                    closeError = error;
                }
            }
            // Reached only when the body succeeded; if the body threw, that error propagates from
            // the catch and a close error is dropped.
            if (closeError != null)
            {
                throw new RSBException("gettablecolumns", closeError.Message);
            }
        }

        /// <summary>
        /// Pushes one output item for the column unless its IsHidden attribute reads "true" in any
        /// letter case.
        /// </summary>
        private static void PushColumn(RSBContext context, RSBItem column)
        {
            if (!column.GetAttr("IsHidden").ToString().ToLower().Equals("true"))
            {
                context.SetOutput("type", column.GetAttr("type"));
                context.SetOutput("columnname", column.GetAttr("ColumnName").ToString());
                context.SetOutput("datatype", column.GetAttr("DataType").ToString());
                context.SetOutput("ordinal", column.GetAttr("Ordinal").ToString());
                // Each attribute is copied under a lowercase output name, with NumericScale and
                // NumericPrecision renamed to scale and precision.
                context.SetOutput("iskey", column.GetAttr("IsKey".ToUpper()).ToString());
                context.SetOutput("tablename", column.GetAttr("TableName").ToString());
                context.SetOutput("columnsize", column.GetAttr("ColumnSize").ToString());
                context.SetOutput("isnullable", column.GetAttr("IsNullable").ToString());
                context.SetOutput("isreadonly", column.GetAttr("IsReadOnly").ToString());
                context.SetOutput("description", column.GetAttr("Description").ToString());
                context.SetOutput("scale", column.GetAttr("NumericScale").ToString());
                context.SetOutput("precision", column.GetAttr("NumericPrecision").ToString());
                context.SetOutput("info:required", column.GetAttr("info:required"));
                // Every attribute under the other: prefix is passed through under its own name.
                foreach (string str in column.ListAttrs("other:*"))
                {
                    context.SetOutput(str, column.GetAttr(str));
                }
                // SetOutput only fills the current item; PushItem emits it, so one item results
                // per visible column.
                context.PushItem();
            }
        }
    }
}
