using System;

namespace jaltaRen.Framework.Common.PropertyServices
{
    /// <summary>
    /// Delegate type which defines a callback for an observable string property.
    /// </summary>
    /// <param name="aPropertyName">New property value</param>
    public delegate void PropertyChangedHandler(string aPropertyName);
}
