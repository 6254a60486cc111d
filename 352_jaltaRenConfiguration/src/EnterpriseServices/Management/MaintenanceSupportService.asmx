<%@ WebService Class="jaltaRen.Configuration.EnterpriseServices.Management.MaintenanceSupportWebService" %>
