/*
 * Classifies DataTypes values: IsRealtimeData is true only for QueueInterval, and IsTraceData is
 * false for every value because its switch has only a default branch.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public class DataTypesHelper
	{
    public static bool IsRealtimeData(DataTypes type)
		{
        switch(type)
        {
            case DataTypes.QueueInterval:
                {
                    return true;
        }
            
            default:
                {
                    return false;
                }
            }
		}

    public static bool IsTraceData(DataTypes type)
		{
			switch(type)
				{
            
            default:
                {
                    return false;
                }
				}
	}
}
}
