/*
 * Attribute that carries one filter string, set once through its constructor.
 */
using System;

namespace jaltaRen.RDL.Render
{
    public class FileFormatFilterAttribute : Attribute
    {
        public FileFormatFilterAttribute(string aFilter)
        {
            Filter = aFilter;
        }

        public string Filter { get; private set; }
    }
}
