<%@ WebService Class="jaltaRen.Configuration.EnterpriseServices.Management.SecurityWebService" %>
