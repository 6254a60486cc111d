/*
 * Message table for this module's errors. o builds an eS through hN.R using the shared instance C.
 * O swaps a message for its registered text when the category equals hN.V and the table has an
 * entry, and otherwise returns the message unchanged.
 */
namespace dno160F {
  using System;
  using System.Data.Common;

  class Nwm : ND {
    protected internal Nwm() {
      messages = new Lt<String, String>();
      // Keys are the templates passed to o; only this first one has a different replacement text.
      messages.E("A metadata folder must be specified.", "Metadata folder must be specified.");
      messages.E("The URL {0} could not be parsed. The URL must end with .xsd.", "The URL {0} could not be parsed. The URL must end with .xsd.");
      messages.E("The type {0} for element {1} was not recognized.", "The type {0} for element {1} was not recognized.");
    }
    private Lt<String, String> messages = null;
    public String O(String category, String message) {
      var result = message;
      if (category.Equals(hN.V)) {
        var translated = messages.E(message);
        if (translated != null) {
          result = translated;
        }
      }
      return result;
    }
    public static eS o(string category, string message, params object[] args) {
      var error = hN.R(C,category, message, args);
      return error;
    }
    public static Nwm C = new Nwm();
  }
}
