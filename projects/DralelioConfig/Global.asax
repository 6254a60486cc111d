<%@ Application Language="C#" %>
<%-- 282 holds no HttpApplication of its own: nothing called Startup.Register, its Web API set-up (routes,
     formatters, the bearer filter). As in 091's Global (its twin), the application start registers it. --%>
<script runat="server">
    void Application_Start(object sender, System.EventArgs e)
    {
        System.Web.Http.GlobalConfiguration.Configure(Elderix.DralelioConfig.Startup.Register);
    }
</script>
