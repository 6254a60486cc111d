namespace jaltaRen.DataAccess.Commands.Communications
{
    /// <summary>
    /// Strongly typed collection of usp_SelecttblServiceRegistrationRow objects
    /// </summary>
    public interface Iusp_SelecttblServiceRegistrationRowCollection
    {
        int Count { get; }

        bool IsSynchronized { get; }

        object SyncRoot { get; }

        /// <summary>
        /// The arrayIndex argument is the start offset in the destination array, which must have
        /// room for Count items from there on.
        /// </summary>
        void CopyTo(usp_SelecttblServiceRegistrationRow[] array, int arrayIndex);

        Iusp_SelecttblServiceRegistrationRowEnumerator GetEnumerator();
    }

    /// <summary>
    /// Strongly typed enumeration over usp_SelecttblServiceRegistrationRow objects
    /// </summary>
    public interface Iusp_SelecttblServiceRegistrationRowEnumerator
    {
        /// <summary>
        /// Current is valid only after MoveNext returns true.
        /// </summary>
        usp_SelecttblServiceRegistrationRow Current { get; }

        bool MoveNext();

        /// <summary>
        /// Reset puts the enumerator back before the first row, so MoveNext is required again
        /// before reading Current.
        /// </summary>
        void Reset();
    }
}
