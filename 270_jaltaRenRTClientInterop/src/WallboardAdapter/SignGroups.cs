/*
 * Indexes a SignGroup for each group row by its Pkey. Building each group also builds that group's
 * Signs, so one call to this constructor creates the whole group-and-sign tree. COM callers can
 * fetch a group by key string, or walk the groups with ResetToFront, NextSignGroup and
 * GetCurrentSignGroup. The cursor is a single stored object, so two callers walking at the same
 * time move each other's position.
 */
namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    using System;
    using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSWallboard;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("8ff4736e-e13e-4fa5-ad91-b32719b04326")]
    public class SignGroups : ISignGroups
    {
        private Dictionary<Guid, SignGroup> m_signGroupMap;
        private IEnumerator m_signGroupEnumerator;

        internal Dictionary<Guid, SignGroup> SignGroupMap
        {
            get { return m_signGroupMap; }
        }

        public SignGroups(tblWallBoarder_SignGroupRow[] signGroupRows)
        {
            m_signGroupMap = new Dictionary<Guid, SignGroup>(signGroupRows.Length);

            foreach (tblWallBoarder_SignGroupRow signGroupRow in signGroupRows)
                m_signGroupMap.Add(signGroupRow.Pkey, new SignGroup(signGroupRow));

            // The enumerator is boxed once into the field, so its position survives between COM
            // calls.
            m_signGroupEnumerator = (IEnumerator)m_signGroupMap.Values.GetEnumerator();
        }

        ISignGroup ISignGroups.GetCurrentSignGroup()
        {
            return (ISignGroup)m_signGroupEnumerator.Current;
        }

        ISignGroup ISignGroups.Item(string Pkey)
        {
            // Throws if the text is not a Guid or no group has that key.
            return m_signGroupMap[new Guid(Pkey)];
        }

        bool ISignGroups.NextSignGroup()
        {
            return m_signGroupEnumerator.MoveNext();
        }

        void ISignGroups.ResetToFront()
        {
            m_signGroupEnumerator.Reset();
        }
    }
}
