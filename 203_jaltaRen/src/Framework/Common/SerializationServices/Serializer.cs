using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;

namespace jaltaRen.Framework.Common.SerializationServices
{
    /// <summary>
    /// Turns objects into XML (XmlSerializer or DataContractSerializer) or bytes (the binary
    /// formatter, optionally compressed) and back. A data set travels in bytes as its XML schema
    /// and diffgram, so row states and original values survive.
    /// </summary>
    public static class Serializer
    {
        public static string ToXml(object aObject)
        {
            using (var lWriter = new StringWriter())
            {
                new XmlSerializer(aObject.GetType()).Serialize(lWriter, aObject);
                return lWriter.ToString();
            }
        }

        public static string ToJson(object aObject) => Newtonsoft.Json.JsonConvert.SerializeObject(aObject);

        public static T FromJson<T>(string aJson) => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(aJson);

        public static T FromXml<T>(this string aXml)
        {
            using (var lReader = new StringReader(aXml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(lReader);
            }
        }

        public static string ToDataContract(object aObject)
        {
            using (var lWriter = new StringWriter())
            {
                using (XmlWriter lXmlWriter = XmlWriter.Create(lWriter))
                {
                    new DataContractSerializer(aObject.GetType()).WriteObject(lXmlWriter, aObject);
                }
                return lWriter.ToString();
            }
        }

        public static T FromXmlToContractObject<T>(string aXml)
        {
            using (var lReader = new StringReader(aXml))
            using (XmlReader lXmlReader = XmlReader.Create(lReader))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(lXmlReader);
            }
        }

        public static byte[] ToBytes(this object aObject)
        {
            using (var lStream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(lStream, aObject);
                return lStream.ToArray();
            }
        }

        public static object FromBytes(this byte[] aBytes)
        {
            using (var lStream = new MemoryStream(aBytes))
            {
                return new BinaryFormatter().Deserialize(lStream);
            }
        }

        public static byte[] CompressToBytes(object aObject, CompressionType aCompression = CompressionType.DeflateStream)
        {
            return Compress(ToBytes(aObject), aCompression);
        }

        public static object DecompressFromBytes(byte[] aBytes, CompressionType aCompression = CompressionType.DeflateStream)
        {
            return FromBytes(Decompress(aBytes, aCompression));
        }

        /// <summary>
        /// The data set's schema and diffgram, compressed.
        /// </summary>
        public static byte[] ToCompressedDiffGram<T>(T aDataSet, CompressionType aCompression = CompressionType.GZipStream) where T : DataSet
        {
            aDataSet.RemotingFormat = SerializationFormat.Xml;
            return Compress(ToBytes(aDataSet), aCompression);
        }

        public static T FromCompressedBytes<T>(this byte[] aBytes, CompressionType aCompression = CompressionType.GZipStream)
        {
            return (T)FromBytes(Decompress(aBytes, aCompression));
        }

        /// <summary>
        /// The compressed forms a service and its clients exchange (sync data sets) share one default,
        /// GZip, so either side reads what the other wrote.
        /// </summary>
        public static byte[] ToCompressedBytes(this object aObject, CompressionType aCompression = CompressionType.GZipStream)
        {
            return Compress(ToBytes(aObject), aCompression);
        }

        public static DataSet FromCompressedDiffGram(byte[] aBytes, CompressionType aCompression = CompressionType.GZipStream)
        {
            return FromCompressedBytes<DataSet>(aBytes, aCompression);
        }

        /// <summary>
        /// Merges the data set the bytes hold into the caller's data set and its schema.
        /// </summary>
        public static void ReadCompressedBytesInto(this byte[] aBytes, CompressionType aCompression, DataSet aDataSet)
        {
            aDataSet.Merge(FromCompressedBytes<DataSet>(aBytes, aCompression));
        }

        private static byte[] Compress(byte[] aBytes, CompressionType aCompression)
        {
            using (var lOutput = new MemoryStream())
            {
                using (Stream lCompressor = aCompression == CompressionType.DeflateStream
                    ? (Stream)new DeflateStream(lOutput, CompressionMode.Compress)
                    : new GZipStream(lOutput, CompressionMode.Compress))
                {
                    lCompressor.Write(aBytes, 0, aBytes.Length);
                }
                return lOutput.ToArray();
            }
        }

        private static byte[] Decompress(byte[] aBytes, CompressionType aCompression)
        {
            using (var lInput = new MemoryStream(aBytes))
            using (Stream lDecompressor = aCompression == CompressionType.DeflateStream
                ? (Stream)new DeflateStream(lInput, CompressionMode.Decompress)
                : new GZipStream(lInput, CompressionMode.Decompress))
            using (var lOutput = new MemoryStream())
            {
                lDecompressor.CopyTo(lOutput);
                return lOutput.ToArray();
            }
        }
    }
}
