<%@ WebService Class="jaltaRen.Configuration.EnterpriseServices.Configuration.EnterpriseConfigWebService" %>
