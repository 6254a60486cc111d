<%@ Application Inherits="jaltaRen.MCCWA.MccwaApplication" Language="C#" %>
