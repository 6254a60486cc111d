/*
 * Picks the data transformer for a configuration XML string by scanning its element names until it
 * finds a version marker, then hands the whole string to the chosen transformer. A DSV5Config
 * prefix picks one of three version 5 transformers by the rest of the name. A NewDataSet element
 * triggers a second full scan for a column name. Returns null when neither marker appears.
 */
using System;
using System.Xml;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
    public class TransformFactory
    {
        private const string c_VERSION4DATAKEYNAME = "NewDataSet";
        private const string c_VERSION5DATAKEYNAME = "DSV5Config";
        private const string c_PREVERSION4COLUMNNAME = "NumberOfTrafficTSpans";
        private const string c_VERSION53KEY = "_5.3";

        private TransformFactory() { }

        public static IDataTransformer GetDataTransform(string operationalInfo)
        {
            if (operationalInfo == null || operationalInfo == string.Empty)
            {
                throw new ArgumentNullException("operationalInfo must be supplied and cannot be empty");
            }

            IDataTransformer transformer = null;
            XmlTextReader reader = null;
            XmlTextReader preVersion4ChkReader = null;
            try
            {
                reader = new XmlTextReader(new System.IO.StringReader(operationalInfo));
                // Setting XmlResolver to null stops both readers from fetching external entities
                // or DTDs referenced by the string.
                reader.XmlResolver = null;
                // A second reader over the same string lets the column search start at the
                // beginning of the document, independent of where the main reader stands.
                preVersion4ChkReader = new XmlTextReader(new System.IO.StringReader(operationalInfo));
                preVersion4ChkReader.XmlResolver = null;
                bool isFound = false;
                bool isPreVersion4 = false;
                // Once isFound is set the loop ends at its next check, so only the first marker
                // element decides the result.
                while (reader.Read() && !isFound)
                {
                    if (reader.LocalName.StartsWith(c_VERSION5DATAKEYNAME))
                    {
                        string localName = reader.LocalName;

                        // Replace strips the prefix to leave the suffix: "DSV5Config" gives "" and
                        // the trial transformer, "DSV5Config_5.3x" gives "_5.3x" and the 5.3
                        // transformer, and any other suffix, such as that of "DSV5Config_5.1", the
                        // 5.0 transformer.
                        string findVersion5NotationChk = localName.Replace(c_VERSION5DATAKEYNAME, string.Empty);
                        if (string.IsNullOrEmpty(findVersion5NotationChk))
                        {
                            transformer = new Version5TrialTransformer();
                            transformer.SetOperationalInformation(operationalInfo);
                            isFound = true;
                        }
                        else if (findVersion5NotationChk.StartsWith(c_VERSION53KEY))
                        {
                            transformer = new Version5_3Transformer();
                            transformer.SetOperationalInformation(operationalInfo);
                            isFound = true;
                        }
                        else
                        {
                            transformer = new Version5_0Transformer();
                            transformer.SetOperationalInformation(operationalInfo);
                            isFound = true;
                        }
                    }
                    else if (reader.LocalName == c_VERSION4DATAKEYNAME)
                    {
                        // check for pre-version 4 by searching for the "NumberOfTrafficTSpans" column name
                        // if it does not exist then this column should be considered pre-version 4
                        while (preVersion4ChkReader.Read())
                        {
                            // The match can be any element anywhere in the document, before or
                            // after NewDataSet; finding it selects Version4ToVersion5Transformer,
                            // and a full scan without it selects VersionPre4ToVersion5Transformer.
                            if (preVersion4ChkReader.LocalName == c_PREVERSION4COLUMNNAME)
                            {
                                isPreVersion4 = true;
                                break;
                            }
                        }
                        
                        if (isPreVersion4)
                        {
                            transformer = new Version4ToVersion5Transformer();
                            transformer.SetOperationalInformation(operationalInfo);
                            isFound = true;
                        }
                        else
                        {
                            transformer = new VersionPre4ToVersion5Transformer();
                            transformer.SetOperationalInformation(operationalInfo);
                            isFound = true;
                        }
                    }
                }
            }
            finally
            {
                // Closing in finally releases both readers even when malformed XML makes Read
                // throw an XmlException.
                if (reader != null)
                    reader.Close();
                if (preVersion4ChkReader != null)
                    preVersion4ChkReader.Close();
            }
            return transformer;
        }
    }
}
