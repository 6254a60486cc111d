namespace jaltaRen.CustomControls.Types {

  using System;
  using System.Collections.Generic;


  /// <summary>
  /// A collection of additional data that the grid may need to perform the execution of a search.
  /// </summary>
  public class PerformSearchEventArgs : EventArgs {

    /// <summary>
    /// Gets and sets the columns to be searched.
    /// </summary>
    public List<string> ColumNames {
      get {
        return m_columnNames;
      }
      set {
        m_columnNames = value;
      }

    }

    /// <summary>
    /// Gets and sets the tokenized search string.
    /// </summary>
    public List<SearchStringToken> TokenizedSearchString {
      get {
        return m_tokenizedSearchString;
      }
      set {
        m_tokenizedSearchString = value;
      }

    }
    
    /// <summary>
    /// Gets and sets the where clause to use to filter down the result set.
    /// </summary>
    public string WhereClause {
      get {
        return m_whereClause;
      }
      set {
        m_whereClause = value;
      }

    }
    
    /// <summary>
    /// Gets and sets the raw search string entered by the user.
    /// </summary>
    public string RawSearchString {
      get {
        return m_rawSearchString;
      }
      set {
        m_rawSearchString = value;
      }

    }


    private string m_rawSearchString;
    private string m_whereClause;
    private List<SearchStringToken> m_tokenizedSearchString;
    private List<string> m_columnNames;


    #region Constructors ...

    /// <summary>
    /// Default.
    /// </summary>
    public PerformSearchEventArgs() : this(string.Empty, string.Empty, new List<SearchStringToken>(), new List<string>()) {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="rawSearchString"></param>
    /// <param name="whereClause"></param>
    /// <param name="tokenizedSearchString"></param>
    /// <param name="columnNames"></param>
    public PerformSearchEventArgs(string rawSearchString, string whereClause, List<SearchStringToken> tokenizedSearchString, List<string> columnNames) {
      // The parameterless constructor supplies empty strings and empty lists, so handlers can
      // enumerate without null checks. Here the lists are stored by reference, so later changes by
      // the caller remain visible.
      m_rawSearchString = rawSearchString;
      m_whereClause = whereClause;
      m_tokenizedSearchString = tokenizedSearchString;
      m_columnNames = columnNames;
    }



    #endregion Constructors ...

  }
}
