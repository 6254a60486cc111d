<%@ Application Inherits="Ccmwa.MvcApplication" Language="C#" %>
