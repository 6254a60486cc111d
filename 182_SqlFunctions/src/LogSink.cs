/*
 * Keeps one shared log sink per file path, with a count of its holders. Messages are formatted
 * into lines and queued for a background LogWriter thread. Acquire and Release manage the registry
 * under the loggerMap lock. Enqueue adds lines under the logQueue lock, starts the writer thread
 * when none is alive, and wakes it. When the holder count reaches zero, Release stops the writer,
 * waits for its thread and removes the entry.
 */
using System;
using System.Threading;
namespace SqlFunctions
{
	internal class LogSink
	{
		private ObjectList logQueue;
		private String logName;
		private String fqLogName;
		private int logLevel;
		/// <summary>
		/// Number of outstanding Acquire calls; Release disposes of the sink when it drops to 0.
		/// </summary>
		private int snapshotSize;
		/// <summary>
		/// Rotation threshold in bytes, read from _fn on the first Acquire only; 0 or less disables
		/// rotation in LogWriter.
		/// </summary>
		private long blockSize;
		private LogWriter logger;
		private System.Threading.Thread loggerTask;

		private LogSink(String _name, String _fqname)
		{
			logQueue = new ObjectList();
			logName = _name;
			fqLogName = _fqname;
			logLevel = 0;
			blockSize = 0;
			snapshotSize = 0;
			logger = null;
			loggerTask = null;
		}

		public String GetKey()
		{
			String me = logName;
			return me;
		}

		public static LogSink Acquire(String _name, int _level, String _fn)
		{
			LogSink log;
			Monitor.Enter(loggerMap);
			try
			{
				
				log = null;
				String fqName = new FileHandle(_name).PathOrOriginal();
				if( fqName != null && fqName.Length > 0 )
				{
					// The registry key is the uppercased result of FileHandle.PathOrOriginal.
					String normName = fqName.ToUpper();
					
					if(loggerMap.ContainsKey(normName))
					{
						log = (LogSink)loggerMap.JY(normName);
						log.snapshotSize++;
						// For a known key the sink from loggerMap.JY gains one holder, and its
						// level only rises: asking for 2 on a sink at 1 raises it to 2 for every
						// holder.
						if(_level > log.logLevel)
						{
							log.logLevel = _level;
						}
					}
					else
					{
						log = new LogSink(normName, fqName);
						log.logLevel = _level;
						log.blockSize = CoreHelpers.ParseByteSize(_fn);
						log.snapshotSize = 1;
						loggerMap.Ji(normName, log);
					}
				}
				
			}
			finally
			{
				Monitor.Exit(loggerMap);
			}
			return log;
		}

		public static LogSink Find(String _name)
		{
			LogSink log;
			Monitor.Enter(loggerMap);
			try
			{
				log = null;
				String fqName = new FileHandle(_name).PathOrOriginal();
				if( fqName != null && fqName.Length > 0 )
				{
					String normName = fqName.ToUpper();

					if(loggerMap.ContainsKey(normName))
					{
						log = (LogSink)loggerMap.JY(normName);
					}
					else
					{
						// A sink made here for an unknown name is not registered and keeps level
						// 0.
						log = new LogSink(normName, fqName);
					}
				}
			}
			finally
			{
				Monitor.Exit(loggerMap);
			}
			return log;
		}

		public static void Release(String _name)
		{
			LogSink log;
			Monitor.Enter(loggerMap);
			try
			{
				// _name is looked up as given, without Acquire's uppercasing, so callers pass the
				// key from GetKey.
				if(!(CoreHelpers.IsNullOrEmpty(_name) || !loggerMap.ContainsKey(_name)))
				{
					log = (LogSink)loggerMap.JY(_name);
					log.snapshotSize--;
					if(log != null && log.snapshotSize == 0)
					{
						log.StopWriter();
						log.WaitForThread();
						if(loggerMap.ContainsKey(_name))
						{
							loggerMap.Jc(_name);
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(loggerMap);
			}
		}

		public void WaitForThread()
		{
			if(loggerTask != null)
			{
				while(loggerTask.IsAlive);
			}
		}

		public void Write(int _level, String _msg)
		{
			WriteCore(_level, _msg, null, true);
		}

		public void WriteFormatted(int _level, String _msg, String[] _args)
		{
			WriteCore(_level, _msg, _args, true);
		}

			public void WriteCore(int _level, String _msg, String[] _args, bool _time)
			{
				if(!(CoreHelpers.IsNullOrEmpty(this.fqLogName) || _msg == null))
				{
					// Level -1 is always written; otherwise a message passes when its level is at
					// or below the sink's level.
					if(_level == -1 || _level <= logLevel)
					{
						String formattedMsg = _msg;
						if(_args != null && _args.Length > 0)
						{
							formattedMsg = CoreHelpers.FormatWithArgs(_msg, _args);
						}

						TextBuilder tmp = new TextBuilder();
      
						if(_time)
						{
							String time = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzzz");
							int idx;
							// Leading CR, LF and tab characters go to tmp before the timestamp;
							// the rest of the message, from idx, follows the time and the level,
							// each separated by a tab.
							for(idx = 0; (idx < formattedMsg.Length) && (formattedMsg[idx] == '\r' || formattedMsg[idx] == '\n' || formattedMsg[idx] == '\t'); idx++)
							{
								tmp.JY(formattedMsg[idx]);
							}
							tmp.JY(time).JY("\t").JY((object)_level).JY("\t").JY(StringUtil.JY(formattedMsg, idx));
						}
						else
						{
							tmp.JY(formattedMsg);
						}

						Enqueue(tmp.ToString());	
					}
				}
			}

		private void StopWriter()
		{
			if(logger != null)
			{
				Monitor.Enter(logQueue);
				try
				{
					logger.Stop();
				}
				finally
				{
					Monitor.Exit(logQueue);
				}
			}
		}

		private void Enqueue(String _fmt)
		{
			Monitor.Enter(logQueue);
			try
			{
				logQueue.Add(_fmt);
				this.StartLogThread();
				NotifyAll(logQueue);
			}
			finally
			{
				Monitor.Exit(logQueue);
			}
		}

		private void StartLogThread()
		{
			if(logger == null)
			{
				logger = new LogWriter(this.fqLogName, blockSize, logQueue);
			}
			// A new thread starts whenever the previous one has ended, since LogWriter.Run returns
			// after about 2 seconds with an empty queue.
			if(loggerTask == null || !loggerTask.IsAlive)
			{
				loggerTask = new System.Threading.Thread(logger.Run);
				loggerTask.Start();
			}
		}

		private static void NotifyAll(Object _lock)
		{
			System.Threading.Monitor.PulseAll(_lock);
		}

		private static NameTable loggerMap = new NameTable();
	}
}
