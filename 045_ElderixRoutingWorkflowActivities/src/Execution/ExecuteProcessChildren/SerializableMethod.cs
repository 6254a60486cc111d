/*
 * Captures a reflected method as plain strings (type names, method name, a signature string and
 * ordered parameter names) so it can be serialized and later resolved against an assembly. The
 * string from GetSignature is the key: GetMethod finds the exported type by full name, then picks
 * the method whose recomputed signature equals the stored one. GetSerializableMethods builds one
 * entry per public instance method declared directly on each exported type.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

using Assembly = System.Reflection.Assembly;

namespace Elderix.Routing.Workflow.Activities.Execution.ExecuteProcessChildren
{
    [Serializable]
    public class SerializableMethod
    {
        private string m_Type_Persisted;
        public string ParentType
        {
            get
            {
                return m_Type_Persisted;
            }
            set
            {
                m_Type_Persisted = value;
            }
        }
        private string m_TypeFull_Persisted;
        public string ParentTypeFull
        {
            get
            {
                return m_TypeFull_Persisted;
            }
            set
            {
                m_TypeFull_Persisted = value;
            }
        }
        private string m_Name_Persisted;
        public string Name
        {
            get
            {
                return m_Name_Persisted;
            }
            set
            {
                m_Name_Persisted = value;
            }
        }
        private string m_Signature_Persisted;
        public string Signature
        {
            get
            {
                return m_Signature_Persisted;
            }
            set
            {
                m_Signature_Persisted = value;
            }
        }
        private string[] m_Parameters_Persisted;
        public string[] Parameters
        {
            get
            {
                return m_Parameters_Persisted;
            }
            set
            {
                m_Parameters_Persisted = value;
            }
        }


        public SerializableMethod()
        { }

        /// <summary>
        /// ParentType and ParentTypeFull come from ReflectedType, the type the method was obtained
        /// through.
        /// </summary>
        public SerializableMethod(MethodInfo method)
        {
            m_Name_Persisted = method.Name;
            m_Type_Persisted = method.ReflectedType.Name;
            m_TypeFull_Persisted = method.ReflectedType.FullName;
            m_Signature_Persisted = GetSignature(method);
            //  Get parameters.
            List<string> param = new List<string>();
            // Parameter names are kept in declaration order by sorting on Position.
            method.GetParameters().OrderBy(n => n.Position).ToList().ForEach(n => param.Add(n.Name));
            m_Parameters_Persisted = param.ToArray();
        }

        /// <summary>
        /// For string Find(int id, string name) this gives "String Find(Int32 id,String name)":
        /// short type names without namespaces and no space after commas.
        /// </summary>
        public static string GetSignature(MethodInfo info)
        {
            //  Get all the params into a list (including type).
            string[] _params = info.GetParameters().Select(p => string.Format("{0} {1}", p.ParameterType.Name, p.Name)).ToArray();

            return string.Format
                (
                    "{0} {1}({2})",
                    info.ReturnType.Name,
                    info.Name,
                    string.Join(",", _params)
                );
        }

        /// <summary>
        /// GetMethods without flags also covers static and inherited public methods; if no method's
        /// signature matches the stored one, the result is null.
        /// </summary>
        public MethodInfo GetMethod(Assembly from)
        {
            //  Get the type.
            return
            from.GetExportedTypes().SingleOrDefault(t => t.FullName == ParentTypeFull).
            GetMethods().SingleOrDefault(m => GetSignature(m) == Signature);
        }

        public static SerializableMethod[] GetSerializableMethods(Assembly from)
        {
            List<SerializableMethod> ret = new List<SerializableMethod>();
            Type[] exports = from.GetExportedTypes();

            foreach (Type type in exports)
            {
                // DeclaredOnly drops inherited methods such as ToString, and static methods are
                // left out by the flags.
                MethodInfo[] methods = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);

                foreach (MethodInfo method in methods)
                    ret.Add(new SerializableMethod(method));
            }

            return ret.ToArray();
        }
    }
}
