/*
 * Exposes a digit pattern string and a qualified name for it.
 */
using System;

namespace jaltaRen.Configuration.BusinessObjects
{
    public interface INamedDigitPattern
    {
        string GetDigitPattern();
        String GetQualifiedName();
    }
}
