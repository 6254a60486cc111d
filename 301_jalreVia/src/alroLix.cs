/*
 * A lazily created singleton factory that returns shared employee assistant, enterprise assistant
 * and config provider objects, and builds a new media record on each request. The config provider
 * has to be cached first, from a SynchronizationContext or a supplied instance, because both
 * assistants are built from it and throw without it. Passing an instance of the requested
 * interface replaces the cached one; otherwise the cached one is reused. Reset drops all cached
 * state unless an employee is loaded and no hard reset is asked for.
 */
namespace jalreVia
{
    using Ignite.Extensibility.Enterprise;
    using jaltaRen.Application.Data.RealTime.Statistics;
    using System;
    using System.Threading;

    public class alroLix : IServerDataFactory
    {
        /// <summary>
        /// Created on the first read of Instance and set back to null by Reset, so the next read
        /// builds a new factory; the cached objects below are static and shared regardless.
        /// </summary>
        private static alroLix mInstance;
        static IEmployeeAssistant mEmployeeAssistant = null;
        static IEnterpriseAssistant mEnterpriseAssistant = null;
        static IConfigProvider mConfigProvider = null;

        public static alroLix Instance
        {
            get { return mInstance ?? (mInstance = new alroLix()); }
        }

        private alroLix()
        {
        }

        /// <summary>
        /// Dispatches on the requested type T, not on the runtime type of serverData, which either
        /// supplies an instance to cache or is context for building one; any other T throws
        /// InvalidServerEntityException.
        /// </summary>
        public T Encapsulate<T>(object serverData = null) where T : class
        {
            Type rt = typeof(T);

            if (rt == typeof(IEmployeeAssistant))
            {
                if(mConfigProvider == null)
                    throw new Exception(string.Format("Must create Config Provider before creating type {0}", typeof(T)));

                // A supplied assistant overwrites the cache even when one exists; serverData of
                // any other type is ignored and the existing cached assistant is returned.
                if (serverData != null && serverData is IEmployeeAssistant)
                {
                    mEmployeeAssistant = (IEmployeeAssistant)serverData;
                }
                else if (mEmployeeAssistant == null)
                {
                    mEmployeeAssistant = new EmployeeAssistant(mConfigProvider);
                }

                return mEmployeeAssistant as T;
            }
            else if (rt == typeof(IEnterpriseAssistant))
            {
                if (mConfigProvider == null)
                    throw new Exception(string.Format("Must create Config Provider before creating type {0}", typeof(T)));

                if (serverData != null && serverData is IEnterpriseAssistant)
                {
                    mEnterpriseAssistant = (IEnterpriseAssistant)serverData;
                }
                else if (mEnterpriseAssistant == null)
                {
                    mEnterpriseAssistant = new EnterpriseAssistant(mConfigProvider);
                }

                return mEnterpriseAssistant as T;
            }
            else if (rt == typeof(IMediaMetadata))
            {
                // Media records are never cached: each call builds a new one, and the
                // AcdConversation case also requests the enterprise assistant, so it needs the
                // config provider too.
                if (serverData is QueuedConversation)
                    return new pFVisualQueueRecord(serverData) as T;
                else if (serverData is AcdConversation)
                    return new pFAcdRecord((AcdConversation)serverData, pFServerGenerator.Instance.Encapsulate<IRealtimeServer>(null), Instance.Encapsulate<IEnterpriseAssistant>(null)) as T;
                else
                    throw new InvalidServerDataException(serverData);
            }
            else if (rt == typeof(IConfigProvider))
            {
                if (serverData != null && serverData is IConfigProvider)
                {
                    mConfigProvider = (IConfigProvider)serverData;
                }
                else if (mConfigProvider == null)
                {
                    // With nothing cached, only a SynchronizationContext can create the provider
                    // and null throws; once cached, any non-provider serverData, including null,
                    // just returns the cached one.
                    if (serverData != null && serverData is SynchronizationContext)
                    {
                        mConfigProvider = new ConfigProvider((SynchronizationContext)serverData);
                    }
                    else
                    {
                        throw new InvalidServerDataException(serverData);
                    }
                }

                return mConfigProvider as T;
            }

            throw new InvalidServerEntityException(rt);
        }


        internal void Reset(bool hardReeset = false)
        {
            // A soft reset does nothing while an employee is loaded; passing hardReeset as true
            // clears everything anyway.
            if (mEmployeeAssistant != null && mEmployeeAssistant.Employee != null && !hardReeset)
                return;

            mConfigProvider = null;
            mEmployeeAssistant = null;
            mEnterpriseAssistant = null;
            mInstance = null;
        }
    }
}
