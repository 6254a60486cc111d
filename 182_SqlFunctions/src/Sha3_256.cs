/*
 * Sets up the sponge for a 256-bit digest with a 136-byte rate. The base constructor runs first,
 * then these values override its settings and Initialize reallocates the state.
 */
namespace SqlFunctions
{
    using System;

    internal sealed class Sha3_256 : Sha3Hash
    {
        public Sha3_256()
        {
            this.HashSizeValue = 256;
            this.RateBytes = 136;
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
            Sha3_256 copy = new Sha3_256();
            this.CopyStateTo(copy);
            return copy;
        }
    }
}
