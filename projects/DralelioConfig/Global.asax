<%@ Application Language="C#" %>
<%-- 282 holds no HttpApplication of its own: nothing called Startup.Register, its Web API set-up (routes,
     formatters, the bearer filter). As in 091's Global (its twin), the application start registers it.
     NinjectWebCommon builds the site's kernel and its NinjectDependencyResolver, which nothing handed to Web API:
     the controllers take their services from it here.
     The library holds every site's controllers (and WPF types that Mono can't load): Web API looks only at
     282's controllers, checked by namespace before a type is loaded. --%>
<script runat="server">
    void Application_Start(object sender, System.EventArgs e)
    {
        System.Web.Http.GlobalConfiguration.Configuration.Services.Replace(
            typeof(System.Web.Http.Dispatcher.IHttpControllerTypeResolver),
            new System.Web.Http.Dispatcher.DefaultHttpControllerTypeResolver(t =>
                t.Namespace != null && t.Namespace.StartsWith("Elderix.DralelioConfig.Controllers", System.StringComparison.Ordinal)
                && t.IsClass && t.IsPublic && !t.IsAbstract && typeof(System.Web.Http.Controllers.IHttpController).IsAssignableFrom(t)));
        System.Web.Http.GlobalConfiguration.Configuration.DependencyResolver =
            new Elderix.DralelioConfig.App_Start.NinjectDependencyResolver(Elderix.DralelioConfig.App_Start.NinjectWebCommon.GetKernel());
        System.Web.Http.GlobalConfiguration.Configure(Elderix.DralelioConfig.Startup.Register);
    }
</script>
