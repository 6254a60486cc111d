/*
 * Holds 26 public string fields and one bool, with no methods; every string except Q, L and a
 * starts as an empty string, and X starts false.
 */
using rms220i;
using EvdeFen.Sql;
using System.Runtime.CompilerServices;

namespace rms220i {
    internal sealed class MLC {
        /// <summary>
        /// Q, L and a have no initializer, so they stay null until assigned.
        /// </summary>
        public string Q;
        public string L;
        public string a;
        public string b = "";
        public string H = "";
        public string K = "";
        public string u = "";
        public string y = "";
        public string R = "";
        public string o = "";
        public string d = "";
        public string F = "";
        public string s = "";
        public string N = "";
        public string e = "";
        public string G = "";
        public string T = "";
        public string c = "";
        public string W = "";
        public string P = "";
        public string i = "";
        public string M = "";
        public string v = "";
        public string x = "";
        public string j = "";
        public bool X = false;
        public string Z = "";
    }
}
