<%@ WebService Class="jaltaRen.Configuration.EnterpriseServices.Configuration.SyncWebService" %>
