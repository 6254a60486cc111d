namespace jaltaRen.Framework.Common.Validation.Extensions
{
    /// <summary>
    /// String checks that also take a null string.
    /// </summary>
    public static class StringValidationExtension
    {
        public static bool IsNullOrWhiteSpaceSafe(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}
