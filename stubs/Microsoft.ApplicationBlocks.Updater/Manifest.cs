// Stand-in for Microsoft.ApplicationBlocks.Updater: an update manifest and its reading.
//
//  <manifest manifestId="{guid}" description="...">
//    <application applicationId="{guid}" />
//    <files base="http://server/Applications/App/">
//      <file source="App.exe" hash="base64 SHA-1 (optional)" />
//    </files>
//    <activation>
//      <tasks><task type="Ns.SomeProcessor, Assembly" name="copy">(the processor's settings)</task></tasks>
//    </activation>
//  </manifest>
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;

namespace Microsoft.ApplicationBlocks.Updater
{
    [Serializable]
    public class ApplicationManifest
    {
        public string ApplicationId { get; set; }

        public override string ToString()
        {
            return ApplicationId;
        }
    }

    [Serializable]
    public class FileManifest
    {
        public string Source { get; set; }

        /// <summary>Base64 SHA-1 of the file, checked on activation when set.</summary>
        public string Hash { get; set; }
    }

    /// <summary>One activation task of a manifest: the processor type and its settings.</summary>
    [Serializable]
    public class ActivationProcessorData
    {
        public string Name { get; set; }
        public string TypeName { get; set; }

        /// <summary>The task element as written in the manifest.</summary>
        public string Xml { get; set; }
    }

    [Serializable]
    public class FilesCollection : IEnumerable
    {
        private readonly List<FileManifest> mFiles = new List<FileManifest>();

        public string Base { get; set; }

        public int Count
        {
            get { return mFiles.Count; }
        }

        public FileManifest this[int index]
        {
            get { return mFiles[index]; }
        }

        internal void Add(FileManifest file)
        {
            mFiles.Add(file);
        }

        public IEnumerator GetEnumerator()
        {
            return mFiles.GetEnumerator();
        }
    }

    [Serializable]
    public class Manifest
    {
        private readonly ApplicationManifest mApplication = new ApplicationManifest();
        private readonly FilesCollection mFiles = new FilesCollection();
        private readonly List<ActivationProcessorData> mActivationProcessors = new List<ActivationProcessorData>();

        public Guid ManifestId { get; set; }
        public string Description { get; set; }

        /// <summary>Set to have Download and Activate process the manifest.</summary>
        public bool Apply { get; set; }

        public ApplicationManifest Application
        {
            get { return mApplication; }
        }

        public FilesCollection Files
        {
            get { return mFiles; }
        }

        /// <summary>The activation tasks, run in order when the manifest is activated.</summary>
        public List<ActivationProcessorData> ActivationProcessors
        {
            get { return mActivationProcessors; }
        }

        public void WriteManifest(Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, CloseOutput = false };
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("manifest");
                writer.WriteAttributeString("manifestId", ManifestId.ToString("B"));
                if (Description != null)
                {
                    writer.WriteAttributeString("description", Description);
                }
                writer.WriteStartElement("application");
                writer.WriteAttributeString("applicationId", Application.ApplicationId ?? string.Empty);
                writer.WriteEndElement();
                writer.WriteStartElement("files");
                writer.WriteAttributeString("base", Files.Base ?? string.Empty);
                foreach (FileManifest file in Files)
                {
                    writer.WriteStartElement("file");
                    writer.WriteAttributeString("source", file.Source);
                    if (file.Hash != null)
                    {
                        writer.WriteAttributeString("hash", file.Hash);
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteStartElement("activation");
                writer.WriteStartElement("tasks");
                foreach (ActivationProcessorData task in ActivationProcessors)
                {
                    writer.WriteRaw(task.Xml);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        internal static Manifest Read(XmlDocument document)
        {
            XmlElement root = document.DocumentElement;
            if (root == null || root.LocalName != "manifest")
            {
                throw new XmlException("Not an update manifest: the root element must be <manifest>.");
            }
            Manifest manifest = new Manifest();
            manifest.ManifestId = new Guid(root.GetAttribute("manifestId"));
            manifest.Description = root.HasAttribute("description") ? root.GetAttribute("description") : null;
            XmlElement application = root["application"];
            if (application != null)
            {
                manifest.Application.ApplicationId = application.GetAttribute("applicationId");
            }
            XmlElement files = root["files"];
            if (files != null)
            {
                manifest.Files.Base = files.GetAttribute("base");
                foreach (XmlElement file in files.GetElementsByTagName("file"))
                {
                    manifest.Files.Add(new FileManifest
                    {
                        Source = file.GetAttribute("source"),
                        Hash = file.HasAttribute("hash") ? file.GetAttribute("hash") : null
                    });
                }
            }
            XmlElement activation = root["activation"];
            if (activation != null)
            {
                foreach (XmlElement task in activation.GetElementsByTagName("task"))
                {
                    manifest.ActivationProcessors.Add(new ActivationProcessorData
                    {
                        Name = task.GetAttribute("name"),
                        TypeName = task.GetAttribute("type"),
                        Xml = task.OuterXml
                    });
                }
            }
            return manifest;
        }
    }

    /// <summary>Reads manifests and remembers which ones were applied, per application.</summary>
    public class ManifestManager
    {
        /// <summary>Reads the manifest at a file path or URL.</summary>
        public Manifest GetManifest(string location)
        {
            XmlDocument document = new XmlDocument();
            Uri uri;
            if (Uri.TryCreate(location, UriKind.Absolute, out uri) && !uri.IsFile)
            {
                using (WebClient client = new WebClient())
                {
                    document.LoadXml(client.DownloadString(uri));
                }
            }
            else
            {
                document.Load(location);
            }
            return Manifest.Read(document);
        }

        /// <summary>Records the manifest as applied, so CheckForUpdates no longer offers it.</summary>
        public void CommitUpdate(Manifest manifest)
        {
            string path = CommittedPath(manifest.Application.ApplicationId);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, manifest.ManifestId.ToString("B"));
        }

        internal bool IsCommitted(Manifest manifest)
        {
            string path = CommittedPath(manifest.Application.ApplicationId);
            return File.Exists(path) && new Guid(File.ReadAllText(path).Trim()) == manifest.ManifestId;
        }

        private static string CommittedPath(string applicationId)
        {
            return Path.Combine(new Configuration.UpdaterConfigurationView().BasePath, "applications", SafeName(applicationId) + ".committed");
        }

        internal static string SafeName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = (name ?? string.Empty).Replace(c, '_');
            }
            return name;
        }
    }
}
