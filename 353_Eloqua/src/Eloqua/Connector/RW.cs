/*
 * pj is overloaded for an Exception or a string, and po takes two strings.
 */
using System;

namespace Eloqua.Connector {
    internal interface RW {
        void pj(Exception p0);
        void pj(string p0);
        void po(string p0, string p1);
    }
}
