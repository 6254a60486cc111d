/*
 * A state machine is bound to a data stream and given a time through SetTime, and it exposes
 * ACDTime.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IMediaStateMachine
	{
		void SetStream(IStream dataStream);

		void SetTime(DateTime time);

		DateTime ACDTime { get; }
	}


}
