/*
 * Receives _ISForceSessionEvents4 notifications and hands each one to a matching delegate field,
 * with one field per interface method. Code that creates an instance assigns the delegates it
 * needs. Each method checks its own field and, if it is set, invokes it with the same ref
 * arguments, so a value a handler replaces reaches the caller. A method whose field is null does
 * nothing and leaves its arguments as they were. Apart from the delegates, the only state is
 * m_dwCookie, which this class only sets to zero.
 */
namespace RalriDex {
  using System.Runtime.InteropServices;

  /// <summary>
  /// FHidden marks the type as hidden in the type library, so COM browsers and tools do not list it
  /// for ordinary use.
  /// </summary>
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public sealed class _ISForceSessionEvents4_SinkHelper : _ISForceSessionEvents4 {

    /// <summary>
    /// The fields are public so the creating code can assign or combine handlers directly, and each
    /// one is read only by the method of the matching name.
    /// </summary>
    public _ISForceSessionEvents4_QueryFinishedEventHandler m_QueryFinishedDelegate;
    public _ISForceSessionEvents4_UpdateFinishedEventHandler m_UpdateFinishedDelegate;
    public _ISForceSessionEvents4_CreateFinishedEventHandler m_CreateFinishedDelegate;
    public _ISForceSessionEvents4_SearchFinishedEventHandler m_SearchFinishedDelegate;
    public _ISForceSessionEvents4_RetrieveFinishedEventHandler m_RetrieveFinishedDelegate;
    public _ISForceSessionEvents4_DeleteFinishedEventHandler m_DeleteFinishedDelegate;
    public _ISForceSessionEvents4_RefreshFinishedEventHandler m_RefreshFinishedDelegate;
    public _ISForceSessionEvents4_GetDeletedFinishedEventHandler m_GetDeletedFinishedDelegate;
    public _ISForceSessionEvents4_GetUpdatedFinishedEventHandler m_GetUpdatedFinishedDelegate;
    /// <summary>
    /// This handler and the DBSyncFinished handler take an int and a string, in opposite order, so
    /// assigned handlers must match each signature exactly.
    /// </summary>
    public _ISForceSessionEvents4_DBSyncStatusEventHandler m_DBSyncStatusDelegate;
    public _ISForceSessionEvents4_DBSyncFinishedEventHandler m_DBSyncFinishedDelegate;
    public _ISForceSessionEvents4_StartElementEventHandler m_StartElementDelegate;
    public _ISForceSessionEvents4_EndElementEventHandler m_EndElementDelegate;
    public _ISForceSessionEvents4_UndeleteFinishedEventHandler m_UndeleteFinishedDelegate;
    public _ISForceSessionEvents4_MergeFinishedEventHandler m_MergeFinishedDelegate;
    public _ISForceSessionEvents4_GetOfflineDataFinishedEventHandler m_GetOfflineDataFinishedDelegate;
    public _ISForceSessionEvents4_AckOfflineDataFinishedEventHandler m_AckOfflineDataFinishedDelegate;
    /// <summary>
    /// This class never reads or changes the cookie after construction, so whatever value it later
    /// holds comes from outside.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// With several handlers combined in the delegate, each one receives the value the previous one
    /// left in a, and the caller sees the last value.
    /// </summary>
    public void QueryFinished(ref QueryResultSet4 a) {
      // If no handler is attached, the notification is dropped without error and a is returned
      // unchanged.
      if ((this.m_QueryFinishedDelegate != null)) {
        this.m_QueryFinishedDelegate(ref a);
        return;
      }
    }

    public void UpdateFinished(ref object a) {
      if ((this.m_UpdateFinishedDelegate != null)) {
        this.m_UpdateFinishedDelegate(ref a);
        return;
      }
    }

    public void CreateFinished(ref object a) {
      if ((this.m_CreateFinishedDelegate != null)) {
        this.m_CreateFinishedDelegate(ref a);
        return;
      }
    }

    public void SearchFinished(ref QueryResultSet4 a) {
      if ((this.m_SearchFinishedDelegate != null)) {
        this.m_SearchFinishedDelegate(ref a);
        return;
      }
    }

    public void RetrieveFinished(ref QueryResultSet4 a) {
      if ((this.m_RetrieveFinishedDelegate != null)) {
        this.m_RetrieveFinishedDelegate(ref a);
        return;
      }
    }

    public void DeleteFinished(ref object a) {
      if ((this.m_DeleteFinishedDelegate != null)) {
        this.m_DeleteFinishedDelegate(ref a);
        return;
      }
    }

    public void RefreshFinished(ref QueryResultSet4 a) {
      if ((this.m_RefreshFinishedDelegate != null)) {
        this.m_RefreshFinishedDelegate(ref a);
        return;
      }
    }

    public void GetDeletedFinished(ref QueryResultSet4 a) {
      if ((this.m_GetDeletedFinishedDelegate != null)) {
        this.m_GetDeletedFinishedDelegate(ref a);
        return;
      }
    }

    public void GetUpdatedFinished(ref QueryResultSet4 a) {
      if ((this.m_GetUpdatedFinishedDelegate != null)) {
        this.m_GetUpdatedFinishedDelegate(ref a);
        return;
      }
    }

    /// <summary>
    /// Both arguments are passed on by reference, so a handler may change either the string or the
    /// int before control returns to the caller.
    /// </summary>
    public void DBSyncStatus(ref string a, ref int b) {
      if ((this.m_DBSyncStatusDelegate != null)) {
        this.m_DBSyncStatusDelegate(ref a, ref b);
        return;
      }
    }

    public void DBSyncFinished(ref int a, ref string b) {
      if ((this.m_DBSyncFinishedDelegate != null)) {
        this.m_DBSyncFinishedDelegate(ref a, ref b);
        return;
      }
    }

    public void StartElement(ref string a) {
      if ((this.m_StartElementDelegate != null)) {
        this.m_StartElementDelegate(ref a);
        return;
      }
    }

    /// <summary>
    /// The two strings keep their order when forwarded: a stays first and b stays second, so the
    /// handler receives them as the caller sent them.
    /// </summary>
    public void EndElement(ref string a, ref string b) {
      if ((this.m_EndElementDelegate != null)) {
        this.m_EndElementDelegate(ref a, ref b);
        return;
      }
    }

    public void UndeleteFinished(ref object a) {
      if ((this.m_UndeleteFinishedDelegate != null)) {
        this.m_UndeleteFinishedDelegate(ref a);
        return;
      }
    }

    public void MergeFinished(ref object a) {
      if ((this.m_MergeFinishedDelegate != null)) {
        this.m_MergeFinishedDelegate(ref a);
        return;
      }
    }

    public void GetOfflineDataFinished(ref QueryResultSet4 a) {
      if ((this.m_GetOfflineDataFinishedDelegate != null)) {
        this.m_GetOfflineDataFinishedDelegate(ref a);
        return;
      }
    }

    /// <summary>
    /// This method follows the same forwarding rule as the others, passing a QueryResultSet4 by
    /// reference to its handler.
    /// </summary>
    public void AckOfflineDataFinished(ref QueryResultSet4 a) {
      if ((this.m_AckOfflineDataFinishedDelegate != null)) {
        this.m_AckOfflineDataFinishedDelegate(ref a);
        return;
      }
    }

    /// <summary>
    /// Being internal, the constructor can only be called from within this assembly, so outside
    /// code cannot create a sink of its own.
    /// </summary>
    internal _ISForceSessionEvents4_SinkHelper() {
      // Starting the cookie at zero and every delegate at null means a new instance ignores every
      // event until handlers are assigned.
      this.m_dwCookie = 0;
      this.m_QueryFinishedDelegate = null;
      this.m_UpdateFinishedDelegate = null;
      this.m_CreateFinishedDelegate = null;
      this.m_SearchFinishedDelegate = null;
      this.m_RetrieveFinishedDelegate = null;
      this.m_DeleteFinishedDelegate = null;
      this.m_RefreshFinishedDelegate = null;
      this.m_GetDeletedFinishedDelegate = null;
      this.m_GetUpdatedFinishedDelegate = null;
      this.m_DBSyncStatusDelegate = null;
      this.m_DBSyncFinishedDelegate = null;
      this.m_StartElementDelegate = null;
      this.m_EndElementDelegate = null;
      this.m_UndeleteFinishedDelegate = null;
      this.m_MergeFinishedDelegate = null;
      this.m_GetOfflineDataFinishedDelegate = null;
      this.m_AckOfflineDataFinishedDelegate = null;
    }
  }
}
