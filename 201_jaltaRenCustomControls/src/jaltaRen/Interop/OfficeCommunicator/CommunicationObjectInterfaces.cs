/*
 * Client-side model of an instant-messaging presence service. It holds enums for phone kinds,
 * presence status and availability, a contact record with status and phone lookups, and an indexed
 * contact list. The client reports connection state and contact additions, changes and removals
 * through events, and starts IM, voice and video conversations with one or many SIP endpoints.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Group;

namespace jaltaRen.Interop.OfficeCommunicator
{
    #region Classes
    /// <summary>
    /// Phone Type
    /// </summary>
    public enum PhoneType
    {
        Home = 0,
        Work = 1,
        Mobile = 2,
        Custom = 3
    }
    public interface IContactInfo
    {
        string SignInName
        {
            get;
        }

        /// <summary>
        /// This is the only settable contact property; all the others are read-only.
        /// </summary>
        string LastPresencePublished
        {
            get;
            set;
        }
        string DisplayName
        {
            get;
        }

        string PresenceNote
        {
            get;
        }

        string GetPhoneNumber(PhoneType type);
        CommunicatorStatus GetCommunicatorStatus();
        void SetCommunicatorStatus(CommunicatorStatus status);
        string StatusText { get; }
        CommunicatorAvailability Availability { get; }
    }
    public interface IContactInfoList : IEnumerable<IContactInfo>
    {
        /// <summary>
        /// Contacts can be looked up by position or by string key, and Contains tests for a key.
        /// </summary>
        IContactInfo this[int index] { get; }
        IContactInfo this[string key] { get; }
        bool Contains(string key);
        int Count { get; } 
    }

    /// <summary>
    /// Each status is written as a sum. All online states include 2, and the local connection
    /// phases use 256, 512 and 1024, with LocalSynchronizingWithServer at 768. Sums repeat parts,
    /// as in Away at 2+16+16 = 34, so compare a status as a whole value rather than testing single
    /// bits.
    /// </summary>
    public enum CommunicatorStatus
    {
        Unknown = 0,
        Offline = 1,
        Online = 2,
        Invisible = 2 + 4,
        Busy = 2 + 8,
        BeRightBack = 2 + 8 + 4,
        Idle = 2 + 16,
        Away = 2 + 16 + 16,
        OnThePhone = 2 + 16 + 32,
        OutToLunch = 2 + 64,
        InAMeeting = 2 + 16 + 64,
        OutOfOffice = 2 + 16 + 16 + 64,
        DoNotDisturb = 2 + 16 + 32 + 64,
        InAConference = 2 + 16 + 32 + 64 + 16,
        UrgentInterruptionsOnly = 2 + 16 + 128,
        Inactive = 2 + 16 + 16 + 128,
        Custom = 2 + 16 + 32 + 128,
        LocalFindingServer = 256,
        LocalConnectingToServer = 512,
        LocalSynchronizingWithServer = 512 + 256,
        LocalDisconnectingFromServer = 1024
    }
    #endregion
    #region Interfaces
    public interface ICommunicatorClient 
    {
        bool IsConnected { get;}

        event EventHandler<ContactInfoEventArgs> ContactAdded;
        event EventHandler<ContactInfoEventArgs> ContactChanged;
        event EventHandler<ContactInfoEventArgs> ContactRemoved;
        event EventHandler StateChanged;
        event EventHandler Disconnected;
        void DisplayWindow();
        /// <summary>
        /// Dispose is declared here directly rather than by extending IDisposable, so a using
        /// statement does not accept an ICommunicatorClient.
        /// </summary>
        void Dispose();
        /// <summary>
        /// Each conversation kind has overloads for a single endpoint and for several.
        /// </summary>
        void SendIMRequest(string strSipEndpoint);
        void SendIMRequest(string[] strSipEndPoints);
        void SendVoiceCall(string strSipEndpoint);
        void SendVoiceCall(string[] strSipEndpoints);
        void SendVideoCall(string strSipEndpoint);
        void SendVideoCall(string[] strSipEndpoints);

        /// <summary>
        /// All the requestable status for my contact info
        /// </summary>
        IContactInfoList ContactInfoList { get; }
        string MySignInName { get; }
        string MyDisplayName { get; }
        CommunicatorStatus MyStatus { get; set; }
    }
    #endregion
    #region Enumerations

    /// <summary>
    /// Availability of specific person known to the system.
    /// The acceptable values are described in the 
    /// http://msdn2.microsoft.com/en-us/library/microsoft.office.interop.communicator.availabilityenum.aspx
    /// </summary>
    public enum CommunicatorAvailability
    {
        /// <summary>
        /// Values run from Online 3000 to Offline 18000, on a scale unrelated to
        /// CommunicatorStatus, so converting between the two needs an explicit mapping rather than
        /// a cast.
        /// </summary>
        Unknown = 0,
        Online = 3000,
        OnlineIdle = 4500,
        Busy = 6000,
        BusyIdle = 7500,
        DoNotDisturb = 9000,
        BeRightBack = 12000,
        Away = 15000,
        Offline = 18000
    }
    #endregion
}
