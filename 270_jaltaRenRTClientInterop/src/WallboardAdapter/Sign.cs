/*
 * Holds a snapshot of one wallboard sign row for COM clients. The constructor copies the sign's
 * address, port flag, connectivity text, memory type, name, group key, own key and midnight-reset
 * flag, and the ISign getters return them unchanged, with Guid keys as text. Signs builds one of
 * these per sign row.
 */
namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    using System;
    using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSWallboard;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("88e415ae-f9a0-4346-81ee-a413e67b02e2")]
    public class Sign : ISign
    {
        private int m_address;
        private bool m_comportsOK;
        private string m_connectivity;
        private SignMemory m_memory;
        private string m_name;
        private Guid m_parentSignGroupPKey;
        private Guid m_pKey;
        private bool m_resetSignNoRespondMidnight;

        public Sign(tblWallBoarder_SignRow signRow)
        {
            m_address = signRow.Address;
            m_comportsOK = signRow.ComportsOK;
            m_connectivity = signRow.Connectivity;
            // The memory type is read through the related lookup row, and that row's Pkey is cast
            // straight to SignMemory. The relation must therefore resolve, and a key with no
            // matching enum member still produces an unnamed SignMemory value.
            m_memory = (SignMemory)signRow.tblLookup_WallSignMemoryRow.Pkey;
            m_name = signRow.Name;
            // FKSignGroup is read with no null test, so every sign row is expected to name its
            // group.
            m_parentSignGroupPKey = signRow.FKSignGroup;
            m_pKey = signRow.Pkey;
            m_resetSignNoRespondMidnight = signRow.ResetSignNoRespondMidnight;
        }

        int ISign.Address
        {
            get
            {
                return m_address;
            }
        }

        bool ISign.ComportsOK
        {
            get
            {
                return m_comportsOK;
            }
        }

        string ISign.Connectivity
        {
            get
            {
                return m_connectivity;
            }
        }

        SignMemory ISign.Memory
        {
            get
            {
                return m_memory;
            }
        }

        string ISign.Name
        {
            get
            {
                return m_name;
            }
        }

        string ISign.ParentSignGroupPKey
        {
            get
            {
                // The key is returned in the Guid's standard hyphenated text, which the collection
                // classes' Item methods parse back with new Guid.
                return m_parentSignGroupPKey.ToString();
            }
        }

        string ISign.PKey
        {
            get
            {
                return m_pKey.ToString();
            }
        }

        bool ISign.ResetSignNoRespondMidnight
        {
            get
            {
                return m_resetSignNoRespondMidnight;
            }
        }
    }
}
