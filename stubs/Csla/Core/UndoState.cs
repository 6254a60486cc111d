// Stand-in for CSLA .NET: the n-level undo snapshots behind BeginEdit/CancelEdit/ApplyEdit.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Csla.Core
{
    /// <summary>Copies and restores an object's own undoable fields.</summary>
    internal static class UndoState
    {
        private static readonly Dictionary<Type, List<FieldInfo>> _cache = new Dictionary<Type, List<FieldInfo>>();

        private static List<FieldInfo> Fields(Type type)
        {
            lock (_cache)
            {
                List<FieldInfo> list;
                if (_cache.TryGetValue(type, out list)) return list;
                list = new List<FieldInfo>();
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    if (t.Assembly == typeof(UndoState).Assembly) continue; // the stand-in's own bookkeeping
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsNotSerialized || f.IsDefined(typeof(NotUndoableAttribute), false)) continue;
                        if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                        list.Add(f);
                    }
                }
                _cache[type] = list;
                return list;
            }
        }

        public static Dictionary<FieldInfo, object> Take(object target)
        {
            var state = new Dictionary<FieldInfo, object>();
            foreach (var f in Fields(target.GetType())) state[f] = f.GetValue(target);
            return state;
        }

        public static void Restore(object target, Dictionary<FieldInfo, object> state)
        {
            foreach (var kv in state) kv.Key.SetValue(target, kv.Value);
        }

        /// <summary>Children held in undoable fields whose parent is the owner.</summary>
        public static IEnumerable<ISupportUndo> Children(object owner)
        {
            foreach (var f in Fields(owner.GetType()))
            {
                var child = f.GetValue(owner);
                if (child is ISupportUndo undo && IsChildOf(child, owner)) yield return undo;
            }
        }

        private static bool IsChildOf(object child, object owner)
        {
            if (child is BusinessBase bb) return ReferenceEquals(bb.ParentObject, owner);
            if (child is IParent p) return ReferenceEquals(p.Parent, owner);
            return false;
        }
    }
}
