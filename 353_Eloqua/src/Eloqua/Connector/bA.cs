/*
 * Twenty-nine members, nearly all returning strings or string arrays; u is the only void member
 * and N the only one returning Rk. b, i and p each come in a no-argument and a string-argument
 * form, and p's two forms return bool and string.
 */
namespace Eloqua.Connector {
    internal interface bA {
        bool p();
        bool S(string p0);
        string e();
        string[] U();
        string i(string p0);
        string T();
        string[] K();
        string b(string p0);
        string F();
        string b();
        string A();
        string f(string p0);
        string[] G();
        int h();
        string i();
        string M();
        string x();
        string V();
        Rk N();
        string p(string p0);
        string[] R();
        string[] X(string p0);
        string L(string p0);
        string H(string p0);
        string[] W();
        string[] D();
        string O();
        string q();
        void u(string p0);
    }
}
