using System;
using System.Windows.Forms;
using jaltaRen.CustomControls.Properties;

namespace jaltaRen.Interop.OfficeCommunicator
{
    /// <summary>
    /// Used to provide a communicator client interface.
    /// </summary>
    public static class CommunicatorClientProvider
    {
        /// <summary>
        /// Holds the single communicator client instance.
        /// </summary>
        private static ICommunicatorClient instance;

        /// <summary>
        /// Gets or sets the control hosting conversations.
        /// </summary>
        public static Control ConversationControl { get; set; }

        /// <summary>
        /// Method returns an instance of ICommunicatorClient.
        /// </summary>
        public static ICommunicatorClient GetInstance()
        {
            // The client is created lazily, only once an App Paths key exists. Until then every
            // call repeats the registry check and returns null.
            if ((instance == null) && (IsALyncClientsInstalled()))
            {
                //OCS Client is always the same instance
                instance = new LyncClientCcc();
            }

            return instance;
        }

        // Communicator reg keys,Otherwise we need to send the path somehow as a param
        /// <summary>
        /// Holds the communictor key
        /// </summary>
        private const string communicatorkey = @"Software\Microsoft\Windows\CurrentVersion\App Paths\Communicator.exe";

        /// <summary>
        /// Holds the lync key.
        /// </summary>
        private const string lynckey = @"Software\Microsoft\Windows\CurrentVersion\App Paths\Lync.exe";



        /// <summary>
        /// Method used to determine if any conferencing client is installed.
        /// This will be used to determine if the client can access conferencing features.
        /// </summary>
        private static bool IsALyncClientsInstalled()
        {
            try
            {
                // Only the key's existence is tested here; its Path value and the executable file
                // are not checked.
                if (RegistryKeyExists(communicatorkey) || RegistryKeyExists(lynckey))
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Returns whether the key opens.
        /// </summary>
        private static bool RegistryKeyExists(string keypath)
        {
            Microsoft.Win32.RegistryKey key;
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keypath, false);
            if (key != null)
            {
                key.Close();
                return true;
            }
            return false;
        }
    }
}
