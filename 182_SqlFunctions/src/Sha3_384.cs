/*
 * Sets up the sponge for a 384-bit digest with a 104-byte rate. The base constructor runs first,
 * then these values override its settings and Initialize reallocates the state.
 */
namespace SqlFunctions
{
    using System;

    internal sealed class Sha3_384 : Sha3Hash
    {
        public Sha3_384()
        {
            this.HashSizeValue = 384;
            this.RateBytes = 104;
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
            Sha3_384 copy = new Sha3_384();
            this.CopyStateTo(copy);
            return copy;
        }
    }
}
