/*
 * Drains a shared string queue into a UTF-8 file on its own thread. It appends to the file,
 * flushes in batches, and rotates the file once it grows past blockSize. Run holds the queue lock
 * while it writes a batch. When the queue is empty it waits up to 100 ms, which releases the lock
 * for producers.
 */
using System;
using System.IO;
using System.Threading;
namespace SqlFunctions
{
	internal sealed class LogWriter
	{
		private ObjectList logQueue;
		private String fileName;
		private long blockSize;
		/// <summary>
		/// Bytes written since the last flush; added to fileSize, it estimates the current file
		/// length.
		/// </summary>
		private long ctr;
		private long fileSize;
		private bool stopped;
		private StreamWriter log=null;

		public LogWriter(String _name, long _size, ObjectList _stack)
		{
			fileName = _name;
			blockSize = _size;
			logQueue = _stack;
			fileSize = 0;
			ctr = 0;
			stopped = false;
		}

		public void Run()
		{
			stopped = false;
			long logDelay;
			int count;
			if( CoreHelpers.IsNullOrEmpty(fileName) )
			{
				stopped = true;
				return;
			}
			
			try
			{
				OpenWriter();
				logDelay = CurrentTimeMillis()+2000;
				while(true)
				{
					Monitor.Enter(logQueue);
					try
					{
						count = logQueue.ItemCount();
						// The thread ends once the queue has stayed empty past the 2000 ms
						// deadline, which moves forward after each non-empty batch.
						if(CurrentTimeMillis() > logDelay && count == 0)
						{
						return;
						}
						for(int pos = 0; pos < count; pos++)
						{
							Append((String)logQueue.GetItem(pos), pos == (count - 1));
						}
						logQueue.Clear();
						
						// Stop takes effect only after the current batch is written.
						if(stopped)
						{
							return;
						}
						if(count == 0)
						{
							Wait(logQueue, 100);
						}
						else
						{
							logDelay = CurrentTimeMillis()+2000;
						}
					}
					finally
					{
						Monitor.Exit(logQueue);
					}
				}
			}
			catch(System.Exception)
			{
			}
			finally
			{
				try
				{
					CloseWriter();
					stopped = true;
				}
				catch(System.Exception)
				{
				}
			}
		}

		public void Stop()
		{
			stopped = true;
			return;
		}

		private void OpenWriter()
		{
			object lockObj;
			Monitor.Enter(lockObj = writerLock);
			try
			{
				if(log == null)
				{
					log = new StreamWriter(fileName, true, System.Text.Encoding.UTF8);
					fileSize = new FileHandle(fileName).Size();
					ctr = 0;
				}
			}
			finally
			{
				Monitor.Exit(lockObj);
			}
		}

		private void Append(String _str, bool _now)
		{
			object lockObj;
			Monitor.Enter(lockObj = writerLock);
			try
			{
				if(!(log == null || _str == null))
				{
					RotateIfNeeded();
					log.WriteLine(_str);
					ctr += CoreHelpers.GetUtf8Bytes(_str).Length;
					// The writer flushes after a batch's last line or once more than 512000 bytes
					// are pending, then rereads fileSize from disk.
					if(_now || ctr > 512000)
					{
						log.Flush();
						ctr = 0;
						fileSize = new FileHandle(fileName).Size();
					}
				}
			}
			finally
			{
				Monitor.Exit(lockObj);
			}
		}

		private void CloseWriter()
		{
			object lockObj;
			Monitor.Enter(lockObj = writerLock);
			try
			{
				if(log != null)
				{
					log.Close();
				}
				fileSize = new FileHandle(fileName).Size();
				ctr = 0;
				log = null;
			}
			finally
			{
				Monitor.Exit(lockObj);
			}
		}

		private void RotateIfNeeded()
		{
			if(blockSize <= 0)
			{
				return;
			}
			// With blockSize 1000, fileSize 900 and 150 bytes pending, the file is closed, backed
			// up and reopened before the next line.
			if(ctr + fileSize >= blockSize)
			{
				CloseWriter();
				CoreHelpers.BackupFile(fileName);
				OpenWriter();
			}
		}
		

		private static void Wait(Object _lock, int i)
		{
			System.Threading.Monitor.Wait(_lock, i);
		}

		private static long CurrentTimeMillis()
		{
			long tmp = (DateTime.Now.Ticks - new DateTime(1970, 1, 1).Ticks) / TimeSpan.TicksPerMillisecond;
			return tmp;
		}

		/// <summary>
		/// One static lock serves every LogWriter instance.
		/// </summary>
		private static object writerLock = new object();
	}
}
