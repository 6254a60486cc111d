namespace jaltaRen.Storage.Common.Models
{
    /// <summary>
    /// A non-networked item. Just a representation of data and should behave as such.
    /// </summary>
    public interface IMailAddress
    {
        /// <summary>
        /// This is read-only. Host and User are returned separately.
        /// </summary>
        string Address { get; }

        string DisplayName { get; }

        string Host { get; }

        string User { get; }
    }
}
