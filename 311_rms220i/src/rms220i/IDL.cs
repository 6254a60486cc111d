/*
 * Phase 1 of G gets a token from abc.v, passes it to the connection's R, stores the reply and
 * forwards it to V.Y. rz later throws when AC.OJ does not flag that reply, and picks the message
 * by whether its message part matches a:BadContextToken under AC.tx. G(1) must run before rz,
 * because rz reads only the stored reply.
 */
namespace rms220i
{
    internal sealed class IDL : IDK
    {
        private string _signResult = null;
        private IHD _connection;

        public IDL(IHD connection, IIK uiData) : base(uiData)
        {
            _connection = connection;
            V = uiData;
            base.F = null;
        }

        public override DY rz()
        {
            if (!AC.OJ(_signResult))
            {
                string name = IDe.a(_signResult);
                string message = IDe.Q(_signResult);
                if (AC.OJ(name)) { name = _signResult; }
                if (AC.tx(message, "a:BadContextToken"))
                {
                    throw IMv.H("The security context token is expired or is not valid", name);
                }
                throw IMv.H("CoreException", name);
            }
            return null;
        }

        public override void G(int phaseNumber)
        {
            if (phaseNumber == 1)
            {
                try
                {
                    string token = abc.v();
                    _signResult = _connection.R(token);
                    V.Y(_signResult);
                }
                catch (DY e)
                {
                    // A DY failure is kept in F instead of being thrown, and _signResult keeps its
                    // earlier value.
                    base.F = e;
                }
            }
        }

        public override void C(int phaseNumber) { }
    }
}
