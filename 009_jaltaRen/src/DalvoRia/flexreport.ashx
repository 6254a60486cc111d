<%@ WebHandler Class="DalvoRia.NewHandler" %>
