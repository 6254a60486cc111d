/*
 * Queues MitaiCommand objects by priority for a consumer that pulls them one at a time, and keeps
 * optional per-command deadlines in a separate heap. Add enqueues a command. AuditTimeouts cancels
 * commands whose deadline passed before they ran, and Flush cancels everything still waiting.
 * Every queue change happens under one lock and raises OnMitaiCommandQueued while the lock is
 * still held.
 */
using System;
using System.Threading;

using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MiTAI.MiTAIEngineLib.Commands;
using jaltaRen.MiTAI.MiTAIEngineLib.Properties;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
	public class MitaiCommandManager
	{
		public void Add(MitaiCommand command)
		{
			Add(command, 0);
		}

		public void Add(MitaiCommand command, int timeoutInSeconds)
		{
			lock(collectionLocker)
			{
				//Cancel any duplicate commands.
				if(commandQueue.Contains(command))
				{
					// Returning here also skips the timeout insert, so a duplicate never gets a
					// second deadline. What counts as a duplicate is decided by the queue's
					// Contains.
					return;
				}

				// A timeout of zero or less means no deadline. For example, 30 seconds added at
				// 10:00:00 creates an entry due at 10:00:30.
				if(timeoutInSeconds > 0)
				{
					DateTime timeout = CurrentTime.AddSeconds(timeoutInSeconds);
					timeouts.Insert(new CommandTimeout(timeout, command));
				}

				commandQueue.Enqueue(command, command.Priority);
				InvokeOnMitaiCommandQueued(new MitaiCommandQueuedEventArgs(MitaiCommandQueuedEventArgs.CommandQueueEventType.CommandAddedToQueue));
			}
		}

		public void AuditTimeouts()
		{
			while(true)
			{
				CommandTimeout commandTimeout;
				
				lock(collectionLocker)
				{
					// Only the top heap entry is checked. The loop drains due entries one by one
					// until that top entry is not yet due.
					if(!AreCommandsTimedOut())
					{
						break;
					}

					commandTimeout = timeouts.Pop();

					// Deadline entries for commands that already ran are simply dropped.
					if(commandTimeout.Command.HasRun)
					{
						continue;
					}

					commandQueue.Remove(commandTimeout.Command);
					InvokeOnMitaiCommandQueued(new MitaiCommandQueuedEventArgs(MitaiCommandQueuedEventArgs.CommandQueueEventType.CommandRemovedFromQueue));
					commandTimeout.Command.Cancel(13005);
				}

				// Logging happens after the lock is released.
				Logger.Log(Level.Error, new Token(typeof(MitaiCommandManager)), "Command ({0}) timed out at {1}", commandTimeout.Command, CurrentTime);
			}
		}

		public MitaiCommand GetNextCommand()
		{
			lock(collectionLocker)
			{
				// Returns null instead of blocking when nothing is queued.
				if(commandQueue.Count <= 0)
				{
					return null;
				}

				MitaiCommand command = commandQueue.Dequeue();

				bool isOutpulseCommand = command is OutpulseDigitsCommand;

				// The pause happens when the previous outpulse was stamped less than the configured
				// pause before the current DateTime.Now value. It runs inside the lock, so other queue calls wait
				// for it.
				if(isOutpulseCommand && (DateTime.Now - mLastOutpulseTime).TotalMilliseconds < Settings.Default.MillisecondPauseBetweenOutpulseDigits)
				{
					// Sleeps the full configured pause, not just the remainder. With a 200 ms
					// setting and the last outpulse 50 ms ago, it waits 200 ms more.
					// mLastOutpulseTime starts at DateTime.MinValue, so the first outpulse never
					// pauses.
					Thread.Sleep(Settings.Default.MillisecondPauseBetweenOutpulseDigits);
				}

				InvokeOnMitaiCommandQueued(new MitaiCommandQueuedEventArgs(MitaiCommandQueuedEventArgs.CommandQueueEventType.CommandRemovedFromQueue));

				if(isOutpulseCommand)
				{
					// The stamp is taken after the sleep, so the next gap is measured from the
					// moment this command left the queue.
					mLastOutpulseTime = DateTime.Now;
				}

				return command;
			}
		}

		public int Count
		{
			get
			{
                return commandQueue.Count;
			}
		}

		public void Flush()
		{
			lock(collectionLocker)
			{
				// The lock is reentrant, so AuditTimeouts' own lock does not deadlock here.
				// Expired commands are cancelled with 13005 before the rest get 13008.
				AuditTimeouts();

				while(commandQueue.Count > 0)
				{
                    MitaiCommand command = commandQueue.Dequeue();
                    command.Cancel(13008);
				}

                commandQueue.Clear();
				
				InvokeOnMitaiCommandQueued(new MitaiCommandQueuedEventArgs(MitaiCommandQueuedEventArgs.CommandQueueEventType.CommandsFlushed));

				// Cleared last so deadline entries for the commands just cancelled are not
				// processed later.
				timeouts.Clear();
			}
		}

		private bool AreCommandsTimedOut()
		{
			lock(collectionLocker)
			{
				return(timeouts.Count > 0 && timeouts.Peek().Timeout <= CurrentTime);
			}
		}

		/// <summary>
		/// Drives only the deadlines. Outpulse pacing reads DateTime.Now directly, so overriding
		/// this does not change that pacing.
		/// </summary>
		protected virtual DateTime CurrentTime
		{
			get
			{
				return DateTime.Now;
			}
		}

		private MitaiCommandResultHandler resultHandler;

		public MitaiCommandResultHandler ResultHandler
		{
			get
			{
				return resultHandler;
			}

			set
			{
				resultHandler = value;
			}
		}

		public void HandleCommandResult(MITAI_RETURN_CODE returnCode, Guid commandTag, bool isFatal)
		{
			// With no handler assigned, the result is dropped.
			if(ResultHandler != null)
			{
				ResultHandler.HandleCommandResult(returnCode, commandTag, isFatal);
			}
		}

        #region events
        event MitaiCommandQueued onMitaiCommandQueued;
		private void InvokeOnMitaiCommandQueued(MitaiCommandQueuedEventArgs args)
		{
			// The delegate is copied first, so an unsubscribe between the null check and the call
			// cannot leave a null to invoke.
			MitaiCommandQueued handler = onMitaiCommandQueued;

			if(handler != null)
			{
				handler(this, args);
			}
		}

		public event MitaiCommandQueued OnMitaiCommandQueued
		{
			add
			{
			 	onMitaiCommandQueued += value;
			}
            remove
			{
				onMitaiCommandQueued -= value;
			}
		}
		#endregion

		private PriorityQueue<MitaiCommand> commandQueue = new PriorityQueue<MitaiCommand>();
		private Heap<CommandTimeout> timeouts = new Heap<CommandTimeout>(false);
		private object collectionLocker = new object();
		private DateTime mLastOutpulseTime;

		private class CommandTimeout : IComparable
		{
			private DateTime timeout;
			private MitaiCommand command;

			public CommandTimeout(DateTime timeout, MitaiCommand command)
			{
				this.timeout = timeout;
				this.command = command;
			}

			public MitaiCommand Command
			{
				get
				{
					return command;
				}
			}

			public DateTime Timeout
			{
				get
				{
					return timeout;
				}
			}

			/// <summary>
			/// Orders entries by deadline. Anything that is not a CommandTimeout compares as equal.
			/// </summary>
			public int CompareTo(object obj) 
			{
				CommandTimeout rhs = obj as CommandTimeout;

				if(rhs == null)
				{
					return 0;
				}

				return Timeout.CompareTo(rhs.Timeout);
			}
		}
	}
}
