/*
 * Holds a name string that is set in the constructor, read through VG and replaced through VT,
 * together with a public NhS kept in g.
 */
using System.Data.Common;
using EvdeFen.Sql;
using EvdeFen.Xients;

namespace dno160F
{
    internal sealed class Ncm : NcI
    {
        private string value = "";

        public NhS g = null;

        public Ncm(string name, NhS item)
        {
            this.value = name;
            g = item;
        }

        public string VG()
        {
            string result = this.value;
            return result;
        }

        public void VT(string name)
        {
            this.value = name;
        }
    }
}
