/*
 * Chooses Deflate (0) or GZip (1) stream compression.
 */
namespace jaltaRen.Framework.Common.SerializationServices
{
    public enum CompressionType
    {
        DeflateStream,
        GZipStream,
    }
}
