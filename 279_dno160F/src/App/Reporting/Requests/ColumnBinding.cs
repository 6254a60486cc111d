/*
 * Pairs a text value with a result-row column: the text is private and goes through GetText and
 * SetText, while the column is a public field that callers can read or replace directly.
 */
namespace App.Reporting.Requests
{
  internal sealed class ColumnBinding : ColumnBase
  {
    /////////////////////////////////////////
    //
    // Fields
    //
    /////////////////////////////////////////


    private string text = "";

    public IResultRow Column = null;


    /////////////////////////////////////////
    //
    // Constructors
    //
    /////////////////////////////////////////


    public ColumnBinding(string argText, IResultRow argColumn)
    {
      // Neither argument is checked, so a null text or column is stored as given.
      text = argText;
      Column = argColumn;
      return;
    }


    /////////////////////////////////////////
    //
    // Properties
    //
    /////////////////////////////////////////


    public string GetText()
    {
      string result = text;
      return result;
    }


    public void SetText(string argText)
    {
      text = argText;
      return;
    }
  }
}
