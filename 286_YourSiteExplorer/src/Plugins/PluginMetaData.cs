using System;
using System.Drawing;
using System.Xml.Serialization;
using YourSiteExplorer.Plugins.Attributes;

namespace YourSiteExplorer.Plugins
{
    public class PluginMetaData
    {
        private string m_company;
        private string m_description;
        private Bitmap m_image;
        private string m_title;
        private Version m_version;

        /// <summary>
        /// One shared Bitmap is handed to every plugin without an image attribute, so disposing it
        /// through one plugin's Image affects all of them.
        /// </summary>
        private static Bitmap m_defaultImage = Properties.Resources.defaultPluginImage;

        static PluginMetaData()
        { }

        /// <summary>
        /// Defines a new instance of the PluginMetaData class, with the provided type.
        /// </summary>
        /// <param name="type">The Type of the class that this meta data object uses for data initialization.</param>
        public PluginMetaData(Type type)
        {
            // Attribute errors are traced and swallowed, so a bad attribute never stops
            // construction.
            ExtractAttributesFromMetaData(type);
        }

        /// <summary>
        /// The name of the company that contains this plugin.
        /// </summary>
        public string CompanyName
        {
            get { return m_company; }
        }

        /// <summary>
        /// A description of this plugin
        /// </summary>
        public string Description
        {
            get { return m_description; }
        }

        /// <summary>
        /// The image associated with this plugin.
        /// </summary>
        public Bitmap Image
        {
            get { return m_image; }
        }

        /// <summary>
        /// The title of this plugin. It is possible to have multiple plugins that have the 
        /// same title. The best way to identify whether  plugin exists more than once is to 
        /// look at the Version property.
        /// </summary>
        public string Title
        {
            get { return m_title; }
        }

        /// <summary>
        /// The Version of this plugin.It is possible to have multiple plugins that have the 
        /// same title. The best way to identify whether  plugin exists more than once is to 
        /// look at the Version property.
        /// </summary>
        public Version Version
        {
            get { return m_version; }
        }

        /// <summary>
        /// These values come from attributes but have public setters, so callers may replace them
        /// after construction. Each keeps its default when its attribute is absent.
        /// </summary>
        public string CategoryName
        {
            get;
            set;
        }

        public Guid CategoryID
        {
            get;
            set;
        }

        public string SectionName
        {
            get;
            set;
        }

        public Guid SectionID
        {
            get;
            set;
        }

        public Bitmap CategoryImage
        {
            get;
            set;
        }

        public Bitmap SectionImage
        {
            get;
            set;
        }

        public Type UIType
        {
            get;
            set;
        }

        private void ExtractAttributesFromMetaData(Type type)
        {
            // Every attribute is optional. An exception skips everything after it, including the
            // defaults at the end, so Title, Image or Version can stay null. One example is
            // GetImage returning an image that is not a Bitmap.
            try
            {

                PluginAttributeReader attrReader = new PluginAttributeReader(type);
                if (attrReader != null)
                {
                    PluginCompanyAttribute companyAttribute = attrReader.GetPluginCompanyAttribute();
                    if (companyAttribute != null)
                    {
                        m_company = companyAttribute.CompanyName;
                    }

                    PluginDescriptionAttribute descriptionAttribute = attrReader.GetPluginDescriptionAttribute();
                    if (descriptionAttribute != null)
                    {
                        m_description = descriptionAttribute.Description;
                    }

                    PluginImageAttribute imageAttribute = attrReader.GetPluginImageAttribute();
                    if (imageAttribute != null)
                    {
                        m_image = (Bitmap)imageAttribute.GetImage(type);
                    }

                    PluginTitleAttribute titleAttribute = attrReader.GetPluginTitleAttribute();
                    if (titleAttribute != null)
                    {
                        m_title = titleAttribute.Title;
                    }

                    PluginVersionAttribute versionAttribute = attrReader.GetPluginVersionAttribute();
                    if (versionAttribute != null)
                    {
                        m_version = versionAttribute.Version;
                    }

                    PluginCategoryAttribute pCatAttribute = attrReader.GetPluginCategoryAttribute();
                    if (pCatAttribute != null)
                    {
                        CategoryName = pCatAttribute.Name;
                        CategoryID = pCatAttribute.ID;
                    }

                    PluginCategoryImageAttribute pCatImageAttr = attrReader.GetPluginCategoryImageAttribute();
                    if (pCatImageAttr != null)
                    {
                        CategoryImage = (Bitmap)pCatImageAttr.GetImage(type);
                    }

                    PluginSectionAttribute sectionAttribute = attrReader.GetPluginSectionAttribute();
                    if (sectionAttribute != null)
                    {
                        SectionName = sectionAttribute.Name;
                        SectionID = sectionAttribute.ID;
                    }

                    PluginSectionImageAttribute pSectionImageAttr = attrReader.GetPluginSectionImageAttribute();
                    if (pSectionImageAttr != null)
                    {
                        SectionImage = (Bitmap)pSectionImageAttr.GetImage(type);
                    }

                    PluginUIAttribute pluginUIAttr = attrReader.GetPluginUIAttribute();
                    if (pluginUIAttr != null)
                    {
                        UIType = pluginUIAttr.UIType;
                    }
                }
                // Fallbacks apply only when every read above succeeded. Example: a type
                // MyPlugins.Exporter with no title or version attribute gets Title
                // "MyPlugins.Exporter" and Version 1.0.0.0.
                if (m_image == null)
                {
                    m_image = m_defaultImage;
                }
                // An empty title counts as missing, the same as null.
                if (m_title == null || m_title == string.Empty)
                {
                    m_title = type.FullName;
                }

                if (m_version == null)
                {
                    m_version = new Version(1, 0, 0, 0);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }

        }

    }
}
