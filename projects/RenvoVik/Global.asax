<%@ Application Inherits="Elderix.RenvoVik.WebApiApplication" Language="C#" %>
