// Stand-in for NSwag.Generation.WebApi: the settings of the ASP.NET Web API document generator,
// on the served NSwag.Generation base (processors, schema settings). The generator that reflects
// over Web API controllers is not rebuilt.
using NJsonSchema.NewtonsoftJson.Generation;

namespace NSwag.Generation.WebApi
{
    public class WebApiOpenApiDocumentGeneratorSettings : OpenApiDocumentGeneratorSettings
    {
        public WebApiOpenApiDocumentGeneratorSettings() { SchemaSettings = new NewtonsoftJsonSchemaGeneratorSettings(); }

        /// <summary>The route template of the controllers' actions, e.g. "api/{controller}/{id}".</summary>
        public string DefaultUrlTemplate { get; set; } = "api/{controller}/{id?}";
    }
}
