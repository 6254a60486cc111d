/*
 * Holds an alias, a byte array and a flag saying whether a private key is present, all fixed by
 * the constructor.
 */
namespace SqlFunctions
{
    internal sealed class ImportedKey : CloneableBase2
    {
        private string alias = "";
        private byte[] data = new byte[0];
        private bool hasPrivateKey = false;

        public ImportedKey(string alias, byte[] data, bool hasPrivateKey) { this.alias = alias; this.data = data; this.hasPrivateKey = hasPrivateKey; }

        public string GetAlias() { var result = alias; return result; }

        public byte[] GetData() { var result = data; return result; }

        public bool IsPrivateKeyPresent() { var result = hasPrivateKey; return result; }

        /// <summary>
        /// Shallow copy: the clone shares the same data array, so a change to that array shows in
        /// both.
        /// </summary>
        public override object Clone() { var copy = MemberwiseClone(); return copy; }
    }
}
