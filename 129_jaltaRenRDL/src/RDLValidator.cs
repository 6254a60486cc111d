/*
 * Checks report definition XML against a schema that is embedded as a resource string, and reports
 * whether the XML conformed. The constructor builds one XmlReaderSettings object that holds the
 * schema and an event handler. Both ValidateXML overloads wrap their input in a validating reader
 * and read it to the end, so every node is checked. Errors go through the handler, which appends
 * the message and clears the valid flag instead of throwing. Neither the flag nor the text is
 * reset, so results accumulate across calls on one instance.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;

namespace jaltaRen.RDL
{
    public class RDLValidator
    {
        private XmlReaderSettings settings;
        string xmlErrors = String.Empty;
        bool valid = true;

        public RDLValidator()
        {
            InitSchemaSettings();
        }
        
        public string XMLErrors
        {
            get { return xmlErrors; }
            set
            {
                xmlErrors = value;
            }
        }        

        
        private void InitSchemaSettings()
        {
            settings = new XmlReaderSettings();
            settings.ValidationEventHandler +=new ValidationEventHandler(settings_ValidationEventHandler);
            settings.ValidationType = ValidationType.Schema;
            XmlReader reportReader = new XmlTextReader(new StringReader(jaltaRen.RDL.Properties.Resources.ReportDefinition));
            
            // A null namespace makes the schema set use the target namespace declared inside the
            // schema itself.
            settings.Schemas.Add((string)null, reportReader);
        }

        
        /// <summary>
        /// Because this handler is attached, schema errors arrive here rather than as exceptions,
        /// so reading continues and all errors are collected. Messages are appended with no
        /// separator.
        /// </summary>
        void settings_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            xmlErrors += e.Message;
            valid = false;
        }

      
        public bool ValidateXML(XmlReader rdlContent)
        {
            // Validate the RDL
            XmlReader doc = XmlReader.Create(rdlContent, settings);

            // Continue through until end of doc
            while (doc.Read()) ;
            doc.Close();

            return valid;
        }

      
        public bool ValidateXML(string filename)
        {
            // Validate the RDL
            XmlReader doc = XmlReader.Create(filename, settings);
            try
            {
                // Continue through until end of doc
                while (doc.Read()) ;
            }
            finally
            {
                doc.Close();
            }

            return valid;
        }       
    }
}
