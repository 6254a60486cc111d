<%@ Application Inherits="EnterpriseServicesWeb.Global" Language="C#" %>
