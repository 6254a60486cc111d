<%@ Application Language="C#" ClassName="DalvoRiaApplication" Inherits="ASP.global_asax" %>
