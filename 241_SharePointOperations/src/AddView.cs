/*
 * Creates a view on a SharePoint list through an OptionWriterW statement, with this class acting
 * as the statement's view host. The list, name, fields, default flag, query and type are copied
 * from the request onto the statement, and then AddView runs. Afterwards the values the statement
 * reports are written back to the request, and result is set to true. Any exception is logged with
 * the exchange and rethrown as ActionException. The request is kept in a field so that the
 * attachment callback can pass content to FileContentHandler for the current request; the
 * progress, message and result callbacks do nothing.
 */
using System;

namespace SharePointOperations
{
    class AddView : IOperation, IViewHost
    {
        RequestContext context;

        public void AddView2(RequestContext cmd)
        {
            // This is set before the statement is built so that ProcessAttachment, called back
            // through the host, has the current request.
            context = cmd;
            OptionWriterW stmt = new OptionWriterW(this);
            SharePointConnectorConfig.PopulateOptionsW(cmd, stmt);

            if (CommonHelper.IsRestMode())
            {
                CommonHelper.SetCamlMode(cmd, null);
                stmt.Config("UsePlatformHTTPClient=true");
            }
            stmt.SetList(cmd.GetValue("list"));
            stmt.SetViewName(cmd.GetValue("name"));
            stmt.SetFields(cmd.GetValue("fields"));
            // False is passed as the fallback when isdefault is missing or cannot be parsed.
            stmt.SetIsDefault(CommonHelper.ParseBoolean(cmd.GetValue("isdefault"), false));
            stmt.SetQuery(cmd.GetValue("query"));
            stmt.SetViewType(cmd.GetValue("type"));

            try
            {
                stmt.AddView();

                // On this path only the exchange is logged; the catch logs the exchange together
                // with the error.
                SharePointConnectorConfig.LogExchangeW(cmd, stmt);

                // The outputs come from the statement after AddView, so viewid and any values the
                // statement adjusted may differ from the inputs.
                cmd.SetValue("result", "true");
                cmd.SetValue("viewid", stmt.GetViewId());
                cmd.SetValue("name", stmt.GetViewName());
                cmd.SetValue("list", stmt.GetList());
                cmd.SetValue("fields", stmt.GetFields());
                // bool.ToString gives "True" or "False", capitalised.
                cmd.SetValue("isdefault", stmt.GetIsDefault().ToString());
                cmd.SetValue("query", stmt.GetQuery());
                cmd.SetValue("type", stmt.GetViewType());

                // The message uses the list value from the request, which was just overwritten
                // with the statement's list.
                cmd.LogInfo("Successfully added the view to list " + cmd.GetValue("list"), null);
            }
            catch (System.Exception ex)
            {
                SharePointConnectorConfig.LogExchangeAndErrorW(cmd, stmt, ex);
                throw new ActionException(ex);
            }
        }
        
        public string GetInfoXml()
        {
            string di =
      "<mirorel:info description='Adds a document to the specified document library.' >" +
      ResourceStrings.FormatConnectorInfo(SharePointConnectorConfig.ConnectorPrefix) +
      SharePointConnectorConfig.AllInputsDescription +
      ResourceStrings.CamlModeInput +
      ResourceStrings.CommandModeInputs +
          "<input name=name             desc='The name of the view.' required='true'/>" +
      "<input name=list             desc='The list to add the view to.' required='true'/>" +
      "<input name=fields           desc='Fields the view exposes.'/>" +
      "<input name=isdefault        desc='Boolean indicating if the view is the default view.' default='false'/>" +
      "<input name=query            desc='A query for the view.'/>" +
      "<input name=type             desc='The type view.' values='CALENDAR, GRID, HTML' default='HTML' />" +
      "<output name=result          desc='Boolean value indicating whether the operation was successful.' />" +
      "<output name=viewid          desc='The id of the view.'/>" +
      "<output name=name            desc='The name of the view.' required='true'/>" +
      "<output name=list            desc='The list to add the view to.' required='true'/>" +
      "<output name=fields          desc='Fields the view exposes.'/>" +
      "<output name=isdefault       desc='Boolean indicating if the view is the default view.' default='false'/>" +
      "<output name=query           desc='A query for the view.'/>" +
      "<output name=type            desc='The type view.' values='Calendar, Grid, Html' default='Html'/>" +
      "</mirorel:info>";

            return di;
        }

        public void OnProgress(int percent, string message)
        {
        }

        /// <summary>
        /// handled is a one-element array used as an in-out flag: the handler receives the current
        /// value, and its return replaces it. If the handler throws, handled[0] keeps its earlier
        /// value.
        /// </summary>
        public void ProcessAttachment(byte[] bytes, string filePath, string name, string ext, bool[] handled)
        {
            try
            {
                handled[0] = FileContentHandler.Handle(context, bytes, handled[0]);

            }
            catch (System.Exception)
            {
            }
        }
        public void OnMessage(string message)
        {
        }
        public void OnResult(string viewId, string name, string list, string fields, bool isDefault)
        {
        }

    }
}
