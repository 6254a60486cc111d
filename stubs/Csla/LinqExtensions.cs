// Stand-in for CSLA .NET: LINQ over an editable list binds to the list's child type. A list whose
// subclass also enumerates another element type (the program's EntityCollection is IEnumerable<IEntity>
// as well) would leave System.Linq's type inference with two candidates; these overloads take the
// list itself and query its children.
using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Core;

namespace Csla
{
    public static class BusinessListLinq
    {
        private static IEnumerable<C> Items<T, C>(BusinessListBase<T, C> list) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => list;

        public static bool Any<T, C>(this BusinessListBase<T, C> list) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).Any();
        public static bool Any<T, C>(this BusinessListBase<T, C> list, Func<C, bool> predicate) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).Any(predicate);
        public static bool All<T, C>(this BusinessListBase<T, C> list, Func<C, bool> predicate) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).All(predicate);
        public static int Count<T, C>(this BusinessListBase<T, C> list, Func<C, bool> predicate) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).Count(predicate);
        public static int Count<T, C>(this BusinessListBase<T, C> list) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => list.Count;
        public static C First<T, C>(this BusinessListBase<T, C> list) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).First();
        public static C First<T, C>(this BusinessListBase<T, C> list, Func<C, bool> predicate) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).First(predicate);
        public static C FirstOrDefault<T, C>(this BusinessListBase<T, C> list) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).FirstOrDefault();
        public static C FirstOrDefault<T, C>(this BusinessListBase<T, C> list, Func<C, bool> predicate) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).FirstOrDefault(predicate);
        public static IEnumerable<C> Where<T, C>(this BusinessListBase<T, C> list, Func<C, bool> predicate) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).Where(predicate);
        public static IEnumerable<IGrouping<K, C>> GroupBy<T, C, K>(this BusinessListBase<T, C> list, Func<C, K> keySelector) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).GroupBy(keySelector);
        public static IEnumerable<R> Select<T, C, R>(this BusinessListBase<T, C> list, Func<C, R> selector) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).Select(selector);
        public static R Max<T, C, R>(this BusinessListBase<T, C> list, Func<C, R> selector) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).Max(selector);
        public static List<C> ToList<T, C>(this BusinessListBase<T, C> list) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).ToList();
        public static IQueryable<C> AsQueryable<T, C>(this BusinessListBase<T, C> list) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).AsQueryable();
        public static C[] ToArray<T, C>(this BusinessListBase<T, C> list) where T : BusinessListBase<T, C> where C : IEditableBusinessObject => Items(list).ToArray();
    }
}
