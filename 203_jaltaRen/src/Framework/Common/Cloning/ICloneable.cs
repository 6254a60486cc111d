using System;




namespace jaltaRen.Framework.Common.Cloning
{
    #region Delegates

    /// <summary>
    /// This generic delegate can be used for determining if the properties equal.
    /// </summary>
    public delegate TResult Func<T1, TResult>(T1 arg1);
    #endregion
}
