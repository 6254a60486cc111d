/*
 * Describes the 8.X ActivityBookmark element. It inherits the 7.X properties and moves them from
 * the jaltaRen to the Elderix CLR namespace under the mrwae and mrwab prefixes. The constructor
 * pairs each inherited property with itself and a transformation: TypeArguments has its prefix
 * rewritten, and the other two pass through.
 */
using System;
using System.Linq;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;


namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("8.X")]
    [PFXmlName("ActivityBookmark", "clr-namespace:Elderix.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("mrwae", "clr-namespace:Elderix.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ActivityBookmarkSchema8000 : ActivityBookmarkSchema7000
    {
        public ActivityBookmarkSchema8000()
        {
            Add<ActivityBookmarkSchema8000>();

            Update<ActivityBookmarkSchema8000>(TypeArguments, TypeArguments, NamespaceUpdate);
            Update<ActivityBookmarkSchema8000>(BookmarkID, BookmarkID, Transformations.PassThroughGuid(c => Guid.Empty));
            Update<ActivityBookmarkSchema8000>(BookmarkOptions, BookmarkOptions, Transformations.PassThroughValue);
        }

        private static Func<string, XmlConversionContext, string> NamespaceUpdate = (old, context) =>
        {
            // Keeps only the text after the last colon and puts mrwab in front of it, so
            // "prwab:RoutingActivity" becomes "mrwab:RoutingActivity". A value with no colon is
            // kept whole, so "Foo" becomes "mrwab:Foo".
            var value = old.Split(':').Last();
            return $"mrwab:{value}";
        };
    }
}
