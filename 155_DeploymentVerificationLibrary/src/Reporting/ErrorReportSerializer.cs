using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace DeploymentVerificationLibrary.Reporting
{
    public class ErrorReportSerializer
    {
        /// <summary>
        /// Serializes a error report to a file
        /// </summary>
        /// <param name="errorReport">Error report to serialize</param>
        /// <param name="pathToResultFile">The result file</param>
        public static void Serialize(ErrorReport errorReport, string pathToResultFile)
        {
            // Same directory handling as the manifest serializer: a bare file name goes to the
            // current directory and no directory is created.
            if (!string.IsNullOrEmpty(System.IO.Path.GetDirectoryName(pathToResultFile)) && !Directory.Exists(System.IO.Path.GetDirectoryName(pathToResultFile)))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(pathToResultFile));
            }

            XmlWriter writer = XmlWriter.Create(pathToResultFile, new XmlWriterSettings{Indent = true, Encoding = Encoding.UTF8});
            XmlSerializer s = new XmlSerializer(typeof(ErrorReport));

            using(writer)
            {
                s.Serialize(writer, errorReport);
            }
        }
        
        /// <summary>
        /// Reads a serialized error report from a file
        /// </summary>
        /// <param name="pathToFile">The file</param>
        /// <returns>Error Report instance</returns>
        public static ErrorReport DeSerialize(string pathToFile)
        {
            // The reader is created before the serializer, and the using block disposes it even if
            // Deserialize throws.
            var fileReader = new StreamReader(pathToFile, Encoding.UTF8);
            XmlSerializer s = new XmlSerializer(typeof(ErrorReport));
            using(fileReader)
            {
                return (ErrorReport) s.Deserialize(fileReader);
            }
        }
    }
}
