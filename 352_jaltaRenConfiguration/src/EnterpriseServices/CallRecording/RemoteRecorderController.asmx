<%@ WebService Class="jaltaRen.Configuration.EnterpriseServices.CallRecording.RemoteRecorderWebController" %>
