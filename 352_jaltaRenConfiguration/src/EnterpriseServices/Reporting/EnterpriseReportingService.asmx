<%@ WebService Class="jaltaRen.Configuration.EnterpriseServices.Reporting.EnterpriseReportingWebService" %>
