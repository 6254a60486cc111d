/*
 * Keyed set of Sign objects built from one group's sign rows. COM callers fetch a sign by key
 * string, or walk the signs with ResetToFront, NextSign and GetCurrentSign. Here the cursor is
 * held as IEnumerator<Sign>, so GetCurrentSign returns a Sign without a cast.
 */
namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    using System;
    using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSWallboard;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("e4b9890c-a53e-460f-a603-9ee71d0bc7f1")]
    public class Signs : ISigns
    {
        private Dictionary<Guid, Sign> m_signMap;
        private IEnumerator<Sign> m_signEnumerator;

        internal Dictionary<Guid, Sign> SignMap
        {
            get { return m_signMap; }
        }

        public Signs(tblWallBoarder_SignRow[] signRows)
        {
            m_signMap = new Dictionary<Guid, Sign>(signRows.Length);

            foreach (tblWallBoarder_SignRow signRow in signRows)
                m_signMap.Add(signRow.Pkey, new Sign(signRow));

            // The struct enumerator is boxed into the interface field, so its position persists
            // across calls.
            m_signEnumerator = m_signMap.Values.GetEnumerator();
        }

        ISign ISigns.GetCurrentSign()
        {
            return m_signEnumerator.Current;
        }

        ISign ISigns.Item(string Pkey)
        {
            return m_signMap[new Guid(Pkey)];
        }

        bool ISigns.NextSign()
        {
            return m_signEnumerator.MoveNext();
        }

        void ISigns.ResetToFront()
        {
            m_signEnumerator.Reset();
        }
    }
}
