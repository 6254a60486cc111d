<%@ WebService Class="jaltaRen.Configuration.EnterpriseServices.Configuration.MultiMediaWebService" %>
