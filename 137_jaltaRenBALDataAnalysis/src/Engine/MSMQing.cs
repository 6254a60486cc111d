namespace jaltaRen.BAL.DataAnalysis.Engine
{
}
