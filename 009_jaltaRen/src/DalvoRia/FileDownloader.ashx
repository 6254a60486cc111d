<%@ WebHandler Class="DalvoRia.FileDownloader" %>
