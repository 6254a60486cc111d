<%@ WebHandler Class="AlarmHttpHandler" %>
