namespace jaltaRen.CustomControls.Types {
  using System.Collections.Generic;
  using System.ComponentModel;

  using jaltaRen.Configuration.BusinessObjects;


  /// <summary>
  /// A collection of data that the delete can use to determine if a delete will occur.
  /// </summary>
  public class BeforeDeleteEventArgs : CancelEventArgs {

    /// <summary>
    /// A collection of error messages that callees can add to in order to display an error message to the end user.
    /// </summary>
    public List<string> ErrorMessages {
      get {
        return m_errorMessages;
      }

      set {
        m_errorMessages = value;
      }

    }

    /// <summary>
    /// A collection of entities that are about to be deleted.
    /// </summary>
    public List<IEntity> Entities {
      get;
      set;
    }

    /// <summary>
    /// If true the Delete operation will cancel as soon as a List of ErrorMessages has an item.
    /// </summary>
    public bool AbortOnFirstError {
      get;
      set;
    }


    /// <summary>
    /// Starts as an empty list so handlers can add messages directly. The setter can replace it,
    /// even with null.
    /// </summary>
    private List<string> m_errorMessages = new List<string>();



    /// <summary>
    /// Determines if there are any error messages in the 'ErrorMessages' list.
    /// </summary>
    public bool HasErrors {
      get {
        // A null list counts as having no errors instead of throwing.
        return m_errorMessages != null && m_errorMessages.Count > 0;
      }

    }


    #region Constructors ...

    /// <summary>
    /// Default.
    /// </summary>
    public BeforeDeleteEventArgs() {
    }

    /// <summary>
    /// Constructor that includes records to be deleted.
    /// </summary>
    /// <param name="aEntities">A collection of records going to be deleted.</param>
    public BeforeDeleteEventArgs(List<IEntity> aEntities) : this(aEntities, false) {
    }

    /// <summary>
    /// Constructor that includes records to be deleted.
    /// </summary>
    /// <param name="aEntities">A collection of records going to be deleted.</param>
    /// <param name="aAbortOnFirstError">If true the Delete operation is cancel as soon as a ErrorMessage is added.</param>
    public BeforeDeleteEventArgs(List<IEntity> aEntities, bool aAbortOnFirstError) {
      // The parameterless constructor leaves Entities null and AbortOnFirstError false. The
      // one-list constructor passes false.
      this.Entities = aEntities;
      this.AbortOnFirstError = aAbortOnFirstError;
    }

    #endregion Constructors ...

  }
}
