/*
 * A plain holder of seven string fields that start empty and a list i of child Ncy instances, so
 * instances can nest into a tree.
 */
using System.Resources;
using System.Xml.Serialization;
using EvdeFen.Sql;
using EvdeFen.Xients;

namespace dno160F
{
    internal sealed class Ncy
    {
        public string W = "";

        public string h = "";

        public string l = "";

        public string d = "";

        public string m = "";

        public string r = "";

        public string o = "";

        public NDL<Ncy> i = new NDL<Ncy>();
    }
}
