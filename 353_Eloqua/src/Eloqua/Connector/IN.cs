namespace Eloqua.Connector {
    /// <summary>
    /// Internal single-member contract, so changing p affects only in-assembly implementers.
    /// </summary>
    internal interface IN {
        void p(oM p0);
    }
}
