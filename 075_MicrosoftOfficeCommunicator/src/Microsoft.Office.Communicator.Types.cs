namespace Microsoft.Office.Communicator {
    using System.Runtime.InteropServices;

    // The types that the interfaces, events and MsgrObjectClass of this library pass on and that
    // no file here declares. Nothing calls a member of them or names a value of them, so the
    // interfaces list no members and the enums no values; the client's own values are not here.

    /// <summary>
    /// The creatable name of the client object: its default interface IMsgrObject2 (same IID)
    /// joined to the events interface, created as MsgrObjectClass.
    /// </summary>
    [ComImport]
    [Guid("218CB455-20B6-11D2-8E17-0000F803A446")]
    [CoClass(typeof(MsgrObjectClass))]
    public interface MsgrObject : IMsgrObject2, DMsgrObjectEvents_Event {
    }

    /// <summary>
    /// The managed side of DMsgrObjectEvents that MsgrObjectClass implements. No caller subscribes
    /// to an event through it, so it lists none.
    /// </summary>
    [ComVisible(false)]
    public interface DMsgrObjectEvents_Event {
    }

    public interface IMsgrUser {
    }

    public interface IMsgrUsers {
    }

    public interface IMsgrServices {
    }

    public enum MFOLDER {
    }

    public enum MLIST {
    }

    public enum MLOCALOPTION {
    }

    public enum MMSGPRIVACY {
    }

    public enum MMSGTYPE {
    }

    public enum MPFLFIELD {
    }

    public enum MPROMPT {
    }

    public enum MSTATE {
    }

    public enum MSVCSTATUS {
    }

    public enum MURLTYPE {
    }

    public enum MUSERPROPERTY {
    }

    public enum PHONE_STATUS {
    }

    public enum RTC_PRESENCE_DEVICE_STATUS {
    }

    public enum RTC_PRESENCE_SET_TYPE {
    }

    public enum RTC_PRESENCE_VALID_WITH {
    }

    public enum RTC_TERMINATE_REASON {
    }

    public enum SSTATE {
    }
}
