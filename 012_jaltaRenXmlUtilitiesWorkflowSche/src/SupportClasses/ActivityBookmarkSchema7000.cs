/*
 * Describes the 7.X ActivityBookmark element. The attributes bind it to the Extensions CLR
 * namespace and declare the x, prwae and prwab prefixes. Three static properties give
 * TypeArguments, BookmarkID and BookmarkOptions with their defaults.
 */
using System;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;


namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.X")]
    [PFXmlName("ActivityBookmark", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwae", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ActivityBookmarkSchema7000 : PFXmlSchema
    {
        public static XmlProperty TypeArguments = XmlProperty.Generate(nameof(TypeArguments), Constants7X.Namespaces.x.NamespaceUri, "prwab:RoutingActivity");
        /// <summary>
        /// Guid.NewGuid runs once, when the type is initialized, so every instance and every use of
        /// this default shares one GUID string for the life of the process.
        /// </summary>
        public static XmlProperty BookmarkID = XmlProperty.Generate(nameof(BookmarkID), Guid.NewGuid().ToString());
        public static XmlProperty BookmarkOptions = XmlProperty.Generate(nameof(BookmarkOptions), "MultipleResume, NonBlocking");

        public ActivityBookmarkSchema7000()
        {
            Add<ActivityBookmarkSchema7000>();
        }
    }
}
