<%@ Application Language="C#" %>
<%-- 320 holds no HttpApplication of its own: nothing called its WebApiConfig, RouteConfig or FilterConfig.
     The application start registers them, Web API's routes before MVC's. NinjectWebCommon (WebActivator) has
     built the kernel and handed Web API its resolver before this runs. --%>
<script runat="server">
    void Application_Start(object sender, System.EventArgs e)
    {
        System.Web.Http.GlobalConfiguration.Configure(jaltaRen.MCCWA.App_Start.WebApiConfig.Register);
        jaltaRen.MCCWA.App_Start.FilterConfig.RegisterGlobalFilters(System.Web.Mvc.GlobalFilters.Filters);
        jaltaRen.MCCWA.App_Start.RouteConfig.RegisterRoutes(System.Web.Routing.RouteTable.Routes);
    }
</script>
