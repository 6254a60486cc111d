/*
 * Holds the settings of one connection together with its live status, and raises change
 * notifications through the base class's SetPropertyValue in every setter. Name,
 * ConnectAutomatically, the addresses and the legacy flag are written by XML serialization, while
 * state, error and status text are marked to be skipped. Clone, Equals and Copy all work on the
 * same five settings, so an editor can work on a clone, compare it with the original and copy it
 * back.
 */
using System.Xml.Serialization;
using jaltaRen.Framework.Common.PropertyServices;
using jaltaRen.MbgConnector.MisslConnection;

namespace jaltaRen.MbgConnector
{
   public class ConnectionInfo : NotifyPropertyChangedBase
   {
      public bool ConnectAutomatically
      {
         get { return mConnectAutomatically; }
         set { SetPropertyValue(ref mConnectAutomatically, value, "ConnectAutomatically"); }
      }

      public string Name
      {
         get { return mName; }
         set { SetPropertyValue(ref mName, value, "Name"); }
      }

      /// <summary>
      /// Runtime state only: XmlIgnore keeps it out of the stored settings, so a loaded connection
      /// starts with the enum's default state.
      /// </summary>
      [XmlIgnore]
      public MisslConnectionState ConnectionState
      {
         get { return mConnectionState; }
         set { SetPropertyValue(ref mConnectionState, value, "ConnectionState"); }
      }

      [XmlIgnore]
      public bool HasErrors
      {
         // Derived from ErrorMessage and has no field or setter of its own; it is true for any
         // non-empty message.
         get { return !string.IsNullOrEmpty(ErrorMessage); }
      }
   
      [XmlIgnore]
      public string ErrorMessage
      {
         get { return mErrorMessage; }
         // Passing "HasErrors" as an extra name makes bindings on HasErrors refresh whenever the
         // message changes, since HasErrors has no setter to notify from.
         set { SetPropertyValue(ref mErrorMessage, value, "ErrorMessage", "HasErrors"); }
      }

      [XmlIgnore]
      public string StatusMessage
      {
         get { return mStatusMessage; }
         set { SetPropertyValue(ref mStatusMessage, value, "StatusMessage"); }
      }

      public string LocalIpAddress
      {
         get { return mLocalIpAddress; }
         set { SetPropertyValue(ref mLocalIpAddress, value, "LocalIpAddress"); }
      }

      public string MbgAddress
      {
         // The change notification is raised under the name "MbgAddress", so a
         // binding to MbgAddress is refreshed by this notification.
         get { return mMbgAddress; }
         set { SetPropertyValue(ref mMbgAddress, value, "MbgAddress"); }
      }

      public string MacAddress
      {
         get { return mMacAddress; }
         set { SetPropertyValue(ref mMacAddress, value, "MacAddress"); }
      }

      public bool UseLegacyMbgConnection
      {
         get { return mUseLegacyMbgConnection; }
         set { SetPropertyValue(ref mUseLegacyMbgConnection, value, "UseLegacyMbgConnection"); }
      }

      /// <summary>
      /// Copies only Name, MbgAddress, MacAddress, LocalIpAddress and UseLegacyMbgConnection;
      /// ConnectAutomatically and the runtime status properties keep their defaults in the clone.
      /// </summary>
      public ConnectionInfo Clone()
      {
         return new ConnectionInfo
                   {
                      Name = Name, 
                      MbgAddress = MbgAddress, 
                      MacAddress = MacAddress,
                      LocalIpAddress = LocalIpAddress,
                      UseLegacyMbgConnection = UseLegacyMbgConnection
                   };
      }

      /// <summary>
      /// Overloads Equals and does not override object.Equals. It compares the same five settings
      /// as Clone, with case-sensitive string equality, so status fields and ConnectAutomatically
      /// never make two connections unequal. A null argument yields false.
      /// </summary>
      public bool Equals(ConnectionInfo connection)
      {
         return
            connection != null && Name == connection.Name && MbgAddress == connection.MbgAddress &&
            MacAddress == connection.MacAddress && LocalIpAddress == connection.LocalIpAddress && UseLegacyMbgConnection == connection.UseLegacyMbgConnection;
      }

      /// <summary>
      /// Assigns through the property setters rather than the fields, so the base class's
      /// notification path is used for each copied setting; a null argument throws
      /// NullReferenceException.
      /// </summary>
      public void Copy(ConnectionInfo aConnectionInfo)
      {
         Name = aConnectionInfo.Name;
         MbgAddress = aConnectionInfo.MbgAddress;
         MacAddress = aConnectionInfo.MacAddress;
         LocalIpAddress = aConnectionInfo.LocalIpAddress;
         UseLegacyMbgConnection = aConnectionInfo.UseLegacyMbgConnection;
      }

      private string mMbgAddress;
      private string mLocalIpAddress;
      private string mMacAddress;
      private string mName;
      private string mStatusMessage;
      private MisslConnectionState mConnectionState;
      private string mErrorMessage;
      private bool mConnectAutomatically;
      private bool mUseLegacyMbgConnection;
   }

}
