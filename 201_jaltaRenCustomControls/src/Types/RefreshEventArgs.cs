namespace jaltaRen.CustomControls.Types {

  using System;

  using jaltaRen.Configuration.BusinessObjects;


  /// <summary>
  /// A collection of additional data that the mainwindow will check to perform the refresh of the data collection.
  /// </summary>
  public class RefreshEventArgs : EventArgs {

    /// <summary>
    /// Gets and sets the current refreshed item id.
    /// </summary>
    public Guid RefreshedItemID {
      get {
        return m_refreshedItemID;
      }
      set {
        m_refreshedItemID = value;
      }

    }

    /// <summary>
    /// Gets and sets the current refresh type.
    /// </summary>
    public jaltaRen.CustomControls.Types.RefreshType RefreshType {
      get {
        return m_refreshType;
      }
      set {
        m_refreshType = value;
      }

    }

    /// <summary>
    /// When the 'RefreshType' is Update, this parameter can be populated to hold the unchanged entity.
    /// </summary>
    public IEntity OldEntity {
      // Only the four-argument constructor sets this; otherwise it stays null.
      get;
      set;
    }

    /// <summary>
    /// Gets and sets the current refresh entity.
    /// </summary>
    public IEntity RefreshEntity {
      get;
      set;
    }


    private jaltaRen.CustomControls.Types.RefreshType m_refreshType;
    /// <summary>
    /// The one-argument constructor leaves this as Guid.Empty.
    /// </summary>
    private Guid m_refreshedItemID = Guid.Empty;


    #region Constructors ...

    /// <summary>
    /// New
    /// </summary>
    public RefreshEventArgs(jaltaRen.CustomControls.Types.RefreshType refreshType) {
      // Leaves the item id as Guid.Empty and both entities null.
      this.m_refreshType = refreshType;
    }
    
    /// <summary>
    /// New
    /// </summary>
    public RefreshEventArgs(jaltaRen.CustomControls.Types.RefreshType refreshType, Guid refreshedItemID) {
      this.m_refreshType = refreshType;
      this.m_refreshedItemID = refreshedItemID;
    }

    /// <summary>
    /// New
    /// </summary>
    public RefreshEventArgs(jaltaRen.CustomControls.Types.RefreshType refreshType, Guid refreshedItemID, IEntity oldEntity, IEntity refreshEntity) {
      this.m_refreshType = refreshType;
      this.m_refreshedItemID = refreshedItemID;
      this.OldEntity = oldEntity;
      this.RefreshEntity = refreshEntity;
    }

    #endregion Constructors ...

  }
}
