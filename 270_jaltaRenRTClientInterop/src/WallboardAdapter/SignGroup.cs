/*
 * Converts one sign group row into a read-only ISignGroup, covering timing and refresh settings,
 * routing flags, name, keys and the group's signs. The constructor first copies each column. It
 * then takes the group's child sign rows and builds a Signs collection from them, so a group and
 * its signs are created together. The site key comes from the related site row rather than a
 * foreign-key column. Nothing changes after construction, and each getter returns the stored
 * value, with Guid keys turned into text.
 */
namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    using System;
    using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSWallboard;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("9b476f7b-f51a-427c-95e4-9aa26fa19540")]
    public class SignGroup : ISignGroup
    {
        private bool m_allTransSingleSign;
        private int m_fullRefreshAllACDVariables;
        private int m_fullRefreshAllWallSigns;
        private int m_minDisplayTimeForAMessage;
        private int m_minQuietTimeAfterBeepIsSent;
        private int m_minQuietTimeBetweenAnyUpdateToWallboarder;
        private string m_name;
        private Guid m_pKey;
        private int m_secondsToUpdateWallSigns;
        private Signs m_signs;
        private Guid m_sitePkey;
        private bool m_variableUpdatesToSingleSign;

        /// <summary>
        /// Gives adapter code the concrete Signs and so its SignMap. It is null for a group that
        /// had no sign rows.
        /// </summary>
        internal Signs Signs
        {
            get
            {
                return m_signs;
            }
        }

        public SignGroup(tblWallBoarder_SignGroupRow signGroupRow)
        {
            m_allTransSingleSign = signGroupRow.AllTransSingleSign;
            m_fullRefreshAllACDVariables = signGroupRow.FullRefreshAllACDVariables;
            m_fullRefreshAllWallSigns = signGroupRow.FullRefreshAllWallSigns;
            m_minDisplayTimeForAMessage = signGroupRow.MinDisplayTimeForAMessage;
            m_minQuietTimeAfterBeepIsSent = signGroupRow.MinQuietTimeAfterBeepIsSent;
            m_minQuietTimeBetweenAnyUpdateToWallboarder = signGroupRow.MinQuietTimeBetweenAnyUpdateToWallboarder;
            m_name = signGroupRow.Name;
            m_pKey = signGroupRow.Pkey;
            m_secondsToUpdateWallSigns = signGroupRow.SecondsToUpdateWallsigns;
            // The site key is read through the parent site relation, so a group row must be linked
            // to a site row.
            m_sitePkey = signGroupRow.tblEnterpriseConfig_SiteRow.Pkey;
            m_variableUpdatesToSingleSign = signGroupRow.VariableUpdatesToSingleSign;

            // The child rows come from the typed dataset relation between this group row and its
            // sign rows.
            tblWallBoarder_SignRow[] signRows = signGroupRow.GettblWallBoarder_SignRows();

            // When there are no sign rows, m_signs stays null instead of becoming an empty
            // collection. Any caller that walks Signs must test for null first.
            if (signRows.Length > 0)
            {
                m_signs = new Signs(signRows);
            }
        }

        bool ISignGroup.AllTransSingleSign
        {
            get
            {
                return m_allTransSingleSign;
            }
        }

        int ISignGroup.FullRefreshAllACDVariables
        {
            get
            {
                return m_fullRefreshAllACDVariables;
            }
        }

        int ISignGroup.FullRefreshAllWallSigns
        {
            get
            {
                return m_fullRefreshAllWallSigns;
            }
        }

        int ISignGroup.MinDisplayTimeForAMessage
        {
            get
            {
                return m_minDisplayTimeForAMessage;
            }
        }

        int ISignGroup.MinQuietTimeAfterBeepIsSent
        {
            get
            {
                return m_minQuietTimeAfterBeepIsSent;
            }
        }

        int ISignGroup.MinQuietTimeBetweenAnyUpdateToWallboarder
        {
            get
            {
                return m_minQuietTimeBetweenAnyUpdateToWallboarder;
            }
        }

        string ISignGroup.Pkey
        {
            get
            {
                return m_pKey.ToString();
            }
        }

        int ISignGroup.SecondsToUpdateWallSigns
        {
            get
            {
                return m_secondsToUpdateWallSigns;
            }
        }

        ISigns ISignGroup.Signs
        {
            get
            {
                // Returns the concrete Signs as ISigns. This is null when the group had no sign
                // rows, so a group with zero signs and a missing collection look the same to COM
                // callers.
                return m_signs;
            }
        }

        string ISignGroup.SitePkey
        {
            get
            {
                // Text form of the related site row's key. Unlike SignPlan and Message, this key
                // never falls back to Guid.Empty.
                return m_sitePkey.ToString();
            }
        }

        bool ISignGroup.VariableUpdatesToSingleSign
        {
            get
            {
                return m_variableUpdatesToSingleSign;
            }
        }

        string ISignGroup.GetName()
        {
            return m_name;
        }
    }
}
