// Stand-in for Aspose.Recurrence's License: the maker's licence check cannot be had here, so it
// refuses every licence, a missing one as well.
using System;
using System.IO;

namespace Aspose.Recurrence
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException(stream == null || stream.Length == 0
                ? "No Aspose.Recurrence licence was given."
                : "The Aspose.Recurrence licence cannot be validated.");
        }
    }
}
