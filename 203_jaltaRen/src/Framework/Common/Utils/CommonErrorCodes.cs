namespace jaltaRen.Framework.Common.Utils
{
    /// <summary>
    /// The codes that a jaltaRen.Framework.Common.Exceptions.Exception carries.
    /// </summary>
    public enum CommonErrorCodes
    {
        NotFound = 0,
    }
}
