using System;
using System.Drawing;
using Elderix.Routing.Workflow.Presentation.Properties;

namespace Elderix.Routing.Workflow.Presentation.Attributes
{
    /// <summary>
    /// Base for designer attributes. Holds the resource names used for the localized name,
    /// description and icon.
    /// </summary>
    public abstract class BaseAttribute : Attribute
    {
        // resouce name to use to localize the display name from the resources
        protected string DisplayNameResource { get; set; }

        // resouce name to use to localize the description from the resources
        protected string DescriptionResource { get; set; }

        // resouce name to use to select an image from the resources
        protected string ImageResource { get; set; }

        // gets a globalized string from the resources
        protected string GetGlobalizedString(string resourceName)
        {
            // Any lookup exception gives the "[NULL REF]" marker. A resource that isn't found
            // returns null from GetString.
            try
            {
                return Resources.ResourceManager.GetString(resourceName);
            }
            catch (Exception)
            {
            }

            return "[NULL REF]";
        }

        public Image GetImage()
        {
            try
            {
                // A resource that isn't an Image also gives null.
                return Resources.ResourceManager.GetObject($"{ImageResource}") as Image;
            }
            catch (Exception)
            {
            }

            return null;
        }
    }
}
