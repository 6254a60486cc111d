using System;
using System.Reflection;

namespace jaltaRen.Common
{
    /// <summary>
    /// Provides access to the assembly infos of a specified assembly
    /// </summary>
    public class AssemblyInfo
    {
        #region Constructor
        public AssemblyInfo() : this(Assembly.GetEntryAssembly())
        {
        }

        public AssemblyInfo(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }
            this.m_assembly = assembly;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the name of the assembly.
        /// </summary>
        public string AssemblyName
        {
            get
            {
                string result = string.Empty;
                try
                {
                    result = m_assembly.GetName().Name.ToString();
                }
                catch (Exception) { /* Do nothing on purpose */ }
                return result;
            }
        }

        /// <summary>
        /// Gets the full name of the assembly.
        /// </summary>
        public string AssemblyFullName
        {
            get
            {
                string result = string.Empty;
                try
                {
                    result = m_assembly.GetName().FullName.ToString();
                }
                catch (Exception) { /* Do nothing on purpose */ }
                return result;
            }
        }

        /// <summary>
        /// Gets the code base of the assembly.
        /// </summary>
        public string CodeBase
        {
            get 
            {               
                string result = string.Empty;
                try
                {
                    result = m_assembly.CodeBase;
                }
                catch (Exception) { /* Do nothing on purpose */ }
                return result;
            }
        }

        /// <summary>
        /// Gets the copyright.
        /// </summary>
        public string Copyright
        {
            get
            {
                string result = string.Empty;
                try
                {
                    var attributeType = typeof(AssemblyCopyrightAttribute);
                    var attributes = m_assembly.GetCustomAttributes(attributeType, false);
                    var attribute = (AssemblyCopyrightAttribute)attributes[0];
                    result = attribute.Copyright;
                }
                catch (Exception) { /* Do nothing on purpose */ }
                return result;
            }
        }

        /// <summary>
        /// Gets the file version.
        /// </summary>
        public string FileVersion
        {
            get
            {
                string result = string.Empty;
                try
                {
                    var attributeType = typeof(AssemblyFileVersionAttribute);
                    var attributes = m_assembly.GetCustomAttributes(attributeType, false);
                    var attribute = (AssemblyFileVersionAttribute)attributes[0];
                    result = attribute.Version;
                }
                catch (Exception) { /* Do nothing on purpose */ }
                return result;
            }
        }

        /// <summary>
        /// Gets the company.
        /// </summary>
        public string Company
        {
            get
            {
                string result = string.Empty;
                try
                {
                    var attributeType = typeof(AssemblyCompanyAttribute);
                    var attributes = m_assembly.GetCustomAttributes(attributeType, false);
                    var attribute = (AssemblyCompanyAttribute)attributes[0];
                    result = attribute.Company;
                }
                catch (Exception) { /* Do nothing on purpose */ }
                return result;
            }
        }     

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description
        {
            get
            {
                string result = string.Empty;
                try
                {
                    var attributeType = typeof(AssemblyDescriptionAttribute);
                    var attributes = m_assembly.GetCustomAttributes(attributeType, false);
                    var attribute = (AssemblyDescriptionAttribute)attributes[0];
                    result = attribute.Description;
                }
                catch (Exception) { /* Do nothing on purpose */ }
                return result;
            }
        }

        /// <summary>
        /// Gets the product.
        /// </summary>
        public string Product
        {
            get
            {
                string result = string.Empty;
                try
                {
                    var attributeType = typeof(AssemblyProductAttribute);
                    var attributes = m_assembly.GetCustomAttributes(attributeType, false);
                    var attribute = (AssemblyProductAttribute)attributes[0];
                    result = attribute.Product;
                }
                catch (Exception) { /* Do nothing on purpose */ }
                return result;
            }
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title
        {
            get
            {
                string result = string.Empty;
                try
                {
                    var attributeType = typeof(AssemblyTitleAttribute);
                    var attributes = m_assembly.GetCustomAttributes(attributeType, false);
                    var attribute = (AssemblyTitleAttribute)attributes[0];
                    result = attribute.Title;
                }
                catch (Exception) { /* Do nothing on purpose */ }
                return result;
            }
        }

        /// <summary>
        /// Gets the assembly version.
        /// </summary>
        public string Version
        {
            get
            {
                string result = string.Empty;
                try
                {
                    result = m_assembly.GetName().Version.ToString();
                }
                catch (Exception) { /* Do nothing on purpose */ }
                return result;
            }
        }
        #endregion

        #region Field
        private Assembly m_assembly = null;
        #endregion
    }
}
