using System;
using System.Linq;
using System.Reflection;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using System.Xml.XPath;
using Elderix.DralelioConfig.Areas.HelpPage.ModelDescriptions;

namespace Elderix.DralelioConfig.Areas.HelpPage
{
    /// <summary>
    /// Reads the API's documentation from the compiler's XML documentation file (the /doc output): the summary of
    /// each controller, action and model member, the param text of each parameter and the returns text of an action.
    /// </summary>
    public class XmlDocumentationProvider : IDocumentationProvider, IModelDocumentationProvider
    {
        private readonly XPathNavigator mNavigator;

        public XmlDocumentationProvider(string documentPath)
        {
            if (documentPath == null)
            {
                throw new ArgumentNullException(nameof(documentPath));
            }
            mNavigator = new XPathDocument(documentPath).CreateNavigator();
        }

        public string GetDocumentation(HttpControllerDescriptor controllerDescriptor) => GetDocumentation(controllerDescriptor.ControllerType);

        public string GetDocumentation(HttpActionDescriptor actionDescriptor) => Tag(MethodNode(actionDescriptor), "summary");

        public string GetResponseDocumentation(HttpActionDescriptor actionDescriptor) => Tag(MethodNode(actionDescriptor), "returns");

        public string GetDocumentation(HttpParameterDescriptor parameterDescriptor)
        {
            var node = parameterDescriptor is ReflectedHttpParameterDescriptor reflected ? MethodNode(reflected.ActionDescriptor) : null;
            return node?.SelectSingleNode($"param[@name='{parameterDescriptor.ParameterName}']")?.Value.Trim();
        }

        public string GetDocumentation(Type type) => Tag(MemberNode("T:" + TypeName(type)), "summary");

        public string GetDocumentation(MemberInfo member)
        {
            var prefix = member.MemberType == MemberTypes.Field ? "F:" : "P:";
            return Tag(MemberNode($"{prefix}{TypeName(member.DeclaringType)}.{member.Name}"), "summary");
        }

        private XPathNavigator MethodNode(HttpActionDescriptor actionDescriptor)
        {
            if (!(actionDescriptor is ReflectedHttpActionDescriptor reflected))
            {
                return null;
            }
            var method = reflected.MethodInfo;
            var parameters = method.GetParameters();
            var name = $"M:{TypeName(method.DeclaringType)}.{method.Name}";
            if (parameters.Length > 0)
            {
                name += "(" + string.Join(",", parameters.Select(p => TypeName(p.ParameterType))) + ")";
            }
            return MemberNode(name);
        }

        private XPathNavigator MemberNode(string name) => mNavigator.SelectSingleNode($"/doc/members/member[@name='{name}']");

        private static string Tag(XPathNavigator member, string tag) => member?.SelectSingleNode(tag)?.Value.Trim();

        /// <summary>
        /// The type as the documentation file names it: nested types joined by '.', generic arguments in braces
        /// (System.Collections.Generic.List{System.String}).
        /// </summary>
        private static string TypeName(Type type)
        {
            if (!type.IsGenericType)
            {
                return (type.FullName ?? type.Name).Replace('+', '.');
            }
            var definition = type.GetGenericTypeDefinition().FullName.Replace('+', '.');
            definition = definition.Substring(0, definition.IndexOf('`'));
            return definition + "{" + string.Join(",", type.GetGenericArguments().Select(TypeName)) + "}";
        }
    }
}
