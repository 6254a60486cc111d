/*
 * Reads embedded manifest resources from the assembly that defines a given type, returning the
 * resource as a list of lines, a whole string or an Icon. Each method opens the resource by name,
 * wraps it in a StreamReader and disposes the reader before returning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace jaltaRen.Framework.Common.Utils
{
    public class ManifestStreamReader : IManifestStreamReader
    {
        public List<string> ReadIntoList(Type loadFromAssemblyWithThisType, string manifestUri)
        {
            var listContents = new List<string>();
            // GetManifestResourceStream returns null for an unknown resource name, and the
            // StreamReader constructor then throws ArgumentNullException. The name must therefore
            // match the embedded resource exactly.
            var manifestStream = Assembly.GetAssembly(loadFromAssemblyWithThisType).GetManifestResourceStream(manifestUri);
            using (var stream = new StreamReader(manifestStream))
            {
                // The loop checks for end of stream first, so an empty resource gives an empty list.
                while (stream.Peek() != -1)
                {
                    // ReadLine strips the line terminators, so each entry is one line without its
                    // newline.
                    listContents.Add(stream.ReadLine());
                }
            }
            return (listContents);
        }

        public string ReadIntoString(Type loadFromAssemblyWithThisType, string manifestUri)
        {
            var contents = string.Empty;
            var manifestStream = Assembly.GetAssembly(loadFromAssemblyWithThisType).GetManifestResourceStream(manifestUri);
            using (var stream = new StreamReader(manifestStream))
            {
                contents = stream.ReadToEnd();
            }
            return (contents);
        }

        public Icon ReadIntoIcon(Type loadFromAssemblyWithThisType, string manifestUri)
        {
            Icon icon;
            var manifestStream = Assembly.GetAssembly(loadFromAssemblyWithThisType).GetManifestResourceStream(manifestUri);
            using (var stream = new StreamReader(manifestStream))
            {
                // The Icon is built from the underlying stream, not through the reader, because
                // the icon data is binary and not text.
                icon = new Icon(stream.BaseStream);
            }
            return (icon);
        }

    }
}
