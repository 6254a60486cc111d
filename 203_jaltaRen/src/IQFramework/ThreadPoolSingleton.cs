using System;
using jaltaRen.Threading;

namespace jaltaRen.IQFramework
{
	public class ThreadPoolSingleton
	{
        private static readonly Object m_syncLock = new Object();

		private static ThreadPool m_instance = new ThreadPool();

		public static ThreadPool GetInstance
		{
			get
			{
				return m_instance;
			}
		}
	}
}
