// Stand-in for NSwag.AspNet.Owin. The Web API document generator and the Swagger UI's assets are
// not rebuilt: this is a plain stand-in. UseSwaggerUi3 applies the caller's settings, builds the
// OpenAPI document (title, the settings' PostProcess) and adds OWIN middleware that answers GET
// requests for DocumentPath with the document's JSON; other requests pass on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using NSwag.Generation;
using Owin;

namespace NSwag.AspNet.Owin
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    public class SwaggerUi3Settings<T> where T : OpenApiDocumentGeneratorSettings, new()
    {
        public T GeneratorSettings { get; } = new T();
        public string Path { get; set; } = "/swagger";
        public string DocumentPath { get; set; } = "/swagger/v1/swagger.json";
        public string DocumentTitle { get; set; } = "Swagger UI";
        public bool PersistAuthorization { get; set; }
        public bool EnableTryItOut { get; set; } = true;
        public string CustomJavaScriptPath { get; set; }
        public string CustomStylesheetPath { get; set; }
        public string OperationsSorter { get; set; }
        public string TagsSorter { get; set; }
        public Action<OpenApiDocument> PostProcess { get; set; }
    }

    public static class SwaggerExtensions
    {
        public static IAppBuilder UseSwaggerUi3(this IAppBuilder app, Assembly webApiAssembly,
            Action<SwaggerUi3Settings<Generation.WebApi.WebApiOpenApiDocumentGeneratorSettings>> configure = null)
        {
            var settings = new SwaggerUi3Settings<Generation.WebApi.WebApiOpenApiDocumentGeneratorSettings>();
            configure?.Invoke(settings);
            var document = new OpenApiDocument();
            document.Info.Title = settings.DocumentTitle;
            settings.PostProcess?.Invoke(document);
            byte[] json = Encoding.UTF8.GetBytes(document.ToJson());

            Func<AppFunc, AppFunc> middleware = next => environment =>
            {
                if (!"GET".Equals(environment["owin.RequestMethod"] as string, StringComparison.OrdinalIgnoreCase)
                    || !string.Equals(environment["owin.RequestPath"] as string, settings.DocumentPath, StringComparison.OrdinalIgnoreCase))
                    return next(environment);
                var headers = (IDictionary<string, string[]>)environment["owin.ResponseHeaders"];
                headers["Content-Type"] = new[] { "application/json; charset=utf-8" };
                return ((Stream)environment["owin.ResponseBody"]).WriteAsync(json, 0, json.Length);
            };
            return app.Use(middleware);
        }
    }
}
