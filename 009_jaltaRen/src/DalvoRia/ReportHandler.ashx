<%@ WebHandler Class="DalvoRia.ReportHandler" %>
