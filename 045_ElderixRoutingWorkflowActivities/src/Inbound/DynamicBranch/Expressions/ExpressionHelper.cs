/*
 * Turns persisted branch-expression operands into typed runtime values. A string operand holding a
 * call-variable Guid is looked up on the media record and becomes a string or long operand, or the
 * reporting, name or dialable text of a device. A queue-statistic name is parsed to eQueueStatType
 * and answered from realtime queue or queue-group state. Every lookup returns text plus a ref
 * maskValue, which is the human-readable form written to trace logs. For example, a TimeSpan's
 * display form is kept beside its tick count, and dates and durations are compared as ticks. Test
 * runs read statistics from QueueExpressionTestParameters instead.
 */
namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions
{
	using System;
	using System.Diagnostics;

	using jaltaRen.Application.Data;
	using jaltaRen.Application.Data.RealTime.Statistics;

	using jaltaRen.Common;

	using jaltaRen.Configuration.BusinessObjects;
	using jaltaRen.Configuration.BusinessObjects.MediaEntities;
	using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

	using jaltaRen.Framework.Common.Logging;
	using jaltaRen.Framework.Common.Math.Expression;
	
	using jaltaRen.Lookup;

	using jaltaRen.Math.Expression;
	using Token = jaltaRen.Framework.Common.Logging.Token;

	using global::Elderix.Routing.Common.Configuration;

	using global::Elderix.Routing.Workflow.Activities.Base;

	using global::Elderix.Routing.Workflow.Common;
	using global::Elderix.Routing.Workflow.Common.Media;
	using global::Elderix.Routing.Workflow.Common.Realtime;
	using global::Elderix.Routing.Workflow.Common.Telephony;
	using global::Elderix.Routing.Workflow.Common.Variable;

	public static class ExpressionHelper
	{
		/// <summary>
		/// Passed as the source class name to every TraceHelper.ConversationLog call here.
		/// </summary>
		public const string ClassName = "ExpressionHelper";

		/// <summary>
		/// Starts a local variable type at Unspecified and throws it away afterwards, for callers
		/// that only need the value and its mask.
		/// </summary>
		public static string GetRuntimeValue(StringOperand persistedValue, IMediaRecord mediaRecord, Token loggingToken, ref string maskValue)
		{
			VariableType? variableType = VariableType.Unspecified;
			return GetRuntimeValue(persistedValue, mediaRecord, loggingToken, ref maskValue, ref variableType);
		}

		/// <summary>
		/// When Value parses as a Guid and the media record holds that variable, its data is
		/// returned. Date variables become tick strings, other types lowercased text, and null data
		/// becomes "NULL". Every return path also sets maskValue, but variableType is only set when
		/// the variable exists.
		/// </summary>
		public static string GetRuntimeValue(StringOperand persistedValue, IMediaRecord mediaRecord,
											 Token loggingToken, ref string maskValue, ref VariableType? variableType)
		{
			var functionName = "GetRuntimeValue";

			var maskData = string.Empty;

			Guid variableToken;
			if (persistedValue.Value != null && Guid.TryParse(persistedValue.Value.ToString(), out variableToken))
			{
				//its likely a call variable
				var v = mediaRecord.GetVariable(variableToken, false);

				if (v != null)
				{
					variableType = v.VariableType;

					// Dates are turned into tick counts so that a long operand can order them
					// numerically.
					if (v.VariableType == VariableType.Date)
					{
						var data = string.Empty;
						// Stays "NULL" in the trace when the variable has no data.
						maskData = "NULL";

						if (v.Data != null)
						{
							// A value already stored as a DateTime is used directly; text is
							// parsed further down using the variable's format types.
							if (v.Data is DateTime)
							{
								var dtm = (DateTime)v.Data;
								//used for displaying in the trace logs
								maskData = dtm.Date.ToString();

								// Date format without time format means date only, so the ticks
								// are taken at midnight. Time format without date format means
								// time of day only, so 14:30 gives 52,200 s × 10,000,000 =
								// 522,000,000,000 ticks. Any other combination keeps the full date
								// and time.
								if (v.DateFormatType != DateFormatType.None && v.TimeFormatType == TimeFormatType.None)
								{
									//date only
									data = dtm.Date.Ticks.ToString();
								}
								else if (v.DateFormatType == DateFormatType.None && v.TimeFormatType != TimeFormatType.None)
								{
									//time only
									data = dtm.TimeOfDay.Ticks.ToString();
									// The "c" format prints the invariant constant form, e.g.
									// "14:30:00".
									maskData = dtm.TimeOfDay.ToString("c");
								}
								else
								{
									//return date and time
									//setting variable seconds to zero keeps it consistent
									//for testing since the test parameter only goes to minutes
									var dtmMinutes = new DateTime(dtm.Year, dtm.Month, dtm.Day, dtm.Hour, dtm.Minute, 0);
									// For example, 14:30:45 is truncated to 14:30:00 before its
									// ticks are taken, matching a test parameter that is given
									// only to the minute.
									data = dtmMinutes.Ticks.ToString();
								}
							}
							else
							{
								// Text data is parsed by TelephonyHelper.ConvertToDateTime using
								// the variable's date and time format types, then split by the
								// same three cases.
								var dtm = TelephonyHelper.ConvertToDateTime(v.Data.ToString(), v.DateFormatType, v.TimeFormatType);

								//used for displaying in the trace logs
								maskData = dtm.ToString();

								if (v.DateFormatType != DateFormatType.None && v.TimeFormatType == TimeFormatType.None)
								{
									//date only
									data = dtm.Ticks.ToString();
								}
								else if (v.DateFormatType == DateFormatType.None && v.TimeFormatType != TimeFormatType.None)
								{
									//time only
									data = dtm.TimeOfDay.Ticks.ToString();
									maskData = dtm.TimeOfDay.ToString("c");
								}
								else
								{
									//return date and time
									data = dtm.Ticks.ToString();
								}
							}
						}
						else
						{
							// Missing data gives the literal text "NULL", which the operand code
							// later treats as a string.
							data = "NULL";
						}

						if (v.Data != null)
						{
							// If the variable's masked form contains '*', that form replaces the
							// readable date in the trace, so masked content stays out of the log.
							if (v.MaskedData.ToLower().Contains("*"))
							{
								maskData = v.MaskedData.ToLower();
							}
						}

						TraceHelper.ConversationLog(ClassName, Level.DEBUG, mediaRecord, string.Format("{0} - Run-Time value: [Call Variable|{1}] => {2}", functionName, v.DisplayName, maskData));
						maskValue = maskData;
						return data;
					}
					else
					{
						//we need the variable as a string
						var data = v.Data != null ? v.Data.ToString().ToLower() : "NULL";
						// Data and mask are lowercased here, so later string comparisons do not
						// depend on the stored case.
						maskData = v.Data != null ? v.MaskedData.ToLower() : "NULL";

						TraceHelper.ConversationLog(ClassName, Level.DEBUG, mediaRecord, string.Format("{0} - Run-Time value: [Call Variable|{1}] => {2}", functionName, v.DisplayName, maskData));
						maskValue = maskData;
						return data;
					}
				}
				else
				{
					// A Guid-shaped value with no matching call variable is returned as Guid text,
					// whose default form is lowercase hex with hyphens.
					TraceHelper.ConversationLog(ClassName, Level.DEBUG, mediaRecord, string.Format("{0} - Run-Time value: [RAW Guid|{1}] => {2}", functionName, persistedValue.Name, variableToken));
					maskValue = variableToken.ToString();
					return maskValue;
				}
			}

			TraceHelper.ConversationLog(ClassName, Level.DEBUG, mediaRecord, string.Format("{0} - Run-Time value: [RAW Value|{1}] => {2}", functionName, persistedValue.Name, persistedValue.Value));
			// A plain constant is returned lowercased, and a null value becomes "NULL".
			maskValue = persistedValue.Value != null ? persistedValue.Value.ToString().ToLower() : "NULL";
			return maskValue;
			
		}
		/// <summary>
		/// Passes Unspecified as the left-hand type, so the device-resolution switch below never
		/// matches.
		/// </summary>
		public static Operand UpdateOperandWithMediaRecordValue(StringOperand token, IMediaRecord mediaRecord, Token loggingToken, ref string maskValue)
		{
			return UpdateOperandWithMediaRecordValue(token, mediaRecord, loggingToken,VariableType.Unspecified ,ref maskValue);
		}

		/// <summary>
		/// Builds the operand type from the resolved value. Numeric call variables give a
		/// LongOperand; other variables and DollarsAndCents money give a StringOperand. A Guid with
		/// no matching variable may be resolved to device text using lhsvariableType, and any other
		/// constant becomes a long if it parses as Int64 and a string if not.
		/// </summary>
		public static Operand UpdateOperandWithMediaRecordValue(StringOperand token, IMediaRecord mediaRecord, Token loggingToken, VariableType lhsvariableType ,ref string maskValue)
		{
			var providedValue = ExpressionHelper.GetRuntimeValue(token, mediaRecord, loggingToken, ref maskValue);
			// An empty runtime value is swapped for EmptyString before any parsing, so it never
			// reaches Int64.TryParse or ExtractAndSetValue as "".
			if (providedValue == string.Empty)
			{
				providedValue = ExpressionHelper.EmptyString;
			}

			Guid variableToken;
			Operand resultToken = null;
			// Looks the variable up again, apart from the lookup GetRuntimeValue already did, to
			// decide the operand type.
			if (token.Value != null && Guid.TryParse(token.Value.ToString(), out variableToken))
			{
				var v = mediaRecord.GetVariable(variableToken, false);

				if (v != null)
				{
					// A Date variable counts as numeric only when it has a date format. A
					// time-only Date variable falls through to the string operand below.
					if (v.VariableType == VariableType.MONEY || v.VariableType == VariableType.Currency_Dollars || v.VariableType == VariableType.RATE
						|| (v.VariableType == VariableType.Date && v.DateFormatType != DateFormatType.None)
						|| v.VariableType == VariableType.Number || v.VariableType == VariableType.Time)
					{
						if (v.VariableType == VariableType.MONEY || v.VariableType == VariableType.Currency_Dollars || v.VariableType == VariableType.RATE)
						{
							//see if we are dealing with money as currency, if so...force string compare
							if (v.FormatCurrencyType == CurrencyFormatType.DollarsAndCents)
							{
								// Currency formatted as dollars and cents is compared as text
								// rather than as a number.
								resultToken = new StringOperand(token.Name);
								resultToken.ExtractAndSetValue(providedValue);
								return resultToken;
							}
						}

						//[WFE:1931] Compare numeric when the data type is numeric
						resultToken = new LongOperand(token.Name);
						// For Date variables, providedValue here is the tick string produced by
						// GetRuntimeValue.
						resultToken.ExtractAndSetValue(providedValue);
						return resultToken;
					}

					// Every other variable type, such as plain text, is compared as a string.
					resultToken = new StringOperand(token.Name);
					resultToken.ExtractAndSetValue(providedValue);
					return resultToken;
				}
				else
				{
					//compares will be incorrect when a string is compared to a long constant
					switch (lhsvariableType)
					{
						// The value is a Guid with no call variable behind it, and the left side
						// holds a device type. The Guid is resolved to that device so both sides
						// compare in the same representation.
						case VariableType.Agent:
						case VariableType.HuntGroup:
						case VariableType.QUEUE_GROUP:
						case VariableType.BUDDY:
						case VariableType.Queue:
							Guid variableContent;
							if (Guid.TryParse(providedValue, out variableContent))
							{
								resultToken = new StringOperand(token.Name);
								string variableData = string.Empty;
								IEntity entity = ActivityHelper.GetDeviceEntity(variableContent, lhsvariableType);
								// Agent maps to the extension's Reporting number and HuntGroup to
								// its Reporting number. Buddy and queue group map to the entity
								// Name, and Queue maps to its Dialable. An unknown entity leaves
								// the value empty.
								switch (lhsvariableType)
								{
									case VariableType.Agent:
										{
											if (entity != null) variableData = ((Extension)entity).Reporting;
											break;
										}
									case VariableType.HuntGroup:
										{
											if (entity != null) variableData = ((HuntGroup)entity).Reporting;
											break;
										}
									case VariableType.BUDDY:
									case VariableType.QUEUE_GROUP:
										{
											if (entity != null) variableData = entity.Name;
											break;
										}
									case VariableType.Queue:
										{
											if (entity != null) variableData = ((QueueBase)entity).Dialable;
											break;
										}
								}
								resultToken.ExtractAndSetValue(variableData);
								// The trace mask is replaced with the resolved device text, so the
								// log shows what was actually compared.
								maskValue = variableData;
								return resultToken;
							}
							resultToken = new StringOperand(token.Name);
							resultToken.ExtractAndSetValue(providedValue);
							return resultToken;

					}

					// For any other left-hand type, the Guid text is kept as a string operand.
					resultToken = new StringOperand(token.Name);
					resultToken.ExtractAndSetValue(providedValue);
				}
			}

			// Reached only when the operand value was null or not a Guid. For example, "007"
			// parses and becomes LongOperand 7, while "abc" or "''" stays a string.
			if (resultToken == null)
			{
				long value;
				if(Int64.TryParse(providedValue, out value))
				{
					resultToken = new LongOperand(token.Name);
					resultToken.ExtractAndSetValue(value.ToString());
				}
				else
				{
					resultToken = new StringOperand(token.Name);
					resultToken.ExtractAndSetValue(providedValue);
				}
			}

			return resultToken;
		}

		/// <summary>
		/// PATH_DND and IS_QUEUE_CLOSED_FROM_SCHEDULE produce a BoolOperand fed with
		/// "True"/"False"; all other statistics produce a LongOperand fed with counts or ticks.
		/// </summary>
		public static Operand UpdateOperandWithQueueStats(VariableOperand token, IMediaRecord mediaRecord, IRealtimeProvider realtimeProvider, IConfigProvider configProvider, string queueId, DeviceTypes deviceType, ref string maskValue)
		{
			// This token is taken from the media record and passed to the lookup in place of a
			// caller-supplied one.
			var loggingToken = LoggingTokens.GetRedirectToken(mediaRecord);

			Operand resultToken;
			if (GetVariableType(token.Name) == typeof (bool))
			{
				resultToken = new BoolOperand(token.Name);
			}
			else
			{
				resultToken = new LongOperand(token.Name);
			}
			
			resultToken.ExtractAndSetValue(GetVariableValueAsString(resultToken.Name, loggingToken, realtimeProvider, configProvider, queueId, deviceType, ref maskValue, mediaRecord));

			return resultToken;
		}

		public static string GetVariableValueAsString(string variableName, IRealtimeProvider realtimeProvider, IConfigProvider configProvider, string queueId, DeviceTypes deviceType, ref string maskValue, IMediaRecord mediaRecord = null)
		{
			// Supplies a logging token built from an empty string for callers that have none.
			return GetVariableValueAsString(variableName, new Token(string.Empty), realtimeProvider, configProvider, queueId, deviceType, ref maskValue, mediaRecord);
		}

		/// <summary>
		/// The name is parsed ignoring case into eQueueStatType, and InvalidOperationException is
		/// thrown if that fails. Only Queue, QueueGroup and AgentGroup device types trigger a
		/// lookup; any other type returns an empty string. A missing realtime state gives null, and
		/// FindQueueId throws when no entity matches.
		/// </summary>
		public static string GetVariableValueAsString(string variableName, Token loggingToken, IRealtimeProvider realtimeProvider, IConfigProvider configProvider, string fuzzyQueue, DeviceTypes deviceType, ref string maskValue, IMediaRecord mediaRecord = null)
		{
			string value = string.Empty;
			eQueueStatType varType;
			if (!Enum.TryParse(variableName.ToUpper(), true, out varType))
				throw new InvalidOperationException(string.Format("Could not parse an eQueueStatType from text '{0}'", variableName.ToUpper()));

			if ((deviceType == DeviceTypes.QueueGroup) || (deviceType == DeviceTypes.Queue) || (deviceType == DeviceTypes.AgentGroup))
			{
				var stopWatch = new Stopwatch();
				stopWatch.Start();

				var entity = FindQueueId(configProvider, fuzzyQueue, deviceType, mediaRecord);

				// The workflow type matters only for EXPECTED_WAIT_TIME, where it decides whether
				// the current caller is already counted.
				WorkflowType workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");

				// FindQueueId may return either a queue or a queue group whatever deviceType was,
				// so the runtime type chooses which state to read.
				if (entity is QueueBase)
				{
					PlatformType platformType = mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>");

					value = GetQueueStat(entity.ID, varType, realtimeProvider, platformType, workflowType, ref maskValue);
					if (value != null )
					{
                        stopWatch.Stop();
                        // Elapsed time is logged only when state was found; a null result is
                        // returned without a timing entry.
                        TraceHelper.ConversationLog(ClassName, Level.INFO, mediaRecord, "GetVariableValueAsString: time to get queue state for {0} is {1} ms ", entity, stopWatch.ElapsedMilliseconds);
					}
				}
				else if (entity is QueueGroup)
				{
					value = GetQueueGroupStat(entity.ID, varType, realtimeProvider, workflowType, ref maskValue);
					if (value != null)
					{
                        stopWatch.Stop();
                        TraceHelper.ConversationLog(ClassName, Level.INFO, mediaRecord, "GetVariableValueAsString: time to get queue group state for {0} is {1} ms ", entity, stopWatch.ElapsedMilliseconds);
					}
				}
			}

			return value;
		}

		/// <summary>
		/// A Guid is searched among queues first, then queue groups, regardless of deviceType, and
		/// an unknown Guid throws at once. Other text is matched by device type: queues on
		/// Dialable, queue groups on Reporting, and agent groups try both in that order. If nothing
		/// matches, an error is logged and an exception thrown.
		/// </summary>
		private static IEntity FindQueueId(this IConfigProvider provider, string fuzzyQueue, DeviceTypes deviceType, IMediaRecord mediaRecord)
		{
			Guid ID;
 
			if (Guid.TryParse(fuzzyQueue, out ID))
			{
 				// The `??` makes a queue win when the Guid could match both caches.
 				IEntity entity = (IEntity)provider.EntityCache.GetDevice<QueueBase>(ID) ?? provider.EntityCache.GetDevice<QueueGroup>(ID);

				if (entity != null)
				{
					return entity;
				}
				else
				{
					throw new Exception(string.Format("Could not find queue for id '{0}' with DeviceType of {1}", fuzzyQueue,
						deviceType));
				}
			}

			if (deviceType == DeviceTypes.Queue)
			{
				var queue = provider.EntityCache.GetDevice<QueueBase>(entity => (entity.Dialable == fuzzyQueue));
				if (queue != null)
				{
					return queue;
				}
			}
			else if (deviceType == DeviceTypes.QueueGroup)
			{
				var queueGroup = provider.EntityCache.GetDevice<QueueGroup>(entity => (entity.Reporting == fuzzyQueue));
				if (queueGroup != null)
				{
					return queueGroup;
				}
			}
			else if (deviceType == DeviceTypes.AgentGroup)
			{
				IEntity queueEntity = (IEntity)provider.EntityCache.GetDevice<QueueBase>(entity => (entity.Dialable == fuzzyQueue)) ?? provider.EntityCache.GetDevice<QueueGroup>(entity => (entity.Reporting == fuzzyQueue));

				if (queueEntity != null)
				{
					return queueEntity;
				}
			}

			// The failure is written to the conversation log before throwing, so it appears in the
			// call's trace.
			TraceHelper.ConversationLog(ClassName, Level.ERROR, mediaRecord, "Could not find queue for id or dialable of '{0}' with DeviceType of {1}", fuzzyQueue, deviceType);
			throw new Exception(string.Format("Could not find queue for id or dialable of '{0}' with DeviceType of {1}", fuzzyQueue, deviceType));
		}

		/// <summary>
		/// maskValue is cleared first, and only duration and time statistics set their own readable
		/// form. Counts leave it empty, so the fallback at the end copies the value. A missing
		/// queue state returns null.
		/// </summary>
		private static string GetQueueStat(Guid queueID, eQueueStatType statType, IRealtimeProvider provider, PlatformType platformType, WorkflowType workflowType, ref string maskValue)
		{
			maskValue = string.Empty;
			string value;
			var queueState = provider.GetQueueState(queueID);

			if(queueState == null)
				return null;

			switch (statType)
			{
				case eQueueStatType.AGENTS_AVAILABLE:
					value = queueState.AgentsAvailable.ToString();
					break;
				case eQueueStatType.AGENTS_IDLE:
					value = queueState.AgentsIdle.ToString();
					break;
				case eQueueStatType.AGENTS_UNAVAILABLE:
					value = queueState.AgentsUnavailable.ToString();
					break;
				case eQueueStatType.AVERAGE_TIME_TO_ABANDON:
					maskValue = queueState.AbandonedConversationsAverageDurationToday.ToString();
					value = queueState.AbandonedConversationsAverageDurationToday.Ticks.ToString();
					break;
				case eQueueStatType.AVERAGE_TIME_TO_ANSWER:
					maskValue = queueState.AnsweredConversationsAverageDurationToday.ToString();
					value = queueState.AnsweredConversationsAverageDurationToday.Ticks.ToString();
					break;
				case eQueueStatType.CALL_LOAD:
					// Guards the division. With no available agents, the waiting count itself is
					// the load, so 7 waiting and 0 available gives 7.
					if (queueState.AgentsAvailable == 0)
					{
						value = queueState.WaitingConversations.ToString();
					}
					else
					{
						value = (queueState.WaitingConversations/queueState.AgentsAvailable).ToString();
					}
					break;
				case eQueueStatType.EXPECTED_WAIT_TIME:
					// Adds one for a caller who has not yet joined the queue. For example, 4
					// waiting gives 5 for a new call but 4 in an in-queue workflow.
					int queueStateWaitConversations = 1;
					// issue if caller is in the queue to check that conversations to wait should be 0 otherwise it get 1 
					if (workflowType == WorkflowType.Inqueue)
						queueStateWaitConversations = 0;

					// problem with synchro we calculate time not from queue state
					TimeSpan estimatedWaitTime = ActivityHelper.CalculateEstimatedWaitTime(queueState.EstimatedWaitTimeForNewConversations, queueState.WaitingConversations + queueStateWaitConversations, queueState.AgentsAvailable);

					maskValue = estimatedWaitTime.ToString();
					value = estimatedWaitTime.Ticks.ToString();
					break;
				case eQueueStatType.LONGEST_WAIT_TIME:
					maskValue = queueState.LongestWaitingConversationDuration.ToString();
					value = queueState.LongestWaitingConversationDuration.Ticks.ToString();
					break;
				case eQueueStatType.NUMBER_CALLS_WAITING:
					value = queueState.WaitingConversations.ToString();
					break;
				case eQueueStatType.PATH_DND:
					// The status is compared to the DoNotDisturb short string ignoring case and
					// yields bool text, "True" or "False".
					value = (queueState.QueueStatus.ToLower() == Strings.DoNotDisturbShort.ToLower()) ? true.ToString() : false.ToString();
					break;
				case eQueueStatType.SERVICE_LEVEL:
					value = queueState.ServiceLevelPercentageToday.ToString();
					break;
                case eQueueStatType.LAST_QUEUE_UPDATE_RECEIVED:
					maskValue = queueState.TimeOfLastReceivedUpdate.ToString();
					// Reports how old the last update is as ticks up to now on the local clock,
					// with the timestamp itself kept as the mask.
					value = GetTotalElapsedTicksUpToNow(queueState.TimeOfLastReceivedUpdate);
					break;

				case eQueueStatType.IS_QUEUE_CLOSED_FROM_SCHEDULE:
					// A queue counts as closed when its status is either Closed or DoNotDisturb.
					value = (queueState.QueueStatus.ToLower() == Strings.Closed.ToLower() || queueState.QueueStatus.ToLower() == Strings.DoNotDisturbShort.ToLower()) ? true.ToString() : false.ToString();
					break;
				default:
					// Statistic types not handled here yield an empty string rather than an
					// exception.
					value = string.Empty;
					break;
			}

			// Count statistics never set a mask, so their trace shows the raw value.
			if (string.IsNullOrEmpty(maskValue))
			{
				maskValue = value;
			}

			return value;
		}

		/// <summary>
		/// Mirrors GetQueueStat for queue-group state, with one difference. PATH_DND and
		/// IS_QUEUE_CLOSED_FROM_SCHEDULE both read the group's IsInDoNotDisturb flag instead of a
		/// status string.
		/// </summary>
		private static string GetQueueGroupStat(Guid queueGroupID, eQueueStatType statType, IRealtimeProvider provider, WorkflowType workflowType, ref string maskValue)
		{
			maskValue = string.Empty;
			string value;
			var queueGroupState = provider.GetQueueGroupState(queueGroupID);

			if(queueGroupState == null)
				return null;

			switch (statType)
			{
				case eQueueStatType.AGENTS_AVAILABLE:
					value = queueGroupState.AgentsAvailable.ToString();
					break;
				case eQueueStatType.AGENTS_IDLE:
					value = queueGroupState.AgentsIdle.ToString();
					break;
				case eQueueStatType.AGENTS_UNAVAILABLE:
					value = queueGroupState.AgentsUnavailable.ToString();
					break;
				case eQueueStatType.AVERAGE_TIME_TO_ABANDON:
					maskValue = queueGroupState.AbandonedConversationsAverageDurationToday.ToString();
					value = queueGroupState.AbandonedConversationsAverageDurationToday.Ticks.ToString();
					break;
				case eQueueStatType.AVERAGE_TIME_TO_ANSWER:
					maskValue = queueGroupState.AnsweredConversationsAverageDurationToday.ToString();
					value = queueGroupState.AnsweredConversationsAverageDurationToday.Ticks.ToString();
					break;
				case eQueueStatType.CALL_LOAD:
					if (queueGroupState.AgentsAvailable == 0)
					{
						value = queueGroupState.WaitingConversations.ToString();
					}
					else
					{
						value = (queueGroupState.WaitingConversations/queueGroupState.AgentsAvailable).ToString();
					}
					break;
				case eQueueStatType.EXPECTED_WAIT_TIME:
					int queueStateWaitConversations = 1;
					// issue if caller is in the queue to check that conversations to wait should be 0 otherwise it get 1 
					if (workflowType == WorkflowType.Inqueue)
						queueStateWaitConversations = 0;
					// Same one-caller adjustment as for single queues, applied to the group's
					// waiting count.
					TimeSpan estimatedWaitTime = ActivityHelper.CalculateEstimatedWaitTime(queueGroupState.EstimatedWaitTimeForNewConversations, queueGroupState.WaitingConversations + queueStateWaitConversations, queueGroupState.AgentsAvailable);

					maskValue = estimatedWaitTime.ToString();
					value = estimatedWaitTime.Ticks.ToString();
					break;
				case eQueueStatType.LONGEST_WAIT_TIME:
					maskValue = queueGroupState.LongestWaitingConversationDuration.ToString();
					value = queueGroupState.LongestWaitingConversationDuration.Ticks.ToString();
					break;
				case eQueueStatType.NUMBER_CALLS_WAITING:
					value = queueGroupState.WaitingConversations.ToString();
					break;
				case eQueueStatType.PATH_DND:
				case eQueueStatType.IS_QUEUE_CLOSED_FROM_SCHEDULE:
					value = queueGroupState.IsInDoNotDisturb.ToString();
					break;
				case eQueueStatType.SERVICE_LEVEL:
					value = queueGroupState.ServiceLevelPercentageToday.ToString();
					break;
				case eQueueStatType.LAST_QUEUE_UPDATE_RECEIVED:
					maskValue = queueGroupState.TimeOfLastReceivedUpdate.ToString();
					value = GetTotalElapsedTicksUpToNow(queueGroupState.TimeOfLastReceivedUpdate);
					break;
				default:
					value = string.Empty;
					break;
			}

			if (string.IsNullOrEmpty(maskValue))
			{
				maskValue = value;
			}

			return value;
		}

		/// <summary>
		/// Names that do not parse as eQueueStatType also get Int64, so unknown names default to
		/// numeric operands.
		/// </summary>
		public static Type GetVariableType(string variable)
		{
			//basically there is a BOOL value for isclosed and longs for all other values
			Type type = typeof(Int64);

			eQueueStatType queueStatType;
			if(Enum.TryParse(variable, true, out queueStatType))
			{
				if(queueStatType == eQueueStatType.PATH_DND || queueStatType == eQueueStatType.IS_QUEUE_CLOSED_FROM_SCHEDULE)
				{
					type = typeof (bool);
				}
			}
			return type;
		}

		/// <summary>
		/// Checks the name with IsValidQueueVariable and throws ArgumentException if it is invalid.
		/// The name is then parsed ignoring case, and a null test parameter becomes an empty
		/// string.
		/// </summary>
		public static string GetVariableValue(string variable, QueueExpressionTestParameters testParams)
		{
			string value;

			if(IsValidQueueVariable(variable))
			{
				eQueueStatType type;
				Enum.TryParse(variable, true, out type);
				object temp = testParams.GetTestParameter(type);
				value = temp == null ? string.Empty : Convert.ToString(temp);
			}
			else
			{
				throw new ArgumentException("Not a valid variable");
			}
			return value;
		}

		public static bool IsValidQueueVariable(string varName)
		{
			// Enum.IsDefined on a string matches member names exactly, so the name is uppercased
			// first. "agents_idle" is therefore valid, but a numeric string is not.
			return (Enum.IsDefined(typeof (eQueueStatType), varName.ToUpper()));
		}

		/// <summary>
		/// Truncates total seconds at the first '.' in their current-culture text, e.g. 12.75 gives
		/// "12". When there is no '.', such as a whole number of seconds, the result stays "-1".
		/// </summary>
		private static string GetTotalElapsedSecondsUpToNow(DateTime date)
		{
			string value = "-1";
			TimeSpan result = (DateTime.Now - date);
			var index = result.TotalSeconds.ToString().IndexOf(".");
			if (index > 0)
				value = result.TotalSeconds.ToString().Substring(0, index);
			return value;
		}

		private static string GetTotalElapsedTicksUpToNow(DateTime date)
		{
			// Two seconds ago gives "20000000", since a tick is 100 ns.
			return (DateTime.Now - date).Ticks.ToString();
		}

		/// <summary>
		/// Two single quotes, used in place of an empty runtime value so it is handled as a string
		/// operand.
		/// </summary>
		public static string EmptyString = "''";
	}
}
