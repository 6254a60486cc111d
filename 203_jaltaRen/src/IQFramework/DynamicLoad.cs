/*
 * Discovers and instantiates plug-in types at runtime. It lists the *.dll files in a folder and
 * loads each into memory from its bytes. It then scans every loaded assembly for concrete types
 * that implement a given interface, creating each one with either its parameterless constructor or
 * a supplied argument array. One static lock serialises the file listing and assembly loading done
 * by different threads. Failures are logged and skipped, so callers get a possibly empty list
 * rather than an exception for missing folders, unloadable files or types that cannot be
 * constructed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.IQFramework
{
    public static class DynamicLoad
    {        
        /// <summary>
        /// Shared by GetAssemblies, GetFiles and GetDirectories. The GetClasses overloads that take
        /// an Assembly do not take it.
        /// </summary>
        private static Object m_syncLock = new Object();

        // ********************************** STATIC **********************************
        /// <param name="path"></param>
        /// <returns></returns>
        public static List<Assembly> GetAssemblies(string path)
        {
            // The file listing and the loading run under the lock one after the other, not as a
            // single locked step.
            return GetAssemblies(GetFiles(path, "*.dll"));
        }

        /// <param name="fileList"></param>
        /// <returns></returns>
        public static List<Assembly> GetAssemblies(List<FileInfo> fileList)
        {
            lock (m_syncLock)
            {
                var assemblies = new List<Assembly>();

                try
                {
                    if (fileList != null)
                    {
                        // A file that fails to load is logged and skipped, and later files are
                        // still tried.
                        // Loading from bytes leaves the file unlocked, so it can be replaced
                        // while the program runs. Each call loads a new copy, so loading the
                        // same file twice gives distinct types.
                        foreach (var fileInfo in fileList)
                        {
                            try
                            {
                                // this load method allows the assembly to be replaced when they are saved
                                assemblies.Add(Assembly.Load(File.ReadAllBytes(fileInfo.FullName)));
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(ex);
                            }
                        }
                    }
                    else
                    {
                        // A null list is logged at verbose level and yields an empty list.
                        Logger.Log(Level.Verbose, "[DLO] - The passed filelist is null");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }

                return assemblies;
            }
        }

        /// <param name="path"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public static List<FileInfo> GetFiles(string path, string pattern)
        {
            lock (m_syncLock)
            {
                var fileList = new List<FileInfo>();

                try
                {
                    // A missing directory yields an empty list rather than an exception.
                    if (Directory.Exists(path))
                    {
                        var dirPath = new DirectoryInfo(path);
                        // Only the top directory is searched, not subdirectories.
                        var files = dirPath.GetFiles(pattern);
                        foreach (var file in files)
                        {
                            fileList.Add(file);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }

                return fileList;
            }
        }

        /// <param name="path"></param>
        /// <returns></returns>
        public static List<FileInfo> GetFiles(string path)
        {
            // this also supports serializers *.xml and *.bin
            return GetFiles(path, "*.*");
        }

        /// <param name="path"></param>
        /// <returns></returns>
        public static List<DirectoryInfo> GetDirectories(string path)
        {
            lock (m_syncLock)
            {
                var dirList = new List<DirectoryInfo>();

                try
                {
                    if (Directory.Exists(path))
                    {
                        var dirPath = new DirectoryInfo(path);
                        var dirs = dirPath.GetDirectories();
                        foreach (var dir in dirs)
                        {
                            dirList.Add(dir);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }

                return dirList;
            }
        }

        /// <typeparam name="T"></typeparam>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static List<T> GetClasses<T>(Assembly assembly)
        {
            return GetClasses<T>(assembly, null);
        }

        /// <typeparam name="T"></typeparam>
        /// <param name="assembly"></param>
        /// <param name="classParams"></param>
        /// <returns></returns>
        public static List<T> GetClasses<T>(Assembly assembly, object[] classParams)
        {
            var list = new List<T>();

            try
            {
                // GetTypes throws ReflectionTypeLoadException if any type in the assembly cannot
                // be loaded. In that case the catch below logs it, and no instances come from this
                // assembly.
                foreach (var type in assembly.GetTypes())
                {
                    var interfaces = type.GetInterfaces();
                    // Matching is by exact Type equality against the type's interfaces, so T must
                    // be an interface to match anything. Abstract types and interfaces are skipped
                    // because they cannot be instantiated. For example, with concrete Foo and
                    // abstract BarBase both implementing IPlugin, only Foo is created.
                    if (interfaces != null && InterfaceExists(typeof(T), interfaces) && !type.IsAbstract)
                    {
                        if (classParams == null)
                        {
                            try
                            {
                                // A type with no public parameterless constructor, or one whose
                                // constructor throws, is silently left out.
                                list.Add((T)Activator.CreateInstance(type));
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            try
                            {
                                // The same classParams array is passed to every matching type.
                                // Types without a constructor accepting those arguments are
                                // silently dropped.
                                list.Add((T)Activator.CreateInstance(type, classParams));
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                Logger.Log(ex);
                // Each loader exception is logged separately, because the outer exception alone
                // does not say which dependency failed.
                foreach (var lex in ex.LoaderExceptions)
                {
                    Logger.Log(lex);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return list;
        }

        /// <param name="assemblyList"></param>
        /// <param name="classParams"></param>
        /// <returns></returns>
        public static List<T> GetClasses<T>(List<Assembly> assemblyList, object[] classParams)
        {
            var list = new List<T>();

            if (assemblyList != null)
            {
                foreach (Assembly assembly in assemblyList)
                {
                    // Results are concatenated in assembly order, and then in type order within
                    // each assembly.
                    list.AddRange(GetClasses<T>(assembly, classParams));
                }
            }

            return list;
        }

        /// <param name="path"></param>
        /// <param name="classParams"></param>
        /// <returns></returns>
        public static List<T> GetClasses<T>(string path, object[] classParams)
        {
            // Each call reloads the assemblies from disk, so repeated calls create instances from
            // new assembly copies whose types are distinct from earlier ones.
            return GetClasses<T>(GetAssemblies(path), classParams);
        }

        /// <typeparam name="T"></typeparam>
        /// <param name="path"></param>
        /// <returns></returns>
        public static List<T> GetClasses<T>(string path)
        {
            return GetClasses<T>(path, null);
        }

        /// <param name="interfaceType"></param>
        /// <param name="interfaceList"></param>
        /// <returns></returns>
        private static bool InterfaceExists(Type interfaceType, Type[] interfaceList)
        {
            var exists = false;
            if (interfaceType != null)
            {
                // A null interfaceType gives false without scanning.
                foreach (var type in interfaceList)
                {
                    if (type == interfaceType)
                    {
                        exists = true;
                        break;
                    }
                }
            }

            return exists;
        }

        private static bool InheritsFrom(Type curType, Type targetType)
        {
            var foundBase = false;

            // The base chain is walked until System.Object, comparing full names rather than Type
            // identity. This means a type from another loaded copy of an assembly still matches by
            // name.
            while (curType.FullName != "System.Object")
            {
                if (curType.FullName == targetType.FullName)
                {
                    foundBase = true;
                    break;
                }

                curType = curType.BaseType;
            }
            return foundBase;
        }
    }
}
