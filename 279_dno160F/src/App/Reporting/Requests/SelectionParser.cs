/*
 * Finds the shortest leading run of comma-separated parts of a text that CustomerQueryBase.L
 * accepts with the given filter, storing it in Matched and the rest in Remainder.
 */
namespace App.Reporting.Requests
{
  internal sealed class SelectionParser
  {
    /////////////////////////////////////////
    //
    // Fields
    //
    /////////////////////////////////////////


    public string Matched = "";


    public string Remainder = "";


    public bool Found = false;


    /////////////////////////////////////////
    //
    // Methods
    //
    /////////////////////////////////////////


    public void ParseSelection(string argText, ValueFilter argPredicate)
    {
      if (!TextUtil.yn(argText))
      {
        string[] parts = StringHelper.s(argText, ",");

        // Until a run is accepted, Matched is the whole text and Remainder empty; Found is only
        // ever set, and an empty text leaves every field as it was.
        this.Matched = argText;
        this.Remainder = "";

        string candidate = "";
        for (int i = 0; i < parts.Length; i++)
        {
          if (candidate.Length > 0)
          {
            candidate += ",";
          }

          // Parts are rejoined with commas, so for a,b,c the candidates tried are a, then a,b,
          // then a,b,c.
          candidate += parts[i];
          if (CustomerQueryBase.L(candidate, argPredicate))
          {
            this.Found = true;
            this.Matched = candidate;

            if (this.Matched.Length < argText.Length)
            {
              this.Remainder = StringHelper.H(argText, this.Matched.Length);
            }

            break;
          }
        }
      }

      return;
    }
  }
}
