<%@ WebService Class="jaltaRen.Configuration.EnterpriseServices.Reporting.Data.DataWebService" %>
