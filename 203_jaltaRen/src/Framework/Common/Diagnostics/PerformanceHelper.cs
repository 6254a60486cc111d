using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using jaltaRen.Framework.Common.Diagnostics.Factory;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.Diagnostics
{
    /// <summary>
    /// Performance counters declared as enums: the enum carries a PerformanceCounterCategory
    /// attribute and each member a PerformanceCounter attribute. Install creates the categories
    /// of an assembly's enums on this machine, CheckCounterInstallation tells whether that is
    /// needed, and CreateCounterHelper opens the counters of one enum for updating.
    /// </summary>
    public static class PerformanceHelper
    {
        public static CounterHelper<T> CreateCounterHelper<T>()
        {
            return CounterHelperFactory.Create(GetCategory(typeof(T)), GetCounters<T>());
        }

        public static CounterHelper<T> CreateCounterHelper<T>(string instanceName)
        {
            return CounterHelperFactory.Create(instanceName, GetCategory(typeof(T)), GetCounters<T>());
        }

        public static void ResetCounters<T>()
        {
            ResetCounters(CreateCounterHelper<T>());
        }

        public static void ResetCounters<T>(string instanceName)
        {
            ResetCounters(CreateCounterHelper<T>(instanceName));
        }

        /// <summary>
        /// True when a category of the calling assembly is missing, or, with aCheckCounters, one
        /// of its counters is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckCounterInstallation(bool aCheckCounters = true)
        {
            return CheckCounterInstallation(Assembly.GetCallingAssembly(), aCheckCounters);
        }

        /// <summary>
        /// As CheckCounterInstallation(bool), for the loaded assemblies whose name starts with the
        /// prefix (ignoring case).
        /// </summary>
        public static bool CheckCounterInstallation(string aAssemblyPrefix, bool aCheckCounters)
        {
            return GetAssemblies(aAssemblyPrefix).Any(aAssembly => CheckCounterInstallation(aAssembly, aCheckCounters));
        }

        public static bool CheckCounterInstallation(Assembly aAssembly, bool aCheckCounters)
        {
            foreach (Type lEnum in GetCounterEnums(aAssembly))
            {
                PerformanceCounterCategoryAttribute lCategory = GetCategory(lEnum);
                if (!PerformanceCounterCategory.Exists(lCategory.Name))
                    return true;

                if (aCheckCounters && GetCounterCreationData(lEnum).Cast<CounterCreationData>().Any(aData => !PerformanceCounterCategory.CounterExists(aData.CounterName, lCategory.Name)))
                    return true;
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Install()
        {
            Install(Assembly.GetCallingAssembly());
        }

        public static void Install(string aAssemblyPrefix)
        {
            foreach (Assembly lAssembly in GetAssemblies(aAssemblyPrefix))
                Install(lAssembly);
        }

        /// <summary>
        /// (Re)creates every category the assembly declares, with its counters and their bases.
        /// </summary>
        public static void Install(Assembly aAssembly)
        {
            foreach (Type lEnum in GetCounterEnums(aAssembly))
            {
                PerformanceCounterCategoryAttribute lCategory = GetCategory(lEnum);
                try
                {
                    if (PerformanceCounterCategory.Exists(lCategory.Name))
                        PerformanceCounterCategory.Delete(lCategory.Name);

                    PerformanceCounterCategory.Create(lCategory.Name, lCategory.Info, lCategory.InstanceType, GetCounterCreationData(lEnum));
                    Logger.Log(Level.Info, "Installed performance counter category {0}", lCategory.Name);
                }
                catch (Exception lEx)
                {
                    throw new PerformanceCounterInstallException(string.Format("Could not install performance counter category {0}", lCategory.Name), lEx);
                }
            }
        }

        /// <summary>
        /// Deletes the categories declared by the loaded assemblies whose name starts with the
        /// prefix.
        /// </summary>
        public static void Uninstall(string aAssemblyPrefix)
        {
            foreach (Type lEnum in GetAssemblies(aAssemblyPrefix).SelectMany(GetCounterEnums))
            {
                string lName = GetCategory(lEnum).Name;
                if (PerformanceCounterCategory.Exists(lName))
                    PerformanceCounterCategory.Delete(lName);
            }
        }

        /// <summary>
        /// The type of the base counter a counter type needs, or null when it needs none.
        /// </summary>
        internal static PerformanceCounterType? GetBaseType(PerformanceCounterType aType)
        {
            switch (aType)
            {
                case PerformanceCounterType.AverageTimer32:
                case PerformanceCounterType.AverageCount64:
                    return PerformanceCounterType.AverageBase;
                case PerformanceCounterType.RawFraction:
                    return PerformanceCounterType.RawBase;
                case PerformanceCounterType.SampleFraction:
                    return PerformanceCounterType.SampleBase;
                case PerformanceCounterType.CounterMultiTimer:
                case PerformanceCounterType.CounterMultiTimerInverse:
                case PerformanceCounterType.CounterMultiTimer100Ns:
                case PerformanceCounterType.CounterMultiTimer100NsInverse:
                    return PerformanceCounterType.CounterMultiBase;
                default:
                    return null;
            }
        }

        internal static string GetBaseName(PerformanceCounterAttribute aCounter)
        {
            return aCounter.Name + "Base";
        }

        private static void ResetCounters<T>(CounterHelper<T> aHelper)
        {
            using (aHelper)
            {
                foreach (T lCounter in GetCounters<T>().Keys)
                    aHelper.Reset(lCounter);
            }
        }

        private static PerformanceCounterCategoryAttribute GetCategory(Type aEnum)
        {
            var lCategory = (PerformanceCounterCategoryAttribute)Attribute.GetCustomAttribute(aEnum, typeof(PerformanceCounterCategoryAttribute));
            if (lCategory == null)
                throw new ArgumentException(string.Format("{0} has no PerformanceCounterCategory attribute", aEnum));
            return lCategory;
        }

        private static Dictionary<T, PerformanceCounterAttribute> GetCounters<T>()
        {
            return typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(aField => new { Field = aField, Counter = (PerformanceCounterAttribute)Attribute.GetCustomAttribute(aField, typeof(PerformanceCounterAttribute)) })
                .Where(aPair => aPair.Counter != null)
                .ToDictionary(aPair => (T)aPair.Field.GetValue(null), aPair => aPair.Counter);
        }

        /// <summary>
        /// The counters of an enum in declaration order, each base right after its counter as
        /// the system requires.
        /// </summary>
        private static CounterCreationDataCollection GetCounterCreationData(Type aEnum)
        {
            var lData = new CounterCreationDataCollection();
            foreach (FieldInfo lField in aEnum.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var lCounter = (PerformanceCounterAttribute)Attribute.GetCustomAttribute(lField, typeof(PerformanceCounterAttribute));
                if (lCounter == null)
                    continue;

                lData.Add(new CounterCreationData(lCounter.Name, lCounter.Info, lCounter.CounterType));
                PerformanceCounterType? lBaseType = GetBaseType(lCounter.CounterType);
                if (lBaseType.HasValue)
                    lData.Add(new CounterCreationData(GetBaseName(lCounter), lCounter.Info, lBaseType.Value));
            }

            return lData;
        }

        private static IEnumerable<Type> GetCounterEnums(Assembly aAssembly)
        {
            Type[] lTypes;
            try
            {
                lTypes = aAssembly.GetTypes();
            }
            catch (ReflectionTypeLoadException lEx)
            {
                lTypes = lEx.Types.Where(aType => aType != null).ToArray();
            }

            return lTypes.Where(aType => aType.IsEnum && Attribute.IsDefined(aType, typeof(PerformanceCounterCategoryAttribute)));
        }

        private static IEnumerable<Assembly> GetAssemblies(string aPrefix)
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(aAssembly => !aAssembly.IsDynamic && aAssembly.GetName().Name.StartsWith(aPrefix ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                .ToList();
        }
    }
}
