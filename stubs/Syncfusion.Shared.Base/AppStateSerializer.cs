// Stand-in for Syncfusion.Shared.Base (Syncfusion.Runtime.Serialization): keeps named state
// values and persists them with the binary formatter to the stream or file given (a stream or
// file that already holds state is read first), or as XML to a file in XMLFile mode.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Linq;

namespace Syncfusion.Runtime.Serialization
{
    public enum SerializeMode { IsolatedStorage, XMLFile, XMLFmtStream, BinaryFile, BinaryFmtStream, WindowsRegistry }

    public class AppStateSerializer
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
        private readonly object m_target;

        /// <summary>persistPath: a Stream (the *FmtStream modes; BinaryFile accepts one too) or a file path.</summary>
        public AppStateSerializer(SerializeMode mode, object persistPath)
        {
            Mode = mode; m_target = persistPath;
            var stream = persistPath as Stream;
            var path = persistPath as string;
            if (stream != null && stream.CanRead && stream.CanSeek && stream.Length > stream.Position) Read(stream);
            else if (path != null && File.Exists(path)) using (var f = File.OpenRead(path)) Read(f);
        }

        public SerializeMode Mode { get; }

        public void SerializeObject(string key, object value) { m_values[key] = value; }
        public object DeserializeObject(string key) { object v; return m_values.TryGetValue(key, out v) ? v : null; }
        public void ResetSerializer() { m_values.Clear(); }

        /// <summary>Writes the values to the stream (from its start) or file.</summary>
        public void PersistNow()
        {
            var stream = m_target as Stream;
            if (stream != null) { if (stream.CanSeek) { stream.Position = 0; stream.SetLength(0); } Write(stream); stream.Flush(); }
            else if (m_target is string) using (var f = File.Create((string)m_target)) Write(f);
        }

        private bool Xml => Mode == SerializeMode.XMLFile || Mode == SerializeMode.XMLFmtStream;

        private void Write(Stream s)
        {
            if (Xml) new XElement("AppState", m_values.Select(kv => new XElement("Value", new XAttribute("Key", kv.Key), Convert.ToString(kv.Value)))).Save(s);
            else new BinaryFormatter().Serialize(s, m_values);
        }

        private void Read(Stream s)
        {
            if (Xml) { foreach (var v in XElement.Load(s).Elements("Value")) m_values[(string)v.Attribute("Key")] = v.Value; return; }
            var d = new BinaryFormatter().Deserialize(s) as Dictionary<string, object>;
            if (d != null) foreach (var kv in d) m_values[kv.Key] = kv.Value;
        }
    }
}
