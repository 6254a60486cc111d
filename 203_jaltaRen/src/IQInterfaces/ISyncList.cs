/*
 * List wrapper over reference types exposing its inner List, with single and bulk Add, bulk Set
 * and three Remove overloads.
 */
using System.Collections.Generic;

namespace jaltaRen.IQInterfaces
{
    public interface ISyncList<T> where T : class
    {
        List<T> List { get; }

        bool Add(T obj);
        void Add(List<T> objectList);
        void Set(List<T> objectList);
        bool Remove(T obj);
        void Remove(List<T> objectList);

        void Remove();
    }
}
