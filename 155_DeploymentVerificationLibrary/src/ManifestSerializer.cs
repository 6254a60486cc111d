using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace DeploymentVerificationLibrary
{
    public class ManifestSerializer : IManifestSerializer
    {
        /// <summary>
        /// Serializes the manifest to a XML file on the system.
        /// </summary>
        /// <param name="manifest">The manifest to serialize</param>
        /// <param name="pathToResultFile">The result file</param>
        public void Serialize(Manifest manifest, string pathToResultFile)
        {
            // GetDirectoryName is null or empty for a bare file name; the file then goes
            // to the current directory and no directory is created.
            if (!string.IsNullOrEmpty(System.IO.Path.GetDirectoryName(pathToResultFile)) && !Directory.Exists(System.IO.Path.GetDirectoryName(pathToResultFile)))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(pathToResultFile));
            }
            var file = pathToResultFile;
            // The file is written as indented UTF-8. An existing file is overwritten.
            using (XmlWriter w = XmlWriter.Create(file, new XmlWriterSettings{Indent = true, Encoding = Encoding.UTF8}))
            {
                XmlSerializer s = new XmlSerializer(typeof(Manifest));

                s.Serialize(w, manifest);
            }
        }

        /// <summary>
        /// Reads a serialized manifest from a file
        /// </summary>
        /// <param name="pathToFile">The file</param>
        /// <returns>Manifest instance</returns>
        public Manifest DeSerialize(string pathToFile)
        {
            // Reads the file as UTF-8. Locations are returned exactly as saved, so check
            // IsRelative before verifying.
            using (StreamReader r = new StreamReader(pathToFile, Encoding.UTF8))
            {
                XmlSerializer s = new XmlSerializer(typeof(Manifest));

                return (Manifest)s.Deserialize(r);
            }
        }
    }
}
