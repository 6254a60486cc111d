/*
 * Base contract for accumulated statistics: a data type, a Dirty flag, a real-time dirty counter
 * and a bool-returning Flush.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IData
	{
		DataTypes Type { get; }
		bool Dirty { get; set; }
		Int64 rtDirtyCount { get; }
		bool Flush();
	}
}
