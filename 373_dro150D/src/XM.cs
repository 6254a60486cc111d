/*
 * Pushes a new state, major code and minor value as an entry onto the parser's stack K.
 */
using System.Data.Common;

namespace dro150D
{
  internal partial class XM
  {
    static void Shift(st parser, int newState, int major, sv minor)
    {
      sO entry = new sO();
      parser.D++;
      // D rises before this check, so from 100 up only Ul runs and nothing is stored.
      var hasRoom = parser.D < 100;
      if (!hasRoom) { Ul(parser, minor); }
      else
      {
        parser.K[parser.D] = entry;
        entry.h = newState;
        entry.E = major;
        entry.P = minor;
      }
    }
  }
}
