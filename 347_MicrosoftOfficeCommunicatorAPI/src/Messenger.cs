namespace Microsoft.Office.CommunicatorAPI
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The creatable name of the client object: its default interface IMessenger3 (same IID) joined
    /// to the events interface, created as MessengerClass.
    /// </summary>
    [ComImport]
    [Guid("D50C3386-0F89-48F8-B204-3604629DEE10")]
    [CoClass(typeof(MessengerClass))]
    public interface Messenger : IMessenger3, DMessengerEvents_Event
    {
    }

    /// <summary>
    /// The creatable name of the client's native object: the same default interface, created as
    /// MessengerNativeClass.
    /// </summary>
    [ComImport]
    [Guid("D50C3386-0F89-48F8-B204-3604629DEE10")]
    [CoClass(typeof(MessengerNativeClass))]
    public interface MessengerNative : IMessenger3, DMessengerEvents_Event
    {
    }

    /// <summary>
    /// The managed side of DMessengerEvents that MessengerClass and MessengerNativeClass implement.
    /// No caller subscribes to an event through it, so it lists none.
    /// </summary>
    [ComVisible(false)]
    public interface DMessengerEvents_Event
    {
    }
}
