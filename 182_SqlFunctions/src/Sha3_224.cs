/*
 * Sets up the sponge for a 224-bit digest with a 144-byte rate. The base constructor first runs
 * with its 512-bit settings, then these values replace them and Initialize runs again.
 */
namespace SqlFunctions
{
    using System;

    internal sealed class Sha3_224 : Sha3Hash
    {
        public Sha3_224()
        {
            this.HashSizeValue = 224;
            this.RateBytes = 144;
            try
            {
                this.Initialize();
            }
            catch (Exception)
            {
            }
        }

        public override object Clone()
        {
            Sha3_224 copy = new Sha3_224();
            this.CopyStateTo(copy);
            return copy;
        }
    }
}
