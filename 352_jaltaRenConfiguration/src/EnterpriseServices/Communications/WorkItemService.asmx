<%@ WebService Class="jaltaRen.Configuration.EnterpriseServices.Communications.WorkItemWebService" %>
