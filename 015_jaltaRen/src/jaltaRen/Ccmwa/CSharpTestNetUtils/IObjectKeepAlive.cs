namespace jaltaRen.Ccmwa.CSharpTestNetUtils
{
    /// <summary>The base interface to the object keep-alive system.</summary>
    public interface IObjectKeepAlive
    {
        /// <summary>Clears all references to alive objects.</summary>
        void Clear();

        /// <summary>Ticks once for all adrift objects.</summary>
        void Tick();

        /// <summary>Adds an object to the keep-alive system.</summary>
        /// <param name="item">The added item.</param>
        void Add(object item);
    }
}
