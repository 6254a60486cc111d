/*
 * Copies credentials and options from the language service's "_connection" settings into a
 * parameter set. Each of user, password, oauthclientid, oauthclientsecret, oauthaccesstoken,
 * InternalConfig and RecordToFile is passed to parameters.Jd only when non-empty. The parameter
 * name may differ from the setting name (user becomes "email", oauthclientid becomes "client_id"),
 * and no Jd call is made for a blank setting. UseHTTPKeepAlive is always passed as "true", and
 * CopyConfiguration runs last.
 */
using System.Data.RSSBus;

namespace SqlFunctions {
  internal class ConnectionParameters  {
    public static void ApplyConnectionParameters(CommandRequest request, ColumnInfo2 parameters) {
      QueryServiceContext service = (QueryServiceContext)request.lH("language.service");
      ColumnInfo2 connection = service.ll("_connection");

      if (!CoreHelpers.IsNullOrEmpty(connection.lZ("user"))) parameters.Jd("email", connection.lZ("user"));
      if (!CoreHelpers.IsNullOrEmpty(connection.lZ("password"))) parameters.Jd("password", connection.lZ("password"));

      if (!CoreHelpers.IsNullOrEmpty(connection.lZ("oauthclientid"))) parameters.Jd("client_id", connection.lZ("oauthclientid"));
      if (!CoreHelpers.IsNullOrEmpty(connection.lZ("oauthclientsecret"))) parameters.Jd("client_secret", connection.lZ("oauthclientsecret"));
      if (!CoreHelpers.IsNullOrEmpty(connection.lZ("oauthaccesstoken"))) parameters.Jd("oauthaccesstoken", connection.lZ("oauthaccesstoken"));

      if (!CoreHelpers.IsNullOrEmpty(connection.lZ("InternalConfig"))) parameters.Jd("internalconfig", connection.lZ("InternalConfig"));

      if (!CoreHelpers.IsNullOrEmpty(connection.lZ("RecordToFile"))) parameters.Jd("recordtofile", connection.lZ("RecordToFile"));

      parameters.Jd("UseHTTPKeepAlive", "true");
      CoreHelpers.CopyConfiguration(parameters, connection);
    }
  }
}
