/*
 * Void delegates taking zero to seven arguments of any types. They share one name because C# tells
 * generic types apart by their number of type parameters.
 */
namespace YourSiteExplorer.Plugins
{
    public delegate void GenericEventHandler();
    public delegate void GenericEventHandler<T>(T t);
    public delegate void GenericEventHandler<T, U>(T t, U u);
    public delegate void GenericEventHandler<T, U, V>(T t, U u, V v);
    public delegate void GenericEventHandler<T, U, V, W>(T t, U u, V v, W w);
    public delegate void GenericEventHandler<T, U, V, W, X>(T t, U u, V v, W w, X x);
    public delegate void GenericEventHandler<T, U, V, W, X, Y>(T t, U u, V v, W w, X x, Y y);
    public delegate void GenericEventHandler<T, U, V, W, X, Y, Z>(T t, U u, V v, W w, X x, Y y, Z z);
}
