<%@ WebService Class="jaltaRen.Configuration.EnterpriseServices.Management.LicensingWebService" %>
