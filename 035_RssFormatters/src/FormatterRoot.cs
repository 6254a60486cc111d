/*
 * Declares a RssFormatters-namespace class that derives from the global FormatterRoot and adds no
 * members.
 */
using System.Security.Cryptography;
using MelmeTro;

namespace RssFormatters {
    /// <summary>
    /// The global:: qualifier is needed because this class has the same name as its base.
    /// </summary>
    internal class FormatterRoot : global::FormatterRoot {
    }
}
