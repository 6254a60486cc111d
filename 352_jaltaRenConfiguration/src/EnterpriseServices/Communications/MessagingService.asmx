<%@ WebService Class="jaltaRen.Configuration.EnterpriseServices.Communications.MessagingWebService" %>
