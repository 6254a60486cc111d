/*
 * Base for registry-backed settings. Each instance opens one key below HKEY_LOCAL_MACHINE in its
 * constructor and keeps it in m_ProgRoot. Every later GetValue, SetValue, DeleteSubKey and
 * GetSubKeyNames call works on that key.
 */
using System;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.Server.Registry
{
    public abstract class RegistryBase
    {
        protected string m_BaseRegistryKey;
        protected Microsoft.Win32.RegistryKey m_RootKey = Microsoft.Win32.Registry.LocalMachine;
        protected Microsoft.Win32.RegistryKey m_ProgRoot;

        public RegistryBase(string sRegKeyBase)
        {
            m_BaseRegistryKey = sRegKeyBase;

            // Creation is tried first. If it throws, the key is opened with writable false, so the
            // instance can still read values.
            try
            {
                m_ProgRoot = m_RootKey.CreateSubKey32Bit(m_BaseRegistryKey);
            }
            catch (Exception)
            {
                m_ProgRoot = m_RootKey.OpenSubKey32Bit(m_BaseRegistryKey, false);
            }
        }

        public RegistryBase(string sRegKeyBase, bool bWritable)
        {
            m_BaseRegistryKey = sRegKeyBase;

            // Unlike the one-argument constructor, there is no fallback here: an exception from
            // creating the key reaches the caller.
            if (bWritable == true)
            {
                m_ProgRoot = m_RootKey.CreateSubKey32Bit(m_BaseRegistryKey);
            }
            else
            {
                m_ProgRoot = m_RootKey.OpenSubKey32Bit(m_BaseRegistryKey, false);
            }
        }

        protected object GetValue(string sSubKey, object oDefault)
        {

            // sSubKey names a value under m_ProgRoot, not a subkey. oDefault comes back when no
            // such value exists.
            return m_ProgRoot.GetValue(sSubKey, oDefault);
        }
        protected void SetValue(string sSubKey, object oValue)
        {
            m_ProgRoot.SetValue(sSubKey, oValue);
        }

        protected void DeleteSubKey(string sSubKey)
        {
            m_ProgRoot.DeleteSubKey(sSubKey);
        }
        protected string[] GetSubKeyNames()
        {
            return m_ProgRoot.GetSubKeyNames();
        }
    }//end of class RegistryBase
}
