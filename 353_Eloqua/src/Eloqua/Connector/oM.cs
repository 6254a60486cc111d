/*
 * The item type taken or returned by IN, Ike, dh, lQ, lY, lk, lv and IRecordSet. op, oj and oo
 * each come in string-keyed and int-keyed forms, and oX, oW, oq and od are overloaded by shape.
 * The Hashtable and ArrayList accessors come from System.Collections.
 */
using System.Collections;

namespace Eloqua.Connector {
    internal interface oM {
        string oA(string p0);
        void oX(string p0, string p1);
        string op(string p0);
        string oj(string p0, int p1);
        int oo(string p0);
        string[] oh();
        string[] oX(string p0);
        void oW(string p0, string p1);
        void c(string p0, string p1, int p2);
        void oj(string p0);
        void oW(oM p0);
        void oq(bool p0);
        bool oY();
        Hashtable oI();
        void od(Hashtable p0);
        int on(string p0);
        ArrayList @or();
        void oU(ArrayList p0);
        void oq(string p0, string p1);
        void od(string p0, ArrayList p1);
        string op(int p0);
        string oj(int p0, int p1);
        int oo(int p0);
    }
}
