using System;
using System.Data.SqlTypes;

using rfo160;

namespace rfo160R
{
  // Container for Type information
  sealed class Dnv
  {
    public string fullName;
    public string type;
    public bool fIsAggregateResult;
  } // Dnv


}  // end of namespace
