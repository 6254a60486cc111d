/*
 * Holds the description of one property as public fields. The constructors supply table, entity,
 * label, name, type, description and, optionally, a hint or a group and extra value. l adds the
 * read-only flag, type name, size, precision, scale and value mapping. The numeric fields stay at
 * -1, and a stays "false", until l is called. U renames the property in place.
 */
using System.Runtime.InteropServices;
namespace alreza
{
    internal sealed class bDb
    {
        public string G;
        public string e;
        public string n;
        public string a = "false";
        public string m = "";
        public string t = "";
        public string P = "";
        public string L = "";
        public string bvt = "";
        public string X = "";
        public string S = "";
        public string J = "";
        public string h = "";
        public string y = "";
        public string D = "";
        public int bvu = -1;
        public int v = -1;
        public int F = -1;

        /// <summary>
        /// Unlike the other two constructors, this one sets G and e, and it leaves S at its default
        /// empty string instead of copying the name into it.
        /// </summary>
        public bDb(string table, string entity, string label, string name, string type, string description, string group, string extra)
        {
            this.t = table;
            this.bvt = label;
            this.X = name;
            this.G = group;
            this.m = entity;
            this.L = type;
            this.y = description;
            this.G = group;
            this.e = extra;
        }
        /// <summary>
        /// S starts as a copy of the name X.
        /// </summary>
        public bDb(string table, string entity, string label, string name, string type, string description)
        {
            this.m = entity;
            this.y = description;
            this.t = table;
            this.bvt = label;
            this.X = name;
            this.L = type;
            this.S = X;
        }
        public bDb(string table, string entity, string label, string name, string type, string description, string hint)
        {
            this.m = entity;
            this.y = description;
            this.t = table;
            this.bvt = label;
            this.X = name;
            this.h = hint;
            this.L = type;
            this.S = X;
        }

        /// <summary>
        /// S is saved before X changes, so it holds the name as it was before this call. If U is
        /// called twice, S ends up holding the once-suffixed name. The label and the name are each
        /// rebuilt from the "{0}_{1}" format passed to Cr.Wo.
        /// </summary>
        public void U(string suffix, string labelSuffix)
        {
            J = suffix;
            this.S = X;
            X = Cr.Wo("{0}_{1}", new string[] { X, suffix });
            this.bvt = Cr.Wo("{0}_{1}", new string[] { this.bvt, labelSuffix });
        }

        /// <summary>
        /// Stores the values as given. The three numbers replace the -1 defaults.
        /// </summary>
        public void l(string readOnly, string typeName, int size, int precision, int scale, string values)
        {
            this.a = readOnly;
            this.P = typeName;
            this.F = size;
            this.v = precision;
            this.bvu = scale;
            this.D = values;
        }
    }



}
