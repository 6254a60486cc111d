/*
 * Exposes one shared ThreadPool, created at type initialisation; every read of GetInstance returns
 * that same object.
 */
using System;
using jaltaRen.Threading;

namespace jaltaRen.IQFramework
{
	public class ThreadPoolSingleton
	{
        private static readonly Object m_syncLock = new Object();

		private static jaltaRen.Threading.ThreadPool m_instance = new jaltaRen.Threading.ThreadPool();

		public static jaltaRen.Threading.ThreadPool GetInstance
		{
			get
			{
				return m_instance;
			}
		}
	}
}
