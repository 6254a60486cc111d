/*
 * LLZ objects form a tree of named nodes: each keeps its name in a, its text in t, a parent link
 * in T, children in c, and pairs of entries in M and bfk added together by W. r adds a child and
 * records in V how many earlier children already had the same name, so siblings with repeated
 * names can be told apart.
 */
using System;

namespace dpp150w
{
    class LLZ
    {

        internal uM c = null;
        internal LLZ T = null;
        internal string a = "";
        internal uM V = null;

        internal string t = "";
        public LLZ(string parentcolumn)
        {
            c = new uM();
            V = new uM();

            a = parentcolumn;

            M = new uM();
            bfk = new uM();
        }

        internal uM M;
        internal uM bfk;

        internal void X(string path)
        {
            t = path;
        }

        internal void r(LLZ child)
        {
            // Only children added before this one are counted, so the first child with a given
            // name gets 0, the second 1, and so on; V grows in step with c.
            int matchcount = 0;
            for (int i = 0; i < c.TG(); i++)
            {
                LLZ cur = (LLZ)c.F(i);
                if (cur.a.Equals(child.a))
                    matchcount++;
            }
            c.Add(child);
            V.Add(matchcount);
        }

        internal LLZ L(int index)
        {
            LLZ child = (LLZ)c.F(index);
            return child;
        }

        internal uM A()
        {
            uM children = c;
            return children;
        }

        internal void Y(LLZ parent)
        {
            T = parent;
        }

        internal LLZ S()
        {
            LLZ parent = T;
            return parent;
        }

        internal void W(string column, string path)
        {
            M.Add(column);
            bfk.Add(path);
        }

        internal uM g()
        {
            uM columns = M;
            return columns;
        }

        internal uM K()
        {
            uM paths = bfk;
            return paths;
        }

        internal int K(int index)
        {
            // Reads back the count r stored for child index, turning it to text and parsing that
            // as an int.
            int count = int.Parse(V.F(index).ToString());
            return count;
        }
    }
}
