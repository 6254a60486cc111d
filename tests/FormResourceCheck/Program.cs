using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace FormResourceCheck
{
    /// <summary>
    /// Creates, from the index given, every Form and UserControl of jaltaRen whose InitializeComponent makes a
    /// ComponentResourceManager or a ResourceManager and that has a parameterless constructor, in the order of their full names,
    /// and prints "START i name", then "OK i", "RESOURCE i name why" or "OTHER i name why".
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            int from = args.Length > 0 ? int.Parse(args[0]) : 0;
            List<Type> types = Types();
            Console.WriteLine("COUNT " + types.Count);
            for (int i = from; i < types.Count; i++)
            {
                Type type = types[i];
                Console.WriteLine("START " + i + " " + type.FullName);
                Console.Out.Flush();
                object control = FormatterServices.GetUninitializedObject(type);
                // a constructor that stops leaves a half-made control: it is kept from the finalizer
                GC.SuppressFinalize(control);
                try
                {
                    type.GetConstructor(Type.EmptyTypes).Invoke(control, null);
                    Console.WriteLine("OK " + i);
                }
                catch (Exception e)
                {
                    string why = ResourceFault(e);
                    Console.WriteLine((why != null ? "RESOURCE " : "OTHER ") + i + " " + type.FullName + " " + (why ?? Innermost(e).GetType().Name + " " + (Innermost(e).StackTrace ?? "").Split('\n')[0].Trim()));
                }
                Console.Out.Flush();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            Console.WriteLine("END");
            return 0;
        }

        private static List<Type> Types()
        {
            Type[] all;
            try { all = typeof(jaltaRen.Framework.Common.Logging.Logger).Assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { all = e.Types.Where(t => t != null).ToArray(); }
            var types = new List<Type>();
            foreach (Type type in all)
            {
                try
                {
                    if (!type.IsAbstract && !type.ContainsGenericParameters && (typeof(Form).IsAssignableFrom(type) || typeof(UserControl).IsAssignableFrom(type))
                        && type.GetConstructor(Type.EmptyTypes) != null && ReadsResources(type))
                        types.Add(type);
                }
                catch (Exception)
                {
                    // a type that Mono cannot load (WPF, WF4 members) is not made here
                }
            }
            return types.OrderBy(t => t.FullName, StringComparer.Ordinal).ToList();
        }

        /// <summary>Whether the type's own InitializeComponent makes a ComponentResourceManager or a ResourceManager.</summary>
        private static bool ReadsResources(Type type)
        {
            MethodInfo init = type.GetMethod("InitializeComponent", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            MethodBody body = init == null ? null : init.GetMethodBody();
            if (body == null) return false;
            byte[] il = body.GetILAsByteArray();
            for (int i = 0; i + 4 < il.Length; i++)
            {
                if (il[i] != 0x73) continue; // newobj
                try
                {
                    Type made = type.Module.ResolveMethod(BitConverter.ToInt32(il, i + 1)).DeclaringType;
                    if (made == typeof(ComponentResourceManager) || made == typeof(ResourceManager)) return true;
                }
                catch (ArgumentException)
                {
                }
            }
            return false;
        }

        /// <summary>A missing resource set, or a null that a resource cast met in InitializeComponent; else null.</summary>
        private static string ResourceFault(Exception e)
        {
            for (Exception x = e; x != null; x = x.InnerException)
            {
                if (x is MissingManifestResourceException) return "MissingManifestResourceException: " + x.Message.Split('\n')[0];
                if (x is NullReferenceException)
                {
                    string top = (x.StackTrace ?? "").Split('\n')[0];
                    if (top.Contains(".InitializeComponent ")) return "NullReferenceException " + top.Trim();
                }
            }
            return null;
        }

        private static Exception Innermost(Exception e)
        {
            while (e.InnerException != null) e = e.InnerException;
            return e;
        }
    }
}
