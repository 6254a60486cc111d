using System;
using System.Web;

namespace Elderix.RenvoVik.Infrastructure
{
  /// <summary>
  /// This class stores the information pertaining to the last time a DTMF digit
  /// was pressed, the employeeID and the conversationID associated with the DTMF digit.
  /// The class also stores EXACTLY what was typed (the digit string).
  /// </summary>
  public class DtmfHandler
  {
    // ---------------- Fields ----------------

    private string mConversationId;
    /// <summary>
    /// Guid.Empty when the default constructor is used.
    /// </summary>
    private Guid mEmployeeId;
    /// <summary>
    /// DateTime.MinValue when the default constructor is used.
    /// </summary>
    private DateTime mLastTimeDigitPressed;
    /// <summary>
    /// Holds the whole digit string typed so far, not a single digit.
    /// </summary>
    private string mDigit;

    // ---------------- Properties ----------------

    /// <summary>
    /// Contains the conversationId associated with the DTMF digit.
    /// </summary>
    public string ConversationId
    {
      get { return mConversationId; }

      set { mConversationId = value; }
    }

    /// <summary>
    /// Contains the employeeId associated with the DTMF digit.
    /// </summary>
    public Guid EmployeeId
    {
      get { return mEmployeeId; }

      set { mEmployeeId = value; }
    }

    /// <summary>
    /// Contains the time the last last digit was pressed associated
    /// with the DTMF digit.
    /// </summary>
    public DateTime LastTimeDigitPressed
    {
      get { return mLastTimeDigitPressed; }

      set { mLastTimeDigitPressed = value; }
    }

    /// <summary>
    /// Contains the digit typed by the user so far.
    /// </summary>
    public string Digit
    {
      get { return mDigit; }

      set { mDigit = value; }
    }

    // ---------------- Methods ----------------

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="conversationId">The conversationId associated with the DTMF digit.</param>
    /// <param name="employeeId">The employeeId associated with the DTMF digit.</param>
    /// <param name="dateDigitPressed">The time the last last digit was pressed associated
    /// with the DTMF digit.</param>
    /// <param name="digit">The digit (or digit string) typed by the user so far.</param>
    public DtmfHandler(string conversationId, Guid employeeId, DateTime dateDigitPressed, string digit)
    {
      mConversationId = conversationId;
      mEmployeeId = employeeId;
      mLastTimeDigitPressed = dateDigitPressed;
      mDigit = digit;
    }

    /// <summary>
    /// Default Constructor.
    /// </summary>
    public DtmfHandler()
    {
    }

    /// <summary>
    /// Converts the DtmfHandler object representation to a string format
    /// </summary>
    /// <returns>A formatted string representing a DtmfHandler object.</returns>
    public override string ToString()
    {
      // Shows only the time of day to the millisecond, for example "14:03:07.125"; the
      // conversation and employee are left out.
      return
        string.Format("LastTimeDigitPressed: {0}, digit(s): {1}",
          LastTimeDigitPressed.ToString("HH:mm:ss.fff"), Digit);
    }
  }
}
