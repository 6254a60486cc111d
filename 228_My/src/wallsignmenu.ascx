<%@ Control Language="C#" AutoEventWireup="false" Inherits="DalvoRia.WallSignMenu" %>
