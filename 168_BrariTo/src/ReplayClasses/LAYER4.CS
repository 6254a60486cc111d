using System;
using System.Windows.Forms;
using Microsoft.Win32;
using BrariTo.RAI;


namespace ReplayClasses
{
    /*********************************************************************************************************/
    // CRegistry
    /*********************************************************************************************************/
    public class CRegistry
    {
        private RegistryKey m_rkBaseKey = Registry.CurrentUser;
        private String m_strSubKey = "SOFTWARE\\ReplayPlugin";
        public String SubKey
        {
            get
            {
                return m_strSubKey;
            }
            set
            {
                m_strSubKey = value;
            }
        }
        public RegistryKey BaseKey
        {
            get
            {
                return m_rkBaseKey;
            }
            set
            {
                m_rkBaseKey = value;
            }
        }
        public object Read(String strKeyName, object objDefault)
        {
            RegistryKey rkBase = m_rkBaseKey;
            RegistryKey rk = rkBase.OpenSubKey(m_strSubKey);
            if (rk == null) return objDefault;
            try
            {
                if (rk.GetValue(strKeyName) == null) { return objDefault; }
                else { return rk.GetValue(strKeyName); }
            }
            catch { return objDefault; }
        }
        public bool Write(String strKeyName, object Value)
        {
            try
            {
                RegistryKey rkBase = m_rkBaseKey;
                RegistryKey rk = rkBase.CreateSubKey(m_strSubKey);
                rk.SetValue(strKeyName, Value);
                return true;
            }
            catch { return false; }
        }
        public bool Delete(String strKeyName)
        {
            try
            {
                RegistryKey rkBase = m_rkBaseKey;
                RegistryKey rk = rkBase.CreateSubKey(m_strSubKey);
                if (rk == null) return true;
                rk.DeleteValue(strKeyName);
                return true;
            }
            catch { return false; }
        }
    }

    /*********************************************************************************************************/
    // CSilenceSuppression
    /*********************************************************************************************************/
    class CSilenceSuppression
    {
        private int m_iThreshold;
        private int m_iMaxSilenceCount;
        private int m_iSilenceCount;

        public CSilenceSuppression()
        {
            m_iThreshold = 1000;
            m_iMaxSilenceCount = 8000;
            m_iSilenceCount = 0;
        }
        public void CancelSuppression()
        {
            m_iSilenceCount = 0;
        }

        public void SetParameters(int iThreshold, int iMaxSilenceCount)
        {
            m_iThreshold = iThreshold;
            m_iMaxSilenceCount = iMaxSilenceCount;
        }

        public bool SuppressAudio(byte[] byAudioData, int iSize)
        {
            bool bSuppress = false;

            // check threshold.
            for (int i = 0; i < iSize; i += 4)
            {
                int left = System.BitConverter.ToInt16(byAudioData, i);
                int right = System.BitConverter.ToInt16(byAudioData, i + 2);

                if ((left <= m_iThreshold && left >= -m_iThreshold) &&
                    (right <= m_iThreshold && right >= -m_iThreshold))
                {
                    m_iSilenceCount++;
                }
                else
                {
                    m_iSilenceCount = 0;
                }
             
            }

            if (m_iSilenceCount > m_iMaxSilenceCount)
            {
                bSuppress = true;                
            }
            

            return bSuppress;
        }


    }

}
