/*
 * Empty serializable data-contract event payload signalling that a restore has started.
 */
using System;
using System.Data.SqlClient;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class RestoreStartedEventArgs : EventArgs
    {
    }
}
