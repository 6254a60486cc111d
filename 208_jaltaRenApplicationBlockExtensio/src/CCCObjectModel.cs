/*
 * Holds process-wide UI state for a Windows Forms application: the main shell form, a
 * profile-loading flag and an application-closing flag. Each property setter compares the new
 * value with the stored one and acts only on a real change, so repeated assignments are silent. On
 * a change, a setter raises one of the static events with a null sender and empty arguments,
 * through private helpers that skip the call when no handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    public static class CCCObjectModel
    {
        #region Class Variables

        /// <summary>
        /// Null until a form is first assigned; shared by every caller because the class is static.
        /// </summary>
        private static Form m_mainShellContainer;

        private static bool m_isLoadingProfile = false;

        private static bool m_isApplicationClosing = false;
        #endregion

        #region Class Events

        public static event EventHandler MainShellContainerChanged;

        public static event EventHandler LoadingProfile;

        public static event EventHandler LoadedProfile;

        public static event EventHandler ApplicationClosing;
        #endregion

        #region Class Properties
        public static Form MainShellContainer
        {
            get { return m_mainShellContainer; }
            set
            {
                // Reference comparison, so assigning the same form again raises nothing, while
                // replacing a form with null does raise the event.
                if (!object.ReferenceEquals(m_mainShellContainer, value))
                {
                    m_mainShellContainer = value;
                    // Raised after the field is stored, so handlers reading MainShellContainer see
                    // the new form.
                    OnMainShellContainerChanged();
                }
            }
        }


        public static bool IsLoadingProfile
        {
            get { return m_isLoadingProfile; }
            set
            {
                if (m_isLoadingProfile != value)
                {
                    // Example: false to true raises LoadingProfile, and true back to false raises
                    // LoadedProfile; handlers run before the assignment below, so they still read
                    // the old value.
                    if (m_isLoadingProfile)
                    {
                        OnLoadedProfile();
                    }
                    else
                    {
                        OnLoadingProfile();
                    }
                    m_isLoadingProfile = value;
                }
            }
        }


        public static bool IsApplicationClosing
        {
            get { return m_isApplicationClosing; }
            set
            {
                // Assigning the current value again changes nothing and raises no event.
                if (m_isApplicationClosing != value)
                {
                    if (m_isApplicationClosing)
                    {
                        OnApplicationClosing();
                    }
                    m_isApplicationClosing = value;
                }
            }
        }

        #endregion

        #region Class Methods
        /// <summary>
        /// An explicit static constructor keeps the type from being marked beforefieldinit.
        /// </summary>
        static CCCObjectModel() { }


        private static void OnMainShellContainerChanged()
        {
            if (MainShellContainerChanged != null)
            {
                // Sender is null because the event belongs to the static class, not an instance.
                MainShellContainerChanged(null, EventArgs.Empty);
            }
        }


        private static void OnLoadingProfile()
        {
            if (LoadingProfile != null)
            {
                LoadingProfile(null, EventArgs.Empty);
            }
        }


        private static void OnLoadedProfile()
        {
            if (LoadedProfile != null)
            {
                LoadedProfile(null, EventArgs.Empty);
            }
        }


        private static void OnApplicationClosing()
        {
            if (ApplicationClosing != null)
            {
                ApplicationClosing(null, EventArgs.Empty);
            }
        }

        #endregion
    }
}
