using System;

namespace jaltaRen.Ccmwa.CSharpTestNetUtils
{
    /// <summary>
    /// The argument check StringUtils calls: a null value throws, any other is handed back.
    /// </summary>
    public static class Check
    {
        public static T NotNull<T>(T value) where T : class
        {
            if (value == null)
                throw new ArgumentNullException("value");
            return value;
        }
    }
}
