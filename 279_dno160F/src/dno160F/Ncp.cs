/*
 * After E processes the input, passes bda to NcU.s.l and then to input.ey with a new Nq; i returns
 * null.
 */
using System.Resources;
using System.Xml.Serialization;
using EvdeFen.Xients;

namespace dno160F
{
    internal class Ncp : NcU, t
    {
        public Ncp() { }

        public void O(NNv input)
        {
            this.E(input);
            NcU.s.l(input, this.bda);
            input.ey(new Nq(), this.bda);
        }

        public string i()
        {
            string result = null;
            return result;
        }
    }
}
