<%@ WebService Class="jaltaRen.Configuration.EnterpriseServices.Management.ProcessControllerWebService" %>
