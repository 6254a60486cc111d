using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Services;
using System.Activities.Validation;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xaml;
using System.Xml;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Xml.Utilities.Workflow;

namespace Elderix.Routing.Workflow.Presentation
{
    /// <summary>
    /// Converts between workflow objects and their markup text; serialize errors are logged and
    /// rethrown, load errors reach the caller.
    /// </summary>
    public static class MiActivityXamlServices
    {
        #region ToXaml
        /// <summary>
        /// Serializes an object in Xaml
        /// </summary>
        /// <param name="obj">object to serialize</param>
        /// <returns>string containing the xaml</returns>
        public static string ToXaml(object obj)
        {
            var sb = new StringBuilder();
            try
            {
                // Output goes straight into the builder, indented and without an XML declaration,
                // so the result is a bare fragment.
                using (var xmlWriter = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                using (var xamlWriter = new WorkflowXamlWriter(xmlWriter, new XamlSchemaContext()))
                {
                    // Any exception here is caught below, logged and rethrown to the caller.
                    XamlServices.Save(xamlWriter, obj);
                }
            }
            catch (Exception e)
            {
                //Log the messages
                Logger.Log(Level.Error, "XAML's Broke: {0}", e.Message);
                Logger.Log(Level.Error, "{0}", e.StackTrace);

                //Do the same if there was an inner exception
                if (e.InnerException != null)
                {
                    Logger.Log(Level.Error, "Inner Exception:");
                    Logger.Log(Level.Error, e.InnerException);
                    Logger.Log(Level.Error, "{0}", e.InnerException.StackTrace);
                }
                throw;
            }
            // Never null; a failed save throws instead of returning text.
            return sb.ToString();
        }

        /// <summary>
        /// Deserializes an object from Xaml
        /// </summary>
        /// <param name="sourceXaml"></param>
        /// <returns></returns>
        public static object FromXaml(string sourceXaml)
        {
            using (var stringReader = new StringReader(sourceXaml))
            using (var xamlXmlReader = new XamlXmlReader(stringReader))
            {
                // Unlike the writers, parse errors here are not caught and propagate to the
                // caller.
                return XamlServices.Load(xamlXmlReader);
            }
        }

        public static T FromXaml<T>(string sourceXaml)
        {
            // Throws InvalidCastException if the markup's root is not a T.
            return (T)FromXaml(sourceXaml);
        }

        public static string GetWorkflowXaml(EditingContext context)
        {
            ModelService ms = context.Services.GetService<ModelService>();
            if (ms != null)
            {
                // The "as" cast yields null when the root is not an ActivityBuilder; that null is
                // then handed to FromBuilder.
                ActivityBuilder builder = ms.Root.GetCurrentValue() as ActivityBuilder;
                return FromBuilder(builder);
            }
            // Null means no ModelService is registered in the context; a failed save throws.
            return null;
        }

        public static ActivityBuilder ToBuilder(string sourceXaml)
        {
            using (var stringReader = new StringReader(sourceXaml))
            using (var xamlXmlReader = new XamlXmlReader(stringReader))
            using (var builderReader = ActivityXamlServices.CreateBuilderReader(xamlXmlReader))
            {
                // The builder reader keeps the activity in builder form, so arguments and
                // properties survive for editing; a non-builder root gives null.
                return XamlServices.Load(builderReader) as ActivityBuilder;
            }
        }

        /// <summary>
        /// Mirror of ToBuilder: the builder writer emits the markup shape that ToBuilder can read
        /// back.
        /// </summary>
        public static string FromBuilder(ActivityBuilder builder)
        {
            var sb = new StringBuilder();
            try
            {
                using (var xmlWriter = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                using (var xamlXmlwriter = new WorkflowXamlWriter(xmlWriter, new XamlSchemaContext()))
                using (var writer = ActivityXamlServices.CreateBuilderWriter(xamlXmlwriter))
                {
                    // Same error handling as ToXaml, so a failure is logged and rethrown.
                    XamlServices.Save(writer, builder);
                }
            }
            catch (Exception e)
            {
                //Log the messages
                Logger.Log(Level.Error, "XAML's Broke: {0}", e.Message);
                Logger.Log(Level.Error, "{0}", e.StackTrace);

                //Do the same if there was an inner exception
                if (e.InnerException != null)
                {
                    Logger.Log(Level.Error, "Inner Exception:");
                    Logger.Log(Level.Error, e.InnerException);
                    Logger.Log(Level.Error, "{0}", e.InnerException.StackTrace);
                }
                throw;
            }
            return sb.ToString();
        }
        #endregion

        #region ValidateXaml
        /// <summary>
        /// Validate the XAML string
        /// </summary>
        /// <param name="sourceXaml">XAML to validate</param>
        /// <returns>Validation results (IsValid is false if it did not pass).</returns>
        public static ValidationResults ValidateXaml(string sourceXaml)
        {
            // Validate the workflow
            ValidationResults valResult = new ValidationResults(new List<ValidationError>());
            // Null or empty input returns the empty result with no errors, which reports as valid.
            if (!String.IsNullOrEmpty(sourceXaml))
            {
                using (var reader = new StringReader(sourceXaml))
                {
                    // Load errors are not caught, so malformed markup throws instead of producing
                    // a validation error.
                    var builder = ActivityXamlServices.Load(reader);
                    valResult = ActivityValidationServices.Validate(builder);
                }
            }
            return valResult;
        }
        #endregion
    }
}
