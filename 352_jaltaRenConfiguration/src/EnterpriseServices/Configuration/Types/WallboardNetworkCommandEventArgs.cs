/*
 * Event data that carries one WallboardCommand, serializable through both binary serialization and
 * data contracts.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    [Serializable()]
    [DataContract]
    public class WallboardNetworkCommandEventArgs : System.EventArgs
    {
        #region Variables
        private WallboardCommand m_wallboardCommand;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves the command at its default value until the setter assigns one, which data
        /// contract deserialization also relies on.
        /// </summary>
        public WallboardNetworkCommandEventArgs()
            : base()
        {
        }

        public WallboardNetworkCommandEventArgs(WallboardCommand wallboardCommand)
            : base()
        {
            this.m_wallboardCommand = wallboardCommand;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Data contracts serialize the command through this property, not through the private
        /// field.
        /// </summary>
        [DataMember()]
        public WallboardCommand WallboardCommand
        {
            get { return this.m_wallboardCommand; }
            set { this.m_wallboardCommand = value; }
        }
        #endregion
    }
}
