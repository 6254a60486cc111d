<%@ WebService Class="jaltaRen.Configuration.EnterpriseServices.Configuration.ProfileStateWebService" %>
