<%@ WebHandler Class="DalvoRia.MediaHandler" %>
