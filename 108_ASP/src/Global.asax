<%@ Application Language="C#" Inherits="ASP.global_asax" %>
