using System.ComponentModel;

namespace nsoftware.Sys.Internal.Public
{
    /// <summary>
    /// This API is not for public use and may change without notice. Do not use this API in your application.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class CAPIBlob
    {
        /// <summary>
        /// The helper object is created in the constructor and owned only by this wrapper.
        /// </summary>
        private rms220i.IjR blob = null;

        public CAPIBlob()
        {
            blob = new rms220i.IjR();
        }

        /// <summary>
        /// Allocate or EncodeName presumably fills the blob before GetBlob reads it.
        /// </summary>
        public void Allocate(int size)
        {
            blob.N(size);
        }

        public CRYPT_BLOB GetBlob()
        {
            return blob.c();
        }

        public void EncodeName(string name)
        {
            blob.a(name);
        }

    }
}
