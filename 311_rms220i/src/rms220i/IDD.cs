/*
 * Reads either an Execute response that carries organization details or a Retrieve response that
 * carries attribute pairs, and gathers the answer as a string list X. bm numbers the elements of
 * each branch. OX stores the pieces in private fields as their states are handled, builds X when
 * the enclosing result state (5 or 16) is reached, and passes X to rC at the Body state 2.
 */
using System;
using System.Data.CData;

namespace rms220i {
  internal sealed class IDD: IIK {
    private string languageCode = "";
    private string organizationId = "";
    private string uniqueName = "";
    private string pricingPrecision = "";
    private bool readingLanguageCode = false;
    private bool readingPricingPrecision = false;

    /// <summary>
    /// X is rebuilt in state 5 or 16; if neither occurs, rC receives X as constructed.
    /// </summary>
    internal HNz <string> X = new HNz <string>();

    // Constructors
    public IDD(ItN context) : base(context) {}

    // Methods
    protected internal override int bm(int state, string name) {
      int next = 255;

      switch (state) {
        default: break;

        case  0: if (name.Equals("Envelope"                             )) next =  1;
             break;
        case  1: if (name.Equals("Body"                                 )) next =  2;
             break;
        case  2: if (   name.Equals("ExecuteResponse"                  )) next =  3;
             else if (name.Equals("RetrieveResponse"                  )) next =  4;
             break;
        case  3: if (name.Equals("ExecuteResult"                        )) next =  5;
             break;
        case  4: if (name.Equals("RetrieveResult"                       )) next = 16;
             break;
        case  5: if (name.Equals("Details"                              )) next =  6;
             break;
        case 16: if (name.Equals("Attributes"                           )) next = 17;
             break;
        case  6: if (name.Equals("OrganizationDetail"                   )) next =  7;
             break;
        case 17: if (name.Equals("KeyValuePairOfstringanyType"          )) next = 19;
             break;
        case  7:
             if (   name.Equals("UniqueName"                       )) next =  8;
             else if (name.Equals("OrganizationId"                      )) next =  9;
             break;
        case 19:
             if (   name.Equals("key"                              )) next = 20;
             else if (name.Equals("value"                            )) next = 21;
             break;
      }
      return next;
    }

    protected internal override void bz(int state, string name) {
      // Unused, but required.
    }

    protected internal override void OX(int state, string name, string text) {
      switch (state) {
        default: break;
        
        //Organization Id
        case  9: organizationId = text; break;
        case  8: uniqueName = text; break;
        // Layout is a tag followed by two values: OrganizationIdResp, uniqueName, organizationId.
        // States 8 and 9 must be handled before this one, or the fields are still empty.
        case  5:
          X.Clear();
          X.Add("OrganizationIdResp");
          X.Add(uniqueName);
          X.Add(organizationId);
          break;
        case  2:
          rC (X);
          break;
          
        // PricingDecimalPrecision
        case 20:
          // A key only arms a flag, and the matching value in state 21 reads it. Keys that match
          // neither name leave both flags as they were.
          if (AC.tx("pricingdecimalprecision", text)) {
            this.readingPricingPrecision = true;
          } else if (AC.tx("languageCode", text)) {
            this.readingLanguageCode = true;
          }
          break;
        // A flag is cleared only when a value consumes it, so an armed flag whose value never
        // arrives applies to the next pair's value.
        case 21:
          if (this.readingPricingPrecision) {
            this.pricingPrecision = text;
            this.readingPricingPrecision = false;
          } else if (this.readingLanguageCode) {
            this.languageCode = text;
            this.readingLanguageCode = false;
          }
          break;
        // Four entries: tag, precision, the literal LanguageCode, then the language code. A
        // missing key leaves its field at its previous or empty value.
        case 16:
          X.Clear();
          X.Add("PricingDecimalPrecisionResp");
          X.Add(pricingPrecision);
          X.Add("LanguageCode");
          X.Add(languageCode);
          break;
      }
    }
  }
}
