/*
 * Works with oM values: four parameterless members return one, and Y is overloaded to return oM
 * arrays with or without a leading Ug. Ug's W takes a dh, so the two contracts refer to each
 * other.
 */
using System;

namespace Eloqua.Connector {
    internal interface dh {
        oM oX();
        oM oj();
        oM oW();
        int pl(string p0);
        string pv(string p0);
        string pG(string p0, int p1);
        void ph(string p0, string p1);
        void h(string p0, string p1, int p2);
        void pm(string p0);
        oM oq();
        void od();
        void pY(string p0, string p1);
        string pt(string p0);
        Object pe(string p0);
        oM[] Y(string p0, oM p1, oM p2);
        void pK(Ug p0);
        void pI(Ug p0, oM p1);
        void I(Ug p0, oM p1, IN p2);
        void j(Ug p0, oM p1, IN p2, oM p3);
        oM[] pr(Ug p0, oM p1);
        oM[] Y(Ug p0, oM p1, oM p2);
    }
}
