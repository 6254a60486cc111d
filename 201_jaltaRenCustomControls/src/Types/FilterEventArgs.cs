namespace jaltaRen.CustomControls.Types {

  using System;
  using System.Collections.Generic;

  using jaltaRen.Configuration.BusinessObjects;


  /// <summary>
  /// A collection of additional data that the grid may need to handle the filtering of the entity collection.
  /// </summary>
  public class FilterEventArgs : EventArgs {

    /// <summary>
    /// Gets and sets the current where criteria, contains the information necessary to create a SQL parameterized where clause structure.
    /// </summary>
    public IEnumerable<WhereInfo> WhereInfos {
      // No default is set, so this stays null until assigned.
      get;
      set;
    }
  }
}
